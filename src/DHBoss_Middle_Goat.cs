/*
 * Goat middle-boss enemy: it takes its stats from chapter-scaled balance values, adds its own nav
 * agent, collider and health gauge, and runs as a set of state coroutines (appear, idle,
 * following, attacking, hit, standing death). Each state coroutine loops while eCurrentState still
 * holds its state, asks for a change through SetNextState or by writing eCurrentState, and calls
 * NextState once it leaves. Choices rest on squared distances from the focus transform to this
 * enemy, checked against the thresholds set in SetLevel. Hit feedback swaps material shaders, and
 * the m_bHitBlinkWoking flag keeps the flash from being cut short. Handlers subscribed in AddEvent
 * are removed again in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System;
using DungeonDLL;

//. 염소 중간보스 적 캐릭터 AI
public class DHBoss_Middle_Goat : EnemyAIBase
{

	public Transform		m_DisSolvPosition;
	private	 float 			distToGround;
	/// <summary>
	/// Counts qualifying hits so the crying sound in HITTED_STATE plays once and then waits for
	/// four more qualifying hits before it can play again.
	/// </summary>
	private	int				nCountHit;		//우는거 횟수
	private	bool			bFinish;
	//쫒아가는 거리
    float _moveDistanceSquared = 20f;
    float _idleDistanceSquared = 20f;

    #region UNITY_FUNC
    //. 위치 이동
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    //!. 레벨 설정
    public override void SetLevel()
    {
        m_bPlayerDie = false;

        // Squared thresholds: 500 is about 22.4 units (past this, following gives up), 80 is about
        // 8.9 units (idle starts following), and 9.5 is about 3.1 units (attack range).
        _moveDistanceSquared = 500.0f;
        _idleDistanceSquared = 80.0f;

        _minAttackEffectRangeSquared = 9.5f;

        //레드쉐이드
		originshader = Shader.Find("Bumped Specular");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find("HotCake/DisSolve");
		
		// Only searches for the named child when no renderer transform was assigned. OnBlink
		// returns early while it is still null.
		if (objSkinMeshRender == null)
		{
			objSkinMeshRender = this.transform.Find ("Base HumanPelvis");
		}
		
		// Resets the materials to the normal or outline shader before the first hit.
		OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");

		m_bHIted = false;
		isEnemyDie = false;
		
    }
    //!. 애니메이션 추가
    public override void AddAnimation()
    {
        m_Enmeynimation = this.GetComponent<EnemyAnimationBase>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }
    //!. 몬스터 초기화
    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }
    //!. CSV 설정
    protected override void SetCSV()
    {
		// In single boss raid mode the game level is replaced by the boss level before the balance
		// getters below read it.
		if (DHGlobal.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
            DHGlobal.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}
		
		int iAtk = DHGameBalance.GetAtkLv();
		int iDef = DHGameBalance.GetDefLv();
		int iLevel = DHGameBalance.GetHpLevel();
		
		int iMonsterExp = DHGameBalance.GetEXP();
		int iBossExp = DHGameBalance.GetBossEXP();
		
		// Chapter progress comes from saved prefs. Crack-of-time mode uses the highest chapter
		// reached instead of the current one.
		int iMapLevelNormal = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		if (DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			// 시간틈새면 최대값으로 설정
			iMapLevelNormal = TPlayerPrefs.GetInt("max_chap_lv", 0);
		}
		
		// HP, attack and defence each add a chapter-scaled goat value, a level value and a slider
		// bonus.
		enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(iMapLevelNormal, MIDDLE_BOSS.GOAT) + iLevel + AddHP_By_Slider;
		fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(iMapLevelNormal, MIDDLE_BOSS.GOAT) + iAtk + AddATK_By_Slider;
		fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(iMapLevelNormal, MIDDLE_BOSS.GOAT) + iDef + AddDef_By_Slider;
		

		// Experience comes from row 4 of the middle-boss table, using the hard or normal column,
		// plus the monster and boss bonuses.
		if (DHGlobal.Instance.m_bHardMode == true)
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[4].hard_exp + iMonsterExp + iBossExp;
		else
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[4].normal_exp + iMonsterExp + iBossExp;
		
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[4].rewardcoin;
		
		// The raw attack is turned into separate damage values against the character and against
		// pets.
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		
		// Crack-of-time mode gives no experience, and this overrides the value set above.
		if (DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iEnemyExpToPlayer = 0;
		
		ForTest();
    }
    public override void InitialFindScript()
    {
		// Resets the guard that stops SetDestroy from running twice.
		isPassAleady = false;
        agent = (NavMeshAgent)base.GetComponent("NavMeshAgent");
        // Adds a NavMeshAgent when none exists, then looks it up again so agent is never left
        // null.
        if (agent == null)
        {
            base.gameObject.AddComponent(typeof(NavMeshAgent));
            agent = (NavMeshAgent)base.GetComponent("NavMeshAgent");
        }
        agent.avoidancePriority = 30;
        agent.stoppingDistance = 0.5f;
    }
    //!. 이벤트 추가
    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }
    //!. 옵션설정
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            // SetLevel writes 500 to this field, so this smaller range (about 6.3 units) lasts
            // only if SetOption runs after SetLevel.
            _moveDistanceSquared = 40.0f;
        }
    }
    #endregion
    #region PORTECTED_FUNC

    //. 블링크
    protected override void OnBlink(bool Blink, int id)
    {
		if (objSkinMeshRender == null)
			return;
		
		// While a hit flash is running, every call returns here, including requests to restore the
		// normal look, until OnBlinkTime clears the flag.
		if (m_bHitBlinkWoking)
		{
			return;
		}
		
		//상태가 블링크
		if(Blink)
		{
			foreach(Material originalmaterial in objSkinMeshRender.renderer.materials)
			{
				originalmaterial.shader = Blinkshader;
				originalmaterial.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
				originalmaterial.SetFloat("_Brightness", 3.0f);
				originalmaterial.SetFloat("_RimPower", 0.2f);
	
				m_bHitBlinkWoking = true;
			}
		}
		//원래상태
		else
		{
			foreach(Material originalmaterial in objSkinMeshRender.renderer.materials)
			{
				// Outside a flash, m_isInArea picks a red rim outline shader. Otherwise the plain
				// bumped-specular shader with black specular is used.
				if(m_isInArea)
				{
					originalmaterial.shader = OutLineshader;
					originalmaterial.SetColor("_RimColor", new Color(1.0f, 0.00f, 0.00f, 1.0f));
					originalmaterial.SetFloat("_RimPower", 1.50f);
				}
				else
				{
					originalmaterial.shader = originshader;
					originalmaterial.SetFloat("Shininess", 0.6f);
					originalmaterial.SetColor("_SpecColor", new Color(0.0f, 0.0f, 0.0f, 1.0f));
				}
			}
		}
    }
    //!. 소멸자
    void OnDestroy()
    {
        GameObject.Destroy(m_Gauge);
        m_Gauge = null;

        m_DHDungeonPoolManager = null;

        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }
    #endregion
    #region PUBLIC_FUNC
    //!. 충돌 설정
    public override void AddCollider()
    {
        // Adds the capsule and sets its shape afterwards through repeated lookups. It stays solid
        // (not a trigger) until the attacking state changes that.
        base.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0.0f, 0.5f, 0.0f);
        base.gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        base.gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        base.gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
        // Keeps the half-height of the collider bounds.
        distToGround = collider.bounds.extents.y;
    }
    //!. 게이지바 추가
    public override void AddGaugeBar()
    {
        //체력바
        m_Gauge = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(base.transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.55f);
        m_Gauge.transform.localScale = new Vector3(1.65f, 1.65f, 1.65f);
        // The gauge follows this transform but starts hidden.
        m_Gauge.gameObject.SetActive(false);

    }

    /// <summary>
    /// 출력 상태
    /// </summary>
    /// <returns>적 출력 상태</returns>
    IEnumerator APPEAR_STATE()
    {
		SetInArea(false);
		float fDelayTime = 1.25f;
        // Replays the appear animation and asks for IDLE every 1.25 seconds until the state
        // changes.
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 3);

            yield return new WaitForSeconds(fDelayTime);
        }
        // The agent is resumed only for a living enemy whose agent is enabled.
        if (m_bCurrentDie() ==false && agent.enabled == true)
            agent.Resume();

        NextState();
    }
    /// <summary>
    /// 정지 상태
    /// </summary>
    /// <returns>정지상태</returns>
    IEnumerator IDLE_STATE()
    {
		SetInArea(false);
        // While idle, physics is paused: gravity is off and the rigidbody sleeps.
        if (rigidbody != null)
        {
            rigidbody.useGravity = false;
            rigidbody.Sleep();
        }
        yield return new WaitForEndOfFrame();

        int irnd = UnityEngine.Random.Range(0, 100);

        OnEventSound(this.gameObject, eID.GOAT_IDLE_B);

        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            if (!m_bPlayerDie)
            {
                // Example: at 2.5 units the squared distance is 6.25, below 9.5, so it attacks. At
                // 6 units it is 36, below 80, so it follows. At 10 units it is 100 and it stays
                // idle. While m_bPlayerDie is set, no change is asked for.
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

                if (enemyDistance < _minAttackEffectRangeSquared)
                    SetNextState(EnemyState.ATTACKING, 12);
                else if (enemyDistance < _idleDistanceSquared)
                    SetNextState(EnemyState.FOLLOWING, 4);
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }
    /// <summary>
    /// 추적 상태
    /// </summary>
    /// <returns>추적 상태</returns>
    IEnumerator FOLLOWING_STATE()
    {
		SetInArea(false);
        // Turns physics back on and makes the collider solid so the body can move and collide
        // while chasing.
        if (rigidbody != null)
        {
            rigidbody.WakeUp();
            rigidbody.useGravity = true;
            rigidbody.isKinematic = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
        }
 
        // A dead enemy's agent is left as it is.
        if (m_bCurrentDie() == false)
        {
            if (agent.enabled == false)
                agent.enabled = true;
            agent.Resume();
        }
        yield return new WaitForEndOfFrame();

        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;

			if (agent.enabled == true)
            	agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			
            // Example with the default 500: at 25 units (625) it drops back to idle, and at 3
            // units (9) it starts attacking.
            if (distanceSquared > _moveDistanceSquared)
                SetNextState(EnemyState.IDLE, 5);
            else if (distanceSquared < _minAttackEffectRangeSquared)
                SetNextState(EnemyState.ATTACKING, 6);

            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    //!. 블링크 타임
    IEnumerator OnBlinkTime()
    {
        OnBlink (true, 60);
	
        yield return new WaitForSeconds(0.25f);
		
		m_bHitBlinkWoking = false;
        OnBlink (false, 60);
    }
    /// <summary>
    /// 맞는 상태
    /// </summary>
    /// <returns>맞는 상태</returns>
    protected override IEnumerator HITTED_STATE()
    {
		SetInArea(true);
        // StartCoroutine runs OnBlinkTime at once up to its first yield, so the blink flag is
        // already set. The OnBlink(false, 2) call below then returns early instead of cancelling
        // the flash.
        StartCoroutine("OnBlinkTime");
        GameObject objBloodFX = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position + new Vector3(0.0f, 1.0f, 0.0f), Quaternion.identity);
        objBloodFX.transform.parent = m_Transform.parent;
        objBloodFX.SetActive(true);
		
        OnEventSound(this.gameObject, eID.MONSTER_HIT);

        // Boss hits either start a knockback coroutine on a critical hit or stop the agent on the
        // spot.
        if (m_bBossMonster)
        {
            if (m_bCritical == true)
                StartCoroutine("MonsterHittedMoveBack");
            else
                agent.Stop(true);
        }

        //우는거 사운드 1회만 띄움
        int rnd = UnityEngine.Random.Range(0, 100);
        // Random.Range(0, 100) gives 0 to 99, so about one hit in four qualifies. The first
        // qualifying hit raises the count to 1 and plays one of two cries. The next qualifying
        // hits move it to 2, 3 and 4, and at 4 it resets to 0, so the following qualifying hit
        // cries again.
        if (rnd < 25 && nCountHit == 0)
        {
            nCountHit++;

            rnd = UnityEngine.Random.Range(0, 100);
            if (rnd > 50)
            {
                OnEventSound(this.gameObject, eID.GOAT_ATK_A);
            }
            else
            {
                OnEventSound(this.gameObject, eID.GOAT_ATK_B);
            }
        }
        else if (rnd < 25 && nCountHit >= 0)
        {
            nCountHit++;
            if (nCountHit > 3)
                nCountHit = 0;
        }

        OnBlink(false, 2);

        // After a hit, the enemy goes to idle when the focus is in attack range (idle then turns
        // straight into attacking) and otherwise goes to following.
        if ((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
            SetNextState(EnemyState.IDLE, 7);
        else
            SetNextState(EnemyState.FOLLOWING, 7);

        NextState();

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// 서서 죽는 상태
    /// </summary>
    /// <returns>서서 죽는 상태</returns>
    IEnumerator DIE_STAND_STATE()
    {
        // If the collider is already off, this only waits one frame and then goes on dying.
        if (collider.enabled == false)
            yield return null;

        isEnemyDie = true;
        OnBlink (true, 3);
        agent.enabled = false;

        float startKnockback = Time.time;

        float fBackmove = -0.5f;
        float fBackJumpMove = 0.55f;

        OnEventSound(this.gameObject, eID.MONSTER_DIE);

		// Victory is posted in every mode except crack-of-time and pet exploration.
		switch(DHGlobal.Instance.g_eGameMode)
		{
			case eGameMode.SINGLE_BOSS_RAID:
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
				break;
			case eGameMode.CRACK_OF_TIME:	
			case eGameMode.EXPLORE_FOR_PET:	
				break;
			default:
		        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
				break;
		}
		
        OnBlink(false, 4);
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();

        // Destroying the object also runs OnDestroy, which removes the event handlers and the
        // gauge.
        Destroy(this.gameObject);
    }
    /// <summary>
    /// 공격 상태
    /// </summary>
    /// <returns>공격 상태</returns>
    IEnumerator ATTACKING_STATE()
    {
		SetInArea(true);
        if (agent.enabled == true)
            agent.Stop();

        if (rigidbody != null)
        {
            rigidbody.useGravity = false;
            rigidbody.Sleep();
        }

        // The collider becomes a trigger while attacking so the enemy does not push the target.
        if (collider != null)
            collider.isTrigger = true;

        while (eCurrentState == EnemyState.ATTACKING)
        {
            // A missing focus (a null Unity object counts as false) sends the enemy to idle, and a
            // focus out of range sends it back to following. Both write eCurrentState directly and
            // reset the animation.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
                {
                    m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                }
                else
                {
                    eCurrentState = EnemyState.FOLLOWING;
                    m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                }
            }
            else
            {
                eCurrentState = EnemyState.IDLE;

                m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
            }
            yield return new WaitForEndOfFrame();
        }

        NextState();

        yield return new WaitForEndOfFrame();
    }
    //<!- 몬스터가 플레이어에게 때리기에
    public void OnEnemyHitPlayerSkill()
    {
        // Both checks pass on about 49% of calls each (51 to 99), so an attack cry plays on
        // roughly one hit in four and is split between two clips.
        int rnd = UnityEngine.Random.Range(0, 100);

        if (rnd > 50)
        {
            rnd = UnityEngine.Random.Range(0, 100);
            if (rnd > 50)
            {
                OnEventSound(this.gameObject, eID.GOAT_ATK_A);
            }
            else
            {
                OnEventSound(this.gameObject, eID.GOAT_ATK_B);
            }
        }

        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }

    //<!- 맞을때 이벤트 
    protected override void OnInsideHited_FX()
    {
		OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

	bool   OnChangeMount(float fValue)
	{
		// Writes the dissolve amount to every material. The return value stays true while fValue
		// is below 1.0.
		foreach(Material originalmaterial in objSkinMeshRender.renderer.materials)
		{
			originalmaterial.SetFloat("_Amount", fValue);
		}
		
		if (fValue >= 1.0f)	return false;
		else return true;
	}
	
	void OnRidbody()
	{
		
	}
	
	void Update()
	{
		
	}
	
	void LateUpdate()
	{
		// Turns toward the target each frame after Update.
		LookAtTarget ();
	}

	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
		// Only the first call has any effect until InitialFindScript clears the guard.
		if(isPassAleady)
			return;
		
		isPassAleady = true;
	
		// The blood effect is placed half a unit up and parented to this enemy's parent, so it
		// stays after this object is destroyed.
		GameObject objBlood = (GameObject)GameObject.Instantiate(InBlood, base.transform.position + new Vector3(0.0f,0.5f,0.0f), Quaternion.identity);
        objBlood.transform.parent = base.transform.parent;
	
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

    IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
    {
        yield return new WaitForEndOfFrame();
    } 
	
	//!. 외부로 공개되는 인터페이스
	public bool m_bFinishWork
	{
		set
		{
			// Just stores the flag. Nothing in this class reads it.
			bFinish = value;
		}
		
		get
		{
			return bFinish;
		}
	}
	
	public int GetCount()
	{
		return HitedCount;
	}

    /// <summary>
    /// Knockback lasts 0.25 seconds. ft rises by 4 per second, so the per-frame speed goes from
    /// fMoveBackDis down to 0 in that time.
    /// </summary>
    protected override IEnumerator EnumMoveBack(Vector3 Direction, HIT_TYPE InHitType)
    {
        //몇밀리 뒤로갈지 
        float fbeBack = 0;
        float fTime = Time.time + 0.25f;
        float fMoveBackDis = 0.25f;
		float fMult = 1.0f;
		
		switch(InHitType)
		{
			case HIT_TYPE.eUSING_COMBO:			
			case HIT_TYPE.eUSIG_COMBO2: 		
			// Combo hits use a distance of 2 to 3 and triple the speed, roll attacks use 3.5 to
			// 4.5, and every other hit uses 2 to 3.
			fMoveBackDis = UnityEngine.Random.Range(2.0f, 3.0f);			
			fMult = 3.0f;	
			break;
			
			case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:		
			fMoveBackDis = UnityEngine.Random.Range(3.5f, 4.5f);		
			break;
			
			default:			
			fMoveBackDis = UnityEngine.Random.Range(2.0f, 3.0f);			
			fMult = 1.0f;
			break;
		}

        //while 문
		float ft = 0.0f;
		int iadd = 4;
        while (fTime - Time.time > 0)
        {
			ft += Time.deltaTime * iadd;
            fbeBack = Mathf.Lerp(fMoveBackDis, 0.0f, ft);

			if (agent.enabled == true)
	            agent.SetDestination (m_Transform.localPosition += (Direction * fbeBack * Time.deltaTime * fMult));

            yield return new WaitForEndOfFrame();
        }
    }

    #endregion
    #region PRIVATE_FUNC
    #endregion

}
