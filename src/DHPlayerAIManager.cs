/*
 * Drives a companion warrior run by AI through a coroutine state machine that idles near the
 * player, follows, closes on an enemy and attacks, while hits, stuns and death come in from
 * outside. Each state is a coroutine named after its ePlayAIState value. It loops while that value
 * is current, and when something changes eCurrentState it calls NextState, which finds and starts
 * the coroutine for the new value by reflection. Stats are loaded at Start from this AI's shared
 * PlayerLists entry, and damage and death travel as DHNotificationCenter messages. Hits swap
 * material shaders for a blink, and death ramps a "_Amount" float for a dissolve.
 */
using UnityEngine;
using System.Collections;
using System.Reflection;
using DungeonDLL;

public class DHPlayerAIManager : MonoBehaviour
{
    /// <summary>
    /// Identifies this AI in three ways: it is the index into the shared player list, the id
    /// matched against OnPlayerAIDie payloads, and the label appended to damage notifications. It
    /// must be set, for example through OnSetCharacterState, before Start loads stats.
    /// </summary>
    public ePlayerAI_UNIQUE m_ePlayerAI_Unique;
    public Transform m_Renderer;
    /// <summary>
    /// Holds the shaders of the first three material slots, captured in Start and written back by
    /// OnBlink when the hit blink ends. Slot i here matches material slot i of each renderer.
    /// </summary>
    protected Shader[] originalBody;
    private string[] m_BodyMatName;
    protected SkinnedMeshRenderer[] skinmeshRender;
    public GameObject objFxManager;
    public GameObject objSword;
     
    private DHSwordBase m_SwordBase;
    private DHPlaneFXManager m_PlaneFXManager;

     
    protected bool m_bDead;
    protected DHAIPlayerAnimation m_PlayerAIAnimation;
    public GameObject m_objPlayerAnimatonClip;
    protected Transform m_Transform;
    protected NavMeshAgent agent;

    protected Shader originshader;
    protected Shader Blinkshader;
    protected Shader DissolveShader;

     
    protected Transform targetEnemy;
    /// <summary>
    /// All four thresholds are compared against sqrMagnitude, so they are squared lengths. Here 3.5
    /// means an attack continues until the enemy is about 1.87 units away.
    /// </summary>
    protected float _AttackDistanceSquared = 3.5f;  
    /// <summary>
    /// Squared leash to the player: beyond 10 (about 3.16 units) IDLE switches to FOLLOW, and
    /// FOLLOW drops back to IDLE once inside it.
    /// </summary>
    protected float _idleDistanceSquared = 10f; 
    /// <summary>
    /// Also a squared value despite its name: CHASE_PLAYER hands over to FOLLOW below 7.5 (about
    /// 2.74 units).
    /// </summary>
    protected float _chaseToFollowDistance = 7.5f;
    /// <summary>
    /// Squared distance at which CLOSE_TO_ENEMY enters ATTACK. It sits below ATTACK's 3.5 exit
    /// value, so an enemy at squared 3.2 does not trigger an attack but also does not end one
    /// already running.
    /// </summary>
    protected float _EnemyDistanceSquared = 3f;
    protected ePlayAIState ePrevState;
    protected ePlayAIState eCurrentState;
    protected Transform targetPlayer;

     
    public float fHP = 1;
    public int m_AISkill_Tremor = 1;
    public int m_AISkill_Wind = 1;
    public int m_AISkill_Stun = 1;
    public int m_AISkil_Roll = 1;
    
     
    public float fAIDamage;
    public float fAIArmor;

     
    public string strHelmet;
    public string strArmor;
    public string strShoulder;
    public string strFoot;        
    public string strWp;
    public string strShield;
    public string strPhoto;
    
    protected Texture subDisolve;
    /// <summary>
    /// Counts attack steps; every second step sets m_bAttacked and resets this to zero.
    /// </summary>
    private int AttackCount;


    private bool m_bAttacked;
    /// <summary>
    /// While true, OnStunStart refuses to begin another stun.
    /// </summary>
    private bool m_bStunWorking = false;
     
