/*
 * Shows a sequence of strings in a Text, advancing one entry every speedChange seconds until the
 * last is shown. Each advance plays sfx1, and reaching the last entry plays sfx2.
 */
using UnityEngine;
using UnityEngine.UI;

public class textChangeAnim : MonoBehaviour 
{

	public Text texto;
	public string[] texts;

	public float speedChange;
	public float tiNow;

	public int curr;

	public bool changed;


	public bool playSoundOnChange;
	public actWindow sfx1;
	public actWindow sfx2;
	
	// Use this for initialization
	void Start ()
	{

		tiNow = speedChange;

		texto.text = texts [curr];
	
	}

	void nextOne ()
	{
		if (changed == false)
		{
			if (tiNow > 0f)
			{
				tiNow -= Time.deltaTime;
			}
			else 
			{
				// On the last entry, nextText leaves changed true, which stops the countdown.
				changed = true;
				nextText ();
			}
		}
	}

	public void nextText ()
	{
		 
		if (curr < texts.Length - 1)
		{

			tiNow = speedChange;

			curr++;

			texto.text = texts[curr];

			changed = false;

			if (curr != texts.Length -1)
			{
				sfx1.clicksound ();
			}
			else {
				sfx2.clicksound ();
			}

		}

	}

	// Update is called once per frame
	void Update ()
	{
	
		nextOne ();

	}
}
