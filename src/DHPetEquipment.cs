using UnityEngine;

/// <summary>
/// Sits on the parts of a pet model in the pet store and remembers which item is attached to each
/// pet part. The arguments are those of DHPlayerEquipBase.OnChangeParts; a pet shows no normal
/// map, grade or zone, so only the part and its name are kept.
/// </summary>
public class DHPetEquipment : MonoBehaviour
{
	public string m_strWeapon = "NONE";
	public string m_strRing = "NONE";
	public string m_strNecklace = "NONE";
	public string m_strShield = "NONE";

	public void OnChangeParts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade, int IniZone)
	{
		switch (InPart)
		{
			case eParts.WEAPON:		m_strWeapon = strPartsName; break;
			case eParts.RING:		m_strRing = strPartsName; break;
			case eParts.NECKLARE:	m_strNecklace = strPartsName; break;
			case eParts.SHIELD:		m_strShield = strPartsName; break;
		}
	}
}
