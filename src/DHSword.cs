/*
 * Turns sword contacts and skill sweeps into enemy damage, hit effects and sounds. Colliders
 * arrive either from trigger events or from Physics.OverlapSphere sweeps around the player. They
 * are filtered by tag, and some paths also filter by m_bFrontEnemy and by the shared hitedEnemys
 * list, so an enemy is struck once until that list is cleared. OnInitialize must run first: it
 * creates the list, the kinematic Rigidbody, the pool manager reference and the three notification
 * observers that OnExit removes again. Skills arrive as "OnSKillWorking" notifications carrying an
 * eID, and each starts a coroutine or a one-off sweep. "OnSwingFinish" and HitedEnemyCountZero
 * clear the list so the next attack can hit the same enemies again.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using System.Collections;
using UnityEngine;

public class DHSword : DHSwordBase
{   
    /// <summary>
    /// Gate for OnSKillWorking. OnKnife or one of the listed eIDs sets it, and it is reset to false
    /// before the dispatch, so each opening serves one notification. The roll and tremor coroutines
    /// declare a local of the same name and do not touch this field.
    /// </summary>
    private bool isWorking;
    /// <summary>
    /// Loop condition of IESkillWhirlWind. ATTACK_WHIRL_WIND sets it and ATTACK_WHIRL_WIND_END
    /// clears it, which ends the sweep after the current pass.
    /// </summary>
    private bool m_bWhirlWind;
    /// <summary>
    /// Cap on distinct enemies a normal swing may hit. OnCheckTriger sets it on every enemy
    /// contact: 3 for COMBO, 5 for any other hand.
    /// </summary>
    private int inum = 1;

    /// <summary>
    /// Alias of the base field m_bPlayAttackStart. While it is false, OnCheckTriger ignores every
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
	/// Only arming the sword changes the tag, to "sword". Passing false leaves the tag as it is,
	/// and HitedEnemyCountZero is what sets it back to "Untagged".
	/// </summary>
	public override void SetSwordState( bool InbCollider , eHAND InHand)
    {
        m_bPlayAttakColider = InbCollider;
        if(m_bPlayAttakColider == true)
        {
            this.gameObject.tag = "sword";
        }
        m_Hand = InHand;
    }
    /// <summary>
    /// Setting this to true lets the next OnSKillWorking dispatch even an eID outside its case
    /// list, such as ATTACK_SECOND_SKILL or ATTACK_SD_DASH_SKILL, which never open the gate
    /// themselves.
    /// </summary>
    public override void OnKnife(bool isTrue)
    {
        isWorking = isTrue;
    }
    /// <summary>
    /// 무기를 들고 나갈 때 화면에서 표시 안되게 무기 및 소리 정리
    /// </summary>
    public override void OnExit() // 정리
    {
        // Removes the three observers that OnInitialize registers, so notifications stop reaching
        // a sword that has been put away.
        DHNotificationCenter.instance.RemoveObserver(this, "OnSwingFinish");
        DHNotificationCenter.instance.RemoveObserver(this, "OnSKillWorking");
        DHNotificationCenter.instance.RemoveObserver(this, "OnRightHandCollider");

        // Unhooks the sound handler under the same DungeonManager check that guarded hooking it,
        // so both sides stay paired.
        if (DHUIScene.DungeonManager != null)
        {
            this.OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        }

    }
    /// <summary>
    /// 무기를 들거나 초기화 할 때 셋팅 하는 부분
    /// </summary>
    public override void OnInitialize()
    {
        // Registers for a hit message with PNGUIEventManager, using the base-class fields m_eID
        // and m_EVentType.
        SetState(eEventType.EVENT_MESSAGE, eID.SWORD_RIGHT_HIT);
        SingltonBase<PNGUIEventManager>.Instance.AddListener(this.m_eID, this.gameObject, this.m_EVentType);
        // A fresh list drops any enemies recorded before re-initialisation.
        hitedEnemys = new ArrayList();
        if (m_RootTransform == null)
        {
            // Falls back to the object tagged "Player" as the origin for every sphere sweep and
            // effect placement below.
            m_RootTransform = GameObject.FindGameObjectWithTag("Player").transform;
        }
        // Unity sends trigger messages only when one of the two colliders has a Rigidbody. Making
        // it kinematic and gravity-free keeps the sword following its parent instead of being
        // simulated.
        this.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        this.gameObject.GetComponent<Rigidbody>().useGravity = false;
        isWorking = false;
        // The three handlers share the hit list and the isWorking gate, and all of them expect the
        // payload types cast inside them.
        DHNotificationCenter.instance.AddObserver(this, OnSwingFinish, "OnSwingFinish");
        DHNotificationCenter.instance.AddObserver(this, OnSKillWorking, "OnSKillWorking");
        DHNotificationCenter.instance.AddObserver(this, OnRightHandCollider, "OnRightHandCollider");

        if (DHUIScene.DungeonManager != null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        if (DHUIScene.DungeonManager != null)
        {
            // The controller and the pool manager both come from the dungeon manager. Without one,
            // the effect spawns in the hit methods have no pool.
            m_DungeonController = (DHDungeonController)DHUIScene.DungeonManager.m_PlayerController;
            this.OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        }
        
        // Seeds WeaponeDemage from the weapon level. Every hit method later overwrites it with a
        // value scaled by enemy defence.
        OnWeaponLevelType(WeaponType.SWORD_001, eWeapon.LEVEL_01);

        m_eGameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;

        m_DHWarriorAnimFunction = m_PlayerAnim.GetComponent<DHWarriorAnimFunction>();
    // Starts unarmed. SetSwordState(true, ...) retags the sword when a swing begins.
    this.gameObject.tag = "Untagged";
        // Starting value only: each skill hit overwrites SkillDemage through AtkEnemyBySkill.
        SkillDemage = 1.2f;
    }
    /// <summary>
    /// Public sound hooks that play through OnEventSound, which OnInitialize connects to the
    /// dungeon sound manager.
    /// </summary>
    public void OnTremorSnd()
    {
        OnEventSound(this.gameObject, eID.ATTACK_TREMOR_SKILL);
    }
    public void OnShieldAttackSnd()
    {
        OnEventSound(this.gameObject, eID.SHIELD_COUNT_ATTACK);
    }
    /// <summary>
    /// Normal-swing hit handler. Enemies in front take damage within the inum cap, and "Item" or
    /// "hitItem" objects get a hit spark and may open. InOut is not read.
    /// </summary>
    public override void OnCheckTriger(Collider hit = null, bool InOut = false)
    {
        if (m_bPlayAttakColider == false)
        {
            return;
        }

        if (hit.gameObject.CompareTag("enemy"))
        {
            // An enemy outside the front check is not added to hitedEnemys, so it can still be hit
            // later in the same swing once it is in front.
            if(m_bFrontEnemy(hit.transform.position) == false)
            {
                return;
            }
            // Example: with COMBO, inum becomes 3. After three distinct enemies, Count 3 < 3 fails
            // and a fourth is ignored until the list is cleared.
            if (m_Hand == eHAND.COMBO)
            {
                inum = 3;
            }
            else
            {
                inum = 5;
            }

    if(hitedEnemys.Count < inum)
        {
                if (!hitedEnemys.Contains(hit.gameObject))
                {
                    EnemyAIBase enemy = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
                    // Recording the enemy before applying damage keeps repeated trigger contacts
                    // from the same collider from hitting twice.
                    hitedEnemys.Add(hit.gameObject);

                    // The blood-trail template comes from the pool and is placed by SetPostion
                    // between the player and the enemy. The offset is -2 for the combo hands and
                    // +2 for the else branch.
                    GameObject swing = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_FOLLOW_BLOOD), new Vector3(0, 0, 0), Quaternion.identity);
                    swing.SetActive(true);
                    if (m_Hand == eHAND.BACK_TO_FRONT_COMBO)
                    {
                        swing.GetComponent<DHSwing>().SetPostion(m_RootTransform, hit.gameObject.transform, -2.0f, m_Hand);
                    }
                    if (m_Hand == eHAND.COMBO)
                    {
                        swing.GetComponent<DHSwing>().SetPostion(m_RootTransform, hit.gameObject.transform, -2.0f, m_Hand);
                        // A COMBO hit also posts a zoom request carrying ATTACK_HOR_RIGHT.
                        DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.ATTACK_HOR_RIGHT);
                    }
                    else
                    {
                        swing.GetComponent<DHSwing>().SetPostion(m_RootTransform, hit.gameObject.transform, 2.0f, m_Hand);
                    }

                    // Spark spawned one unit above the enemy's pivot.
                    GameObject HitEffct = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0, 1.0f, 0), Quaternion.identity);
                    HitEffct.SetActive(true);

                    // Damage is recomputed for each enemy from its own defence, so one swing can
                    // deal different amounts to different enemies.
                    WeaponeDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef);
                    float fWeaponDamage;


                    // A critical needs both a positive fCriticalDamage and the global bCritial
                    // flag. Example: base 100 with fCriticalDamage 50 gives 100 + 100·50·0.01 =
                    // 150.
                    if (DHCharacterInfo.fCriticalDamage > 0 && SingltonBase<DHGlobal>.Instance.bCritial == true)
                    {
                        fWeaponDamage = WeaponeDemage + (WeaponeDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                        DHNotificationCenter.instance.PostNotification("OnCritical", fWeaponDamage);
                        // Every branch passes fWeaponDamage, the same raised value that the
                        // "OnCritical" post carries.
                        if (m_Hand == eHAND.BACK_TO_FRONT_COMBO)
                        {
                            enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSIG_COMBO2
                                , fWeaponDamage, SingltonBase<DHGlobal>.Instance.bCritial);
                        }else if(m_Hand == eHAND.COMBO)
                        {
                            enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSING_COMBO
                                , fWeaponDamage, SingltonBase<DHGlobal>.Instance.bCritial);
                        }
                        else
                        {
                            enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eDEFAULT
                                , fWeaponDamage, SingltonBase<DHGlobal>.Instance.bCritial);
                        }
                    }
                    else
                    {
                        // Non-critical path: the plain WeaponeDemage is applied, and the hand
                        // still picks the HIT_TYPE.
                        if (m_Hand == eHAND.BACK_TO_FRONT_COMBO)
                        {
                            enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSIG_COMBO2
                                , WeaponeDemage, SingltonBase<DHGlobal>.Instance.bCritial);
                        }
                        else if (m_Hand == eHAND.COMBO)
                        {
                            enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eUSING_COMBO
                                , WeaponeDemage, SingltonBase<DHGlobal>.Instance.bCritial);
                        }
                        else
                        {
                            enemy.OnEnemyGauge(m_RootTransform, HIT_TYPE.eDEFAULT
                                , WeaponeDemage, SingltonBase<DHGlobal>.Instance.bCritial);
                        }

                    }
                }
            }
    }
        else if (hit.gameObject.CompareTag("Item") || hit.gameObject.CompareTag("hitItem"))
        {
            GameObject HitEffct = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), hit.gameObject.transform.position + new Vector3(0, 1.0f, 0), Quaternion.identity);
            HitEffct.SetActive(true);

            // Only objects carrying a DHOpenBoxBase are asked to move the scene. Other items just
            // get the spark.
            if (hit.GetComponent<DHOpenBoxBase>() != null)
            {
                hit.GetComponent<DHOpenBoxBase>().MoveScene(true);
            }
        }
    }
    /// <summary>
    /// Roll-skill hit: front check, then once per enemy through hitedEnemys, with skill damage
    /// added to the base hit.
    /// </summary>
    private void OnSkillRollAttak(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSING_ROLL_SKILL_ATTAK)
    {
        if (hit.gameObject.CompareTag("enemy"))
        {
            if (m_bFrontEnemy(hit.transform.position) == false)
            {
                return;
            }
            if (!hitedEnemys.Contains(hit.gameObject))
            {
                hitedEnemys.Add(hit.gameObject);
                EnemyAIBase enemy = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));

                // The spark sits 0.01 along the enemy's own forward axis, practically on its
                // pivot.
                GameObject HitEffct = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT)
                                    , hit.gameObject.transform.position + (hit.gameObject.transform.forward * 0.01f), Quaternion.identity);
                HitEffct.SetActive(true);

                WeaponeDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef);
                // SkillDemage is derived from this enemy's base damage and the hit type, so it
                // also scales with enemy defence.
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(WeaponeDemage, Inhit_type);
                if (DHCharacterInfo.fCriticalDamage > 0 && SingltonBase<DHGlobal>.Instance.bCritial == true)
                {
                    // Roll critical: the base hit plus the skill damage plus a percentage of the
                    // base hit. For example, skill 30, base 100 and critical 50 give 100 + 30
                    // + 50 = 180. The non-critical branch gives 30 + 100 = 130.
                    enemy.OnEnemyGauge(m_RootTransform, Inhit_type, WeaponeDemage + SkillDemage + (WeaponeDemage * DHCharacterInfo.fCriticalDamage * 0.01f),
                        SingltonBase<DHGlobal>.Instance.bCritial);      
                }
                else
                {
                    enemy.OnEnemyGauge(m_RootTransform, Inhit_type, SkillDemage + WeaponeDemage, SingltonBase<DHGlobal>.Instance.bCritial);
                }
            }
        }
    }

    /// <summary>
    /// Shield-dash hit. There is no front check, so enemies anywhere in the dash sphere, including
    /// behind the player, are stunned, each once per list.
    /// </summary>
    private void OnSkillShieldDash(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_SHIED_STUN_SKILL)
    {
        if (hit.gameObject.CompareTag("enemy"))
        {
            if (!hitedEnemys.Contains(hit.gameObject))
            {
                hitedEnemys.Add(hit.gameObject);
                EnemyAIBase enemy = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));

                GameObject HitEffct = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT)
                                    , hit.gameObject.transform.position + (hit.gameObject.transform.forward * 0.01f), Quaternion.identity);
                HitEffct.SetActive(true);

                WeaponeDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef);
                SkillDemage = DHCharacterInfo.AtkEnemyBySkill(WeaponeDemage, Inhit_type);
                if (DHCharacterInfo.fCriticalDamage > 0 && SingltonBase<DHGlobal>.Instance.bCritial == true)
                {
                    // Example: base 100, skill 30 and fCriticalDamage 50 give 100 + 30 + 50 = 180.
                    // That total is both posted with "OnCritical" and applied.
                    float fWeaponDamage = WeaponeDemage + SkillDemage + (WeaponeDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                    DHNotificationCenter.instance.PostNotification("OnCritical", fWeaponDamage);
                    enemy.OnEnemyGauge(m_RootTransform, Inhit_type, fWeaponDamage,
                        SingltonBase<DHGlobal>.Instance.bCritial);
                }
                else
                {
                    enemy.OnEnemyGauge(m_RootTransform, Inhit_type, SkillDemage + WeaponeDemage, SingltonBase<DHGlobal>.Instance.bCritial);
                }
            }
        }
    }

    /// <summary>
    /// Tremor hit. It checks the front but not hitedEnemys, so an enemy inside several spheres from
    /// OnLandTremor takes damage once per sphere.
    /// </summary>
    public override void OnLandTremorTriger(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
    {
        if (hit.gameObject.CompareTag("enemy"))
        {
            if (m_bFrontEnemy(hit.transform.position) == false)
            {
                return;
            }
            EnemyAIBase enemy = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));

            GameObject HitEffct = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT)
                                , hit.gameObject.transform.position + (hit.gameObject.transform.forward * 0.01f), Quaternion.identity);
            HitEffct.SetActive(true);

            WeaponeDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef);
            SkillDemage = DHCharacterInfo.AtkEnemyBySkill(WeaponeDemage, Inhit_type);
            if (DHCharacterInfo.fCriticalDamage > 0 && SingltonBase<DHGlobal>.Instance.bCritial == true)
            {
                // Same critical formula as the shield dash: base plus skill plus fCriticalDamage
                // percent of base.
                float fWeaponDamage = WeaponeDemage + SkillDemage + (WeaponeDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                DHNotificationCenter.instance.PostNotification("OnCritical", fWeaponDamage);
                enemy.OnEnemyGauge(m_RootTransform, Inhit_type, fWeaponDamage,
                        SingltonBase<DHGlobal>.Instance.bCritial);
            }
            else
            {


                enemy.OnEnemyGauge(m_RootTransform, Inhit_type, WeaponeDemage + SkillDemage, SingltonBase<DHGlobal>.Instance.bCritial);
            }
        }
    }
    /// <summary>
    /// Whirlwind hit. It has neither a front check nor the list, so an enemy in range is damaged on
    /// every sweep of IESkillWhirlWind.
    /// </summary>
    private void OnSkillTrigerWhirlWind(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSING_WHIRL_WIND_SKILL)
    {
        if (hit.gameObject.CompareTag("enemy"))
        {
            // Critical is rolled again for each contact and written to the global flag, which
            // later hits elsewhere read until it is rolled again or cleared.
            SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
            EnemyAIBase enemy = hit.gameObject.GetComponent<EnemyAIBase>();

            GameObject HitEffct = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT)
            , hit.gameObject.transform.position + (hit.gameObject.transform.forward * 0.01f), Quaternion.identity);
            HitEffct.SetActive(true);

            WeaponeDemage = DHCharacterInfo.AtkEnemy(enemy.fEnemyDef);
            SkillDemage = DHCharacterInfo.AtkEnemyBySkill(WeaponeDemage, Inhit_type);
            if (DHCharacterInfo.fCriticalDamage > 0 && SingltonBase<DHGlobal>.Instance.bCritial == true)
            {
                float fWeaponDamage = WeaponeDemage + SkillDemage + (WeaponeDemage * DHCharacterInfo.fCriticalDamage * 0.01f);
                DHNotificationCenter.instance.PostNotification("OnCritical", fWeaponDamage);
                enemy.OnEnemyGauge(m_RootTransform, Inhit_type, fWeaponDamage, SingltonBase<DHGlobal>.Instance.bCritial);
            }
            else
            {
                enemy.OnEnemyGauge(m_RootTransform, Inhit_type, WeaponeDemage + SkillDemage, SingltonBase<DHGlobal>.Instance.bCritial);
            }
        }
    }
    /// <summary>
    /// One sphere sweep centred on the player. The radius comes from the stored act_skill_3 level:
    /// levels 1–5 give 2.0, 2.8, 3.2, 3.6 and 4.0, and any other value keeps 1.5.
    /// </summary>
    private IEnumerator OnShieldDash()
    {   // 돌진 스킬
        float radius = 1.5f;
        float fswingtime = 0.5f;
        float fStartTimeMg = Time.time + fswingtime;
        if (m_RootTransform == null)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("Player").transform;
        }

        float Ratio = 0.5f;
        ObscuredInt skill3 = ObscuredPrefs.GetInt("act_skill_3");
        switch ((int)skill3)
        {
            case 1:
                radius = 2.0f;
                break;
            case 2:
                radius = 2.8f;
                break;
            case 3:
                radius = 3.2f;
                break;
            case 4:
                radius = 3.6f;
                break;
            case 5:
                radius = 4.0f;
                break;
        }
        // Every collider found is handed on. OnSkillShieldDash itself discards anything not tagged
        // "enemy".
        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position, radius);
        foreach (Collider hit in colliders)
        {
            if (!hit)
                continue;
            if (fswingtime < 0)
                continue;

            OnSkillShieldDash(hit, HIT_TYPE.eUSE_SHIED_STUN_SKILL);

        }

        if (Time.time - fStartTimeMg > 0f)
        {
            isWorking = false;
        }
        // After 0.15 s the list is cleared and the sword disarmed and untagged, so the next dash
        // can stun the same enemies.
        yield return new WaitForSeconds(0.15f);
        HitedEnemyCountZero();
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Sweeps a sphere of radius 1.5, centred Ratio units ahead of the player, every 0.15 s until
    /// 0.5 s after the start. Starting at t=0, passes run at about 0, 0.15, 0.30, 0.45 and 0.60.
    /// The time test passes only after the pass near 0.6, giving about five passes, and the list
    /// keeps each enemy to one hit.
    /// </summary>
    private IEnumerator OnRollSkillAttack()
    {   // 구르기 스킬 체크
        float radius = 1.5f;
        float fswingtime = 0.5f;
        float fStartTimeMg = Time.time + fswingtime;
        bool isWorking = true;
        if (m_RootTransform == null)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("Player").transform;
        }

        float Ratio = 0.5f;
        // act_skill_4 levels 3, 4 and 5 push the sphere 0.5, 0.8 and 1.2 ahead. Lower levels keep
        // 0.5.
        ObscuredInt skill3 = ObscuredPrefs.GetInt("act_skill_4");
        switch ((int)skill3)
        {
            case 3:
                Ratio = 0.5f;
                break;
            case 4:
                Ratio = 0.8f;
                break;
            case 5:
                Ratio = 1.2f;
                break;
        }

        // From level 3 on, a fire effect is attached to the player one unit up, so it follows the
        // roll.
        if((int)skill3 >= 3)
        {
            GameObject Fxfire = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ROLL_ATTACK_SKILL), Vector3.zero, Quaternion.identity);
            Fxfire.SetActive(true);
            Fxfire.transform.parent = m_RootTransform;
            Fxfire.transform.localPosition = new Vector3(0,1.0f,0);
        }
        while (isWorking)
        {
            Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position + (m_RootTransform.forward * Ratio), radius);
            foreach (Collider hit in colliders)
            {
                if (!hit)
                    continue;
                if (fswingtime < 0)
                    continue;

                OnSkillRollAttak(hit, HIT_TYPE.eUSING_ROLL_SKILL_ATTAK);

            }

            if (Time.time - fStartTimeMg > 0f)
            {
                isWorking = false;
            }
            yield return new WaitForSeconds(0.15f);
        }
        HitedEnemyCountZero();
        yield return new WaitForEndOfFrame();
    }


    /// <summary>
    /// Ground-slam pattern chosen by the act_skill_1 level. Every branch clears the local flag, so
    /// the loop body runs once.
    /// </summary>
    private IEnumerator OnLandTremor()
    {   // 2단 공격 스킬 체크
        float fswingtime = 0.5f;
        float fStartTimeMg = Time.time + fswingtime;
        bool isWorking = true;
        if (m_RootTransform == null)
        {
            m_RootTransform = GameObject.FindGameObjectWithTag("Player").transform;
        }

        float Ratio = 0.5f;
        float rnd = 0f;
        float m_ratio = 1.0f;
        // 스킬 레벨
        ObscuredInt SkillLv = ObscuredPrefs.GetInt("act_skill_1");

        while (isWorking)
        {
            // Level 1: a single sphere of radius 3 centred 0.5 ahead, with one ground effect 3
            // units forward.
            if ((int)SkillLv == 1)
            {
                rnd += 3f;
                OnCollider(Ratio, rnd);
                GameObject EffGround = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE)
                                                           , m_RootTransform.localPosition + (m_RootTransform.forward * (m_ratio * rnd)), Quaternion.identity);
                EffGround.SetActive(true);
                yield return new WaitForSeconds(0.15f);
                isWorking = false;
            }
            else if ((int)SkillLv >= 2 && (int)SkillLv <= 3)
            {
                Ratio += 0.5f;
                rnd += 3.0f;
                OnCollider(Ratio, rnd);
                GameObject EffGround = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE)
                                                           , m_RootTransform.localPosition + (m_RootTransform.forward * (m_ratio * rnd)), Quaternion.identity);
                EffGround.SetActive(true);

                yield return new WaitForSeconds(0.15f);
                Ratio += 0.5f;
                rnd += 1.5f;
                OnCollider(Ratio, rnd);
                GameObject EffGround2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE)
                                                           , m_RootTransform.localPosition + (m_RootTransform.forward * (m_ratio * rnd)), Quaternion.identity);
                EffGround2.SetActive(true);
                yield return new WaitForSeconds(0.15f);
                isWorking = false;
            }
            else
            {
                Ratio += 0.5f;
                rnd += 3.0f;
                OnCollider(Ratio, rnd);
                GameObject EffGround = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE)
                                                           , m_RootTransform.localPosition + (m_RootTransform.forward * (m_ratio * rnd)), Quaternion.identity);
                EffGround.SetActive(true);

                yield return new WaitForSeconds(0.15f);
                Ratio += 0.5f;
                rnd += 1.5f;
                OnCollider(Ratio, rnd);
                GameObject EffGround2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE)
                                                           , m_RootTransform.localPosition + (m_RootTransform.forward * (m_ratio * rnd)), Quaternion.identity);
                EffGround2.SetActive(true);

                yield return new WaitForSeconds(0.15f);
                Ratio += 0.5f;
                rnd += 1.5f;
                OnCollider(Ratio, rnd);
                GameObject EffGround3 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE)
                                                           , m_RootTransform.localPosition + (m_RootTransform.forward * (m_ratio * rnd)), Quaternion.identity);
                EffGround3.SetActive(true);
                yield return new WaitForSeconds(0.15f);
                isWorking = false;
            }

        }
    }
    /// <summary>
    /// Sphere ahead of the player sent to the normal-swing handler. The argument is an assignment:
    /// it sets m_bPlayAttakColider to true, which gets past OnCheckTriger's gate, and passes true
    /// as InOut.
    /// </summary>
    private void OnFrontRightCollider(float Ratio, float radius)
    {
        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position + (m_RootTransform.forward * Ratio), radius);
        foreach (Collider hit in colliders)
        {
            if (!hit)
                continue;

            OnCheckTriger(hit, m_bPlayAttakColider = true);
        }
    }
    /// <summary>
    /// Sends every collider in the sphere to the tremor hit handler. Which colliders are enemies is
    /// decided there.
    /// </summary>
    private void OnCollider(float Ratio, float radius)
    {
        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position + (m_RootTransform.forward * Ratio), radius);
        foreach (Collider hit in colliders)
        {
            if (!hit)
                continue;

            OnLandTremorTriger(hit, HIT_TYPE.eUSE_TREMOR_SKILL);
        }
    }

    /// <summary>
    /// Only the level is used: WeaponeDemage becomes the global weapon power for that level.
    /// </summary>
    public override void OnWeaponLevelType(WeaponType InWeaponeType , eWeapon InWeaponeLevel)
    {
        WeaponeDemage = SingltonBase<DHGlobal>.Instance.GetWeaponePower(InWeaponeLevel);
    }
    // 좌에서 우 
    void OnSwingFinish(System.Object n)
    {
        // Dust is spawned 0.3 above the player's position at the end of every swing, hit or miss.
        GameObject Fxdust = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_PLAYER_SWING_DUST)
                                                           , m_RootTransform.position + new Vector3(0, 0.3f, 0) , Quaternion.identity);
        Fxdust.SetActive(true);

        // The payload must be a boxed bool; any other type throws here.
        bool value = (bool)n;

        // A swing sound plays only when nothing was hit: false picks ATTACK_HOR_RIGHT and true
        // picks ATTACK_BACK_TO_FRONT_COMBO.
        if (hitedEnemys.Count <= 0)
        {
            if (value == false)
            {
                OnEventSound(this.gameObject, eID.ATTACK_HOR_RIGHT);
            }
            else
            {
                OnEventSound(this.gameObject
                    , eID.ATTACK_BACK_TO_FRONT_COMBO);
            }
        }
    // Clearing the list here lets the next swing hit the same enemies again.
    HittedCountReset( 2000);
    }
    /// <summary>
    /// Disarms the sword, sets its tag back to "Untagged" and clears the hit list.
    /// </summary>
    public void HitedEnemyCountZero()
    {       
        m_bPlayAttakColider = false;

    if(m_bPlayAttakColider == false)
    {
            this.gameObject.tag = "Untagged";
    }
    HittedCountReset(1000);
    }
    private void HittedCountReset(int i)
    {
        if ( hitedEnemys.Count > 0)
        {
            hitedEnemys.Clear();
        }
    }
    /// <summary>
    /// The payload must be a boxed int, because unboxing to int needs that exact type. It is then
    /// reinterpreted as eID.
    /// </summary>
    private void OnSKillWorking(System.Object obj)
    {
        eID inGet = (eID)(int)obj;
        // RESET_ENEMY_HIT_COUNT is handled before the gate, so it always works. It then falls
        // through the gate without dispatching unless isWorking was already set.
        if(inGet == eID.RESET_ENEMY_HIT_COUNT)
        {
            HitedEnemyCountZero();
        }
        switch(inGet)
        {
            // ATTACK_HOR_RIGHT shares the group below, so all these labels open the gate for this
            // notification.
            case eID.ATTACK_HOR_RIGHT:

                case eID.ATTACK_WHIRL_WIND:
                case eID.ATTACK_WHIRL_WIND_END:
                case eID.SHIELD_DEFENCE:
                case eID.FX_ROLL_ATTACK_SKILL:
                case eID.RESET_SWORD_COLLIDER:
                case eID.SCALE_OUT:
                isWorking = true;
                break;
        }
        if (!isWorking)
        {
            return;
        }
        // Closing the gate before dispatching means each opening serves exactly one notification.
        isWorking = false;
        if (inGet == eID.ATTACK_HOR_RIGHT)
        {
            // Front sweep: a sphere of radius 0.8 centred 0.3 ahead of the player.
            OnFrontRightCollider(0.3f, 0.8f);
        }
        else if (inGet == eID.ATTACK_SECOND_SKILL)
        {
            // A string-started coroutine is found by method name at run time, so renaming
            // OnLandTremor breaks this call without a compile error.
            StartCoroutine("OnLandTremor");
        }        
        else if (inGet == eID.ATTACK_SD_DASH_SKILL)
        {
            // The dash plays the shield effect and the cross effect before its damage sweep.
            OnFXShieldDash();
            FXShiledCross();
            StartCoroutine("OnShieldDash");
        }
        else if (inGet == eID.SHIELD_DEFENCE)            // 방패 방어 
        {
            OnFXShieldDash();
        }
        else if (inGet == eID.ATTACK_WHIRL_WIND)
        {
            // Must be set before the coroutine starts, since its while condition reads it at once.
            m_bWhirlWind = true;
            StartCoroutine(IESkillWhirlWind(inGet));
        }
        else if (inGet == eID.ATTACK_WHIRL_WIND_END)
        {
            m_bWhirlWind = false;
        }
        else if (inGet == eID.FX_ROLL_ATTACK_SKILL)
        {
            StartCoroutine("OnRollSkillAttack");
        }
        else if (inGet == eID.SCALE_OUT)
        {
            // Started by name, so it depends on the method name IEScaleOut.
            StartCoroutine("IEScaleOut");
        }
        else if (inGet == eID.RESET_SWORD_COLLIDER)
        {
            // Clears any pending critical and disarms the sword. SetSwordState(false, ...) leaves
            // the tag unchanged.
            SingltonBase<DHGlobal>.Instance.bCritial = false;
            SetSwordState(false, eHAND.RIGHT);
        }

    }

    /// <summary>
    /// Waits for the end of the frame, then pushes back every enemy within 5 units of the player,
    /// each once. The list is cleared afterwards so these entries do not block later attacks.
    /// </summary>
    IEnumerator IEScaleOut()
    {
        yield return new WaitForEndOfFrame();

        Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position, 5f);
        foreach (Collider hit in colliders)
        {
            if (!hit)
                continue;

            OnMoveBack(hit, HIT_TYPE.eUSING_SCALE_OUT);
        }
        HittedCountReset(4000);
    }
    private void OnMoveBack(Collider hit = null, HIT_TYPE Inhit_type = HIT_TYPE.eUSING_SCALE_OUT)
    {
        if (hit.gameObject.CompareTag("enemy"))
        {
            if (!hitedEnemys.Contains(hit.gameObject))
            {
                hitedEnemys.Add(hit.gameObject);
                EnemyAIBase enemy = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));

                GameObject HitEffct = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT)
                                    , hit.gameObject.transform.position + (hit.gameObject.transform.forward * 0.01f), Quaternion.identity);
                HitEffct.SetActive(true);

                // A push-back deals 15% of the normal hit: an AtkEnemy result of 200 gives 30.
                WeaponeDemage = (DHCharacterInfo.AtkEnemy(enemy.fEnemyDef) * 0.15f);

                // The last argument assigns false to the global bCritial and passes it, so a
                // push-back never crits and also cancels any pending critical for later hits.
                enemy.OnEnemyGauge(m_RootTransform, Inhit_type, WeaponeDemage, SingltonBase<DHGlobal>.Instance.bCritial = false);
            }
        }
    }
    private void FXShiledCross()
    {
        // Cross effect spawned at the player's local position with no parent.
        GameObject FXShield = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_SD_DASH_CROSS), m_RootTransform.localPosition, Quaternion.identity);
        FXShield.SetActive(true);
    }
    /// <summary>
    /// Parented to the shield's parent at zero local offset and rotation, so it moves with whatever
    /// holds the shield.
    /// </summary>
    private void OnFXShieldDash()
    {   // 방패 방어 및 조각 
        GameObject fx = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_SD_DASH), Vector3.zero, Quaternion.identity);

        fx.transform.parent = m_Shield.parent;
        fx.transform.localPosition = Vector3.zero;
        fx.transform.localRotation = Quaternion.identity;

        fx.SetActive(true);
    }
    private void OnRightHandCollider(System.Object obj)    // 오른손잡이
    {
        bool inGet = (bool)obj;
        // The payload must be a boxed bool. Disabling the BoxCollider stops all trigger contacts
        // and so all normal-swing hits.
        GetComponent<BoxCollider>().enabled = inGet;
    }

    /// <summary>
    /// Sweeps radius 1.1 around the player and yields a frame after each collider, so a pass over N
    /// colliders spans N frames, followed by a 0.25 s pause. m_bWhirlWind is checked only between
    /// passes.
    /// </summary>
    IEnumerator IESkillWhirlWind(eID InEID)
    {   // 회오리 스킬 체크
        float radius = 1.1f;
        while (m_bWhirlWind)
        { 
            Collider[] colliders = Physics.OverlapSphere(m_RootTransform.position, radius);
            foreach (Collider hit in colliders)
            {

                if (!hit)
                    continue;
        
                OnSkillTrigerWhirlWind(hit, HIT_TYPE.eUSING_WHIRL_WIND_SKILL);
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForSeconds(0.25f);
        }
        // Runs once the flag is cleared. Whirlwind hits never fill the list, but this clears
        // whatever other attacks left in it.
        HittedCountReset(3000);
        yield return new WaitForEndOfFrame();
    }


}
