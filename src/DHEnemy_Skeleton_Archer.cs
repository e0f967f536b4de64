/*
 * Runs a skeleton archer enemy on top of EnemyAIBase as a set of state coroutines (appear, idle,
 * follow, attack, hit, ice, death). Most of them loop while eCurrentState still matches. Each
 * picks the next state by comparing the squared distance to OnFocusTransform against three squared
 * thresholds, then hands over with NextState. SetLevel sets those thresholds and the shaders and
 * starts the look-at loop. SetCSV derives combat stats from chapter and game mode. AddEvent
 * subscribes the sound and player-event handlers that OnDestroy removes, and SetDestroy leads into
 * DIE_STAND_STATE, which ends by destroying the object.
 */
using UnityEngine;
using System.Collections;

public class DHEnemy_Skeleton_Archer : EnemyAIBase
{
	public float firingAngle = 45f;
	public float gravity = 8f;
	
	public Transform m_DisSolvPosition;
	
	private float distToGround;
	
	private bool bFinish;
	
	/// <summary>
	/// Distance limits are kept squared so they can be compared with sqrMagnitude without a square
	/// root.
	/// </summary>
	private float _moveDistanceSquared = 20;
    private float _idleDistanceSquared = 20;
	
	public DHEnemy_Skeleton_Archer()
	{
	}
	
	public override void SetLevel()
	{
		m_bPlayerDie = false;
		// With these values IDLE_STATE attacks under 40 (about 6.3 units), follows between 80
		// (about 8.9) and 500 (about 22.4), and stays idle between 40 and 80. SetCSV and SetOption
		// also write these fields, so whichever runs last decides them.
		_moveDistanceSquared = 500;
        _idleDistanceSquared = 80;
		_minAttackEffectRangeSquared = 40;
	    originshader = Shader.Find("Mobile/BumpedSpecular2Side");
	    Blinkshader = Shader.Find("Character/Ghost Shader");
	    OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find("HotCake/DisSolve");
		if (objSkinMeshRender == null) {
			objSkinMeshRender = transform.Find("Object01");
		}
		// Puts the materials back on their non-blink shader, which is the outline shader when
		// m_isInArea is set and the original one otherwise.
		OnBlink(false,0);
		enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;
		// IELateUpdate keeps running until isEnemyDie is set in DIE_STAND_STATE.
		StartCoroutine("IELateUpdate");
	}
	
	protected override void OnBlink(bool Blink, int id)
	{
		if(objSkinMeshRender == null)
			return;
		
		// While a hit blink is running, every call is ignored, including the restore. That is why
		// OnBlinkTime clears the flag before calling OnBlink(false).
		if( m_bHitBlinkWoking )
			return;
		
		
		if( Blink )
		{
			foreach (Material m in objSkinMeshRender.renderer.materials)
			{
			    m.shader = Blinkshader;
			    m.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
			    m.SetFloat("_Brightness", 3.0f);
			    m.SetFloat("_RimPower", 0.2f);
				// The flag is only set if the renderer has at least one material.
				m_bHitBlinkWoking =true;
			}
		}
		else
		{
			foreach (Material m in objSkinMeshRender.renderer.materials)
			{
				if(m_isInArea)
				{
				    m.shader = OutLineshader;
				    m.SetColor("_RimColor", new Color(1.0f, 0.0f, 0.0f, 1.0f));
				    m.SetFloat("_RimPower", 7.0f);
				}
				else
				{
				    m.shader = originshader;
				}
			}
		
		}
	}
	
