/*
 * Base for weapon components. All three trigger callbacks route into the same virtual
 * OnCheckTriger, whose second argument keeps its default, so enter, stay and exit are not told
 * apart there. Start runs the subclass OnInitialize, clears the skill flag, then applies the first
 * sword type and level. On destroy it runs OnExit, removes the event listener registered under the
 * ID and event type that SetState stored, and clears the hit list.
 */
using UnityEngine;
using System.Collections;

public class DHSwordBase : MonoBehaviour
{	 
	public Transform m_PlayerAnim = null;	 
	public Transform m_Shield = null; 
	public DHWarriorAnimFunction m_DHWarriorAnimFunction = null;
		
	protected eGameMode m_eGameMode;
	protected eHAND m_Hand;
	protected bool isSwingWorking = false;
	
	protected DHPoolBase m_DHDungeonPoolManager = null;	
	protected DHDungeonController m_DungeonController = null;
	
	protected ArrayList hitedEnemys = null;	
	
	protected bool m_bSkillWorking = false;
	
	public Transform m_RootTransform = null;
	
	protected bool m_bPlayAttackStart = false;
		
	protected enum TRIGER
	{
		ENTER,
		STAY,
		EXIT,
	}
	
	public eID m_eID;
	public eEventType m_EVentType;
	
	protected float WeaponeDemage;
	protected float SkillDemage;
	
	public delegate void eIDDelegate(GameObject go, eID IneID);
	/// <summary>
	/// Its signature matches DHSoundBase.OnEventSound, so that method can be assigned here.
	/// </summary>
	public eIDDelegate OnEventSound;
	
	public virtual void OnSetDHSword(float atk)
	{}
	
	protected virtual bool m_bFrontEnemy(Vector3 InEnemyPos)
	{
		// Needs m_RootTransform assigned; fwd is the root's forward axis in world space.
		Vector3 fwd = m_RootTransform.TransformDirection(Vector3.forward);
		
		Vector3 vRelEnemyPos= InEnemyPos - m_RootTransform.position;
		
		// The enemy is in front when its offset has a positive projection on the forward axis.
		// With the root at the origin facing +z, an enemy at (0,0,2) gives 2 and is in front, one
		// at (3,0,-1) gives -1, and one exactly beside it gives 0 and counts as not in front.
		if(Vector3.Dot(fwd, vRelEnemyPos) > 0)
		{
			return true;		
		}
		
		return false;
	}
	
	public virtual void OnSKillWorkingAI(eID IneID)
	{}	
	
	public virtual void OnSwingFinishAI(bool nbool)
	{}

	public virtual void OnKnife(bool isTrue)
	{}

	public virtual void SetSwordState(bool InbCollider, eHAND InHand)
	{}	
	
	protected void OnTriggerEnter(Collider other)
	{	
		OnCheckTriger(other);
	}
	
	protected void OnTriggerStay(Collider other)
	{
		OnCheckTriger(other);
	}	
	
	protected void OnTriggerExit(Collider other)
	{	
		OnCheckTriger(other);
	}	
	
	public int GetID()
	{
		return (int)m_eID;
	}
	
	public void SetState(eEventType IneEventType, eID IneID)
	{
		m_EVentType = IneEventType;
		m_eID = IneID;		
	}
	
	void OnDestroy()
	{
		OnExit();
		
		SingltonBase<PNGUIEventManager>.Instance.RemoveListener(m_eID, m_EVentType);		
		
		if(hitedEnemys != null)
		{
			hitedEnemys.Clear();
		}
	}
	
	public virtual void OnWeaponLevelType(WeaponType InWeaponeType , eWeapon InWeaponeLevel)
	{		
	}
	
	// Use this for initialization
	void Awake () 
	{		
	}
	
	void Start () 
	{
		OnInitialize();			
		m_bSkillWorking  = false;
		// Runs after OnInitialize, so subclass setup exists before the default weapon type and
		// level are applied.
		OnWeaponLevelType(WeaponType.SWORD_001 ,eWeapon.LEVEL_01);		
	}	
	
	public virtual void OnSkillTrigerMultiBase(Collider hit = null)
	{		
	}
	
	public virtual void OnLandTremorTriger(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
	{		
	}

	public virtual void OnInitialize()
	{}
	
	public virtual void OnCheckTriger(Collider hit = null , bool InOut = false)
	{}	
	
	public virtual void OnCheckMultiTriger(Collider hit = null , bool InOut = false)
	{}

	public virtual void OnExit()
	{
	}	
}
