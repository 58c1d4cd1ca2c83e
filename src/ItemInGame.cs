using UnityEngine;

/// <summary>
/// One hero under the player: IDNumber is the shop's ItemInShop.IDNumber, the shot prefabs it fires
/// and the HP it adds to HPMax when chosen.
/// </summary>
public class ItemInGame : MonoBehaviour {
	public string IDNumber = "Item ID";
	public GameObject Skill;
	public GameObject SkillBig;
	public float howHPPlus;
}
