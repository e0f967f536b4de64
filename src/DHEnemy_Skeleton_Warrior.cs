/*
 * Drives a melee skeleton enemy through coroutine states (appear, idle, following, attacking, ice,
 * die-stand) on top of EnemyAIBase. Each state coroutine loops while eCurrentState still matches
 * it, queues the next state through SetNextState when squared distance to the focus transform
 * crosses a threshold, and calls NextState once it leaves the loop. SetLevel and SetCSV fill in
 * shaders, ranges and combat stats, and AddEvent subscribes handlers that OnDestroy removes again.
 * Hit feedback swaps material shaders through OnBlink, and SetDestroy leads into DIE_STAND_STATE,
 * which spawns a break-apart effect, grants the bonus and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class DHEnemy_Skeleton_Warrior : EnemyAIBase
{
	public GameObject OnFXShowWhrle;
	public Transform m_GroundFXPos;
	public Transform m_DisSolvPosition;
	/// <summary>
	/// Squared distances, compared against sqrMagnitude, so 20 here means about 4.47 units;
	/// SetLevel replaces both values.
	/// </summary>
	private float _moveDistanceSquared = 20.0f;
	private float _idleDistanceSquared = 20.0f;
	
	/// <summary>
	/// Set in AddCollider to the collider's half height.
	/// </summary>
	private float distToGround;
	
	/// <summary>
	/// Backing field for m_bFinishWork.
	/// </summary>
	private bool bFinish = false;
	
	public float firingAngle = 45.0f; //发射仰角
	public float gravity = 8.0f; //虚拟重力
	
	public override void SetLevel()
	{
		m_bPlayerDie = false;
		// All three ranges are squared: 500 is about 22.4 units, 80 about 8.9 and 4.5 about 2.12.
		_moveDistanceSquared = 500.0f;
		_idleDistanceSquared = 80.0f;
		_minAttackEffectRangeSquared = 4.5f; 
		
		originshader = Shader.Find("Mobile/BumpedSpecular2Side");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		
		DisolveShader = Shader.Find("HotCake/DisSolve");
		
		if(objSkinMeshRender == null)
		{
			objSkinMeshRender = this.transform.Find("Base HumanPelvis");
		}
		// Must follow the shader lookups and the skin mesh lookup, because OnBlink reads both to
		// restore the normal or outline shader.
		OnBlink(false , 0);
		
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		
		m_bHIted = false;
		
		isEnemyDie = false;
	}
	
	public override void AddAnimation()
	{
		
		m_Enmeynimation = GetComponent<DHEnemyCloseAnimation>();
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	
	public override void Initialize()
	{
		m_bHitBlinkWoking = false;
	}
	
	protected override void SetCSV ()
	{
		// Boss raid overwrites the global game level before the balance getters below run.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}

		int chapter = TPlayerPrefs.GetInt("cur_chap_normal",0);
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			chapter = TPlayerPrefs.GetInt("max_chap_lv",0);
		}
		int nAtkLevel = DHGameBalance.GetAtkLv();
		int nDefLevel = DHGameBalance.GetDefLv();
		int nHpLevel  = DHGameBalance.GetHpLevel();
		int nExp	  = DHGameBalance.GetEXP();
		
		// Each stat is the chapter-based monster value plus the global level bonus plus the slider
		// bonus.
		enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(chapter, MONSTER.SKELETON_WARRIOR) + nHpLevel + AddHP_By_Slider;
		
		fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(chapter, MONSTER.SKELETON_WARRIOR) + nAtkLevel + AddATK_By_Slider;
		fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(chapter, MONSTER.SKELETON_WARRIOR) + nDefLevel + AddDef_By_Slider;
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SKELETON_WARRIOR].rewardcoin;
		if(SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SKELETON_WARRIOR].hard_exp + nExp;
		}
		else
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SKELETON_WARRIOR].normal_exp + nExp;
		}
		
		// The base attack is converted separately for hits on the player and hits on pets.
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		
		// Crack of Time zeroes the experience after the hard/normal choice, so that choice has no
		// effect in this mode.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			iEnemyExpToPlayer = 0;
		}
		ForTest();
	}

	public override void InitialFindScript ()
	{
		isPassAleady = false;
	
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		// Adds a NavMeshAgent when none exists, then reads it back so agent is never left null.
		if (agent == null)
		{
			this.gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5F;
	}

	public override void AddEvent()
	{
		if(m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		
		// Each subscription here is paired with a removal in OnDestroy that builds a delegate for
		// the same method.
		OnEventSound += new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy +=
		new DHControlBase.eIDDelegate(OnEventEnemy);
	}
	
	public override void SetOption(EnemyOption InEnemyOption)
	{
		// Boss zones shrink the give-up range to a squared 40 (about 6.3 units); this only holds
		// if it runs after SetLevel, which writes 500.
		if(InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			_moveDistanceSquared = 40.0f;
		}
	}
	
	void OnDestroy()
	{
		Destroy(m_Gauge);
		m_Gauge = null;
		m_DHDungeonPoolManager = null;
		OnEventSound -= new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -=
		new DHControlBase.eIDDelegate(OnEventEnemy);
		
		GetHitedMessage -= new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
	}

	/// <summary>
	/// While m_bHitBlinkWoking is true every call returns early, including restores, so the white
	/// flash cannot be interrupted until OnBlinkTime clears the flag.
	/// </summary>
	protected override void OnBlink(bool Blink , int id)
	{
		if(objSkinMeshRender == null)
		{
			return;
		}
		if(m_bHitBlinkWoking == true)
		{
			return;
		}
		
		if(Blink)
		{
			foreach(Material mat in objSkinMeshRender.renderer.materials)
			{	
				mat.shader = Blinkshader;
				mat.SetColor("_RimColor",new Color(1.0f , 1.0f , 1.0f , 0.0f));
				mat.SetFloat("_Brightness", 3.0f);
				mat.SetFloat("_RimPower" , 0.2f);
				
				m_bHitBlinkWoking = true;
			}				
		}
		else
		{
			foreach(Material mat in objSkinMeshRender.renderer.materials)
			{	
				// Enemies marked in area get a red rim outline instead of their normal shader.
				if(m_isInArea == true)
				{
					mat.shader = OutLineshader;
					mat.SetColor("_RimColor",new Color(1.0f , 0.0f , 0.0f , 1.0f));
					mat.SetFloat("_RimPower" , 7.0f);
				}
				else
				{
					mat.shader = originshader;
				}
			}				
		}
	}
	
	/// <summary>
	/// Trigger capsule 2.5 high with radius 0.35, raised 0.5 so it covers the body from the pelvis
	/// pivot.
	/// </summary>
	public override void AddCollider()
	{
		this.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0.0f, 0.5f , 0.0f) ;
		this.gameObject.GetComponent<CapsuleCollider>().radius = 0.35f;
		this.gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
		this.gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
		
		distToGround = collider.bounds.extents.y;
	}

	public override void AddGaugeBar()
	{
		// The gauge starts hidden and is told to follow this transform.
		m_Gauge = (GameObject) Instantiate(
			PNGResourceLoader.GetPrefab("Enemy/enemygauge"),
			Vector3.zero,
			Quaternion.identity);
		
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
		m_Gauge.transform.localScale = Vector3.one;
		m_Gauge.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Freezes physics and animation for four seconds, polling once per frame, then returns to
	/// idle.
	/// </summary>
	IEnumerator ICE_STATE()
	{
		float fTime = Time.time + 4.0f;
		SetInArea(false);
		
		if(rigidbody != null)
		{
			rigidbody.useGravity = false;
			rigidbody.Sleep();
		}
		
		m_Enmeynimation.AnimationStop();
		
		bool isWorking = true;
		
		while(isWorking)
		{
			if(Time.time - fTime > 0)
			{
				isWorking = false;
			}
			yield return new WaitForEndOfFrame();
		}
		
		m_Enmeynimation.EnemyAnimation( EnemeyAnimtionID.IDLE );
		SetNextState(EnemyState.IDLE, 2);
		NextState();
	}
	
	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);
		
		float fDelayTime = 1.25f;
		// Replays the appear animation every 1.25 s until something outside changes eCurrentState;
		// IDLE stays queued for NextState.
		while (eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			SetNextState(EnemyState.IDLE, 3);
			yield return new WaitForSeconds(fDelayTime);
		}
		NextState();
	}
	
	IEnumerator IDLE_STATE()
	{
		// Keeps its last value when no focus is found; starting at 0 means the first check falls
		// below 4.5 and queues ATTACKING.
		float enemyDistance = 0.0f;
		
		SetInArea(false);
		
		if(rigidbody != null)
		{
			rigidbody.useGravity = false;
			rigidbody.Sleep();
		}
		yield return new WaitForEndOfFrame();
		
		while(eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
		
			
			if(m_bPlayerDie == false)
			{
				
				if(OnFocusTransform(SubWarriorFocusState.IDLE_STATE) != null)
				{
					enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
				}
				
				// Example: squared distance 50 is not below 4.5 but is below 80, so FOLLOWING is
				// queued.
				if(enemyDistance < _minAttackEffectRangeSquared)
				{
					SetNextState(EnemyState.ATTACKING, 12);
				}
				else if(enemyDistance < _idleDistanceSquared)
				{
					SetNextState(EnemyState.FOLLOWING, 4);
				}
			}
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}
	
	IEnumerator FOLLOWING_STATE()
	{
			SetInArea(false);
			
			
			// The collider is made solid for one frame while physics wakes, then turned back into
			// a trigger once the agent resumes.
			if(rigidbody != null)
			{
				rigidbody.WakeUp();
				rigidbody.useGravity = true;
				rigidbody.isKinematic = false;
		
				this.GetComponent<CapsuleCollider>().isTrigger = false;
				
			}
			
			yield return new WaitForEndOfFrame();
		if(m_bCurrentDie() == false)
		{
				if(!agent.enabled)
				{
					agent.enabled = true;
				}
			
				agent.Resume();
				
				this.GetComponent<CapsuleCollider>().isTrigger = true;
		}
			while (eCurrentState == EnemyState.FOLLOWING)
			{
				m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			
			    Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
				float distanceSquared = difference.sqrMagnitude;
				
				
				if (agent.enabled)
				{
					agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
				}
				
				
				// Example: squared distance 600 exceeds 500 and sends the skeleton back to idle; 3
				// is below 4.5 and starts an attack.
				if (distanceSquared > _moveDistanceSquared)
				{
					SetNextState(EnemyState.IDLE, 5);
				}
				else if (distanceSquared < _minAttackEffectRangeSquared)
				{
					SetNextState(EnemyState.ATTACKING, 6);
				}
				
				yield return new WaitForEndOfFrame();
			}
			NextState();
		
	}
	
	/// <summary>
	/// A 0.25 s white flash; the flag is cleared before the restore call because OnBlink ignores
	/// calls while it is set.
	/// </summary>
	IEnumerator OnBlinkTime()
	{
			OnBlink(true , 60);
		yield return new WaitForSeconds(0.25f);
		m_bHitBlinkWoking = false;
		OnBlink(false , 60);
	}
	
	IEnumerator DIE_STAND_STATE()
	{
		Debug.Log("DIE_STAND_STATE: out side :" + collider.enabled);
		// Disabling the capsule inside this block makes it run at most once, since a later entry
		// finds the collider disabled.
		if(collider.enabled)
		{
			Debug.Log("DIE_STAND_STATE: in side :" + collider.enabled);
			isEnemyDie = true;
			
			OnBlink(true , 3);
			agent.enabled = false;
			GetComponent<CapsuleCollider>().enabled = false;
			float startKnockback = Time.time;
			
			OnEventSound(gameObject, eID.MONSTER_DIE);
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);
			float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED);
			// The death sequence continues after 40% of the hit animation's length.
			yield return new WaitForSeconds(fTime * 0.4f);
			OnBlink(false , 4);
			OnDieSkeleton_Explde();
			GetHitedMessage(gameObject , eID.MONSTER_DIE);
			
			OnGoundOff();
			OnBonus();
			
			Destroy(gameObject);
		}
		yield return new WaitForEndOfFrame();
	}
	
	protected override void OnDieSkeleton_Explde()
	{
		GameObject obj = null;
		
		obj  = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.SKELETON_DESTROY),
			m_Transform.position + new Vector3(0 , 0.05f , 0), Quaternion.identity);
		obj.transform.parent = m_Transform.parent;
		obj.SetActive(true);
	}
	
	IEnumerator ATTACKING_STATE()
	{
		// m_bHIted stops a second run from entering the loop while one is active.
		if(m_bHIted == false)
		{
			m_bHIted = true;
			if(agent.enabled)
			{
				agent.Stop();
			}
		
			if(rigidbody != null)
			{
				rigidbody.useGravity = false;
				rigidbody.Sleep();
			}
			if(collider != null)
			{
				collider.isTrigger = true;
			}
			
			while (eCurrentState == EnemyState.ATTACKING)
			{
			if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
			{
				if( (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
				{
					// An attack in progress is never restarted; a new one begins only once the
					// previous animation has finished.
					if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
					{
						m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
					}
				}
				else
				{
					if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
					{
					// Once the swing ends and the target is out of range, the state is written
					// directly: FOLLOWING if a focus still exists, IDLE otherwise.
					eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
					m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
					}
				}
			}
		    else if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
					{
					eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
					m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
					}
			
				yield return new WaitForEndOfFrame();
			}
		m_bHIted = false;
		NextState();
	
		}
		yield return new WaitForEndOfFrame();
	}
	
	public void OnEnemyHitPlayerSkill()
	{
		OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY , false);
	}
	
	protected override void OnInsideHited_FX()
	{
		OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
	}
	
	void OnGroundFXSnd()
	{
		OnEventSound(gameObject, eID.SND_GORDO_ATK);
	}
	
	void OnGroundFXGround()
	{
		// The final pose is m_GroundFXPos's exact position and rotation, because the lines below
		// replace the offset position.
		GameObject objInstant = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_GROUND_SHOCK),
				m_GroundFXPos.position + new Vector3(0 , 0.1f , 0), Quaternion.identity);
		
		objInstant.transform.position = m_GroundFXPos.position;
		objInstant.transform.rotation = m_GroundFXPos.rotation;
		
		objInstant.SetActive(true);
	}
	
	/// <summary>
	/// Writes _Amount to every material and returns true while the value is below 1; for example
	/// 0.6 gives true and 1 gives false.
	/// </summary>
	bool OnChangeMount(float fValue)
	{
		foreach(Material mat in objSkinMeshRender.renderer.materials)
		{	
			mat.SetFloat("_Amount" , fValue);
		}
		if(fValue >= 1)
		{
			return false;
		}
		return true;
	}
	
	 void OnRidbody()
	{
	}
	
	
	void Update()
	{
	}
	
	/// <summary>
	/// Runs after animation each frame so the facing set by LookAtTarget is applied last.
	/// </summary>
	void LateUpdate()
	{
		LookAtTarget();
	}
	
		public void SetDestroy(Transform Inplayer , GameObject InBlood)
	{
		// isPassAleady, reset in InitialFindScript, lets only the first call spawn blood and start
		// the die-stand state.
		if(isPassAleady == true)
		{
			return;
		}
		
		
		isPassAleady = true;
		
		
		
		GameObject objInstant = (GameObject) Instantiate(
			InBlood,transform.position + new Vector3(0 ,0.5f , 0), Quaternion.identity);
		objInstant.transform.parent = transform.parent;
		
		SetNextState(EnemyState.DIE_STAND, 13);
		NextState();
	}
	protected override IEnumerator SimulateProjectile()
	{
		yield return null;
	}
	
	public void SetDestroyFinish()
	{
	}
	
	IEnumerator OnDieAnimation(Transform Inplayer , GameObject InBlood)
	{
		yield return new WaitForEndOfFrame();
	}
	
	/// <summary>
	/// Read and write access to bFinish.
	/// </summary>
	public bool m_bFinishWork
	{
		get
		{
			return bFinish;
		}
		set
		{
			bFinish = value;
		}
	}
	
	/// <summary>
	/// Returns HitedCount, a field of EnemyAIBase.
	/// </summary>
	public int GetCount()
	{
		return HitedCount;
	}

}
