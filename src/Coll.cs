/*
 * Drives the player's Gravitation flags from this object's collisions and visibility.
 */
using UnityEngine;

public class Coll : MonoBehaviour
{
	public GameObject sound;
	public bool contr;
	private GameObject player;
	private Gravitation grav;

	void Start () 
	{
		player = GameObject.Find("FirstPersonCharacter");
		grav = player.GetComponent<Gravitation>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GetComponent<ConeWithCone>() && GetComponent<ConeWithCone>().imBeingSeen && contr)
		{
			grav.grav = false;
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.layer == LayerMask.NameToLayer("Wall"))
		{
			grav.soundBool = true;
		}

		grav.grav = false;

		// A Wall hit only arms soundBool. A later Ground hit disarms it and spawns one sound
		// instance as a child of this object.
		if(grav.soundBool == true && other.gameObject.layer == LayerMask.NameToLayer("Ground"))
		{
			grav.soundBool = false;
			Instantiate(sound, transform.position, transform.rotation, gameObject.transform);
		}
	}
}
