/*
 * A spider enemy built on a shared enemy base class. Setup overrides pick shaders, add a
 * navigation agent, a trigger capsule, a health gauge and ground effects, and compute stats from
 * chapter, balance levels and the monster table. Behaviour runs as coroutine states (appear, idle,
 * following, attacking, die). Each state loops while eCurrentState still matches, calls
 * SetNextState, then hands off through NextState. Range checks compare squared distances against
 * fields that SetLevel and SetOption overwrite. A separate coroutine turns toward the target four
 * times a second until isEnemyDie is set.
 */
using UnityEngine;
using System.Collections;

public class DHEnemy_Spider : EnemyAIBase
{
public Transform m_DisSolvPosition;

/// <summary>
/// Half the collider's height, taken from its bounds in AddCollider.
/// </summary>
float distToGround;
/// <summary>
/// These defaults are replaced in SetLevel, and in boss zones by SetOption. They are compared with
/// squared distances, so 500 means about 22.4 units and 80 about 8.9 units.
/// </summary>
float _moveDistanceSquared = 20.0f;
float _idleDistanceSquared = 20.0f;
float _UndeadDistance = 35.0f;
int itest = 0;
bool bFinish = false;
public float firingAngle = 45.0f;
public float gravity = 8.0f;
	public override void SetLevel()
	{
	m_bPlayerDie = false;
	// These are squared thresholds: the enemy follows within about 8.9 units, gives up beyond
	// about 22.4, and attacks inside about 1.6 units (2.5 squared).
	_moveDistanceSquared   = 500.0f;			
	_idleDistanceSquared   = 80.0f;
	_minAttackEffectRangeSquared =2.5f;
	// Shaders are looked up by name once here; OnBlink later swaps materials between them.
	originshader = Shader.Find("Mobile/Bumped Specular_Alpha");

	Blinkshader = Shader.Find("Character/Ghost Shader");
	
	OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
	
	DisolveShader = Shader.Find("HotCake/DisSolve");

	if(this.objSkinMeshRender == null)
	{
	objSkinMeshRender = transform.Find("Base HumanPelvis");
	}
  	// A non-blink call restores either the outline shader or the original shader, depending on
  	// m_isInArea.
  	OnBlink(false,0);
	
	enemydLayer = LayerMask.NameToLayer("Enemy");
	PlayerdLayer = LayerMask.NameToLayer("Player");		
	m_bHIted = false;
	isEnemyDie = false;

	StartCoroutine("IELateUpdate");
	}
	/// <summary>
	/// A blink sets a bright ghost rim on every material and raises m_bHitBlinkWoking. While that
	/// flag is up, every later OnBlink call returns at once until something clears it, as
	/// OnBlinkTime does. A non-blink call uses the red rim outline inside the attack area and the
	/// original shader otherwise.
	/// </summary>
	protected override void OnBlink(bool Blink,int id)
	{   
	if(this.objSkinMeshRender == null)
	{
	return;
	}
	if(m_bHitBlinkWoking ==true)
	{
	return;
	}
	if(Blink)
	{
	foreach(Material mat in objSkinMeshRender.renderer.materials)
	{
	mat.shader = Blinkshader;
	mat.SetColor("_RimColor",new Color(1f,1f,1f,0f));				
	mat.SetFloat ("_Brightness",3f);
	mat.SetFloat ("_RimPower",0.2f);
	m_bHitBlinkWoking = true;
	}
	}
	else
	{
	foreach(Material mat in objSkinMeshRender.renderer.materials)
	{	
		if(m_isInArea)
		{
		mat.shader = OutLineshader;

		mat.SetColor("_RimColor",new Color(1f,0f,0f,1f));
		mat.SetFloat ("_RimPower",1.5f);
		}	
		else
		{
		mat.shader = originshader;
		}			
	}
    }	
	}

