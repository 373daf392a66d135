/*
 * Runs the same page-per-fade slideshow as Cutscene1, but also lowers this object's AudioSource
 * volume as pages advance, and ends by loading Cutscene1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cutscene1b : MonoBehaviour
{
	private GUITexture myGUITexture;
	private GameObject fader;
	public int status = 0;
	public Texture2D[] pages;
	private bool started = false, entered = false;

	void Awake()
	{
		myGUITexture = gameObject.GetComponent<GUITexture>();
	}

	// Use this for initialization
	void Start()
	{
		fader = GameObject.Find("FadeManager");
		fader.GetComponent<FadeManager>().Fade(false, 1.0f);
		myGUITexture.texture = pages[status];
		myGUITexture.pixelInset = new Rect(Screen.width / 2, -Screen.height / 2, 0, 0);
		StartCoroutine(NewStart());
	}

	// Update is called once per frame
	void Update()
	{
		if(started)
		{
			// Pages 1 to 4 set the volume to 0.75, 0.5, 0.25 and 0.1. Other pages leave the last
			// value in place.
			switch(status)
			{
				case 1:
				{
					gameObject.GetComponent<AudioSource>().volume = 0.75f;
					break;
				}
				case 2:
				{
					gameObject.GetComponent<AudioSource>().volume = 0.5f;
					break;
				}
				case 3:
				{
					gameObject.GetComponent<AudioSource>().volume = 0.25f;
					break;
				}
				case 4:
				{
					gameObject.GetComponent<AudioSource>().volume = 0.1f;
					break;
				}
			}

			// Mute stays on for page 6 as well, since nothing turns it off.
			if(status == 5)
			{
				gameObject.GetComponent<AudioSource>().mute = true;
			}
			
			myGUITexture.texture = pages[status];
			myGUITexture.pixelInset = new Rect(Screen.width / 2, -Screen.height / 2, 0, 0);
			// Page 6 is the last, so pages needs at least 7 textures. The load waits until
			// FadeManager reports isFaded.
			if(status == 6 && fader.GetComponent<FadeManager>().isFaded)
			{
				SceneManager.LoadScene("Cutscene1");
			}
			else if(!fader.GetComponent<FadeManager>().isFaded && !entered)
			{
				StartCoroutine(FadeIN());
			}
			else if(fader.GetComponent<FadeManager>().isFaded && entered)
			{
				// Runs only after FadeIN has set entered and the fade has completed. Clearing
				// entered lets the next page start its own one-second wait.
				entered = false;
				status = status + 1;
				fader.GetComponent<FadeManager>().Fade(false, 1f);
			}
		}
	}

	IEnumerator NewStart()
	{
		yield return new WaitForSecondsRealtime(1);

		started = true;
	}

	IEnumerator FadeIN()
	{
		entered = true;
		yield return new WaitForSecondsRealtime(1);

		fader.GetComponent<FadeManager>().Fade(true, 1f);
	}
}