	public override void AddAnimation()
	{
		m_Enmeynimation = GetComponent<DHEnemyAnimation>();	
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	
	public override void Initialize()
	{
		m_bHitBlinkWoking = false;
		OnChangeDisolveShader();
	}
	
	protected override void SetCSV()
	{
		// Boss raid replaces the global game level, which also widens the attack range computed
		// below.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		
		int iChapter = TPlayerPrefs.GetInt("cur_chap_normal");
		
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			iChapter = TPlayerPrefs.GetInt("max_chap_lv");

		int iAtk = DHGameBalance.GetAtkLv();
		int iDef = DHGameBalance.GetDefLv();
		int iHp = DHGameBalance.GetHpLevel();
		int iEXP = DHGameBalance.GetEXP();

		
		// Each stat is the chapter-based base value for this monster, plus the global level bonus,
		// plus the slider bonus.
		enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iChapter, MONSTER.SKELETON_ARCHER) + iHp + AddHP_By_Slider;
		fOrinAtkDmgByEnemy = (int)(DHGameBalance.GetAddAtkByChapter_Monster(iChapter, MONSTER.SKELETON_ARCHER) + iAtk + AddATK_By_Slider);
		fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(iChapter, MONSTER.SKELETON_ARCHER) + iDef + AddDef_By_Slider;
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[19].rewardcoin;
		if(SingltonBase<DHGlobal>.Instance.m_bHardMode)
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[19].hard_exp + iEXP;
		else
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[19].normal_exp + iEXP;
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		
		m_DistanceDemage = fAttackDemageByEnemy;

		// The attack range grows with game level. For example, level 5 gives 45 + 5*2 = 55
		// squared, about 7.4 units.
		_minAttackEffectRangeSquared = 45+SingltonBase<DHGlobal>.Instance.m_iGameLevel*2; 
		
		// Crack of Time grants no experience. This runs last, so it overrides whichever table
		// value was picked above.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			iEnemyExpToPlayer = 0;

		ForTest();
	}
	
	/// <summary>
	/// Alias for fAttackDemageByEnemy; reading or writing it touches that same field.
	/// </summary>
	public float m_DistanceDemage
	{	
		get
		{
			return fAttackDemageByEnemy;	
		}
		set
		{
			fAttackDemageByEnemy = value;	
		}
	}
	
	
	
	
	public override void InitialFindScript()
	{
		isPassAleady = false;
		// Reuses an existing NavMeshAgent or adds one, so later states can assume agent is not
		// null.
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		if(agent == null){
			gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.50f;
	}
	
	public override void AddEvent()
	{
		if(m_DHDungeonPoolManager == null)
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
			
		// Both subscriptions are removed again in OnDestroy.
		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}

	
	public override void SetOption(EnemyOption InEnemyOption)
	{
		// Boss zones cut the follow limit to 40, so FOLLOWING_STATE drops back to idle much
		// sooner.
		if(InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			_moveDistanceSquared = 40;
		}
	}
	
	void OnDestroy()
	{
		Destroy(m_Gauge);
		m_Gauge = null;
		m_DHDungeonPoolManager = null;
		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
		GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
	}
	
	
	public override void AddCollider()
	{
		// Builds a trigger capsule 2.5 units tall, centred 0.5 units up. Physics states later
		// toggle isTrigger on it.
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0.0f, 0.5f, 0.0f);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
		// Half the collider's vertical extent is stored as the distance to the ground.
		distToGround = collider.bounds.extents.y;
	}
	
