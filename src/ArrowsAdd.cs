/*
 * Steps a UI Dropdown's selection forward or backward with wrap-around, and each frame shows
 * either the active or inactive version of each arrow. Start sets leng from the option count, so
 * Start must run before the first click.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowsAdd : MonoBehaviour
{
    public Dropdown dropdown;
    public GameObject activeAdd,deactiveAdd,activeRem,deactiveRem;
    public int leng;
    public bool custom;
    public actWindow sfx;
    public static bool clicked;
    void checkActive()
    {  
        // The add arrow looks active only below leng-1. For example, with four options leng is 4,
        // so value 3 shows the inactive arrow.
        if(dropdown.value<leng-1)
        {
            activeAdd.SetActive(true);
            deactiveAdd.SetActive(false);
        }
        else
        {
            activeAdd.SetActive(false);
            deactiveAdd.SetActive(true);
        }
        if(dropdown.value>0)
        {
            activeRem.SetActive(true);
            deactiveRem.SetActive(false);
        }
        else
        {
            activeRem.SetActive(false);
            deactiveRem.SetActive(true);
        }
    }
    public void addOne()
    {
        if(custom)
        {
            GlobalSettings.clickCustom=true;
        }
        sfx.clicksound();
        if(dropdown.value<leng-1)
        {
            dropdown.value++;
        }
        else
        {
            // Wraps from the last reachable index back to 0.
            dropdown.value=0;
        }
    }
     public void remOne()
    {
        if(custom)
        {
            GlobalSettings.clickCustom=true;
        }
        sfx.clicksound();
        if(dropdown.value>0)
        {
            dropdown.value--;
        }
        else
        {
            // Wraps from 0 to the last reachable index.
            dropdown.value=leng-1;
        }
    }
    void Start()
    {
        if(!custom)
        {
            leng=dropdown.options.Count;
            
        }
        else
        {
            // In custom mode the final option is left out of the stepping and wrapping range.
            leng=dropdown.options.Count-1;
        }
    }
     
    // Update is called once per frame
    void Update()
    {
       checkActive();
    }

    
}
