using UnityEngine;

/// <summary>
/// A heart pickup; CheckGetHP on its child calls GetHP when the hero touches it.
/// </summary>
public class HPHeart : MonoBehaviour {
	public float HPPlus = 10f;
	GameController gameController;
	// Use this for initialization
	void Start () {
		gameController = FindObjectOfType (typeof(GameController)) as GameController;
	}

	/// <summary>
	/// Heals by HPPlus, never past HPMax, and removes the heart.
	/// </summary>
	public void GetHP () {
		gameController.HP += HPPlus;
		if (gameController.HP > gameController.HPMax) {
			gameController.HP = gameController.HPMax;
		}
		Destroy (gameObject);
	}
}