	public override void AddGaugeBar()
	{
		m_Gauge = (GameObject)Instantiate( PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
				
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
		m_Gauge.transform.localScale = Vector3.one;
		// The gauge starts hidden and follows this enemy's transform through SetAddPosition.
		m_Gauge.gameObject.SetActive(false);
	}
	
	IEnumerator ICE_STATE()
	{
	
		// Freezes physics and animation, then polls every frame until 4 seconds have passed before
		// returning to idle.
		float fTime = Time.time + 4.00f;
		SetInArea(false);
		if(rigidbody != null){
				rigidbody.useGravity = false;
				rigidbody.Sleep();
		}
		m_Enmeynimation.AnimationStop();			
		bool isWorking = true;
		while(isWorking)
		{
			if(Time.time - fTime > 0 )
				isWorking = false;
			yield return new WaitForEndOfFrame();
		}
		m_Enmeynimation.EnemyAnimation( EnemeyAnimtionID.IDLE );
		SetNextState(EnemyState.IDLE,2);
		NextState();
	}
	
	
	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);
		float fDelayTime = 1.25f;
		while(eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation( EnemeyAnimtionID.APPEAR );	
			
			// The next state is queued as IDLE on every pass, and the appear animation replays
			// every 1.25 seconds until the state changes.
			SetNextState(EnemyState.IDLE,3);
			yield return new WaitForSeconds(fDelayTime);
		}
		NextState();
	}
	
	IEnumerator IDLE_STATE()
	{
		SetInArea(false);
		if(rigidbody != null){
				rigidbody.useGravity = false;
				rigidbody.Sleep();
		}
		yield return new WaitForEndOfFrame();
		while(eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation( EnemeyAnimtionID.IDLE );
			if(!m_bPlayerDie)
			{

				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
				
				// Close targets are attacked at once. Targets between the attack and idle limits
				// leave the enemy idle, and targets beyond the move limit are ignored.
				if(enemyDistance < _minAttackEffectRangeSquared)
					SetNextState(EnemyState.ATTACKING,12);
				else if(enemyDistance > _idleDistanceSquared && enemyDistance <= _moveDistanceSquared)
				{
					SetNextState(EnemyState.FOLLOWING,4);
					yield return new WaitForEndOfFrame();
				}
			}
			yield return new WaitForEndOfFrame();
		
		}
		
		NextState();
	}
	
	IEnumerator FOLLOWING_STATE()
	{
		SetInArea(false);
		if(rigidbody != null)
		{
				rigidbody.WakeUp();
				rigidbody.useGravity = true;
				rigidbody.isKinematic = false;
				// The collider is solid only for the single frame physics wakes up. Once the agent
				// is running again, it is set back to trigger.
				GetComponent<CapsuleCollider>().isTrigger = false;
		}
		yield return new WaitForEndOfFrame();
		if(!m_bCurrentDie())
		{
			if(agent.enabled == false)	agent.enabled = true;
			agent.Resume();
			GetComponent<CapsuleCollider>().isTrigger = true;
		}
		
		while(eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation( EnemeyAnimtionID.MOVE );
			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;	
			float distanceSquared = difference.sqrMagnitude;
			
			// The destination is refreshed every frame so the agent tracks a moving target.
			if(agent.enabled)
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			
			// Beyond the move limit the chase is abandoned; inside the attack range it switches to
			// attacking.
			if(distanceSquared > _moveDistanceSquared)
			{
					SetNextState(EnemyState.IDLE,5);
			}
			if(distanceSquared < _minAttackEffectRangeSquared)
			{
				SetNextState(EnemyState.ATTACKING,6);
			}
			yield return new WaitForEndOfFrame();

		}

		
		NextState();
	}
	
	IEnumerator OnBlinkTime()
	{
		// Blinks for 0.25 seconds, then restores the normal shaders.
		OnBlink(true,60);
		yield return new WaitForSeconds(0.25f);
		m_bHitBlinkWoking =false;
		OnBlink(false,60);
	}
	
	
	protected override IEnumerator HITTED_STATE()
	{
		// Spawns a blood effect one unit above the enemy and plays the hit sound and animation.
		// After 0.75 seconds it goes idle if the target is inside attack range, otherwise it
		// follows.
		SetInArea(true);
		StartCoroutine("OnBlinkTime");
		GameObject actionHitted = (GameObject)GameObject.Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT),m_Transform.position + new Vector3(0,1.00f,0), Quaternion.identity);	
		actionHitted.transform.parent = transform.parent;
		actionHitted.SetActive(true);	
		OnEventSound(this.gameObject,eID.MONSTER_HIT);
	
		m_Enmeynimation.EnemyAnimation( EnemeyAnimtionID.HITTED );
		float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED);
		yield return new WaitForSeconds(0.75f);
		OnBlink(false,2);
		if((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
		{
			SetNextState(EnemyState.IDLE,7);
		}
		else
		{
			SetNextState(EnemyState.FOLLOWING,7);
		}
		
		NextState();
	}
	
	IEnumerator ATTACKING_STATE()
	{		
		while(m_bHIted) // Wait For Other One Who Is Attacking
			yield return null;
		
		
		
		// The flag stays set for the whole attack and is cleared just before NextState, so another
		// ATTACKING_STATE waiting above can proceed.
		m_bHIted = true;
		yield return new WaitForEndOfFrame();
		
		if(agent.enabled == true ) agent.Stop();
		if(rigidbody != null){	
				rigidbody.useGravity = false;
				rigidbody.Sleep();
		}
		if(collider != null){
				collider.isTrigger = true;
		}
		while(eCurrentState == EnemyState.ATTACKING)
		{			
			// Distance is sampled at the start of the swing, so the decision after the shot uses a
			// value that is 1.3 seconds old.
			Vector3 Distance = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position;
			float distanceSquared = Distance.sqrMagnitude;
			Vector3 direction = Distance.normalized;		
			m_Transform.rotation = Quaternion.LookRotation(direction);	// Look Target
			
			// Attack animation
			m_Enmeynimation.EnemyAnimation( EnemeyAnimtionID.ATTACK01 );
			// Each shot takes 0.75 seconds until the bow-release sound, then 0.55 seconds more.
			yield return new WaitForSeconds(0.75f);
			OnEventSound(this.gameObject,eID.SND_BOW_RELEASE);
			
			yield return new WaitForSeconds(0.55f);
			// A next state is set after every shot, so the loop usually runs once per entry.
			if(distanceSquared > _minAttackEffectRangeSquared)
				SetNextState(EnemyState.FOLLOWING,5);
			else
				SetNextState(EnemyState.IDLE,5);
			yield return new WaitForEndOfFrame();
		}
		
		m_bHIted = false;
		NextState();
	}
	
	
	
	protected override void OnDieSkeleton_Explde()
	{
		GameObject effectAnimation = null;
		
		// Spawns the destruction effect slightly above ground under the same parent as the enemy.
		effectAnimation = (GameObject)GameObject.Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.SKELETON_DESTROY), m_Transform.position + new Vector3(0,0.05f,0), Quaternion.identity);
		effectAnimation.transform.parent = m_Transform.parent;
		effectAnimation.SetActive(true);
	}
	IEnumerator DIE_STAND_STATE()
	{
		// A disabled collider only delays death by one frame; it does not stop it.
		if( !collider.enabled ) {
			yield return null;
		}
		isEnemyDie = true;
		OnBlink(true, 3);
		
		// The agent and capsule are disabled first so the dying enemy stops moving and takes no
		// further hits.
		agent.enabled = false;
		GetComponent<CapsuleCollider>().enabled = false;
		float startKnockback = Time.time;
		OnEventSound(this.gameObject,eID.MONSTER_DIE);
		yield return new WaitForEndOfFrame();
	
		OnBlink(false, 4);
		
		OnDieSkeleton_Explde();
		GetHitedMessage(this.gameObject,eID.MONSTER_DIE);
		
		OnGoundOff();
		OnBonus();

		// Destroying the object runs OnDestroy, which removes the event subscriptions.
		Destroy(this.gameObject);
	}
	
	
	
	private bool OnChangeMount(float fValue)
	{
		foreach (Material m in objSkinMeshRender.renderer.materials)
		{
		  m.SetFloat("_Amount", fValue);
			
		}
		// Writes _Amount to every material and returns false once the value reaches 1. For
		// example, 0.6 returns true and 1.0 returns false, so a caller can loop until false.
		if(fValue >= 1.0d) return false;
		
		return true;
	}
	
	private void OnRidbody()
	{
	}
	
	private void Update()
	{

		
	}
	
	IEnumerator IELateUpdate()
	{
		// Turns toward the target four times a second rather than every frame.
		while(!isEnemyDie)
		{
			LookAtTarget();
			yield return new WaitForSeconds(0.25f);
		}
	}
	
	//----------------------------------------------------------------------------//
	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
		// isPassAleady is reset in InitialFindScript. Until then, repeated kill requests spawn no
		// extra blood and do not restart the death state.
		if(isPassAleady) return;
		isPassAleady = true;
		
		// The supplied blood prefab is spawned half a unit up, under the enemy's parent.
		GameObject effectAnimation = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0,0.5f,0), Quaternion.identity);
		effectAnimation.transform.parent = transform.parent;
		
		SetNextState(EnemyState.DIE_STAND,13);
		NextState();
	}
	
	
	
    protected override IEnumerator SimulateProjectile()
    {
		
		
		yield return null;
    }

	
	public void SetDestroyFinish()
	{
	}
	
	private IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
	{
		yield return new WaitForEndOfFrame();
	}
	
	
	public bool m_bFinishWork
	{
		get{ return bFinish;}
		set{ bFinish = value;}	
	}
	
	public int GetCount()
	{
		return HitedCount;	
	}
}
