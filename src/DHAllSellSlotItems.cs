/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
#region
using UnityEngine;
#endregion

public class DHAllSellSlotItems : MonoBehaviour {
	private void Start () {
	
	}
	
	private void Update () {
	
	}
}
