/*
 * Removes this object as soon as any collider enters its trigger.
 */
using UnityEngine;

public class GroundDestroy : MonoBehaviour
{
	
	void Start ()
	{
	
	}

	void Update ()
	{
		
	}
	
	void OnTriggerEnter (Collider e)
	{
		Destroy (this.gameObject);
	}
}
