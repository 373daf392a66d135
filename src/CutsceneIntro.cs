/*
 * Shows four intro pages on a GUITexture, one per fade cycle through FadeManager, then loads the
 * Elevator scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutsceneIntro : MonoBehaviour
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
        // Update also rebuilds the inset from Screen every frame, so it follows the current screen
        // size.
        myGUITexture.pixelInset = new Rect(Screen.width / 2, -Screen.height / 2, 0, 0);

        StartCoroutine(NewStart());
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (started)
        {
            myGUITexture.texture = pages[status];
            myGUITexture.pixelInset = new Rect(Screen.width / 2, -Screen.height / 2, 0, 0);

            // Pages must hold indices 0 to 3. Status 3 is checked only once a fade has completed.
            if (status == 3 && fader.GetComponent<FadeManager>().isFaded)
            {
                fader.GetComponent<FadeManager>().Fade(true, 1f);

                // All three calls run in one frame, and LoadScene completes on the next frame, so
                // Fade(false) is the last request FadeManager gets before the switch.
                SceneManager.LoadScene("Elevator");

                fader.GetComponent<FadeManager>().Fade(false, 1f);
            }
            else if (!fader.GetComponent<FadeManager>().isFaded && !entered)
            {
                // Starts the one-second wait. Entered is set before the first yield, so no second
                // coroutine starts in the meantime.
                StartCoroutine(FadeIN());
            }
            else if (fader.GetComponent<FadeManager>().isFaded && entered)
            {
                entered = false;
                status++;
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
