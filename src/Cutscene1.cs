/*
 * Shows a slideshow of pages on a GUITexture, one page per fade cycle through FadeManager, then
 * loads Elevator. Before loading, it sets fT2N2 on GameMgr's FromTutorialToNivel2 when that object
 * exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cutscene1 : MonoBehaviour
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

		// Paging waits one real-time second, so the time scale does not delay it.
		StartCoroutine(NewStart());
	}

	// Update is called once per frame
	void Update () 
	{
		if (started)
		{
			myGUITexture.texture = pages[status];
			myGUITexture.pixelInset = new Rect(Screen.width / 2, -Screen.height / 2, 0, 0);

			// Status 25 is the last page, so pages needs at least 26 textures, because index 25 is
			// read above before this check.
			if (status == 25 && fader.GetComponent<FadeManager>().isFaded)
			{
				if(GameObject.Find("GameMgr"))
				{
					GameObject.Find("GameMgr").GetComponent<FromTutorialToNivel2>().fT2N2 = true;
				}
				SceneManager.LoadScene("Elevator");
			}
			else if(!fader.GetComponent<FadeManager>().isFaded && !entered)
			{
				// For each page: entered blocks repeat coroutines, FadeIN requests Fade(true)
				// after one second, and once isFaded is seen the next branch bumps status and
				// fades back.
				StartCoroutine(FadeIN());
			}
			else if(fader.GetComponent<FadeManager>().isFaded && entered)
			{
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
