/*
 * Destroys its own GameObject as soon as the Teletransporte on FirstPersonCharacter reports
 * cursorActivo false.
 */
using UnityEngine;

public class CodigoDestruccionPuntero : MonoBehaviour
{
	public Teletransporte tele;

	void Start () 
	{
		tele = GameObject.Find("FirstPersonCharacter").GetComponent<Teletransporte>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(tele.cursorActivo == false)
		{
			Destroy(gameObject);
		}
	}
}
