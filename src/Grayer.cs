/*
 * On trigger entry, when ThisCamera and TutorialThing both exist, enables the Grayscale effect on
 * ThisCamera, and on ThisCamera2 if present, between two 0.6-second FadeManager requests made in
 * the same call.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class Grayer : MonoBehaviour
{
	private GameObject fader;

	// Use this for initialization
	void Start () 
	{
		fader = GameObject.Find("FadeManager");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter()
	{
		if(GameObject.Find("ThisCamera") && GameObject.Find("TutorialThing"))
		{
			fader.GetComponent<FadeManager>().Fade(true, 0.6f);
			GameObject.Find("ThisCamera").GetComponent<Grayscale>().enabled = true;

			if(GameObject.Find("ThisCamera2"))
			{
				GameObject.Find("ThisCamera2").GetComponent<Grayscale>().enabled = true;
			}

			fader.GetComponent<FadeManager>().Fade(false, 0.6f);
		}
	}
}
