/*
 * Drives a bat enemy through a coroutine state machine: APPEAR_STATE, IDLE_STATE, FOLLOWING_STATE,
 * ATTACKING_STATE and DIE_STAND_STATE each loop once per frame or interval while eCurrentState
 * still names their state, then hand over through NextState. SetLevel sets the distance thresholds
 * and shaders and starts the look-at loop, AddAnimation supplies the enemy type, and SetCSV turns
 * that type plus chapter and difficulty into hp, attack, defence, coin and exp. Every range check
 * compares a sqrMagnitude, so the thresholds are squared distances. OnBlink swaps shaders on the
 * skin mesh materials for hit flashes, and SetDestroy starts the one-time death sequence.
 */
using UnityEngine;
using System.Collections;

public class DHEnemy_Bat : EnemyAIBase
{
    public GameObject m_Animation = null;        //애니메이션 객체
    public Transform m_DisSolvPosition;

    /// <summary>
    /// Filled in AddCollider with the collider's vertical half-extent; with unit scale the 4.0-high
    /// capsule gives 2.
    /// </summary>
    private float distToGround;

    private int itest;

    private bool bFinish;

    /// <summary>
    /// Plain accessor over bFinish.
    /// </summary>
    public bool m_bFinishWork
    {
        set
        {
            bFinish = value;
        }
        get
        {
            return bFinish;
        }
    }

    /// <summary>
    /// Squared distances. SetLevel replaces these with 500 (about 22.4 units) and 80 (about 8.9
    /// units), and SetOption can lower the move limit to 40.
    /// </summary>
    private float _moveDistanceSquared = 20f;
    private float _idleDistanceSquared = 20f;
    private float _UndeadDistance = 35f;

    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    /// <summary>
    /// While a flash is running (m_bHitBlinkWoking true) every call returns at once, so the restore
    /// call must come after the flag is cleared, as OnBlinkTime does. The id argument is not read.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (m_bHitBlinkWoking == true)
            return;

        if (objSkinMeshRender == null)
            return;

