/*
 * Open acts on control: 1 and 3 load nivelTutorial or Nivel2 additively, 2 swaps a canvas for the
 * menu options, and 4 quits. Once a load is done, each call slides the doors apart and then
 * enables the player's CharacterController.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ElevatorDoors : MonoBehaviour
{
	//Initial

	public GameObject puertaIzq, puertaDer;
	private AsyncOperation asyncSc;
	private bool scene = true;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void Open(int control)
	{
		float T = Time.deltaTime;
		// Scene flips to false on the first load, so each instance starts at most one additive
		// load, and asyncSc is always set when the later check reads it.
		if(scene && control == 1)
		{
			asyncSc = SceneManager.LoadSceneAsync("nivelTutorial", LoadSceneMode.Additive);
			scene = false;
		}else if(control == 2)
		{
			if(GameObject.Find("Canvas"))
			{
				GameObject.Find("Canvas").SetActive(false);
			}
			if(GameObject.Find("Tutorial"))
			{
				GameObject.Find("Tutorial").GetComponent<UnityEngine.UI.Text>().enabled = true;
				GameObject.Find("Tutorial").GetComponent<Collider>().enabled = true;
			}
			if(GameObject.Find("LevelOne"))
			{
				GameObject.Find("LevelOne").GetComponent<UnityEngine.UI.Text>().enabled = true;
				GameObject.Find("LevelOne").GetComponent<Collider>().enabled = true;
			}
		}else if(scene && control == 3)
		{
			asyncSc = SceneManager.LoadSceneAsync("Nivel2", LoadSceneMode.Additive);
			scene = false;
		}else if(control == 4)
		{
			Application.Quit();
		}

		if(!scene && asyncSc.isDone)
		{
			// Find skips inactive objects, so once Canvas has been hidden on one call, a later
			// call reaches Canvas (1).
			if(GameObject.Find("Canvas"))
			{
				GameObject.Find("Canvas").SetActive(false);
			}else if(GameObject.Find("Canvas (1)"))
			{
				GameObject.Find("Canvas (1)").SetActive(false);
			}

			// The doors move 0.5*deltaTime per call, so they open only while Open keeps being
			// called each frame.
			if(puertaIzq.transform.position.x > -0.5f)
			{
				puertaIzq.transform.position -= new Vector3(T*.5f, 0f, 0f);
			}
			if(puertaDer.transform.position.x < 2.5)
			{
				puertaDer.transform.position += new Vector3(T*.5f, 0, 0);
			}

			if(puertaIzq.transform.position.x <= -0.5f)
			{
				if(puertaDer.transform.position.x >= 2.5)
				{
					GameObject.Find("FPSController").GetComponent<CharacterController>().enabled = true;
				}
			}
		}
	}
}
