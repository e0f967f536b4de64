using UnityEngine;

/// <summary>
/// Gem shop list entry. DHUIGridGemList fills its title, price, explanation, sprite and click
/// listener through GetComponent on the Item_Gem prefab.
/// </summary>
public class DHItemGoldShop : DHItemShopBase {

	GameObject m_fxSmoke;

	// Use this for initialization
	void Start () {
	}
}
