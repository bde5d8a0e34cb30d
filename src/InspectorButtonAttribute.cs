/*
 * Marks a field with a method name and a button width for inspector drawing, with the width
 * starting at kDefaultButtonWidth (150).
 */
using UnityEngine;

using System;

//Generic Attribute
[AttributeUsage(AttributeTargets.Field)]
public class InspectorButtonAttribute : PropertyAttribute
{
    public static float kDefaultButtonWidth = 150;

    public readonly string MethodName;
    /// <summary>
    /// The static default is copied per instance, so changing kDefaultButtonWidth later only
    /// affects attributes created afterward.
    /// </summary>
    private float _buttonWidth = kDefaultButtonWidth;


    public InspectorButtonAttribute(string MethodName)
    {
        this.MethodName = MethodName;
    }

    public float ButtonWidth
    {
        get { return _buttonWidth; }
        set { _buttonWidth = value; }
    }
}
