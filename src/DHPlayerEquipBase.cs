using UnityEngine;

/// <summary>
/// Base of the components that dress a character model: the hero (DHPlayerEquiptment), its copy
/// (DHPlayerEquiptmentClone) and the AI companions (DHPlayerAIEquipment). The mount transforms and
/// body materials are set in the prefab; the subclasses put part prefabs under the mounts (kept in
/// the m_Current* fields) or swap the body and foot textures. Start calls Initialize.
/// </summary>
public class DHPlayerEquipBase : MonoBehaviour
{
	// Set on a copy of the hero, which only shows the gear.
	public bool thisIsClone = false;

	// Mount points of the model parts.
	public Transform m_Helmet;
	public Transform m_Shoulder_Left;
	public Transform m_Shoulder_Right;
	public Transform m_WPGroup_Right;
	public Transform m_Shield;
	public Transform m_Wing_Left;
	public Transform m_Wing_Right;

	// Materials whose textures change with the armor and the boots.
	public Material m_Body;
	public Material m_BodyPants;
	public Material m_Foot;

	// Part instances currently under the mounts.
	protected GameObject m_CurrentHelmet;
	protected GameObject m_CurrentShoulder_Left;
	protected GameObject m_CurrentShoulder_Right;
	protected GameObject m_CurrentWPGroup_Right;
	protected GameObject m_CurrentShield;
	protected GameObject m_CurrentWing_Left;
	protected GameObject m_CurrentWing_Right;

	// True while a wing is worn.
	protected bool m_WingWorking = false;

	void Start()
	{
		Initialize();
	}

	public virtual void Initialize()
	{
	}

	/// <summary>
	/// Puts on one part. strNormalName is the normal map of the texture parts (armor, boots);
	/// IniGrade and IniZone are the item's grade and zone.
	/// </summary>
	public virtual void OnChangeParts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade, int IniZone)
	{
	}

	/// <summary>
	/// Takes off what a part currently shows.
	/// </summary>
	public virtual void removeCurrentEqument(eParts IneParts)
	{
	}

	/// <summary>
	/// Turns the weapon swing trail on or off (animation events of the attack clips).
	/// </summary>
	public virtual void OnProTrailshort(bool bOn)
	{
	}
}