	/// <summary>
	/// The m_EnemyType copied here is what SetCSV and AddCollider branch on.
	/// </summary>
	public override void AddAnimation()
	{
	m_Enmeynimation = GetComponent<DHEnemyAnimation>();
	
	m_EnemyType = m_Enmeynimation.m_EnemyType;		
	}
	public override void Initialize()
	{
	m_bHitBlinkWoking = false;
	}	
	/// <summary>
	/// Each stat is the chapter base for the chosen monster row, plus the balance level bonus, plus
	/// the slider addition. EXP is the table's hard or normal EXP plus a multiplied balance EXP.
	/// For example, a red spider with balance EXP 10 and table normal_exp 5 gets 5 + 10×2 = 25.
	/// </summary>
	protected override void SetCSV()
	{ 
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
	{
		//보스레이드의 경우 강제로 스테이지 레벨을 세팅 해 줌
		SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
	}
	//Balance 적용됨!
	int hlv = DHGameBalance.GetAtkLv();
	int dlv = DHGameBalance.GetDefLv();
	int hplv = DHGameBalance.GetHpLevel();
	int iEXP = DHGameBalance.GetEXP();

	// Chapter defaults to 0 when the key has never been saved.
	int chap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
	if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
	{
		//적스탯은 max_chap_lv에 따라야 함!
		chap = TPlayerPrefs.GetInt("max_chap_lv", 0);
	}

	// Any type not matched below keeps the bat row. White and scale-change spiders reuse the red
	// spider row but triple the balance EXP; purple quadruples it.
	MONSTER monsterId = MONSTER.BAT;
	if(m_EnemyType == EnemyType.SPIDER)
	{
		monsterId = MONSTER.SPIDER;
	}
	if(m_EnemyType == EnemyType.SPIDER_BLACK)
	{
		monsterId = MONSTER.BLACK_SPIDER;

	}
	if(m_EnemyType == EnemyType.SPIDER_RED)
	{
		monsterId = MONSTER.RED_SPIDER;
		iEXP = iEXP * 2;

	}
	if(m_EnemyType == EnemyType.SPIDER_WHITE || m_EnemyType == EnemyType.SPIDER_SCALE_CHANGE)
	{
		monsterId = MONSTER.RED_SPIDER;
		iEXP = iEXP * 3;			
	}
	if(m_EnemyType == EnemyType.SPIDER_PURPLE)
	{
		monsterId = MONSTER.PURPLE_SPIDER;
		iEXP = iEXP * 4;			
	}

	//Chap 에 해당하는 몬스터 hp, def, atk 가져오기 
	enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(chap, monsterId) + hplv + AddHP_By_Slider;
	fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(chap, monsterId) + hlv + AddATK_By_Slider;
	fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(chap, monsterId) + dlv + AddDef_By_Slider;
	// The enum value is used directly as the index into the monster table.
	nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterId].rewardcoin;
	
