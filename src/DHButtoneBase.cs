/*
 * Registers this GameObject with the PNGUIEventManager singleton under m_eID and m_EVentType on
 * Start, and removes that listener on destroy. SetState reassigns both keys and disables the
 * BoxCollider when the ID is zero.
 */
using UnityEngine;

public class DHButtoneBase : MonoBehaviour
{
	public bool useCheckBox;
	
	public GameObject  m_LinkObject;
	public GameObject[]  m_objMessage;

	public eEventType m_EVentType;
	string sMethodName;
	public string getMethodName
	{
		get {return sMethodName;}
		set {sMethodName = value;}
	}

	public string m_MessageList;
	public eID m_eID;
	public int GetID()
	{
		return (int)m_eID;
	}
	public void SetState(eEventType IneEventType, eID IneID)
	{
		m_EVentType = IneEventType;
		m_eID = IneID;
		
		if ((int)m_eID == 0)
		{
			GetComponent<BoxCollider>().enabled = false;
		}
	}

	void OnDestroy()
	{
		SingltonBase<PNGUIEventManager>.Instance.RemoveListener(m_eID, m_EVentType);
	}
	
	public virtual void Start()
	{
		SingltonBase<PNGUIEventManager>.Instance.AddListener(m_eID, gameObject, m_EVentType);
	}
}