        if (Blink ==  true)
        {
            foreach (Material m in objSkinMeshRender.renderer.materials)
            {
                m.shader = Blinkshader;
                m.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                m.SetFloat("_Brightness", 3f);
                m.SetFloat("_RimPower", 0.2f);
                // Set inside the loop, so the flag ends up true as soon as one material exists.
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material m in objSkinMeshRender.renderer.materials)
            {
                // Restore picks the red rim outline when m_isInArea is set and the stored original
                // shader otherwise.
                if (m_isInArea ==  true)
                {
                    m.shader = OutLineshader;
                    m.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
                    m.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    m.shader = originshader;
                }
            }
        }

    }

    /// <summary>
    /// Runs the per-spawn setup. The attack range of 3.5 squared is about 1.87 units. Idle starts a
    /// chase at 80 but following only gives up past 500, so a bat keeps chasing well beyond the
    /// range that woke it.
    /// </summary>
    public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500f;
        _idleDistanceSquared = 80f;
        _minAttackEffectRangeSquared = 3.5f;

        //원본쉐이더 저장
        originshader = Shader.Find("Mobile/Bumped Specular_Alpha");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        if (objSkinMeshRender == null)
        {
            // transform.Find matches a direct child by this name; if none exists objSkinMeshRender
            // stays null and OnBlink does nothing.
            objSkinMeshRender = transform.Find("Base HumanPelvis");
        }

        // Applies the resting shader (original or outline) to every material at spawn.
        OnBlink(false, 0);

        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");

        m_bHIted = false;
        isEnemyDie = false;
        // Started by name, so the string must match the IELateUpdate coroutine below.
        StartCoroutine("IELateUpdate");
    }

    public override void AddAnimation()
    {
        // SetCSV switches on m_EnemyType, which is assigned here, so it only sees the real bat
        // colour after this has run.
        m_Enmeynimation = m_Animation.GetComponent<DHEnemyAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }


    //게임 밸러스에 따른 난이도 플러스 스텟 변화 수치
    protected override void SetCSV()
    {
        // In boss raid the global game level is replaced by the boss level before the balance
        // getters below are called.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();

        int iDifficult_by_AtkLv = DHGameBalance.GetAtkLv();
        int iDifficult_by_DefLv = DHGameBalance.GetDefLv();
        int iDifficult_by_HpLv = DHGameBalance.GetHpLevel();
        int iDifficult_by_Exp = DHGameBalance.GetEXP();

        MONSTER _current = MONSTER.BAT;
        // Types other than the three listed keep MONSTER.BAT and unchanged exp. Blue doubles and
        // white triples the difficulty exp bonus: a GetEXP of 10 becomes 20 or 30 before the table
        // exp is added.
        switch (m_EnemyType)
        {
            case EnemyType.BAT_BROWN:
                _current = MONSTER.BROWN_BAT;
                break;
            case EnemyType.BAT_BLUE:
                iDifficult_by_Exp *= 2;
                _current = MONSTER.BLUE_BAT;
                break;
            case EnemyType.BAT_WHITE:
                _current = MONSTER.WHITE_BAT;
                iDifficult_by_Exp *= 3;
                break;
        }

     

        // Chapter scale defaults to 0 when the key is missing. Crack of time uses the highest
        // chapter reached instead of the current normal chapter.
        int nChapter_Scale = TPlayerPrefs.GetInt("cur_chap_normal", 0);

        if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            nChapter_Scale = TPlayerPrefs.GetInt("max_chap_lv", 0);

        // Each stat is the chapter-and-monster base plus the difficulty level bonus plus the
        // slider bonus.
        enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(nChapter_Scale, _current) + iDifficult_by_HpLv + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(nChapter_Scale, _current) + iDifficult_by_AtkLv + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(nChapter_Scale, _current) + iDifficult_by_DefLv + AddDef_By_Slider;


        // The table is indexed by the MONSTER enum's integer value, so enum order and table rows
        // must line up.
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)_current].rewardcoin;

        if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)_current].hard_exp + iDifficult_by_Exp;
        else
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)_current].normal_exp + iDifficult_by_Exp;

        // Both derived values come from fOrinAtkDmgByEnemy, so they must be computed after it.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);


        // Applied last, so crack of time grants no exp whatever the mode or colour.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iEnemyExpToPlayer = 0;
            

        ForTest();
    }

    





    /// <summary>
    /// Clears the death guard used by SetDestroy and makes sure a NavMeshAgent exists, adding one
    /// when missing.
    /// </summary>
    public override void InitialFindScript()
    {
        isPassAleady = false;

        agent = (NavMeshAgent)GetComponent("NavMeshAgent");

        if (agent == null)
        {

            gameObject.AddComponent<NavMeshAgent>();
            
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        // Unity treats lower avoidance numbers as more important, so at 70 the bat yields to
        // agents at the default 50. It stops within 0.5 units of its destination.
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }

    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        // Subscriptions here are removed again in OnDestroy; the two must stay paired.
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;

        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            // A boss zone shrinks the give-up distance from 500 to 40 squared, about 6.3 units.
            _moveDistanceSquared = 40f;
        }
    }
    void OnDestroy()
    {
        // The gauge is instantiated as its own object, so it is destroyed with the bat explicitly.
        Destroy(m_Gauge);
        m_Gauge = null;

        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
     
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }

    public override void AddCollider()
    {
        // The capsule is 4 units high, 0.5 in radius and raised 0.5. It starts as a trigger;
        // FOLLOWING_STATE makes it solid and ATTACKING_STATE turns it back into a trigger.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 4.0f;

        
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;

        distToGround = collider.bounds.extents.y;
    }


    public int GetCount()
    {

        return HitedCount;
    }

    /// <summary>
    /// Creates the hp gauge hidden and tied to this transform through SetAddPosition.
    /// </summary>
    public override void AddGaugeBar()
    {
        m_Gauge = (GameObject)Instantiate(
          PNGResourceLoader.GetPrefab("Enemy/enemygauge"),
            Vector3.zero,
            Quaternion.identity);

        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.transform.localScale = Vector3.one;
        m_Gauge.gameObject.SetActive(false);
    }

    /// <summary>
    /// Every 1.25 seconds the appear animation is replayed and IDLE is requested; the loop only
    /// repeats while eCurrentState is still APPEAR.
    /// </summary>
    IEnumerator APPEAR_STATE()
    {
        float fDelayTime = 1.25f;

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
        SetInArea(false);

        // Gravity off and the body asleep so the bat hovers in place while idle.
        if (rigidbody != null)
        {
            rigidbody.useGravity = false;
            rigidbody.Sleep();
        }
        yield return new WaitForEndOfFrame();

        // Random.Range with ints excludes 100, so values 51 to 99 shout: a 49 percent chance.
        int irnd = Random.Range(0, 100);

        if (irnd > 50)
        {
             OnEventSound.Invoke(this.gameObject,
            eID.MONSTER_ZOMBIE_SHOUT);
        }

        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

            if (m_bPlayerDie == false)
            {
                // Example: a target 1.5 units away gives 2.25, below 3.5, so ATTACKING. At 2 units
                // it gives 4, so FOLLOWING as long as that is under 80.
                float enemyDistance = (
                      OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position
                    - m_Transform.position).sqrMagnitude;

                if (enemyDistance < _minAttackEffectRangeSquared)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else if (enemyDistance < _idleDistanceSquared)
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

        // Physics is switched on and the collider made solid so the bat moves as a body while
        // chasing.
        if (rigidbody != null)
        {
            rigidbody.WakeUp();
            rigidbody.useGravity = true;
            rigidbody.isKinematic = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
        }

        // The agent is off for a frame and only turned back on if the bat is not dying, so a dead
        // bat does not resume pathing.
        agent.enabled = false;
        yield return new WaitForEndOfFrame();
        if (!m_bCurrentDie())
        {
            if (agent.enabled == false)
                agent.enabled = true;

            agent.Resume();
        }
        yield return new WaitForEndOfFrame();
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);

            Vector3 difference = OnFocusTransform(
               SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;

            float distanceSquared = difference.sqrMagnitude;

            if (agent.enabled == true)
            {
                // The destination is refreshed every frame so the path tracks a moving target.
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            float fDistance = _minAttackEffectRangeSquared;

            // Past the move limit (500 squared, about 22.4 units) the bat goes idle; inside the
            // attack range it attacks.
            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            else if (distanceSquared < fDistance)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }
          
          

            yield return new WaitForEndOfFrame();
        }

        NextState();
    }




    /// <summary>
    /// The flag is cleared before the restore call, because OnBlink ignores every call while it is
    /// set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }



    IEnumerator DIE_STAND_STATE()
    {
        // Setting isEnemyDie ends the IELateUpdate loop.
        isEnemyDie = true;
        OnBlink(true, 3);
        OnEventSound.Invoke(this.gameObject, eID.MONSTER_DIE);

        OnBlink(false, 4);

        // The death steps are spread one frame apart, and Destroy comes last so the bonus and
        // messages run while the object still exists.
        OnDieGroundFX();

        yield return new WaitForEndOfFrame();
        OnDieSkeleton_Explde();

        yield return new WaitForEndOfFrame();
        GetHitedMessage.Invoke(this.gameObject, eID.MONSTER_DIE);
        yield return new WaitForEndOfFrame();
        OnGoundOff();
        
        yield return new WaitForEndOfFrame();
        OnBonus();
        yield return new WaitForEndOfFrame();
        Destroy(gameObject);
    }

    IEnumerator ATTACKING_STATE()
    {
        // m_bHIted is true while an attack loop is running. A second start of this coroutine
        // during that time skips the body and ends after one frame without calling NextState.
        if (m_bHIted == false)
        {

        SetInArea(true);
        // The agent is stopped, the body put to sleep and the collider made a trigger, so the bat
        // holds position while attacking.
        if (agent.enabled == true)
        {
            agent.Stop();
        }
		
		if (rigidbody != null)
		{
			rigidbody.useGravity = false;
			rigidbody.Sleep();
          
		}
        
		if( collider != null )
		{
			collider.isTrigger = true;
		}

        float fAddDistance = _minAttackEffectRangeSquared;

        float fDistanceBWN = (
                  OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position
                - m_Transform.position).sqrMagnitude;

        // Each pass either keeps attacking while the target is within
        // _minAttackEffectRangeSquared, or rewrites eCurrentState directly, which ends the loop:
        // FOLLOWING when the target is out of range, IDLE when OnFocusTransform returns nothing.
        while (eCurrentState == EnemyState.ATTACKING)
        {
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                if (
                    (
                      OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position
                    - m_Transform.position).sqrMagnitude < fAddDistance)
                {
                    // ATTACK01 is only restarted once it has stopped playing, so each swing runs
                    // to its end.
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                }
                else
                {
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                        // SetFullCurrentAnimatoin(0.0f) is called only when the attack animation
                        // has already stopped; while it is still playing the state changes without
                        // that call.
                        eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                    }
                    else
                    {
                        eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                    }
                }
            }
            else
            {
                if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                {
                    eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.ATTACKING : EnemyState.IDLE;
                    m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                }
                else
                {
                    eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.ATTACKING : EnemyState.IDLE;
                }
            }
        
            // Held true for the whole loop and cleared on exit.
            m_bHIted = true;
            yield return new WaitForEndOfFrame();
        }
        m_bHIted = false;
        NextState();
    }

        // Reached only when m_bHIted was already true at entry.
        yield return new WaitForEndOfFrame();
    }


    public void OnLongDistanceHitPlayerSkill()
    {
        OnEventSound.Invoke(this.gameObject, eID.SND_BAT_ATATCK);
        // Clones the pooled hand object, places it at the target's position and rotation, passes
        // it this bat's transform and the target position, then turns it to face the bat's
        // forward.
        GameObject _objData = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.DEADMAN_HAND_ATK)
            , Vector3.zero
            , Quaternion.identity);

        _objData.transform.position = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position;
        _objData.transform.rotation = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).rotation;
        _objData.SetActive(true);

        _objData.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(
            m_Transform,
            OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position);

        _objData.transform.forward = m_Transform.forward;
    }

    /// <summary>
    /// Plays the attack sound, then applies the hit to the player through OnEnemyHitUs.
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
        OnEventSound.Invoke(this.gameObject, eID.SND_BAT_ATATCK);
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound.Invoke(this.gameObject,
             eID.PLAYER_HITED_BY_ENEMY);
    }


    /// <summary>
    /// Writes _Amount to every skin material and returns true while fValue is below 1: 0.4 gives
    /// true, 1.0 gives false.
    /// </summary>
    private bool OnChangeMount(float fValue)
    {
        foreach (Material cMat in objSkinMeshRender.renderer.materials)
        {
            cMat.SetFloat("_Amount", fValue);
        }

        if (fValue >= 1)
            return false;
          

        return true;
    }

    private void OnRidbody()
    {
    }



    void Update()
    {
    }

    void LateUpdate()
    {
    }

    /// <summary>
    /// Turns toward the target every 0.25 seconds until death, rather than every frame.
    /// </summary>
    IEnumerator IELateUpdate()
    {
        while (!isEnemyDie)
        {
            LookAtTarget();
            yield return new WaitForSeconds(0.25f);
        }
    }

    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        // isPassAleady makes repeated calls spawn only one blood effect and one death;
        // InitialFindScript resets it.
        if (isPassAleady == true)
            return;

        isPassAleady = true;

       

        GameObject objBlood = (GameObject)Instantiate(InBlood
            , transform.position + new Vector3(0,0.5f,0)
            , Quaternion.identity);

        // The blood becomes a sibling rather than a child, so it is not destroyed along with the
        // bat.
        objBlood.transform.parent = transform.parent;

        // The death state is requested and entered at once, without waiting for the current state
        // loop to end.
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

}
