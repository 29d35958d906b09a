/*
 * Declares one Vector2 field and empty Start and Update methods.
 */
using UnityEngine;

public class DtH_PixelHenry : MonoBehaviour {
	
	Vector2 v3HenryPos;
	// Use this for initialization
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