	if(SingltonBase<DHGlobal>.Instance.m_bHardMode)
	{
		 iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterId].hard_exp + iEXP;
	}
	else
	{
		 iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterId].normal_exp + iEXP;
	}
	// The base attack is converted separately for hits on the player and on the pet.
	fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
	fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
			
	// 크래킹 오브 타임에서는 EXP 가 0.
	if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
	{
		// This overrides the EXP computed above, whatever the hard-mode branch chose.
		iEnemyExpToPlayer = 0;
	}
	ForTest();
	}		
	/// <summary>
	/// isPassAleady is reset here, which re-arms SetDestroy. A NavMeshAgent is added when none
	/// exists.
	/// </summary>
	public override void InitialFindScript()
	{
	isPassAleady = false;
	agent = (NavMeshAgent)GetComponent("NavMeshAgent");
	if(agent == null)
    {
	gameObject.AddComponent<NavMeshAgent>();
	agent = (NavMeshAgent)GetComponent("NavMeshAgent");
	}	        
	agent.avoidancePriority = 70;
	agent.stoppingDistance = 0.5f;
	}
    /// <summary>
    /// These subscriptions are removed again in OnDestroy.
    /// </summary>
    public override void AddEvent()
	{
	//어떠한 이유에서든 오브젝트 Pool Manger 가 Null 인 경우가 있어 한번 더 가져옴.
	if(m_DHDungeonPoolManager == null)
	{
	m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
	}					
	OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
	DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}
	/// <summary>
	/// A boss zone shrinks the give-up range to 40 (about 6.3 units). The follow range is clamped
	/// so it never exceeds it; for example, 80 becomes 40.
	/// </summary>
	public override void SetOption(EnemyOption InEnemyOption)
	{
	if(InEnemyOption == EnemyOption.BOSS_ZONE)
	{
	_moveDistanceSquared =40.0f;
	_idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
	}	
	}
	void OnDestroy() 
	{  
	  Destroy(m_Gauge);
	  
	m_Gauge = null;	  
	  OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
	  DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
	  GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;	  
    	}
	/// <summary>
	/// The capsule is a trigger, so it detects overlaps without blocking. Scale-change spiders get
	/// height 8 and all others 4.
	/// </summary>
	public override void AddCollider()
	{
	gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0,0.5f,0f); 
	gameObject.GetComponent<CapsuleCollider>().radius =0.5f; 
	if(m_EnemyType == EnemyType.SPIDER_SCALE_CHANGE)
	{
	gameObject.GetComponent<CapsuleCollider>().height =8f; 	
	}else
	{
	gameObject.GetComponent<CapsuleCollider>().height =4f; 	
	}	
	 gameObject.GetComponent<CapsuleCollider>().isTrigger =true;//Enemy용으로 설정으로원체 에너미 컬리더 없앰
	  distToGround = collider.bounds.extents.y;	
	} 
	/// <summary>
	/// The gauge follows this transform but starts hidden.
	/// </summary>
	public override void AddGaugeBar()
	{
	m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"),Vector3.zero,Quaternion.identity);	
	scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
	m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);		
	m_Gauge.transform.localScale = Vector3.one;
					
	m_Gauge.gameObject.SetActive(false);
	}
	/// <summary>
	/// The shadow projector and the rotating ground effect are parented under m_Dummy_Bottom, so
	/// they move with it.
	/// </summary>
	protected override void AddShadow()
	{
	GameObject SoundInstObject = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR),new Vector3(0,0,0),Quaternion.identity);	
	SoundInstObject.SetActive(true);	
	SoundInstObject.transform.parent = m_Dummy_Bottom;
	SoundInstObject.transform.localPosition = new Vector3(0f,-0.2f,0f);
	SoundInstObject.transform.localRotation = Quaternion.Euler(new Vector3(270,0,0));
        SoundInstObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);//Update Scale에서 옮겨옴

	GameObject InstObject = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_ROTATE_GROUND),new Vector3(0,0,0),Quaternion.identity);	
	InstObject.SetActive(true);	
	InstObject.transform.parent = m_Dummy_Bottom;
	InstObject.transform.localPosition = new Vector3(0f,0.1f,0f);
	InstObject.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
        InstObject.transform.localScale = new Vector3(1f, 1f, 1f);//Update Scale에서 옮겨옴
	}
	/// <summary>
	/// With the agent off, the spider snaps to the target's height plus 0.1. It then grows from
	/// scale 0.1 toward 0.5 over one second while playing the move animation, and goes to idle.
	/// </summary>
	IEnumerator THROW_TO_GROUND_STATE()
	{
	agent.enabled=false;
	yield return new WaitForEndOfFrame();
	float fTime = Time.time+1f;
	float fScale = 0.0f;
	float ft = 0.0f;
	OnEventSound(gameObject,eID.SND_BOBMMON);
	GameObject InstObject = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_READY_ACID_EXPLODE),m_Transform.position + new Vector3(0,0.5f,0),Quaternion.identity);
	InstObject.transform.parent = m_Transform.parent;
	InstObject.SetActive(true);
	m_Transform.position = new Vector3(m_Transform.position.x,targetPlayer.position.y+0.1f,m_Transform.position.z);
		while(fTime - Time.time>0.0f)
		{

		ft +=Time.deltaTime;
		fScale = Mathf.Lerp(0.1f,0.5f,ft);
		m_Transform.localScale = new Vector3(fScale,fScale,fScale);
		m_Enmeynimation.EnemyAnimationSimple(EnemeyAnimtionID.MOVE);
		yield return null;
		}		
		SetNextState(EnemyState.IDLE,0);
		NextState();
	}
	/// <summary>
	/// The body starts at y = -5 and rises to TargetStgartHeight over one second. Meanwhile
	/// m_Dummy_Bottom is detached so the ground effects stay put. It is then reattached 0.5 above
	/// the body. After that, the appear animation replays every second while the state is still
	/// APPEAR.
	/// </summary>
	IEnumerator APPEAR_STATE()
	{
	SetInArea(false);
	float fDelayTime = 1f;
	
	Vector3 VecterTemp = m_Transform.position;
	m_Transform.position = new Vector3(VecterTemp.x,-5f,VecterTemp.z);
	float fDealyTime =Time.time+1f;
	float fth = 0.0f;
	
	m_Dummy_Bottom.localScale = new Vector3(1.75f,1.75f,1.75f);
		m_Dummy_Bottom.parent = m_Transform.parent;
		m_Dummy_Bottom.position = new Vector3(VecterTemp.x,TargetStgartHeight,VecterTemp.z);	
	while(fDealyTime - Time.time>0.0f)
	{
		while(fDealyTime - Time.time>0.0f)
		{
		fth +=Time.deltaTime;
		float ftheight = Mathf.Lerp(-5f,TargetStgartHeight,fth);
		m_Transform.position = new Vector3(VecterTemp.x,ftheight,VecterTemp.z);
		yield return new WaitForEndOfFrame();
		}
    }
		m_Dummy_Bottom.parent = m_Transform;
	m_Dummy_Bottom.position = new Vector3(VecterTemp.x,m_Transform.position.y+0.5f,VecterTemp.z);
	yield return new WaitForEndOfFrame();
	while(eCurrentState == EnemyState.APPEAR)	
	{
	m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);	
	SetNextState(EnemyState.IDLE,3);
	yield return new WaitForSeconds(fDelayTime);
	}
	NextState();
	}
        /// <summary>
        /// The agent is stopped and disabled while the position is written directly. The body rises
        /// from -3 to 0.25 over one second, and the agent is re-enabled afterwards.
        /// </summary>
        protected override IEnumerator OnShowup()
        {
	agent.Stop(true);
	agent.enabled=false;
	Vector3 VecterTemp = m_Transform.position;
	m_Transform.position = new Vector3(VecterTemp.x,-5f,VecterTemp.z);
	float fDealyTime =Time.time+1f;
	float fth = 0.0f;
	while(fDealyTime - Time.time>0.0f)
	{
		fth +=Time.deltaTime;
		float ftheight = Mathf.Lerp(-3f,0.25f,fth);
		m_Transform.position = new Vector3(VecterTemp.x,ftheight,VecterTemp.z);
		yield return new WaitForEndOfFrame();
	}
	yield return new WaitForEndOfFrame();
	agent.enabled=true;
	}
	/// <summary>
	/// Physics sleeps without gravity while idle.
	/// </summary>
	IEnumerator IDLE_STATE()
	{
	SetInArea(false);
	if(rigidbody !=null)
	{
	rigidbody.useGravity = false;
	rigidbody.Sleep();
	}			
	yield return new WaitForEndOfFrame();

	// Range(0,100) yields 0–99, so values 51–99 give a 49% chance to shout.
	int irnd = Random.Range(0,100);
	if(irnd>50)
	{
	OnEventSound(gameObject,eID.MONSTER_ZOMBIE_SHOUT);
	}							
	while(eCurrentState ==  EnemyState.IDLE)
	{
	  m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
	  if(!m_bPlayerDie)
	  {			 	
		  Vector3 difference = OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position;
		  float enemyDistance = difference.sqrMagnitude;
		  // Attack range is tested before follow range. A squared distance of 2 attacks, 50
		  // follows, and 100 stays idle.
		  if(enemyDistance < _minAttackEffectRangeSquared)
		  {
			  SetNextState(EnemyState.ATTACKING,12);
		  }
		  else if(enemyDistance < _idleDistanceSquared)
		  {
			  SetNextState(EnemyState.FOLLOWING,4);
		  }
	  }
	  yield return new WaitForEndOfFrame();
	}
	NextState();
	}
	/// <summary>
	/// Physics and a solid collider are turned on so the body collides while moving.
	/// </summary>
	IEnumerator FOLLOWING_STATE()
	{
	SetInArea(false);
	if(rigidbody !=null)
	{
	rigidbody.WakeUp();
	rigidbody.useGravity = true;
	rigidbody.isKinematic = false;
	GetComponent<CapsuleCollider>().isTrigger = false;
	}	
	// The agent is switched off and back on, so it restarts cleanly unless the enemy is dead.
	agent.enabled=false;	
	if(!m_bCurrentDie())
	{			
	if(!agent.enabled)
	{
	agent.enabled=true;
	}
	agent.Resume();	
	}	
	yield return new WaitForEndOfFrame();			
	m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE,10f);	
	while(eCurrentState ==  EnemyState.FOLLOWING)
	{
	m_Enmeynimation.EnemyAnimationSimple(EnemeyAnimtionID.MOVE);		
	Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;		  	  
	float distanceSquared = difference.sqrMagnitude;
	if(agent.enabled)
	{
	agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);					
	}
	float fDistance = _minAttackEffectRangeSquared;
	// A squared distance of 600 is past 500 and returns to idle; 2 is under 2.5 and attacks.
	if(distanceSquared > _moveDistanceSquared)
	{		  	  
	  SetNextState(EnemyState.IDLE,5);
	}
	else if(distanceSquared < fDistance)
	{
	  SetNextState(EnemyState.ATTACKING,6);
	}
	yield return new WaitForEndOfFrame();
	}
	NextState();
	}

	/// <summary>
	/// The flag is cleared before the restoring call, otherwise the guard in OnBlink would ignore
	/// it.
	/// </summary>
	IEnumerator OnBlinkTime()
	{
	OnBlink(true,60);
	yield return new WaitForSeconds(0.25f);
	m_bHitBlinkWoking = false;
	OnBlink(false,60);
	}
	/// <summary>
	/// Each step of the death sequence runs on its own frame before the object is destroyed.
	/// Setting isEnemyDie also ends the IELateUpdate loop.
	/// </summary>
	IEnumerator DIE_STAND_STATE()
	{
	//플레이어가 사망하여 엔진 1차 사망 체크에 들어가고도 0.5 초후에 사망한 적은 들어오지 못하도록 
	isEnemyDie = true;
	
	OnBlink(true,3);
	OnEventSound(gameObject,eID.MONSTER_DIE);				
	OnBlink(false,4);
	OnDieGroundFX();
	yield return new WaitForEndOfFrame();
	OnDieSkeleton_Explde();
	yield return new WaitForEndOfFrame();
	GetHitedMessage(gameObject,eID.MONSTER_DIE);
	yield return new WaitForEndOfFrame();
	OnGoundOff();
	yield return new WaitForEndOfFrame();
	OnBonus();
	yield return new WaitForEndOfFrame();
	Destroy(gameObject);
	}
		/// <summary>
		/// The whole body runs only while m_bHIted is false. That flag is raised inside the loop
		/// and dropped after it, so a second overlapping entry does nothing.
		/// </summary>
		IEnumerator ATTACKING_STATE()
		{
		if(!m_bHIted)
		{
		SetInArea(true);
		if(rigidbody !=null)
		{
		rigidbody.useGravity = false;
		rigidbody.Sleep();
		}			
		// The collider is solid for one frame and then back to a trigger.
		if(collider !=null)
		{
		collider.isTrigger = false;
		}											
		yield return new WaitForEndOfFrame();
		if(collider !=null)
		{
		collider.isTrigger = true;
		}
		float fAddDistance = _minAttackEffectRangeSquared;
		float fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
		yield return new WaitForEndOfFrame();
		if(agent.gameObject.activeInHierarchy && agent.enabled)
		{		
		agent.Stop(true);	
		}
		while(eCurrentState ==  EnemyState.ATTACKING)
		{
		 if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
		  {
		  Vector3 difference = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position;		//이쪽에서 쓰는 타겟위치는 타겟의 자식중에 센터 위치를 기준으로 함.. 꾸준한 체크 요망!  
		  float distanceSquared = difference.sqrMagnitude;
		 // Out of range, the state changes only once the current attack animation has finished.
		 if(distanceSquared < fAddDistance)
		 {
		  if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
		  {
		  m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);			
		  }		  		  
		  }
		 else
		 {
		  if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
		  {
		  // Writing eCurrentState directly ends the loop on its next check, which then calls
		  // NextState.
		  eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
		  m_Enmeynimation.SetFullCurrentAnimatoin(0);
		  }
		 } 
		 }
		else if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
		 {
		  eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
		  m_Enmeynimation.SetFullCurrentAnimatoin(0);
		 }
		m_bHIted = true;
		yield return new WaitForEndOfFrame();
		}
		m_bHIted = false;
		NextState();
		}
		yield return new WaitForEndOfFrame();
		}




	/// <summary>
	/// A skill hit plays the hit sound and reports the hit through OnEnemyHitUs.
	/// </summary>
	public void OnEnemyHitPlayerSkill()
	{
	OnEventSound(gameObject,eID.PLAYER_HITED_BY_ENEMY);
	OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY,false);
	}		
	protected override void OnInsideHited_FX()
	{
	OnEventSound(gameObject,eID.PLAYER_HITED_BY_ENEMY);
	}
	
	/// <summary>
	/// Writes the dissolve amount to every material. It returns true while the value is below 1, so
	/// 0.6 gives true and 1.0 gives false.
	/// </summary>
	bool OnChangeMount(float fValue)
	{
	foreach(Material mat in objSkinMeshRender.renderer.materials)
	{
	mat.SetFloat("_Amount",fValue);
	}
	if(fValue>=1.0f)
	{
		return false;
	}	
	return true;
	}
	void OnRidbody()
	{
	}
	void Update() {
	}

	/// <summary>
	/// Turns toward the target every 0.25 seconds instead of every frame.
	/// </summary>
	IEnumerator IELateUpdate()
	{
	while(!isEnemyDie)
	{
	LookAtTarget();
	yield return new WaitForSeconds(0.25f);
	}
	}
		/// <summary>
		/// isPassAleady makes repeat calls do nothing until InitialFindScript resets it. Blood is
		/// spawned 0.5 above the body, then the die state starts.
		/// </summary>
		public void SetDestroy(Transform Inplayer, GameObject InBlood)
		{
		if(isPassAleady)return;
		isPassAleady = true;	
				
		GameObject SoundInstObject = (GameObject)Instantiate(InBlood,transform.position+new Vector3(0,0.5f,0),Quaternion.identity);
		SoundInstObject.transform.parent = transform.parent;									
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
        IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
		{
		yield return new WaitForEndOfFrame();
		}
	/// <summary>
	/// A plain get/set over bFinish.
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
	/// Returns HitedCount from the base class.
	/// </summary>
	public int GetCount()
	{
	return HitedCount;
	}
}
