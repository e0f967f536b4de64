/*
 * Base for slot storage views: Start runs Initialize and OnDestroy runs OnSlotClear, both hooks
 * for subclasses. A static access mode is shared by every instance, and GetAcessRead is true only
 * for READ.
 */
using UnityEngine;

public enum eAcess
{
	READ,
	UPGRADE,
}
	
public class DHSlotStorageBase : MonoBehaviour 
{
	public UIAtlas iconAtlas;
	
	/// <summary>
	/// A new enum value is zero, which is READ, the first member.
	/// </summary>
	static public eAcess m_eAcess = new eAcess();	
	// Use this for initialization
	void Start () 
	{
		Initialize();
	}
	
	void OnDestroy()
	{
		OnSlotClear();
	}
	// Update is called once per frame
	void Update () 
	{	
	}	
	
	public virtual void Initialize()
	{}
	
	public virtual void OnSlotCreate()
	{}

	public virtual void OnSlotClear()
	{}
		
	public static void SetAcessRead(eAcess InAcess)
	{
		m_eAcess = InAcess;
	}
	
	public static bool GetAcessRead()
	{
		if(m_eAcess == eAcess.READ)
		{
			return true;
		}
		return false;
	}
}
