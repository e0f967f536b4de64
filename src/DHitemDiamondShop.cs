using UnityEngine;

/// <summary>
/// Adds nothing to DHItemShopBase.
/// </summary>
public class DHitemDiamondShop : DHItemShopBase {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
