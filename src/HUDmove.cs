/*
 * Floating score text that moves up 2 units/s and sideways 2 × mDirection units/s, then destroys
 * itself one second after Start.
 */
using UnityEngine;
using System.Collections;

public class HUDmove : MonoBehaviour
{
	public float mDirection;
	
	void Start ()
	{
		StartCoroutine ("AutoDestroy");
	}

	
	void Update ()
	{
		transform.Translate (new Vector3 (mDirection, 1f, 0) * 2f * Time.deltaTime);
		
	}
	
	IEnumerator AutoDestroy ()
	{
		yield return new WaitForSeconds (1f);
		
		Destroy (this.gameObject);
		
	}
}
