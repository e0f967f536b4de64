/*
 * Runs one dungeon enemy as a set of coroutine states on top of EnemyAIBase. The enemy rises from
 * below the floor, idles, chases its focus target with a NavMeshAgent, attacks at close range, and
 * on death plays effects, gives its bonus and destroys itself. The setup overrides configure
 * shaders, stats from the chapter balance tables, navigation, collider, health gauge and event
 * handlers. Each looping state repeats while eCurrentState matches it, asks for a change through
 * SetNextState, and calls NextState once it exits. All range checks compare squared distances with
 * squared thresholds.
 */
using UnityEngine;
using System.Collections;

public class DHEnemy_MaskMonster : EnemyAIBase 
{
	//------------------------------------------------------//

	public Transform m_DisSolvPosition;

	//----------------
    private float _moveDistanceSquared = 20.0F;                // Distance To Move To Target

	/// <summary>
	/// IDLE switches to FOLLOWING inside this squared range; SetLevel makes it 80, about 8.9 units.
	/// </summary>
	private float _idleDistanceSquared = 20.0F;               // Distance at Whitch You Follow Your Target

	private float _UndeadDistance = 35.0F;    

	/// <summary>
	/// Half the collider's bounds height, set in AddCollider.
	/// </summary>
	private float distToGround;

	public float firingAngle = 45.0f;

	public float gravity = 8.0f;

	private int itest;

	private bool bFinish;

	public override void SetLevel()
	{
		m_bPlayerDie = false;

		// Squared thresholds: sqrt(500) ≈ 22.4 units to give up a chase, sqrt(80) ≈ 8.9 units to
		// start one; the attack range of 2 below is about 1.41 units.
		_moveDistanceSquared 	= 500;
		_idleDistanceSquared 	= 80.0f;
		//------------------------//
		_minAttackEffectRangeSquared = 2.0f;


		//-Shader Contants-//
		originshader = Shader.Find("Mobile/Bumped Specular_Alpha");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find("LansaDex/DisSolve");

		//-Now Skinshader Render find-//
		if(objSkinMeshRender == null)
		{
			// Transform.Find looks only at direct children by name; if nothing matches, OnBlink
			// returns without touching any material.
			objSkinMeshRender = transform.Find("Base HumanPelvis");
		}

		// Applies the resting look: outline shader when m_isInArea is set, otherwise the original
		// shader.
		OnBlink(false, 0);

		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");

		m_bHIted = false;
		isEnemyDie = false;
	}

	/// <summary>
	/// Blink true puts the ghost shader with a white rim on every material and sets
	/// m_bHitBlinkWoking, which makes every later OnBlink call return early until that flag is
	/// cleared (OnBlinkTime and Initialize clear it). Blink false picks the red-rim outline when
	/// m_isInArea, else the original shader.
	/// </summary>
	protected override void OnBlink(bool Blink, int id)
	{
		if(objSkinMeshRender ==null)
			return;

		if(m_bHitBlinkWoking)
			return;


		if(Blink)
		{
			foreach(Material mat in objSkinMeshRender.renderer.materials)
			{
				mat.shader = Blinkshader;
				mat.SetColor("_RimColor",new Color(1.0f,1.0f,1.0f,0.0f)); 
				mat.SetFloat("_Brightness", 3.0f);
				mat.SetFloat("_RimPower", 0.2f);
				m_bHitBlinkWoking = true;
			}
		}
		else
		{
			foreach(Material mat in objSkinMeshRender.renderer.materials)
			{
				if(m_isInArea == true)
				{
					mat.shader = OutLineshader;
					mat.SetColor("_RimColor",new Color(1.0f,0.0f,0.0f,1.0f));
					mat.SetFloat("_RimPower", 1.5f);
				}
				else
				{
					mat.shader = originshader;	
				}

			}
		}
	}


	public override void AddAnimation()
	{
		// The animation component must already be on this object; the enemy type is copied from
		// it.
		m_Enmeynimation = GetComponent<DHEnemyAnimation>();
		
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}

	public override void Initialize()
	{
		m_bHitBlinkWoking = false;
	}

