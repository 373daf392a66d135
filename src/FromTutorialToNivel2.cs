/*
 * Carries a flag across scene loads. Once fT2N2 is set, its next Update hides the listed UI, sets
 * Menu.control to 3, and destroys itself.
 */
using UnityEngine;

public class FromTutorialToNivel2 : MonoBehaviour
{
	public bool fT2N2;

	void Start () 
	{
	}

	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	// Update is called once per frame
	void Update()
	{

		if(fT2N2)
		{
			if(GameObject.Find("Canvas"))
			{
				GameObject.Find("Canvas").SetActive(false);
			}

			if(GameObject.Find("Canvas1"))
			{
				GameObject.Find("Canvas1").SetActive(false);
			}

			if(GameObject.Find("Instructions"))
			{
				GameObject.Find("Instructions").SetActive(false);
			}

			if(GameObject.Find("FirstPersonCharacter"))
			{
				GameObject.Find("FirstPersonCharacter").GetComponent<Menu>().control = 3;
			}

			// The object is destroyed in that same frame, so objects not present at that moment
			// are not handled.
			Destroy(gameObject);
		}
	}
}
