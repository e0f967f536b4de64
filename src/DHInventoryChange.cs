#region
using UnityEngine;
#endregion

/// <summary>
/// Placeholder for moving slot items into the list.
/// </summary>
public class DHInventoryChange : MonoBehaviour {
	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	}

    public void OnChangeSlotToList(eParts InParts)
    {
    }

}