    private void OnDestroy()
    {
        // Pairs with the registration in Start, so the notification center keeps no observer for a
        // destroyed object.
        DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerAIDie");
    }

    private void Start()
    {
        // This one message carries both the game-start signal and individual death ids;
        // OnPlayerAIDie tells them apart.
        DHNotificationCenter.instance.AddObserver(this, OnPlayerAIDie, "OnPlayerAIDie");

        m_SwordBase = objSword.GetComponent<DHSwordBase>();
        m_PlaneFXManager = objFxManager.GetComponent<DHPlaneFXManager>();

        // The loop reads three material slots from every renderer, so each renderer needs at least
        // three materials. Every renderer writes the same three array slots, so after the loop the
        // arrays hold the last renderer's shaders.
        skinmeshRender = m_Renderer.GetComponentsInChildren<SkinnedMeshRenderer>();          
        originalBody = new Shader[3];
        m_BodyMatName = new string[3];
        foreach (Renderer _render in skinmeshRender)
        {
            for (int i = 0; i < 3; i++)
            {
                m_BodyMatName[i] = _render.materials[i].shader.name;
                originalBody[i] = Shader.Find(m_BodyMatName[i]);
            }
        }

        m_PlayerAIAnimation = m_objPlayerAnimatonClip.GetComponent<DHAIPlayerAnimation>();

        m_Transform = transform;
        // The agent is fetched by type name. When it is absent, one is added and fetched again, so
        // agent is set before it is enabled.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.enabled = true;

        m_bDead = false;
        originshader = Shader.Find("Mobile/Bumped Specular_Alpha");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        DissolveShader = Shader.Find("HotCake/DisSolve");

        // Runs last because OnPlayerAIState, called from SetPlayerState, needs m_SwordBase, which
        // is fetched above.
        SetPlayerState();
    }
   
    /// <summary>
    /// Entry point of the state machine: sets IDLE and starts IDLE_STATE, which then chains every
    /// later state.
    /// </summary>
    public void OnStartGame()
    {
        SetNextState(ePlayAIState.IDLE, 4);
        NextState();
    }

