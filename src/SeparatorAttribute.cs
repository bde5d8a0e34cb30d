/*
 * Property attribute holding a title; the parameterless constructor leaves the title empty.
 */
using UnityEngine;

public class SeparatorAttribute : PropertyAttribute
{
    public readonly string title;

    public SeparatorAttribute()
    {
        this.title = string.Empty;
    }

    public SeparatorAttribute(string _title)
    {
        this.title = _title;
    }

}
