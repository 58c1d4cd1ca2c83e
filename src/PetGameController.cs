using UnityEngine;

/// <summary>
/// Empty controller for the pet scene.
/// </summary>
public class PetGameController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
