/*
 * When something collides with it, draws a white debug ray along each contact normal; Start and
 * Update are empty.
 */
using UnityEngine;

public class DtH_SpawnerRight : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnCollisionEnter (Collision collision) 
	{
	    foreach (ContactPoint contact in collision.contacts) 
		{
	        Debug.DrawRay(contact.point, contact.normal, Color.white);
	    }    
	}
}
