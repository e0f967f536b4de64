/*
 * Drives damage for an AI-controlled sword. Ordinary swings arrive as contacts in OnCheckTriger,
 * while skill coroutines sweep Physics.OverlapSphere around m_RootTransform for the tremor, shield
 * dash, roll and whirlwind skills. Each hit path reads the enemy's defence, computes damage with
 * DHAICharacterInfo and fAI_AttackAbility, spawns a pooled effect and reports the hit through
 * OnEnemyGauge. The hitedEnemys list is shared by swings and most skills and stops an enemy being
 * hit twice until HitedEnemyCountZero or HittedCountReset clears it. OnInitialize has to run
 * before any hit, because it fills the pool manager, root transform and hit list that the other
 * methods use.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class DHAISword : DHSwordBase {	
	/// <summary>
	/// True while the whirlwind coroutine should keep sweeping. ATTACK_WHIRL_WIND sets it in
	/// OnSKillWorking and ATTACK_WHIRL_WIND_END clears it.
	/// </summary>
	private bool m_bWhirlWind;
	/// <summary>
	/// Attack stat passed with the enemy's defence to DHAICharacterInfo.AtkEnemy on every hit. It
	/// stays 1 until OnSetDHSword overwrites it.
	/// </summary>
	private float fAI_AttackAbility = 1f;
	/// <summary>
	/// Upper bound on enemies one swing may damage. OnCheckTriger sets it on each contact: 3 for
	/// COMBO, 5 for any other hand.
	/// </summary>
	private int inum = 1;
	/// <summary>
	/// Alias for the base flag m_bPlayAttackStart. While it is false, OnCheckTriger ignores every
	/// contact.
	/// </summary>
	public bool m_bPlayAttakColider
	{
		get
		{
			return m_bPlayAttackStart;
		}
		set
		{
			m_bPlayAttackStart = value;
		} 
	}
	
	/// <summary>
	/// Arms or disarms the swing and records the hand pattern. Arming also tags the object "sword".
	/// Disarming leaves the tag unchanged; only HitedEnemyCountZero sets it back to "Untagged".
	/// </summary>
	public override void SetSwordState(bool InbCollider ,eHAND InHand)
	{
		m_bPlayAttakColider = InbCollider;
		if(m_bPlayAttakColider)
			gameObject.tag = "sword";
		m_Hand = InHand;
	}
	public override void OnKnife(bool isTrue)
	{
	}
	
	public override void OnExit ()
	{
	}
	
	public override void OnInitialize ()
	{
		SetState(eEventType.EVENT_MESSAGE,eID.SWORD_RIGHT_HIT);
		
		SingltonBase<PNGUIEventManager>.Instance.AddListener(m_eID , gameObject , m_EVentType);
		hitedEnemys 		= new ArrayList();
		
		if(m_RootTransform == null)
			m_RootTransform 	= GameObject.FindGameObjectWithTag("Player").transform;
		
		
		
		// Adds a kinematic Rigidbody without gravity, so physics does not move the sword while it
		// still takes part in contacts.
		gameObject.AddComponent<Rigidbody>().isKinematic  = true;
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		if(DHUIScene.DungeonManager != null)
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		
		if(DHUIScene.DungeonManager != null)
		{
			m_DungeonController    = (DHDungeonController)DHUIScene.DungeonManager.m_PlayerController;
			OnEventSound +=DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		}
		// Seeds WeaponeDemage from the level-1 weapon power. Every later hit replaces it with the
		// AtkEnemy result.
		OnWeaponLevelType(WeaponType.SWORD_001,eWeapon.LEVEL_01);
		
		m_eGameMode	= SingltonBase<DHGlobal>.Instance.g_eGameMode;
		m_DHWarriorAnimFunction = m_PlayerAnim.GetComponent<DHWarriorAnimFunction>();
		
		// Starts disarmed; SetSwordState(true, ...) tags it again.
		gameObject.tag	= "Untagged";
		
		// Keeps 1.2 only until a roll, tremor or whirlwind hit stores its own skill bonus.
		// OnSkillTriger adds whatever value is left here.
		SkillDemage		= 1.2f;
	}
	public override void OnSetDHSword (float atk)
	{
		fAI_AttackAbility = atk;
	}
	/// <summary>
	/// Invokes the OnEventSound handler, which OnInitialize attaches only when a DungeonManager
	/// exists.
	/// </summary>
	public void OnTremorSnd()
	{
		OnEventSound(gameObject, eID.ATTACK_TREMOR_SKILL);
	}
	public void OnShieldAttackSnd()
	{
		OnEventSound(gameObject, eID.SHIELD_COUNT_ATTACK);
	}
	/// <summary>
	/// Handles one contact during an armed swing. Enemies that fail m_bFrontEnemy are skipped. Each
	/// enemy counts once per swing and at most inum enemies are damaged, so a COMBO swing touching
	/// five enemies damages the first three. A collider tagged "Item" gets a hit effect and
	/// MoveScene(true) on its DHOpenBoxBase. hit is dereferenced without a null check, so callers
	/// must pass a collider.
	/// </summary>
	public override void OnCheckTriger(Collider hit = null , bool InOut = false)
	{
		if(m_bPlayAttakColider == false)
			return;
		
		if(hit.gameObject.CompareTag("enemy"))
		{		
			if(m_bFrontEnemy(hit.transform.position) == false)
				return;
			
			if(m_Hand == eHAND.COMBO)
				inum = 3;
			else
				inum = 5;
			
			// The enemy is recorded before effects and damage, so a second contact in the same
			// swing fails Contains and is ignored.
			if(hitedEnemys.Count < inum && hitedEnemys.Contains(hit.gameObject) == false)
			{
				EnemyAIBase _EnemyAiBase = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));	
				hitedEnemys.Add(hit.gameObject);
				
				GameObject fxl = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_FOLLOW_BLOOD), new Vector3(0,0,0), Quaternion.identity);	
				fxl.SetActive(true);
				if(m_Hand == eHAND.BACK_TO_FRONT_COMBO)
				{
					fxl.GetComponent<DHSwing>().SetPostion(m_RootTransform , hit.gameObject.transform , -2f, m_Hand);
					
				}
				else if(m_Hand == eHAND.COMBO)
				{
					fxl.GetComponent<DHSwing>().SetPostion(m_RootTransform , hit.gameObject.transform , -2f, m_Hand);
					
				}
				
				else
				{
					fxl.GetComponent<DHSwing>().SetPostion(m_RootTransform , hit.gameObject.transform , 2f, m_Hand);
					
				}
				
				
				GameObject fxHit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);	
				fxHit.SetActive(true);
				
				
				
				
				
				// Base damage from the enemy's defence and this sword's attack stat. The critical
				// outcome is read from the shared DHGlobal.bCritial; this method does not roll it.
				WeaponeDemage	= DHAICharacterInfo.AtkEnemy(_EnemyAiBase.fEnemyDef, fAI_AttackAbility);
				if(SingltonBase<DHGlobal>.Instance.bCritial == false)
				{
					if(m_Hand == eHAND.BACK_TO_FRONT_COMBO)//이넘은 콤보랑 공격력 배수가 틀립니다.
					{
						_EnemyAiBase.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSIG_COMBO2 , WeaponeDemage , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLAYER_AI);
					}
					else if(m_Hand == eHAND.COMBO)
					{
						_EnemyAiBase.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSING_COMBO , WeaponeDemage , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLAYER_AI);
					}
					else
					{
						//이건 콤보가 아닌 일반 기본공격
						_EnemyAiBase.OnEnemyGauge(m_RootTransform, HIT_TYPE.eDEFAULT , WeaponeDemage , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLAYER_AI);
					}
				}
				else
				{
					// On a critical fCriticalDamage percent of base is added, as in the skill
					// hits, e.g. 100 with fCriticalDamage 50 gives 150.
					float criWeaponDemage	= WeaponeDemage + (WeaponeDemage *  DHCharacterInfo.fCriticalDamage * .01f);
					if(m_Hand == eHAND.BACK_TO_FRONT_COMBO)//이넘은 콤보랑 공격력 배수가 틀립니다.
					{
						_EnemyAiBase.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSIG_COMBO2 , criWeaponDemage , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLAYER_AI);
					}
					
					else if(m_Hand == eHAND.COMBO)
					{
						_EnemyAiBase.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSING_COMBO , criWeaponDemage , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLAYER_AI);
					}
					else
					{
						//이건 콤보가 아닌 일반 기본공격
						_EnemyAiBase.OnEnemyGauge(m_RootTransform, HIT_TYPE.eDEFAULT , criWeaponDemage , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLAYER_AI);
					}
				}
			}
			
		}
		else if(hit.gameObject.CompareTag("Item"))
		{
			
			GameObject fxHit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);	
			fxHit.SetActive(true);
			
			
			hit.GetComponent<DHOpenBoxBase>().MoveScene(true);
		}
		
	}
	/// <summary>
	/// Shield-dash contact. Front-facing enemies not yet in hitedEnemys get a hit effect and an
	/// OnEnemyGauge call carrying the given hit type with 0 damage. Unlike OnCheckTriger, it does
	/// not check whether the sword is armed.
	/// </summary>
	void OnSkillShieldDash(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
	{
		
		if(hit.gameObject.CompareTag("enemy"))
		{
			if(m_bFrontEnemy(hit.transform.position) == false)
				return;
			
			if(hitedEnemys.Contains(hit.gameObject) == false)
			{
				hitedEnemys.Add(hit.gameObject);
				
				EnemyAIBase _EnemyAiBase = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
				
				GameObject fxHit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f, Quaternion.identity);	
				fxHit.SetActive(true);
				
				_EnemyAiBase.OnEnemyGauge( m_RootTransform , Inhit_type ,0f , SingltonBase<DHGlobal>.Instance.bCritial ,  eLOOKTARGET.PLAYER_AI);
			}
		}
	}
	
	/// <summary>
	/// Sweeps a sphere of radius 1.5 in front of the root every 0.15 s for about half a second. The
	/// stored act_skill_4 level sets the forward offset: 3 gives 0.5, 4 gives 0.8, 5 gives 1.2 and
	/// any other value keeps 0.5. Sweeps fall near 0, 0.15, 0.30, 0.45 and 0.60 s, stopping after
	/// the first sweep past the 0.5 s mark. Enemies stay in hitedEnemys for the whole roll, so each
	/// is damaged once. HitedEnemyCountZero then clears the list and disarms the sword.
	/// </summary>
	IEnumerator OnRollSkillAttack()
	{
		float		radius						= 1.5f;
		float		fswingtime					= 0.5f;
		float		fStartTimeMg				= Time.time + fswingtime;
		bool		isWorking					= true;
		
		if(m_RootTransform == null)
			m_RootTransform 	= GameObject.FindGameObjectWithTag("Player").transform;
		
		float Ratio	= 0.5f;
		int skill3 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_4");
		switch(skill3)
		{
		case 3:
			Ratio	= 0.5f;
		break;
		case 4:
			Ratio	= 0.8f;
		break;
		case 5:
			Ratio	= 1.2f;
		break;
		}
		
		while(isWorking)
		{
			Collider[]	colliders	= Physics.OverlapSphere(m_RootTransform.position + (m_RootTransform.forward*Ratio), (radius));
			foreach (Collider hit in colliders) 
			{
				if (!hit)
					continue;		
				
				if(fswingtime < 0f)
					continue;
				
				OnSkillRollAttak(hit,HIT_TYPE.eUSING_ROLL_SKILL_ATTAK);
			}
			if( (Time.time - fStartTimeMg) > 0f)
			{
				isWorking = false;
			}
			yield return new WaitForSeconds(0.15f);
		}
		HitedEnemyCountZero();
		yield return new WaitForEndOfFrame();
	}
	/// <summary>
	/// Roll hit, once per enemy per roll. It attaches the roll effect under the root, 1 unit up,
	/// and deals AtkEnemy damage plus the AtkEnemyBySkill bonus derived from it. There is no
	/// critical branch; the flag is only forwarded.
	/// </summary>
	void OnSkillRollAttak(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSING_ROLL_SKILL_ATTAK)
	{
		if(hit.gameObject.CompareTag("enemy"))
		{
			if(m_bFrontEnemy(hit.transform.position) == false)
				return;
			
			if(hitedEnemys.Contains(hit.gameObject) == false)
			{
				hitedEnemys.Add(hit.gameObject);
				
				EnemyAIBase _EnemyAiBase = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
				
				GameObject fxl = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ROLL_ATTACK_SKILL), Vector3.zero, Quaternion.identity);	
				fxl.SetActive(true);
				fxl.transform.parent = m_RootTransform;
				fxl.transform.localPosition = new Vector3(0,1f,0);
				WeaponeDemage		= DHAICharacterInfo.AtkEnemy(_EnemyAiBase.fEnemyDef,fAI_AttackAbility);
				SkillDemage			= DHAICharacterInfo.AtkEnemyBySkill(WeaponeDemage,Inhit_type);
				
				_EnemyAiBase.OnEnemyGauge(m_RootTransform, Inhit_type , SkillDemage + WeaponeDemage, SingltonBase<DHGlobal>.Instance.bCritial, eLOOKTARGET.PLAYER_AI);
			}
			
		}
		
	}
	
	/// <summary>
	/// Tremor hit for one collider. It does not check hitedEnemys, so an enemy inside several of
	/// OnLandTremor's spheres is damaged once per sphere. On a critical the percent bonus applies
	/// to the weapon part only: weapon 100, skill 40 and fCriticalDamage 50 give 100 + 40 + 50 =
	/// 190.
	/// </summary>
	public override void OnLandTremorTriger( Collider hit = null ,HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
	{
		
		if(hit.gameObject.CompareTag("enemy"))
		{		
			if(m_bFrontEnemy(hit.transform.position) == false)
				return;
			EnemyAIBase _EnemyAiBase = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
			
			GameObject fxHit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f, Quaternion.identity);	
			fxHit.SetActive(true);
			
			WeaponeDemage	= DHAICharacterInfo.AtkEnemy(_EnemyAiBase.fEnemyDef,fAI_AttackAbility);
			SkillDemage		= DHAICharacterInfo.AtkEnemyBySkill(WeaponeDemage,Inhit_type);
			
			if(SingltonBase<DHGlobal>.Instance.bCritial == false)
			{
				_EnemyAiBase.OnEnemyGauge(m_RootTransform, Inhit_type , WeaponeDemage + SkillDemage  , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLAYER_AI);
			}
			else
			{
				float criWeaponDemage	= WeaponeDemage +  SkillDemage + (WeaponeDemage *  DHCharacterInfo.fCriticalDamage * .01f);
				_EnemyAiBase.OnEnemyGauge(m_RootTransform, Inhit_type , criWeaponDemage , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLAYER_AI);
				
			}
		}
		
	}
	/// <summary>
	/// Whirlwind hit. It rolls a fresh critical into the shared DHGlobal.bCritial before computing
	/// damage. It checks neither facing nor hitedEnemys, so an enemy in range is hit on every sweep
	/// of IESkillWhirlWind. Damage follows the same weapon-plus-skill and critical rule as
	/// OnLandTremorTriger.
	/// </summary>
	void OnSkillTrigerWhirlWind(Collider hit = null ,  HIT_TYPE Inhit_type = HIT_TYPE.eUSING_WHIRL_WIND_SKILL)
	{
		if(hit.gameObject.CompareTag("enemy"))
		{	
			SingltonBase<DHGlobal>.Instance.bCritial	= SingltonBase<DHGlobal>.Instance.GetCritical();
			EnemyAIBase _EnemyAiBase = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
			
			
			GameObject fxHit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + hit.gameObject.transform.forward * 0.01f, Quaternion.identity);	
			fxHit.SetActive(true);
			
			WeaponeDemage	= DHAICharacterInfo.AtkEnemy(_EnemyAiBase.fEnemyDef,fAI_AttackAbility);
			SkillDemage		= DHAICharacterInfo.AtkEnemyBySkill(WeaponeDemage,Inhit_type);
			
			if(SingltonBase<DHGlobal>.Instance.bCritial == false)
			{
				_EnemyAiBase.OnEnemyGauge(m_RootTransform, Inhit_type , WeaponeDemage + SkillDemage  , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLAYER_AI);
			}
			else
			{
				float criWeaponDemage	= WeaponeDemage +  SkillDemage + (WeaponeDemage *  DHCharacterInfo.fCriticalDamage * .01f);
				_EnemyAiBase.OnEnemyGauge(m_RootTransform, Inhit_type , criWeaponDemage , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLAYER_AI);
				
			}
			
		}
	}
	/// <summary>
	/// Same sweep timing as OnRollSkillAttack. The sphere offset comes from act_skill_3 (default
	/// 0): levels 1 to 5 give 0.5, 0.8, 1.2, 1.6 and 2, and any other value keeps 0.5.
	/// HitedEnemyCountZero at the end clears the list and disarms the sword.
	/// </summary>
	IEnumerator OnShieldDash()
	{
		
		float		radius						= 1.5f;
		float		fswingtime					= 0.5f;
		float		fStartTimeMg				= Time.time + fswingtime;
		bool		isWorking					= true;
		
		if(m_RootTransform == null)
			m_RootTransform 	= GameObject.FindGameObjectWithTag("Player").transform;
		
		float Ratio = 0.5f;
		int skill3 = TPlayerPrefs.GetInt("act_skill_3",0);
		switch(skill3)
		{
		case 1:
			Ratio = 0.5f;
		break;
		case 2:
			Ratio = 0.8f;
		break;
		case 3:
			Ratio = 1.2f;
		break;
		case 4:
			Ratio = 1.6f;
		break;
		case 5:
			Ratio = 2f;
		break;
		}
		
		while(isWorking)
		{
			Collider[] colliders = Physics.OverlapSphere((m_RootTransform.position + (m_RootTransform.forward*Ratio)) , (radius));
			foreach (Collider hit in colliders) 
			{
				if (!hit)
					continue;		
				
				if(fswingtime < 0f)
					continue;
				
				OnSkillShieldDash(hit,HIT_TYPE.eUSE_SHIED_STUN_SKILL);
			}
			if( (Time.time - fStartTimeMg) > 0f)
			{
				isWorking = false;
			}
			yield return new WaitForSeconds(0.15f);
		}
		
		
		HitedEnemyCountZero();
		yield return new WaitForEndOfFrame();
		
	}
	
	/// <summary>
	/// Picks a burst count at random: Random.Range with int bounds returns 1 to 4, so 1 gives one
	/// burst, 2 or 3 give two, and 4 gives three, 0.15 s apart. Each burst grows the sphere's
	/// forward offset and its radius; for 4 the offset/radius pairs are 1.0/3, 1.5/4.5 and 2.0/6,
	/// and for 1 it is 0.5/3. A ground bounce effect is placed forward by the radius. Every branch
	/// sets isWorking false, so the loop body runs once.
	/// </summary>
	IEnumerator OnLandTremor()
	{
		float		fswingtime					= 0.5f;
		
		bool		isWorking					= true;
		if(m_RootTransform == null)
			m_RootTransform 	= GameObject.FindGameObjectWithTag("Player").transform;
		
		float		Ratio						= 0.5f;
		
		float		rnd							= 0;
		float		m_ratio						= 1f;
		
		int SkillLv = Random.Range( 1 , 5 );
		while(isWorking)
		{
			if( SkillLv == 1 )//데미지 한번
			{
				rnd +=3f;
				OnCollider( Ratio , rnd);
				
				GameObject fxl = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE), m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio * rnd), Quaternion.identity);	
				fxl.SetActive(true);
				
				yield return new WaitForSeconds(0.15f);
				isWorking = false;
			}
			else if( SkillLv >= 2 && SkillLv <= 3)//2번
			{
				Ratio	+= 0.5f;
				rnd +=3f;
				OnCollider( Ratio , rnd);
				
				GameObject fxl = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE), m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio * rnd), Quaternion.identity);	
				fxl.SetActive(true);
				
				yield return new WaitForSeconds(0.15f);
				Ratio	+= 0.5f;
				rnd +=1.5f;
				OnCollider( Ratio , rnd);
				GameObject fxl1 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE), m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio * rnd), Quaternion.identity);	
				fxl1.SetActive(true);
				
				yield return new WaitForSeconds(0.15f);
				isWorking = false;
			}
			else//4번
			{
				Ratio	+= 0.5f;
				rnd +=3f;
				OnCollider( Ratio , rnd);
				
				GameObject fxl = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE), m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio * rnd), Quaternion.identity);	
				fxl.SetActive(true);
				
				yield return new WaitForSeconds(0.15f);
				Ratio	+= 0.5f;
				rnd +=1.5f;
				OnCollider( Ratio , rnd);
				
				
				GameObject fxl1 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE), m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio * rnd), Quaternion.identity);	
				fxl1.SetActive(true);
				
				yield return new WaitForSeconds(0.15f);
				Ratio	+= 0.5f;
				rnd +=1.5f;
				OnCollider( Ratio , rnd);
				
				GameObject fxl2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE), m_RootTransform.localPosition + (m_RootTransform.forward * m_ratio * rnd), Quaternion.identity);	
				fxl2.SetActive(true);
				
				yield return new WaitForSeconds(0.15f);
				isWorking = false;
			}
		}
	}
	
	/// <summary>
	/// Applies the tremor hit to every collider in one sphere. Ratio is the centre's forward offset
	/// from the root and radius is the sphere size.
	/// </summary>
	void OnCollider(float Ratio  , float radius )
	{
		Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position + (m_RootTransform.forward*Ratio), radius);
		foreach (Collider hit in colliders) 
		{
			if (!hit)
				continue;		
			
			OnLandTremorTriger(hit,HIT_TYPE.eUSE_TREMOR_SKILL);
		}
		
	}
		
		
	/// <summary>
	/// The weapon type is not read; only the level selects the base power from DHGlobal.
	/// </summary>
	public override void OnWeaponLevelType(WeaponType InWeaponeType ,eWeapon InWeaponeLevel )
	{
		WeaponeDemage	= SingltonBase<DHGlobal>.Instance.GetWeaponePower(InWeaponeLevel);
	}
	
	
	
	public 	override void OnSwingFinishAI(bool nbool)	
	{
		OnSwingFinish(nbool);
	}
	/// <summary>
	/// Ends a normal swing by spawning dust 0.3 above the root. A miss sound plays only when no
	/// enemy was hit: the back-to-front combo sound when n is true, otherwise the horizontal one.
	/// hitedEnemys is then emptied. n must be a boxed bool, and DHUIScene.DungeonManager must exist
	/// because its pool is read directly here.
	/// </summary>
	void OnSwingFinish( object n ) 
	{
		GameObject fx1SwingDust = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_PLAYER_SWING_DUST), m_RootTransform.position + new Vector3(0f,0.3f,0f), Quaternion.identity);	
		
		fx1SwingDust.SetActive(true);
		
		bool	bisBool = (bool)n;
		if(hitedEnemys.Count <= 0)
		{
			if(bisBool == false)
			{
				OnEventSound(gameObject,eID.ATTACK_HOR_RIGHT);
			}
			else		
			{
				OnEventSound(gameObject,eID.ATTACK_BACK_TO_FRONT_COMBO);//뒤로 돌면서 공격하고
			}
			
		}
		HittedCountReset(2000);
	}
	
	/// <summary>
	/// Disarms the sword, resets its tag and empties the hit list. The roll and shield dash
	/// coroutines call it when their sweeps end.
	/// </summary>
	public void HitedEnemyCountZero()
	{
		m_bPlayAttakColider	= false;
		
		if(m_bPlayAttakColider == false)
			gameObject.tag	= "Untagged";
		HittedCountReset(1000);
	}
	/// <summary>
	/// Empties hitedEnemys so earlier targets can be hit again.
	/// </summary>
	void HittedCountReset(int i )
	{
		if(hitedEnemys.Count > 0)
		{
			hitedEnemys.Clear();
		}
	}
	
	public 	override void OnSKillWorkingAI(eID IneID)		
	{
		OnSKillWorking(IneID);					
	}
	/// <summary>
	/// Dispatches a skill event. RESET_ENEMY_HIT_COUNT is tested on its own before the chain, and
	/// each later branch starts one skill. Coroutines started by string name can be halted with
	/// StopCoroutine using the same name. IESkillWhirlWind is started by reference and ends only
	/// when ATTACK_WHIRL_WIND_END clears m_bWhirlWind.
	/// </summary>
	void OnSKillWorking(object obj)
	{
		eID skillEid	= (eID)(int)obj;
		
		if(skillEid == eID.RESET_ENEMY_HIT_COUNT)
		{
			HitedEnemyCountZero();
		}
		if(skillEid == eID.ATTACK_SECOND_SKILL)
		{
			StartCoroutine("OnLandTremor");
		}
		else if(skillEid == eID.ATTACK_SD_DASH_SKILL)
		{
			OnFXShieldDash();
			FXShiledCross();
			
// 기사 강타 엑션 주기.
			StartCoroutine("OnShieldDash");
		}
		else if(skillEid == eID.SHIELD_DEFENCE)
		{
			OnFXShieldDash();
		}
		else if(skillEid == eID.ATTACK_WHIRL_WIND)
		{
			//최초 한번 실행. 돌풍.
			m_bWhirlWind	= true;
			StartCoroutine(IESkillWhirlWind(skillEid));
		}
		else if(skillEid == eID.ATTACK_WHIRL_WIND_END)
		{
			m_bWhirlWind	= false;
		}
		else if(skillEid == eID.FX_ROLL_ATTACK_SKILL)
		{
			StartCoroutine("OnRollSkillAttack");
		}
	}
	void FXShiledCross()
	{
// 기사 강타 이펙트.
		GameObject fxShieldCross = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_SD_DASH_CROSS), m_RootTransform.localPosition, Quaternion.identity);	
		fxShieldCross.SetActive(true);
	}
	/// <summary>
	/// Parents the dash effect to the shield's parent with zero local offset and rotation, so it
	/// follows the shield.
	/// </summary>
	void OnFXShieldDash()
	{
// 기사 강타 이펙트.
		GameObject fxShieldDash = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_SD_DASH), Vector3.zero, Quaternion.identity);	
		fxShieldDash.transform.parent		= m_Shield.parent;
		fxShieldDash.transform.localPosition= Vector3.zero;
		fxShieldDash.transform.localRotation= Quaternion.identity;
		fxShieldDash.SetActive(true);
	}
	

	/// <summary>
	/// Enables or disables this object's BoxCollider from a boxed bool.
	/// </summary>
	void OnRightHandCollider(object obj)
	{
		bool bobj = (bool)obj;
		GetComponent<BoxCollider>().enabled = bobj;
	}
	
	/// <summary>
	/// Sweeps a sphere of radius 1.1 centred on the root while m_bWhirlWind stays true. Each
	/// collider found is handled in its own frame, then the loop waits 0.25 s. A sweep over many
	/// colliders therefore spans several frames, and the stop flag is only checked between sweeps.
	/// On exit it empties hitedEnemys but does not disarm the sword.
	/// </summary>
	IEnumerator IESkillWhirlWind(eID InEID)
	{
		float		radius						= 1.1f;
		while(m_bWhirlWind == true)
		{
			Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position , (radius));
			foreach (Collider hit in colliders) 
			{
				if (!hit)
					continue;		
				OnSkillTrigerWhirlWind( hit ,HIT_TYPE.eUSING_WHIRL_WIND_SKILL);
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForSeconds(0.25f);
		}
		HittedCountReset(3000);
		yield return new WaitForEndOfFrame();
	}
	
	/// <summary>
	/// Direct skill hit with no arming or facing checks. Each enemy is hit once until the list is
	/// cleared, for AtkEnemy damage plus the stored SkillDemage, with eLOOKTARGET.PLYAER rather
	/// than PLAYER_AI. A critical adds fCriticalDamage percent of the AtkEnemy part only.
	/// </summary>
	public void OnSkillTriger( Collider hit = null)
	{
		
		if(hit.gameObject.CompareTag("enemy") && hitedEnemys.Contains(hit.gameObject) == false)
		{	
			EnemyAIBase _EnemyAiBase = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
			
			GameObject fxHit = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);	
			fxHit.SetActive(true);
			
			hitedEnemys.Add(hit.gameObject);
			float atkPower	= DHAICharacterInfo.AtkEnemy(_EnemyAiBase.fEnemyDef, fAI_AttackAbility);
			if(SingltonBase<DHGlobal>.Instance.bCritial == false)
			{
				_EnemyAiBase.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSE_TREMOR_SKILL , atkPower + SkillDemage , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLYAER);
			}
			else
			{
				float criWeaponDemage	= atkPower +  SkillDemage + (atkPower *  DHCharacterInfo.fCriticalDamage * .01f);
				_EnemyAiBase.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSE_TREMOR_SKILL , criWeaponDemage , SingltonBase<DHGlobal>.Instance.bCritial,eLOOKTARGET.PLYAER);
			}
		}
		
	}
	
}
