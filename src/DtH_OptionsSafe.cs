/*
 * Marks itself to survive scene loads; its other methods have empty bodies.
 */
using UnityEngine;

public class DtH_OptionsSafe : MonoBehaviour {
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void SaveOptionsSettings()
	{
	}
	
	void LoadOptionsSettings()
	{
	}
}
