/*
 * When something enters this trigger, this removes the elevator object once no camera renders it,
 * starts fading GameMgr's music, and disarms the player's landing sound.
 */
using UnityEngine;

public class ElevatorDestr : MonoBehaviour
{
	private bool visible;
	private bool sound;

	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.Find("elevator") && !GameObject.Find("elevator").GetComponent<Renderer>().isVisible && visible)
		{
			Destroy(GameObject.Find("elevator"));
		}

		if(GameObject.Find("GameMgr") && sound)
		{
			// Lowers the volume by 0.2 per second, so a full volume of 1 reaches 0 in five
			// seconds.
			GameObject.Find("GameMgr").GetComponent<AudioSource>().volume -= 0.2f * Time.deltaTime;
		}
	}

	void OnTriggerEnter()
	{
		sound = true;

		if(GameObject.Find("elevator") && !GameObject.Find("elevator").GetComponent<Renderer>().isVisible)
		{
			Destroy(GameObject.Find("elevator"));
		}

		visible = true;

		if(GameObject.Find("FirstPersonCharacter") && GameObject.Find("FirstPersonCharacter").GetComponent<Gravitation>())
		{
			GameObject.Find("FirstPersonCharacter").GetComponent<Gravitation>().soundBool = false;
		}
	}
}