    /// <summary>
    /// Loads combat numbers from this AI's shared entry. Server values are used when the entry came
    /// from the server; otherwise client-side tables are used and the client HP is written back
    /// into the entry. Skills are then unlocked by level: below 5 only Tremor, 5 through 9 adds
    /// Stun and Roll, and 10 or more enables all four. For example, level 7 gives Tremor, Stun and
    /// Roll but not Wind.
    /// </summary>
    protected void SetPlayerState()
    {

        // The enum value is used directly as an index into PlayerLists, so each AI's value must
        // match its slot; a list too short to hold this slot leaves the defaults.
        if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count > (int)m_ePlayerAI_Unique)
        {

            int _nPlayerIndex = (int)m_ePlayerAI_Unique;
            if (SingltonBase<DHGlobal>.Instance.PlayerLists[_nPlayerIndex].bFromServerData)
            {
                // Server entries supply fBest as the attack value and their own fAIArmor as
                // defense.
                OnPlayerAIState(SingltonBase<DHGlobal>.Instance.PlayerLists[_nPlayerIndex].fBest, SingltonBase<DHGlobal>.Instance.PlayerLists[_nPlayerIndex].fAIArmor);
            }
            else
            {
                OnPlayerAIState(DHPlayerAIInfo.GetClientPlayerAI_Damage(_nPlayerIndex), DHPlayerAIInfo.GetClietPlayerAI_Armor(_nPlayerIndex));
                // Only the client path stores HP back; server entries keep whatever fHP they
                // arrived with.
                SingltonBase<DHGlobal>.Instance.PlayerLists[_nPlayerIndex].fHP = DHPlayerAIInfo.GetClientPlayerAI_HP(_nPlayerIndex);
            }

            if (SingltonBase<DHGlobal>.Instance.PlayerLists[_nPlayerIndex].PlayerLv < 5)
            {
                m_AISkill_Tremor = 1;
                m_AISkill_Wind = 0;
                m_AISkill_Stun = 0;
                m_AISkil_Roll = 0;
            }
            else if (SingltonBase<DHGlobal>.Instance.PlayerLists[_nPlayerIndex].PlayerLv >= 5 && SingltonBase<DHGlobal>.Instance.PlayerLists[_nPlayerIndex].PlayerLv < 10)
            {
                m_AISkill_Tremor = 1;
                m_AISkill_Wind = 0;
                m_AISkill_Stun = 1;
                m_AISkil_Roll = 1;
            }
            else
            {
                m_AISkill_Tremor = 1;
                m_AISkill_Wind = 1;
                m_AISkill_Stun = 1;
                m_AISkil_Roll = 1;
            }
        }
    }

    /// <summary>
    /// Death dissolve: waits 1 s, then over 5 s raises "_Amount" on the first three materials of
    /// every renderer. Finally it deactivates and destroys the object, which in turn runs
    /// OnDestroy.
    /// </summary>
    IEnumerator OnDeadTime()
    {
        yield return new WaitForSeconds(1f);

        float ft = 0;
        float fTime = Time.time + 5f;
        float fMount = 0;

        while (fTime - Time.time > 0f)
        {
            // ft grows by 0.2 per second, so it reaches 1 as the 5 s window closes; after 2.5 s
            // the amount is 0.5.
            ft += Time.deltaTime * 0.2f;
            fMount = Mathf.Lerp(0f, 1.0f, ft);

            foreach (Renderer _render in skinmeshRender) 
            {
                for (int i = 0; i < 3; i++)
                {
                    _render.materials[i].SetFloat("_Amount", fMount);

                }
            }
            yield return new WaitForEndOfFrame(); 
        }

        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    /// <summary>
    /// Handles the shared "OnPlayerAIDie" message, whose payload must be a boxed int of
    /// ePlayerAI_UNIQUE. The PLYAER_START value starts every living AI, and any other value kills
    /// only the AI whose id matches. AIs already dead ignore both.
    /// </summary>
    void OnPlayerAIDie(object obj)
    {
        if (m_bDead == true) return;

        ePlayerAI_UNIQUE ePlayerAI_Uniqueid = (ePlayerAI_UNIQUE)(int)obj;
         
        if (ePlayerAI_Uniqueid == ePlayerAI_UNIQUE.PLYAER_START)
        {
            OnStartGame();
        }
        else if (m_ePlayerAI_Unique == ePlayerAI_Uniqueid)
        {
            SetNextState(ePlayAIState.DIE, 4);
            NextState(900);
        
         }
    }

    /// <summary>
    /// Derives combat stats. Damage is 85% of atk, so 100 gives 85. Armor is def times a random
    /// factor from 0.5 to 0.8, so def 40 gives 20 to 32. Armor is then capped at the player's saved
    /// total defense plus passive defense: with that sum at 25, armor is at most 25. The damage is
    /// passed on to the sword.
    /// </summary>
    public void OnPlayerAIState(float atk,float def)
    {
         
        
        fAIDamage = atk * 0.85f; 
        fAIArmor = def * Random.Range(0.5f, 0.8f);
        float _fArmor = TPlayerPrefs.GetFloat("W_TotalDef",0) + DHCharacterInfo.fCalculateDefPsv;
        if(fAIArmor > _fArmor) fAIArmor = _fArmor;

        m_SwordBase.OnSetDHSword(fAIDamage);
    }

    public void OnSetCharacterState(ePlayerAI_UNIQUE InPlayerunique)
    {
        m_ePlayerAI_Unique = InPlayerunique;
    }

    /// <summary>
    /// Applies a hit: damage is the incoming value minus fAIArmor. For example, 50 against 20 armor
    /// gives 30, while 10 against 20 goes negative and is raised to 1; an exact zero stays 0. The
    /// result goes out as an "amount:id" string such as "30:TWO", and fHP is not changed here.
    /// Setting HITED without calling NextState works because the running state's loop sees the
    /// change, exits and chains to HITED_STATE. Passing true also starts a stun.
    /// </summary>
    public void OnGiveDemageToPlayerAI(float InDamageFromEnemy,bool m_bFalse = false)
    {
        float _Demage = InDamageFromEnemy - fAIArmor;
        if (_Demage < 0)
            _Demage = 1;
        
        SetNextState(ePlayAIState.HITED, 5);

        string str = _Demage.ToString() + ":" + m_ePlayerAI_Unique;

        DHNotificationCenter.instance.PostNotification("OnPlayerAIHPUI", str);

        if (m_bFalse == true)
            OnStunStart();
    }

    /// <summary>
    /// Only records the change. The coroutine for the new state starts when the running loop exits
    /// and calls NextState.
    /// </summary>
    protected virtual void SetNextState(ePlayAIState InNext, int id)
    {
        ePrevState = eCurrentState;
        eCurrentState = InNext;
    }
     
    /// <summary>
    /// Builds the coroutine name from the current state, so ATTACK becomes "ATTACK_STATE", then
    /// looks it up as a non-public instance method and starts it. A state with no matching method
    /// leaves _mInfo null and Invoke throws, so enum members and coroutine names must stay in step.
    /// </summary>
    protected virtual void NextState(int i = 0)
    {
        string _str = eCurrentState.ToString();
        _str += "_STATE";
        MethodInfo _mInfo = GetType().GetMethod(_str, BindingFlags.NonPublic | BindingFlags.Instance);
         
        if (gameObject != null)
            StartCoroutine((IEnumerator)_mInfo.Invoke(this, null));
    }

    public virtual bool GetCurrentState(ePlayAIState InState)
    {
        if (eCurrentState == InState) return true;
        else return false;
    }	
     
    /// <summary>
    /// Waits a frame before playing the death clip. Setting m_bDead then blocks later death
    /// messages, LookAtTarget and the not-dead guards in other states, after which the dissolve
    /// begins.
    /// </summary>
    IEnumerator DIE_STATE()
    {
        yield return new WaitForEndOfFrame();
        m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.DIE, 3);
        
        m_bDead = true;
        StartCoroutine("OnDeadTime"); 
    }

    /// <summary>
    /// Waits near the player. Each frame it eases its rotation toward the player's facing and
    /// leaves for FOLLOW when the squared distance exceeds _idleDistanceSquared. Otherwise it looks
    /// for the nearest "enemy" within 30 units and starts CLOSE_TO_ENEMY. With no target player it
    /// just keeps playing the idle clip.
    /// </summary>
    IEnumerator IDLE_STATE()
    {
        float fTime = Time.time + UnityEngine.Random.Range(5, 8);
        yield return new WaitForEndOfFrame();
        agent.Stop(true);
        int radius = 30;

        gameObject.tag = "Player";

        while (eCurrentState == ePlayAIState.IDLE)
        {
            m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.IDLE, 3);

            if (targetPlayer != null)
            {
                m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2);

                if ((targetPlayer.position - m_Transform.position).sqrMagnitude > _idleDistanceSquared)
                {
                    agent.Resume();
                    SetNextState(ePlayAIState.FOLLOW, 4);
                    yield return new WaitForEndOfFrame();
                }
                else
                {
                    targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

                    if(targetEnemy != null) {
                        m_Transform.LookAt(targetEnemy);

                        agent.Resume();
                        SetNextState(ePlayAIState.CLOSE_TO_ENEMY, 0);
                    }
                }
            } 

            yield return new WaitForEndOfFrame();
        }

        // Reached once the loop sees a different state; launches that state's coroutine.
        NextState(900);
        yield return new WaitForEndOfFrame();
    }
    
    /// <summary>
    /// Runs at the enemy with the nav agent, re-aiming every frame, and enters ATTACK once the
    /// squared distance drops under _EnemyDistanceSquared. Losing the target returns to IDLE. If
    /// the AI is already dead, the coroutine ends without chaining.
    /// </summary>
    IEnumerator CLOSE_TO_ENEMY_STATE()
    {
        if (!m_bDead)
        {
            while (eCurrentState == ePlayAIState.CLOSE_TO_ENEMY)
            {
                if (targetEnemy == null)
                {
                    SetNextState(ePlayAIState.IDLE, 5);
                }
                else
                {
                    m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.RUN, 5);

                    Vector3 difference = targetEnemy.position - m_Transform.position;
                    float distanceSquared = difference.sqrMagnitude;    
                    agent.SetDestination(targetEnemy.position); 
                    LookAtTarget();

                    if (distanceSquared < _EnemyDistanceSquared)
                    {
                        SetNextState(ePlayAIState.ATTACK, 5);
                    }
                }

                yield return new WaitForEndOfFrame();
            }

            NextState();
        }
        yield return new WaitForEndOfFrame();
    }
    
    /// <summary>
    /// Same pattern as following, but hands over to FOLLOW once within the squared
    /// _chaseToFollowDistance. It reads targetPlayer every frame, so that must already be set.
    /// </summary>
    IEnumerator CHASE_PLAYER_STATE()
    { 
        if(!m_bDead)
        {
            while (eCurrentState == ePlayAIState.CHASE_PLAYER) 
            {
                m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.RUN, 6);

                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSubWarriorToPlayer = difference.sqrMagnitude;
                agent.SetDestination(targetPlayer.position);
                LookAtTarget();
                
                if (distanceSubWarriorToPlayer < _chaseToFollowDistance)
                {
                    SetNextState(ePlayAIState.FOLLOW, 5);
                }

                yield return new WaitForEndOfFrame();
            }

            NextState();
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();
    }
    
    /// <summary>
    /// Follows the player, picking up enemies within 4 units, or 8 for the AI whose id is TWO.
    /// Inside the idle leash it returns to IDLE; otherwise any enemy within the radius switches it
    /// to CLOSE_TO_ENEMY.
    /// </summary>
    IEnumerator FOLLOW_STATE()
    {
        if (!m_bDead)
        {
            yield return new WaitForEndOfFrame();
            float fRndSpeed = Random.Range(0.2f, 0.5f);
            int radius = 4;

            if (m_ePlayerAI_Unique == ePlayerAI_UNIQUE.TWO)
            {
                radius = 8;  
            }
            
            while (eCurrentState == ePlayAIState.FOLLOW)
            { 
                m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.RUN, 4);
                    Vector3 difference = targetPlayer.position - m_Transform.position;
                    float distanceSquared = difference.sqrMagnitude;       
                   agent.SetDestination(targetPlayer.position);
                   LookAtTarget();

                if (distanceSquared < _idleDistanceSquared)
                    {
                        SetNextState(ePlayAIState.IDLE, 5);
                    }
                    else
                    {
                        targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
                        if (targetEnemy != null)
                             SetNextState(ePlayAIState.CLOSE_TO_ENEMY, 0);  
                }

            yield return new WaitForEndOfFrame();
            }
                
            NextState(700);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
    }
     
    /// <summary>
    /// Turns the blink on and plays the hit clip for one frame. It then moves to ATTACK unless
    /// death arrived meanwhile, so a hit makes the AI strike back. The blink is removed before the
    /// next state starts.
    /// </summary>
    IEnumerator HITED_STATE()
    {
        if (!m_bDead)
        {
            OnBlinkTime(true);
            
            while (eCurrentState == ePlayAIState.HITED)
            {
               m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.BEHIT, 2);
               yield return new WaitForEndOfFrame();
               if (eCurrentState != ePlayAIState.DIE) SetNextState(ePlayAIState.ATTACK, 5);
            }

            yield return new WaitForEndOfFrame();
            OnBlinkTime(false);
            NextState();
        }
        yield return new WaitForEndOfFrame();
    }
     
    /// <summary>
    /// Runs a combo as steps stored in nProcessAnimation: 0 plays ATK, 1 and 2 play ATK1, and 3, 4
    /// and 5 are the whirlwind, sword skill and shield dash. Each normal step waits 35% of its
    /// clip, then may jump to a skill: from 0 when rndAtk is above 90 (9 in 100), from 1 above 80
    /// (19 in 100), from 2 above 30 (69 in 100). Otherwise step 2 repeats itself. A skill ends by
    /// resetting to 0 and going to IDLE unless dead.
    /// </summary>
    IEnumerator ATTACK_STATE()
    {
       AttackCount = 0;
       m_bAttacked = false;
       bool isSwitch = true;

       Vector3 Distance = Vector3.zero;
       float distancePetToEnemy = 0;
       if(targetEnemy != null) 
       {
           Distance = targetEnemy.position - m_Transform.position;
          distancePetToEnemy = Distance.sqrMagnitude;
       }

       Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
       float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
      
       int rnd = UnityEngine.Random.Range(0,100);
       int rndAtk = UnityEngine.Random.Range(0,100);
       int nProcessAnimation = 0;
         
       while (eCurrentState == ePlayAIState.ATTACK)
       {                    
            if (targetEnemy == null)
            {
                agent.Resume();
                SetNextState(ePlayAIState.FOLLOW, 5);
            }
            else 
            {
                if(nProcessAnimation == 0)
                {
                    m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.ATK, 5);
                    yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.ATK) * 0.35f);
                    nProcessAnimation = 1;
                    rndAtk = UnityEngine.Random.Range(0, 100);

                    if (rndAtk > 90)
                    {
                        rndAtk = UnityEngine.Random.Range(0, 100);

                        // Random.Range with ints excludes its upper bound, so rndAtk runs 0 to 99.
                        // The three branches take 35, 35 and 30 values, the last covering 70 to
                        // 99.
                        if (rndAtk >= 0 && rndAtk < 35) nProcessAnimation = 3;

                        if (rndAtk >= 35 && rndAtk < 70) nProcessAnimation = 4;

                        if (rndAtk >= 70 && rndAtk <= 100) nProcessAnimation = 5;
                    }
                }
                else if(nProcessAnimation == 1)
                {
                    m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.ATK1, 5);
                    yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.ATK1) * 0.35f);
                    nProcessAnimation = 2;
                    rndAtk = UnityEngine.Random.Range(0, 100);
                    if (rndAtk > 80)
                    {
                        rndAtk = UnityEngine.Random.Range(0, 100);
                        if (rndAtk >= 0 && rndAtk < 35) nProcessAnimation = 3;

                        if (rndAtk >= 35 && rndAtk < 70) nProcessAnimation = 4;

                        if (rndAtk >= 70 && rndAtk <= 100) nProcessAnimation = 5;
                    }
                }
                else if (nProcessAnimation == 2)
                {
                    m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.ATK1, 5);
                    yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.ATK1) * 0.35f);
                    rndAtk = UnityEngine.Random.Range(0, 100);
                    if (rndAtk > 30)
                    {
                        rndAtk = UnityEngine.Random.Range(0, 100);
                        if (rndAtk >= 0 && rndAtk < 35) nProcessAnimation = 3;

                        if (rndAtk >= 35 && rndAtk < 70) nProcessAnimation = 4;

                        if (rndAtk >= 70 && rndAtk <= 100) nProcessAnimation = 5;
                    }
                }
                else if(nProcessAnimation == 3)
                {
                    // The whirlwind lasts 2.5 s: the sword and FX get a start event, the clip is
                    // replayed each frame, then both get the matching end event.
                    float fTime = Time.time + 2.5f;
                    m_SwordBase.OnSKillWorkingAI(eID.ATTACK_WHIRL_WIND);
                    m_PlaneFXManager.PlayWhirlWindFXAI(eID.ATTACK_WHIRL_WIND);
                    while (fTime - Time.time > 0f) {
                        m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.WHIRLWIND2, 5);
                        yield return new WaitForEndOfFrame();
                    }
                    m_SwordBase.OnSKillWorkingAI(eID.ATTACK_WHIRL_WIND_END);
                    m_PlaneFXManager.PlayWhirlWindFXAI(eID.ATTACK_WHIRL_WIND_END);
                    nProcessAnimation = 0;
                    if (eCurrentState != ePlayAIState.DIE) SetNextState(ePlayAIState.IDLE, 55);
                }
                else if(nProcessAnimation == 4)
                {
                    m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.SKILL, 5);
                    // The skill hit fires halfway through the clip, then the AI waits another
                    // quarter of it before leaving.
                    yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.SKILL) * 0.5f);
                    m_SwordBase.OnSKillWorkingAI(eID.ATTACK_SECOND_SKILL);
                    yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.SKILL) * 0.25f);
                    nProcessAnimation = 0;
                    if (eCurrentState != ePlayAIState.DIE) SetNextState(ePlayAIState.IDLE, 55);
                }
                else if (nProcessAnimation == 5)
                {
                    m_PlayerAIAnimation.PlayerAiAnimation(ePLAYER_AI_Animation.ATK_SHIELD, 5);
                    // The shield dash fires at 55% of the clip and holds for another 30%.
                    yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.ATK_SHIELD) * 0.55f); 
                    m_SwordBase.OnSKillWorkingAI(eID.ATTACK_SD_DASH_SKILL);
                    yield return new WaitForSeconds(m_PlayerAIAnimation.GetAnimTime(ePLAYER_AI_Animation.ATK_SHIELD) * 0.3f);
                    nProcessAnimation = 0;
                    if (eCurrentState != ePlayAIState.DIE) SetNextState(ePlayAIState.IDLE, 55);
                }
                  
                // Distances refresh on alternate steps. Odd passes update the enemy distance, or
                // the player distance once the enemy is gone; even passes update only the player
                // distance. So the enemy distance checked below can be one step old.
                if (isSwitch == true) {
                    if (targetEnemy == null) {
                        PlayerBtnPet = targetPlayer.position - m_Transform.position;
                        distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
                    } else {
                        Distance = targetEnemy.position - m_Transform.position;
                        distancePetToEnemy = Distance.sqrMagnitude;
                    }
                } else {
                    PlayerBtnPet = targetPlayer.position - m_Transform.position;
                    distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
                }
                isSwitch = !isSwitch;

                // Faces along the last enemy vector and stops the agent, so the swing happens in
                // place; the 0.5 s pause spaces out the steps.
                Vector3 direction = Distance.normalized;
                m_Transform.rotation = Quaternion.LookRotation(direction);
                agent.Stop(true);

                yield return new WaitForSeconds(0.5f);

                AttackCount++;
                if (AttackCount > 1)
                {
                    m_bAttacked = true;
                    AttackCount = 0;
                }

                // Uses the wider 3.5 exit threshold; beyond it the agent resumes and
                // CLOSE_TO_ENEMY takes over.
                if (distancePetToEnemy > _AttackDistanceSquared && eCurrentState != ePlayAIState.DIE)
                {
                    agent.Resume();
                    SetNextState(ePlayAIState.CLOSE_TO_ENEMY, 55);
                }
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
       }

       // Reached once any branch has changed the state; starts the matching coroutine.
       NextState(5);
    }

    /// <summary>
    /// Finds the "Player"-tagged object whenever targetPlayer is missing or destroyed. Unity's
    /// overloaded bool check treats a destroyed transform as false.
    /// </summary>
    void LateUpdate()                
    {
         
        if (!targetPlayer)
        { 
            if (targetPlayer == null)
            {
                targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
            }

            return;
        }

    }
    // =================================================================== Function

    void LookAtTarget()
    {
        // While closing on an enemy it faces the enemy in full 3D, or the player if the enemy is
        // gone. In every other state it faces the player and keeps only the yaw, so the body stays
        // upright. A dead AI is left as it is.
        if (m_bDead == true) return;

        if (GetCurrentState(ePlayAIState.CLOSE_TO_ENEMY))
        {
            if (targetEnemy != null)
            {
                m_Transform.LookAt(targetEnemy);
            }
            else
            {
                m_Transform.LookAt(targetPlayer);
            }
        }
        else
        {
            m_Transform.LookAt(targetPlayer);
            m_Transform.rotation = Quaternion.Euler(0, m_Transform.rotation.eulerAngles.y, 0);
        }
    }

    /// <summary>
    /// Starts OnBlink by name as a coroutine, so HITED_STATE can switch the blink on and off.
    /// </summary>
    void OnBlinkTime(bool Inblean) { StartCoroutine("OnBlink", Inblean); }
    /// <summary>
    /// Passing true swaps the first three materials of every renderer to the ghost shader with a
    /// white rim, brightness 3 and rim power 0.2. Passing false restores, slot by slot, the shaders
    /// captured in Start.
    /// </summary>
    IEnumerator OnBlink(bool Inblink)
    {
        foreach (Renderer _render in skinmeshRender)
        {
            for (int i = 0; i < 3; i++)
            {

                if (Inblink == true)
                {
                    _render.materials[i].shader = Blinkshader;
                    _render.materials[i].SetColor("_RimColor", new Color(1, 1, 1, 0));
                    _render.materials[i].SetFloat("_Brightness", 3.0f);
                    _render.materials[i].SetFloat("_RimPower", 0.2f);
                }
                else if (_render.materials[i].name.Contains("Body"))
                {
                    _render.materials[i].shader = originalBody[i];
                }
                else
                {
                    _render.materials[i].shader = originalBody[i];
                }
            }
        }

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// The flag is set before the coroutine starts, so a second call in the same frame returns at
    /// the guard.
    /// </summary>
    public void OnStunStart()
    {
        if (m_bStunWorking == true) return;

        if (m_bStunWorking == false)
            m_bStunWorking = true;
        
        StartCoroutine("EIStunStart");
    }

    /// <summary>
    /// Spawns the pool's FX_STUN object, parented 2 units above the AI and set to expire after 3 s.
    /// It then halves six animation speeds for 4.5 s, restores them to 1.0 and clears the flag.
    /// </summary>
    IEnumerator EIStunStart()
    {
        GameObject _obj;
        _obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_STUN), m_Transform.position, Quaternion.identity);
        _obj.transform.parent = m_Transform;
        _obj.transform.localRotation = Quaternion.identity;
        _obj.transform.localPosition = new Vector3(0f, 2f, 0f);
        _obj.GetComponent<DeadTime>().deadTime = 3f;
        _obj.SetActive(true);

        yield return new WaitForEndOfFrame();

        StartCoroutine("OnPlayerStunWorking");

        m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.RUN);
        m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.SKILL);
        m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.WHIRLWIND1);
        m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.ATK_SHIELD); 
        m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.WHIRLWIND2);
        m_PlayerAIAnimation.SetSpeedAnimation(0.5f, ePLAYER_AI_Animation.ATK1);
         
        yield return new WaitForSeconds(4.5f);

        m_PlayerAIAnimation.SetSpeedAnimation(1.0f, ePLAYER_AI_Animation.RUN);
        m_PlayerAIAnimation.SetSpeedAnimation(1.0f, ePLAYER_AI_Animation.SKILL);
        m_PlayerAIAnimation.SetSpeedAnimation(1.0f, ePLAYER_AI_Animation.WHIRLWIND1);
        m_PlayerAIAnimation.SetSpeedAnimation(1.0f, ePLAYER_AI_Animation.ATK_SHIELD);
        m_PlayerAIAnimation.SetSpeedAnimation(1.0f, ePLAYER_AI_Animation.WHIRLWIND2);
        m_PlayerAIAnimation.SetSpeedAnimation(1.0f, ePLAYER_AI_Animation.ATK1);
        m_bStunWorking = false;
    }

    /// <summary>
    /// Holds m_bStunWorking true for 3 s, setting it again every frame, then clears it. OnStunStart
    /// therefore accepts a new stun from about 3 s after the previous one began.
    /// </summary>
    IEnumerator OnPlayerStunWorking()
    {
        float fTime = Time.time + 1f;

        fTime = Time.time + 3f;
        while (fTime - Time.time > 0f)
        {
            m_bStunWorking = true;
            yield return new WaitForEndOfFrame();
        }

        m_bStunWorking = false;
    }

}
