/*
 * A component whose Start and Update do nothing, so it has no behaviour.
 */
using UnityEngine;

public class DtH_BonusBoxLeftRight : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
