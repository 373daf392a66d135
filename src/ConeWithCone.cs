/*
 * Tracks whether the Vision-tagged trigger overlapping this object has an unblocked line of sight
 * to it, and writes the answer to imBeingSeen, which Coll reads.
 */
using UnityEngine;

public class ConeWithCone : MonoBehaviour
{
	public bool imBeingSeen = false;
	public Transform hisHead;
	public Transform myHead;

	private Ray ray;
	private float length;

	private int desiredLayer = -1;

	void Start () 
	{
			// Covers every layer except Vision, so the vision triggers themselves never stop the
			// ray.
			desiredLayer = ~LayerMask.GetMask("Vision");
			
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerStay(Collider col)
	{
		if(col.CompareTag("Vision"))
		{
			if(gameObject.CompareTag("Enemy"))
			{
				// Iterating a Transform visits only the direct children of the root. If no
				// LookAtMe is found, the field keeps its earlier value.
				foreach(Transform child in transform.root)
				{
					if(child.name == "LookAtMe")
					{
						myHead = child.transform;
					}	
				}	
			}else if(!gameObject.CompareTag("Enemy"))
			{
				myHead = gameObject.transform;
			}
			
			foreach(Transform child in col.transform.root)
			{
				if(child.name == "LookAtMe")
				{
					hisHead = child.transform;
				}	
			}
			
			ray.origin = myHead.position;
			ray.direction = (Vector3.Normalize(hisHead.position - ray.origin));
			length = Vector3.Distance(hisHead.position, myHead.position);
			Debug.DrawRay(ray.origin, ray.direction, Color.red);
			RaycastHit hit;
		
			if(Physics.Raycast(ray, out hit , length , desiredLayer))
			{		
				// Only a collider on the other root object counts as seen. Hitting anything else,
				// including that root's child colliders, clears the flag, and no hit leaves it
				// unchanged.
				if(hit.collider.gameObject.transform == col.transform.root) 
				{
					imBeingSeen = true;
				}else if(hit.collider.gameObject.transform != col.transform.root)
				{
					imBeingSeen = false;
				}			
				
			}
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.CompareTag("Vision"))
		{
			hisHead = null;
			myHead = null;
			imBeingSeen = false;
		}
	}
}
