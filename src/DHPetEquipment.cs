using UnityEngine;

/// <summary>
/// Sits on the parts of a pet model in the pet store; the pet popup tells it which item is attached
/// to a pet part (the arguments of DHPlayerEquipBase.OnChangeParts). Showing the part is art; the
/// attached items themselves are kept on the Pet record, so nothing is kept here.
/// </summary>
public class DHPetEquipment : MonoBehaviour
{
	public void OnChangeParts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade, int IniZone)
	{
	}
}
