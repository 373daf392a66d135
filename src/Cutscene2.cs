/*
 * Runs a page-per-fade slideshow that drops this object's AudioSource to 0.25 volume on page 4,
 * mutes it from page 5 on, and loads Elevator after page 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cutscene2 : MonoBehaviour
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
	void Start ()
	{
		fader = GameObject.Find("FadeManager");
		fader.GetComponent<FadeManager>().Fade(false, 1.0f);

		myGUITexture.texture = pages[status];
		myGUITexture.pixelInset = new Rect(Screen.width / 2, -Screen.height / 2, 0, 0);

		StartCoroutine(NewStart());
	}

	// Update is called once per frame
	void Update () 
	{
		if (started)
		{
			switch(status)
			{
				case 4:
				{
					gameObject.GetComponent<AudioSource>().volume = 0.25f;
					break;
				}
				case 5:
				{
					gameObject.GetComponent<AudioSource>().mute = true;
					break;
				}
			}

			myGUITexture.texture = pages[status];
			myGUITexture.pixelInset = new Rect(Screen.width / 2, -Screen.height / 2, 0, 0);

			// Pages needs at least 9 textures, since index 8 is read above before this check.
			if (status == 8 && fader.GetComponent<FadeManager>().isFaded)
			{
				SceneManager.LoadScene("Elevator");
			}
			else if(!fader.GetComponent<FadeManager>().isFaded && !entered)
			{
				// FadeIN sets entered before its first yield, so later frames during the
				// one-second wait skip this branch and start no extra coroutine.
				StartCoroutine(FadeIN());
			}
			else if(fader.GetComponent<FadeManager>().isFaded && entered)
			{
				// Advancing only while FadeManager reports isFaded means the texture swap happens
				// before Fade(false) reveals the next page.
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
