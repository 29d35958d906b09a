/*
 * Spins about its local up axis at fRotateSpeed degrees per second.
 */
using UnityEngine;

public class DtH_SunRays : MonoBehaviour {
	public float fRotateSpeed = 20;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		transform.Rotate(Vector3.up, fRotateSpeed * Time.deltaTime);
	}
}
