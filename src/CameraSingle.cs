using UnityEngine;

/// <summary>
/// Has no behaviour of its own. Attaching it changes nothing.
/// </summary>
public class CameraSingle : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