	protected override void SetCSV()
	{
		// In boss raid mode the game level is set before the stats are computed.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}

		// The saved normal-chapter level is the default; crack-of-time mode uses the saved maximum
		// chapter level instead.
		int nCurrentlLv = TPlayerPrefs.GetInt("cur_chap_normal", 0 );
		
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			nCurrentlLv = TPlayerPrefs.GetInt("max_chap_lv",0);
		}

		int nAtk = DHGameBalance.GetAtkLv();
		int nDef = DHGameBalance.GetDefLv();
		int nHP = DHGameBalance.GetHpLevel();
		// Despite being read from GetEXP, this value is added to the experience reward below, not
		// to the coin bonus.
		int nCoin = DHGameBalance.GetEXP();
		
		// Each stat is the chapter-scaled base for MASK, plus the global level bonus, plus the
		// slider adjustment.
		enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(nCurrentlLv, MONSTER.MASK) + nHP + AddHP_By_Slider;

		fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(nCurrentlLv, MONSTER.MASK) + nAtk + AddATK_By_Slider;

		fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(nCurrentlLv, MONSTER.MASK) + nDef + AddDef_By_Slider;

		// Row 20 of the monster table gives this enemy's coin and experience rewards.
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[20].rewardcoin;

		if(SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[20].hard_exp + nCoin;
		}
		else
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[20].normal_exp + nCoin;
		}

		// A negative total is clamped so HP never starts below zero.
		if(enemy_hp <= 0.0f)
		{
			enemy_hp = 0.0f;
		}
		
		// The same base attack gives separate damage values against the player and against pets.
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

		// Crack-of-time mode gives no experience, replacing whatever was chosen above.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			iEnemyExpToPlayer = 0;
		}
		ForTest();
	}

	public override void InitialFindScript()
	{
		isPassAleady = false;

		//----------------------------------------------------------
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		
		// Adds an agent when none exists and fetches it again, so agent is non-null from here on.
		if(agent == null)
		{
			gameObject.AddComponent<NavMeshAgent>();
			
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		
		// In Unity a higher avoidance priority number means less importance, so other agents at
		// the default 50 win over this one.
		agent.avoidancePriority = 70;
		
		agent.stoppingDistance = 0.5f;
	}

	public override void AddEvent()
	{
		if(m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		// OnDestroy removes these same handlers, so the dungeon managers keep no references to a
		// destroyed enemy.
		OnEventSound += new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}

	public override void SetOption(EnemyOption InEnemyOption)
	{
		// Only BOSS_ZONE changes anything: the chase give-up distance shrinks to a squared 40,
		// about 6.3 units.
		if(InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			_moveDistanceSquared 	= 40;
		} 
	}
	
	void OnDestroy()
	{
		// The gauge is a separate instantiated object, so it is destroyed here on its own.
		Destroy(m_Gauge);
		m_Gauge = null;
		OnEventSound 			-= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
		GetHitedMessage 		-= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
	}

	public override void AddCollider()
	{
		// The capsule starts as a trigger. FOLLOWING makes it solid while moving, and ATTACKING
		// turns it back into a trigger.
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, -0.25f);
		gameObject.GetComponent<CapsuleCollider>().radius 	= 	0.5f;
		gameObject.GetComponent<CapsuleCollider>().height 	= 	3.0f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;

		// extents.y is half the bounds height, e.g. 1.5 for this 3-unit capsule at unit scale.
		distToGround = collider.bounds.extents.y;
	}

	public override void AddGaugeBar()
	{
		m_Gauge =  (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
		
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
		m_Gauge.transform.localScale = Vector3.one;
		
		// Stays hidden until something else activates it.
		m_Gauge.gameObject.SetActive(false);
	}

	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);

		float fDelayTime = 1.25f;

		Vector3 VecterTemp = m_Transform.position;

		// The body starts at y = -5 and rises to TargetStgartHeight over about one second.
		m_Transform.position = new Vector3(VecterTemp.x, -5.0f, VecterTemp.z);

		float fDealyTime = Time.time + 1; 
		float fth = 0.0f;

		m_Dummy_Bottom.parent = m_Transform.parent;
		// The bottom dummy is detached and held at the target height while the body moves, then
		// reattached 0.1 above the body.
		m_Dummy_Bottom.position = new Vector3(VecterTemp.x, TargetStgartHeight , VecterTemp.z);

		while(fDealyTime - Time.time > 0.0f)
		{
			while(fDealyTime - Time.time > 0.0f)
			{
				// The lerp factor is the summed frame time, clamped to 1. At fth = 0.5 the height
				// is halfway between -5 and the target, and it reaches the target after one
				// second.
				float ftheight = Mathf.Lerp(-5.0f, TargetStgartHeight , fth = fth + Time.deltaTime);

				m_Transform.position = new Vector3(VecterTemp.x, ftheight, VecterTemp.z);

				yield return new WaitForEndOfFrame();
			}
		}

		m_Dummy_Bottom.parent = m_Transform;
		m_Dummy_Bottom.position = new Vector3(VecterTemp.x, m_Transform.position.y + 0.1f, VecterTemp.z);

		yield return new WaitForEndOfFrame();
		
		// Replays the appear animation and asks for IDLE every 1.25 seconds until the state
		// changes.
		while(eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);

			SetNextState(EnemyState.IDLE, 3);

			yield return new WaitForSeconds(fDelayTime);
		}
		
		NextState();
	}


	IEnumerator IDLE_STATE()
	{
		SetInArea(false);

		//---//
		if(rigidbody != null)
		{
			rigidbody.useGravity = false;
			rigidbody.Sleep();
		}		

		yield return new WaitForEndOfFrame();

		// The int overload excludes 100, so values 51 to 99 (49 of 100) play the shout.
		int irnd = Random.Range(0, 100);

		if(irnd > 50)
		{
			OnEventSound (this.gameObject, eID.MONSTER_ZOMBIE_SHOUT);
		}
		while(eCurrentState == EnemyState.IDLE)
		{
			//-Idle State On Animation-//
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

			// The attack range is tested before the wider follow range, so a target close enough
			// for both triggers an attack.
			if(!m_bPlayerDie)
			{
				//-Get Enemy's distance for focusing-//
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
				
				//-Is In the Attack Distance-//            
				if(enemyDistance < _minAttackEffectRangeSquared)
				{
					SetNextState(EnemyState.ATTACKING, 12);
				}
				//-Is In Idle Distance-//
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

		// A physics body that wakes up, falls and collides while moving replaces the sleeping
		// trigger used in IDLE and ATTACKING.
		if(rigidbody != null)
		{
			rigidbody.WakeUp();
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
			gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
		}

		// The agent is only enabled and resumed while the enemy is alive.
		if(!m_bCurrentDie())
		{
			if(agent.enabled == false)
			{
				agent.enabled = true;
			}
			
			agent.Resume();
		}

		yield return new WaitForEndOfFrame();
		
		while(eCurrentState == EnemyState.FOLLOWING)
		{
			//--Start Move Animation--//
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			
			// Get Focus Target Position
			Vector3 difference 	= 	OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
			
			// Get Target's Distance from enemy
			float distanceSquared = 	difference.sqrMagnitude;
			
			if(agent.enabled == true)
			{
				// The destination is refreshed every frame so the agent tracks a moving target.
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}
			
			float fDistance = _minAttackEffectRangeSquared;
			
			// Jump Prev state
			if(distanceSquared > _moveDistanceSquared)
			{
				SetNextState(EnemyState.IDLE, 5);
			}
			// Jump Next State
			else if(distanceSquared < fDistance)
			{
				SetNextState(EnemyState.ATTACKING, 6);
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}

	IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		// The flag must be cleared before the call below, or OnBlink would return early and the
		// ghost shader would stay on.
		m_bHitBlinkWoking = false;
		OnBlink(false, 60);
	}

	/// <summary>
	/// Runs the death steps one frame apart: ground effect, skeleton burst, death message to the
	/// player, ground release, bonus, then the object is destroyed. No NextState is called.
	/// </summary>
	IEnumerator DIE_STAND_STATE()
	{
		//---------------------------------------------//
		isEnemyDie = true;

		OnBlink(true, 3);
	
		OnEventSound(gameObject, eID.MONSTER_DIE);//--Add Sound Evnet						

		OnBlink(false, 4);

		OnDieGroundFX();
		yield return new WaitForEndOfFrame();

		OnDieSkeleton_Explde();//-Unity Skeleton-//
		yield return new WaitForEndOfFrame();

		GetHitedMessage(gameObject, eID.MONSTER_DIE);
		yield return new WaitForEndOfFrame();

		OnGoundOff();
		yield return new WaitForEndOfFrame();
		OnBonus();	
		yield return new WaitForEndOfFrame();

		Destroy(gameObject);
	}
		
	IEnumerator ATTACKING_STATE()
	{
		// m_bHIted stays true for the whole attack loop, so a second entry during an attack only
		// waits one frame.
		if(m_bHIted == false)
		{
			SetInArea(true);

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

			//--Dynamic Animation Sync Time-//
			float fAddDistance = _minAttackEffectRangeSquared;
			
			//-fDistanceBWN => Now Distance of Enemy for Player-//
			float fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position ).sqrMagnitude;
			
			while(eCurrentState == EnemyState.ATTACKING)
			{
				if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
				{
					// While the target is within about 1.41 units, ATTACK01 is restarted whenever
					// it is not playing. Once the target leaves range, the current swing finishes
					// before the state is set to FOLLOWING, or to IDLE when there is no target.
					if((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < fAddDistance)
					{
						if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
						{
							m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
						}	
					}
					//-After Attacking End Send Next Animation State-//
					else
					{
						if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
						{
							eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)?EnemyState.FOLLOWING:EnemyState.IDLE);
							m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
						}	
					}
				}else
				{
					if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
					{
						eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)?EnemyState.FOLLOWING:EnemyState.IDLE);
						m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
					}	
				}
				
				m_bHIted = true;
				
				yield return new WaitForEndOfFrame();
			}
			m_bHIted = false;
			
			NextState();
		}

		yield return new WaitForEndOfFrame();
	}

	public void OnLongDistanceHitPlayerSkill()
	{
		OnEventSound(gameObject, eID.SND_MASKER_ATTACK);

		// Spawns the hand attack at the target's position and rotation, hands it this enemy and
		// the target position, then aligns it with this enemy's forward direction.
		GameObject EnemyObject = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.DEADMAN_HAND_ATK), Vector3.zero, Quaternion.identity);

		EnemyObject.transform.position = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position;
		EnemyObject.transform.rotation = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).rotation;
		EnemyObject.SetActive(true);

		EnemyObject.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(m_Transform, OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position);

		EnemyObject.transform.forward = this.m_Transform.forward;
	}

	public void OnEnemyHitPlayerSkill()
	{
		OnEventSound(gameObject, eID.SND_MASKER_ATTACK);

		// Plays the attack sound and applies the player hit through the base class.
		OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);


	}

	protected override void OnInsideHited_FX()
	{
		OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
	}

	//-Chagne Mount Remaind-//
	private bool OnChangeMount( float fValue)
	{
		// Writes the dissolve amount to every material. The return value tells whether dissolving
		// is still under way: 0.6 gives true, 1.0 or more gives false.
		foreach(Material mat in objSkinMeshRender.renderer.materials)
		{
			mat.SetFloat("_Amount", fValue);
		}

		if(fValue >= 1.0f)
		{
			return false;
		}
		
		return true;
	}

	private void OnRidbody()
	{
	}


	void Update () 
	{
		
	}
	//------//

	void LateUpdate()
	{	
		// Facing is updated after the frame's movement.
		LookAtTarget();
	}

	
	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
		// Guards against repeated calls, so only one blood effect and one death transition happen.
		if(isPassAleady)		{	return;		}
			
		isPassAleady = true;
		
		GameObject Blood  = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0.0f,0.5f,0.0f), Quaternion.identity);
		// The blood is parented to the enemy's parent, not the enemy, so it survives when the
		// enemy is destroyed.
		Blood.transform.parent = transform.parent;	
		
		//------------------------------------------//
		SetNextState(EnemyState.DIE_STAND, 13);
		NextState();
	}

	protected override IEnumerator SimulateProjectile() 
	{ 
		//---------------------//
		yield return (null);
	}

	public void	SetDestroyFinish()
	{ 	
	}

  
	IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
   {
		yield return new WaitForEndOfFrame();
	}

	public bool m_bFinishWork{
		get { return bFinish; }
		set { bFinish = value; }
	}

	public int GetCount()
	{
		// Returns the hit counter kept by the base class.
		return HitedCount;
	}
}
