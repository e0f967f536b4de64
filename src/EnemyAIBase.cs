/*
 * Runs one dungeon enemy as a state machine: SetNextState records an EnemyState, and NextState
 * uses reflection to start the coroutine named after that state plus "_STATE". Start runs the
 * virtual setup hooks, sets the boss flag, picks the opening state and finds the player by tag.
 * Hits arrive through OnEnemyGauge, which lowers a UI slider by damage over enemy_hp and then
 * moves to DIE_STAND, HITTED, STUN or MOVE_BACK_TO_SCALE, or only flashes. Those state coroutines
 * chain on to IDLE or FOLLOWING. The shared m_eLOOKTARGET picks which target OnFocusTransform
 * returns for facing, knockback and the enemy's own attacks.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Reflection;
using DungeonDLL;


public class EnemyAIBase : MonoBehaviour {

	public bool	m_bIamFinalExplodeMode_Boss = false;
	/// <summary>
	/// Copied from the bCritical argument of OnEnemyGauge; HITTED_STATE knocks a boss back only
	/// when this is true.
	/// </summary>
	protected bool m_bCritical = false;
	public bool	m_bBossMonster = false;
	protected bool m_bGround = false;
	/// <summary>
	/// While true, OnBlink returns at once for both blink and restore calls; OnBlink(true) sets it.
	/// </summary>
	protected bool m_bHitBlinkWoking = false;
	protected  int enemydLayer;
	protected  int PlayerdLayer;
	public Transform	m_Biped;
	protected bool m_bIdle_working = false;
	protected  GameObject 	m_Gauge;
	protected EnemyGauge 	scriptEnemyGauge;
	/// <summary>
	/// Hit type of the latest OnEnemyGauge call; EnumMoveBack and HITTED_STATE read it to size and
	/// pick the knockback.
	/// </summary>
	protected HIT_TYPE m_eHitType = HIT_TYPE.eUSING_NONE;
	public int		enemy_id;
	/// <summary>
	/// Re-entry guard for HITTED_STATE: a second HITTED that starts while one is still running goes
	/// straight to IDLE.
	/// </summary>
	protected bool bHittedMonster = false;
	protected bool bMoveBackMonster = false;
	protected bool m_bHIted 	= false;
	protected int  HitedCount	= 0;
	protected Transform targetPlayer;
	protected Transform targetPet;
	protected Transform targetPlayerAI;
	/// <summary>
	/// Selects the transform OnFocusTransform returns and the branch OnEnemyHitUs takes when this
	/// enemy attacks.
	/// </summary>
	protected eLOOKTARGET	m_eLOOKTARGET;
	protected PetState m_SubWarriorState;
	protected EnemyState eCurrentState = EnemyState.APPEAR;
	protected EnemyState ePrevState = EnemyState.APPEAR;
	/// <summary>
	/// Divisor for slider damage: 20 damage against 100 hp takes 0.2 off the gauge.
	/// </summary>
	protected float enemy_hp = 100.0f;
	/// <summary>
	/// Damage dealt to the player AI through DHPlayerAIManager, in both its circle and
	/// single-target forms.
	/// </summary>
	protected float fOrinAtkDmgByEnemy = 5.0f;
	public float fAttackDemageByEnemy = 10.0f;
	/// <summary>
	/// Cast to int before it is posted with "OnPetHited", so 10.7 is sent as 10.
	/// </summary>
	[HideInInspector] public float fAtkDemagePetByEnemy = 10.0f;
	public float fEnemyDef		= 10.0f;
	public int	iEnemyExpToPlayer = 10;

	/// <summary>
	/// Total coin value that OnBonus spreads over the coins it drops.
	/// </summary>
	protected int nCoin_Bunus = 1;

	protected bool isPassAleady 	= false;
	
	public EnemyType	m_EnemyType = EnemyType.MONSTERTYPE_SKELTON_COMMON_HIGH;
	/// <summary>
	/// Pool looked up by eID for effect and drop prefabs; each result is cloned with Instantiate
	/// and not used directly.
	/// </summary>
	protected DHPoolBase m_DHDungeonPoolManager;

	public Transform	objSkinMeshRender;

	/// <summary>
	/// Cached in Start; methods that use it assume Start has already run.
	/// </summary>
	protected Transform m_Transform;
	/// <summary>
	/// These shaders are swapped onto every material of the skinned mesh; originshader is the one
	/// restored after blinks and dissolves.
	/// </summary>
	protected Shader originshader;
	protected Shader Blinkshader;
	protected Shader OutLineshader;
	protected Shader DisolveShader;
	protected Shader ChampRimShader;
	protected bool m_bPlayerDie = false;
	
	protected bool m_bStunWorking = false;


	/// <summary>
	/// Makes the death transition in OnEnemyGauge run once, even when further hits land after the
	/// gauge reaches zero.
	/// </summary>
	protected bool isClose = false;  /// 버그 처리
	/// <summary>
	/// Set by NextState on entering a die state; once true, NextState starts no further state
	/// coroutine.
	/// </summary>
	public bool  isEnemyDie = false; /// 끝날대까지 실행 

	private float fForce = 20.0f;


	/// <summary>
	/// Both delegates are invoked without a null check, so OnEventSound must be assigned before any
	/// hit effect runs; GetHitedMessage gets the player controller's handler in Start.
	/// </summary>
	public delegate void eIDDelegate( GameObject go, eID IneID );
	public eIDDelegate OnEventSound = null;
	public eIDDelegate GetHitedMessage = null;
	/// <summary>
	/// Many paths check agent.enabled before SetDestination or Stop, because a disabled agent is
	/// also how the player-death and spawn paths freeze the enemy.
	/// </summary>
	protected NavMeshAgent agent = null;
	/// <summary>
	/// Set in Start to 0 or 1; the integer Random.Range excludes its upper bound.
	/// </summary>
	protected int		movernd = 0;
	public float	TargetStgartHeight = 0.5f;

	public Transform	m_Dummy_Bottom;
	protected float AddATK_By_Slider;
	protected float AddDef_By_Slider;
	protected float AddHP_By_Slider;
	protected EnemyAnimationBase m_Enmeynimation;

	protected	float distance = 10.0f;
	protected	float height = 5.0f;
	protected	float heightDamping = 2.0f;
	protected	float rotationDamping = 3.0f;
	/// <summary>
	/// Compared against squared distances, so 0.45 stands for a distance of about 0.67 units.
	/// </summary>
	protected	float _minAttackEffectRangeSquared = 0.45f;
	/// <summary>
	/// Chooses the red outline shader over originshader when OnBlink restores the materials.
	/// </summary>
	protected bool isInArea = false;
	/// <summary>
	/// Second name for fAttackDemageByEnemy; reads and writes go to the same field.
	/// </summary>
	public float m_DistanceDemage {
		get { return fAttackDemageByEnemy; }
		set { fAttackDemageByEnemy = value; }
	}
	/// <summary>
	/// Stores the three extra attack, defence and HP values together.
	/// </summary>
	public  void SetAddAblilty(float InAtk ,float InDef, float InHp)
	{
		AddATK_By_Slider = InAtk;
		AddDef_By_Slider = InDef;
		AddHP_By_Slider = InHp;
	}
	protected virtual void SetCSV(){ }
	public virtual void SetOption(EnemyOption InEnemyOption){
		if (InEnemyOption == EnemyOption.BOSS_ZONE) {
		}
	}
	
	/// <summary>
	/// Once the state is DIE_STAND or VICTORY, every later change is ignored, which makes death
	/// final. The id argument is not read by this version.
	/// </summary>
	protected virtual void SetNextState( EnemyState InNext, int id  ){
		if( m_bCurrentDie() )
			return;
		ePrevState = eCurrentState;
		eCurrentState = InNext;

	}
	protected  void SetLookAt(eLOOKTARGET InLOOKTARGET)
	{
		m_eLOOKTARGET = InLOOKTARGET;
	}
	protected void ForTest(){
	}
	
	/// <summary>
	/// Used when a hit lands during a stun: blink and sound only, with no state change.
	/// </summary>
	protected void OnMonsterStunFX(){
		StartCoroutine("OnBlinkTime");
		OnEventSound(gameObject, eID.MONSTER_HIT );
	}
	/// <summary>
	/// Default hit reaction with no animation: blood two units above the enemy with a random start
	/// rotation from the integer range -45..-1, plus the hit sound.
	/// </summary>
	protected void OnMonsterHitedNoAnimationFX(){
		StartCoroutine("OnBlinkTime");
		GameObject pHitEffect_0 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.FX_ENEMY_RED_BLOOD_HIT ), m_Transform.position+ new Vector3(0,2.0f,0), Quaternion.identity );
		pHitEffect_0.transform.parent = this.transform.parent;
		pHitEffect_0.GetComponent<ParticleSystem>().startRotation = UnityEngine.Random.Range (-45, 0);
		pHitEffect_0.SetActive(true);
		OnEventSound(gameObject, eID.MONSTER_HIT);
	}

	/// <summary>
	/// Setup order matters: m_Transform is cached before the hooks that may use it, and the boss
	/// flag is set before any state coroutine reads it. SPIDER_SCALE_CHANGE starts in
	/// THROW_TO_GROUND; every other type starts in APPEAR.
	/// </summary>
	void Start ()
	{
		m_Transform = this.transform;
		SetLevel();
		AddAnimation();
		AddEvent();
		InitialFindScript();
		AddCollider();
		isClose = false;
		isEnemyDie = false;
		bHittedMonster = false;
		bMoveBackMonster = false;
		SetCSV();
		SetDistiinguishBoss();

		if (m_EnemyType == EnemyType.SPIDER_SCALE_CHANGE) {
			SetNextState(EnemyState.THROW_TO_GROUND, 0);
		} else { 
			SetNextState(EnemyState.APPEAR, 0);
		}

		NextState();
		
		// If the player's current animation is already DIE when this enemy spawns, the enemy
		// switches straight to PLAYER_DIE so it idles instead of engaging.
		if( DHUIScene.DungeonManager.m_PlayerController.OnCurrentAnimPlay() != null&& DHUIScene.DungeonManager.m_PlayerController.OnCurrentAnimPlay().IsPlayAnimation(AnimationID.DIE) )	
		{
			SetNextState(EnemyState.PLAYER_DIE , 1);
			NextState();
		}
		movernd = UnityEngine.Random.Range (0, 2);
		Initialize();
		AddShadow();
		m_bPetLookingNow = false;
		m_bPlayerAILookingNow = false;
		m_bPlayerLookingNow = false;
		// FindGameObjectWithTag returns null when no object is tagged "Player", and reading
		// .transform then throws.
		targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
		GetHitedMessage += DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
	}
	/// <summary>
	/// The boss flag feeds three places: OnBonus caps coins at 10 instead of 5, EnumMoveBack
	/// shrinks knockback to 30 percent, and HITTED_STATE knocks back only on critical hits.
	/// </summary>
	protected void SetDistiinguishBoss(){
		switch (m_EnemyType) {
			case EnemyType.MIDDLE_BOSS_GORDO:
			case EnemyType.MIDDLE_BOSS_SKELETON:
			case EnemyType.MIDDLE_BOSS_DEADMAN:
			case EnemyType.MIDDLE_BOSS_GOAT:		
			case EnemyType.MIDDLE_BOSS_BAT:
			case EnemyType.MIDDLE_MASKER:
			case EnemyType.CHAMP_BOSS_DEADMAN:
			case EnemyType.CHAMP_BOSS_BUTCHER:
			case EnemyType.CHAMP_BOSS_BIG_BAT:
			case EnemyType.CHAMP_BOSS_ARACHNID:
			case EnemyType.CHAMP_BOSS_WIRINOM:			
				m_bBossMonster = true;
				break;	
			default:
				m_bBossMonster = false;
				break;		
		}
	}
	/// <summary>
	/// Blood burst plus a roll of 0..99: 0–30 spawns FX_BONE_01; 31–64 spawns FX_BONE_03 facing
	/// against the player's forward and turned by a random integer yaw from -70..69; 65–99 spawns
	/// no bone. For example, a roll of 50 gives FX_BONE_03.
	/// </summary>
	protected virtual void OnDieSkeleton_Explde(){
		GameObject pHitEffect_0 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.EFFECT_MONSTER_RED_BLOOD ), m_Transform.position+ new Vector3(0,1,0), Quaternion.identity );
		pHitEffect_0.transform.parent = m_Transform.parent;
		pHitEffect_0.SetActive(true);

		GameObject pT = null;
		int rnd = UnityEngine.Random.Range (0 , 100);
		
		if( rnd <= 30)
		{
			pT = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.FX_BONE_01 ), m_Transform.position + new Vector3(0,0.05f,0), Quaternion.identity );
			pT.transform.parent = m_Transform.parent;
			pT.SetActive(true);
		}
		else if( 30 < rnd && rnd < 65 )
		{
			pT = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.FX_BONE_03 ), m_Transform.position + new Vector3(0,0.05f,0), Quaternion.identity );
			 pT.transform.parent = m_Transform.parent;
			 pT.transform.forward = -targetPlayer.forward;
			pT.transform.Rotate(new Vector3(0, UnityEngine.Random.Range( -70, 70 ) ,0));
			pT.SetActive(true);
		}
	}
	
	/// <summary>
	/// A roll of 0..99 picks the ground blood: 0–30 gives the die pool and 31–65 the animated pool.
	/// 66–99 gives a splatter aligned with the player's forward, which a second roll mirrors: above
	/// 50 it turns +45 degrees at normal scale, otherwise -45 degrees with x scale -1.
	/// </summary>
	protected virtual void OnDieGroundFX(){
		int rnd = UnityEngine.Random.Range (0 , 100);	
		if( rnd <= 30)
		{
			GameObject pHitEffect_Blood = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.EFFECT_MONSTER_RED_BLOOD_DIE ), m_Transform.position + new Vector3(0,0.05f,0), Quaternion.identity );	
			pHitEffect_Blood.transform.parent	= m_Transform.parent;
			pHitEffect_Blood.SetActive(true);
		}
		else if( 30 < rnd && rnd <= 65 )
		{
			GameObject pHitEffect_Blood = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.FX_BLOOD_GROUND_ANIM ), m_Transform.position + new Vector3(0,0.05f,0), Quaternion.identity );	
			pHitEffect_Blood.transform.parent	= m_Transform.parent;
			pHitEffect_Blood.SetActive(true);
		}
		else
		{
			rnd = UnityEngine.Random.Range (0 , 100);	
			GameObject pHitEffect_Blood = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.FX_BLOOD_GROUND_SPLATTER ), m_Transform.position  + new Vector3(0,0.05f,0), Quaternion.identity );		
			pHitEffect_Blood.transform.parent	= m_Transform.parent;
			pHitEffect_Blood.transform.forward = targetPlayer.transform.forward;
			if( rnd > 50)
			{
				pHitEffect_Blood.transform.Rotate(new Vector3(0,45,0));
				pHitEffect_Blood.transform.localScale = new Vector3(1,1,1);
			}
			else
			{
				pHitEffect_Blood.transform.Rotate(new Vector3(0,-45,0));
				pHitEffect_Blood.transform.localScale = new Vector3(-1,1,1);
			}
			pHitEffect_Blood.SetActive(true);
		}
		rnd = UnityEngine.Random.Range (0 , 100);	
			
	}
	
	/// <summary>
	/// Parents a shadow projector and a ground ring effect to m_Dummy_Bottom so they follow the
	/// feet. Both are taken from the dungeon manager's pool, not m_DHDungeonPoolManager.
	/// </summary>
	protected virtual  void AddShadow()
	{
		GameObject PScale = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.SHADOW_PROJECTOR ), new Vector3(0,0,0), Quaternion.identity );	
		PScale.SetActive(true);
		PScale.transform.parent = m_Dummy_Bottom;
		PScale.transform.localPosition = new Vector3(0,0,0);
		PScale.transform.localRotation = Quaternion.Euler(new Vector3(270,0,0));
		PScale.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
		
		GameObject pMoving = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.FX_ROTATE_GROUND ), new Vector3(0,0,0), Quaternion.identity );
		pMoving.SetActive(true);	
		pMoving.transform.parent = m_Dummy_Bottom;
		pMoving.transform.localPosition = new Vector3(0,0.1f,0);											
		pMoving.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
		pMoving.transform.localScale = new Vector3(1,1,1);	
		
	}
	/// <summary>
	/// Puts every material on DisolveShader and then starts OnCurOffValuUp to animate the cutoff.
	/// </summary>
	protected virtual void OnChangeDisolveShader(){
		foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			child.shader = DisolveShader;
			child.SetColor("Bar Color", Color.white);
			child.SetFloat("Bar Cutoff",0);
		}				
		StartCoroutine("OnCurOffValuUp");
	}
	/// <summary>
	/// Runs for two seconds. Lerp clamps ft to 1, so _Cutoff climbs from 0 to 2 during the first
	/// second (ft 0.5 gives 1.0) and then holds at 2. After that, originshader is restored.
	/// </summary>
	private IEnumerator OnCurOffValuUp() {
		
		float fTime = Time.time + 2.0f;
		float ft = 0;
		while(  fTime - Time.time > 0 )
		{
			
			ft += Time.deltaTime;
			foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				float fValue = Mathf.Lerp(0,2 , ft);
				child.SetFloat("_Cutoff", fValue);
			}
			yield return new WaitForEndOfFrame();
		}
		foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			child.shader = originshader;
		}
	}
	/// <summary>
	/// For example, HITTED becomes "HITTED_STATE", looked up as a non-public instance method on the
	/// runtime type. A missing method leaves m null and Invoke throws, so every state that is
	/// entered needs a matching method. StartCoroutine runs the state up to its first yield before
	/// returning, so a state may already chain on through SetNextState and NextState inside this
	/// call.
	/// </summary>
	protected virtual void NextState(){
		if(!isEnemyDie)
		{
			string state_name = null;
			state_name = eCurrentState.ToString();
			state_name += "_STATE";
			MethodInfo m = GetType().GetMethod (state_name, BindingFlags.Instance | BindingFlags.NonPublic);
			if (gameObject != null)
				StartCoroutine ((IEnumerator) m.Invoke (this, null));
			if( m_bCurrentDie())
			{
				isEnemyDie = true;
			}		
		}
	}	
	public virtual bool GetCurrentState( EnemyState InState){
		if(	eCurrentState == InState )
			return true;		
		return false;
	}
	protected virtual EnemyState GetPrevState(){
		return ePrevState;
	}
	/// <summary>
	/// Both DIE_STAND and VICTORY count as terminal, both here and in SetNextState's guard.
	/// </summary>
	protected virtual bool m_bCurrentDie(){
		if( eCurrentState == EnemyState.DIE_STAND || eCurrentState == EnemyState.VICTORY )
			return true;
		return false;
	}
	/// <ENEMY ADD ANIMATION> 
	public virtual void AddAnimation() {	}
	/// <summary>
	/// Empty hooks for subclasses. Start calls SetLevel, AddAnimation, AddEvent, InitialFindScript
	/// and AddCollider in that order, and Initialize later. OnEnemyGauge calls AddGaugeBar when no
	/// gauge exists.
	/// </summary>
	public virtual void Initialize() {	}
	public virtual void InitialFindScript() {	}
	public virtual void SetLevel() {	}
	public virtual void AddEvent() { }
	public virtual void InitialBlink() { }
	public virtual  void AddCollider() { }
	public virtual  void AddGaugeBar() { }
	
	protected virtual void OnGoundOff() { 
	}

	/// <summary>
	/// Drops coins and a ghost, then a mode-dependent item, and counts the kill in SINGLE mode. The
	/// coin count is nCoin_Bunus capped at 10 for bosses and 5 otherwise. With 1 or less, a single
	/// coin carries the full value. With more, each coin carries nCoin_Bunus / count by integer
	/// division: 23 over 5 coins gives 4 each.
	/// </summary>
	public virtual void OnBonus()
	{		
		#region DROP COIN==================
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			nCoin_Bunus = 1;

		int nResult = nCoin_Bunus;
		if( m_bBossMonster )
		{
			if( 10 < nResult )
				nResult = 10;
		}
		else if( 5 < nResult )
		{
			nResult = 5;
		}

		if( nResult <= 1 )
		{
			GameObject pPartsObj = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.OBJ_COIN ), m_Transform.position + new Vector3(0,0.5f,0), Quaternion.identity );
			pPartsObj.transform.parent = this.transform.parent;
			pPartsObj.SetActive(true);	
			pPartsObj.GetComponent<DHCoin>().SetCoinCount(nCoin_Bunus);	
		}
		else if( 1 < nResult  &&  nResult <= 5 )
		{
			int nrandom = nCoin_Bunus / nResult;
			for( int i = 0 ; i < nResult ; ++ i ){

				GameObject pPartsObj = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.OBJ_COIN ), m_Transform.position + new Vector3(0,0.5f,0), Quaternion.identity );
				pPartsObj.transform.parent = this.transform.parent;
				pPartsObj.SetActive(true);	
				pPartsObj.GetComponent<DHCoin>().SetCoinCount(nrandom);				
			}
		}
		else
		{
			int nrandom = nCoin_Bunus / nResult;
			for( int i = 0 ; i < nResult ; ++ i ){
				
				GameObject pPartsObj = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.OBJ_COIN ), m_Transform.position + new Vector3(0,0.5f,0), Quaternion.identity );
				pPartsObj.transform.parent = this.transform.parent;
				pPartsObj.SetActive(true);	
				pPartsObj.GetComponent<DHCoin>().SetCoinCount(nrandom);				
			}
		}
		#endregion
		GameObject pGho = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.OBJ_GHOST ), m_Transform.position + new Vector3(0,0.5f,0), Quaternion.identity );
		pGho.transform.parent = this.transform.parent;
		pGho.SetActive(true);	

		#region DROP ITEM =================
		// CRACK_OF_TIME and SINGLE_BOSS_RAID drop nothing here. In EXPLORE_FOR_PET, the listed
		// bosses drop one crack-of-diamond while the global counter is 0, then raise it. Other
		// modes roll GetPercentGift for the current waypoint while g_ItemCount is at most 3, so
		// starting from 0 at most four items can drop.
		switch( SingltonBase<DHGlobal>.Instance.g_eGameMode )
		{
		case eGameMode.CRACK_OF_TIME:	
		case eGameMode.SINGLE_BOSS_RAID: 	
			break;
		case eGameMode.EXPLORE_FOR_PET:	
			
			bool bResult = false;
			switch (m_EnemyType) 
			{
				
			case EnemyType.MIDDLE_BOSS_GORDO:				
			case EnemyType.MIDDLE_BOSS_DEADMAN:		
			case EnemyType.MIDDLE_BOSS_GOAT:					
			case EnemyType.CHAMP_BOSS_DEADMAN:
			case EnemyType.CHAMP_BOSS_BUTCHER:
			case EnemyType.CHAMP_BOSS_BIG_BAT:
			case EnemyType.CHAMP_BOSS_ARACHNID:
				Debug.Log("m_EnemyType>>>>"+m_EnemyType);
					bResult = true;
				break;	
			default:
				bResult = false;
				break;		
			}

			if( bResult )
			{
				if( SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond == 0)
				{
					SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond ++;
					// Besides the pickup, two CoinAnim effects spawn at the enemy, facing opposite
					// ways at scales 0.5 and 0.7.
					GameObject pPartsObj = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.GET_CRACK_OF_DIAMOND ), m_Transform.position + new Vector3(0,0.1f,0), Quaternion.identity );
					
					pPartsObj.transform.parent = this.transform.parent;
					pPartsObj.SetActive(true);	
					
					GameObject pMoving = (GameObject)Instantiate(PNGResourceLoader.GetPrefab( "FX/CoinAnim"), new Vector3(0,0,0), Quaternion.identity );
					pMoving.SetActive(true);
					pMoving.transform.parent = transform.parent;
					pMoving.transform.position = transform.position;
					pMoving.transform.localScale = new Vector3(0.5f,0.5f,0.5f);											
					pMoving.transform.forward = transform.forward;

					GameObject pMoving02 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab( "FX/CoinAnim"), new Vector3(0,0,0), Quaternion.identity );
					pMoving02.SetActive(true);
					pMoving02.transform.parent = transform.parent;
					pMoving02.transform.position = transform.position;
					pMoving02.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
					pMoving02.transform.forward = -transform.forward;
				}
			}		
			break;
		default:		
			if( SingltonBase<DHGlobal>.Instance.g_ItemCount <= 3)			
			{
				if( DHUtilityItem.GetPercentGift( SingltonBase<DHGlobal>.Instance.g_iWayPointNum ) )
				{
					GameObject pPartsObj = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.GET_ITEM_INGAME ), m_Transform.position + new Vector3(0,0.1f,0), Quaternion.identity );
					
					pPartsObj.transform.parent = this.transform.parent;
					pPartsObj.SetActive(true);
					pPartsObj.GetComponent<DHPurse>().SetForward(this.m_Transform.forward);
					pPartsObj.GetComponent<DHPurse>().m_eParts = DHUtilityItem.GetEquipItem(0, 10);
					SingltonBase<DHGlobal>.Instance.g_ItemCount++;
				}
			}		
			break;
		}
		#endregion
		
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE)
		{	
			DHMissionManager.KillMonsterCount();
		}
	}
	
	/// <summary>
	/// Returns the enemy's own transform once the player is dead, so facing and movement hold
	/// still. A missing player is looked up again by tag. A missing pet or player AI falls back to
	/// targetPlayer. The focus-state argument is not read here.
	/// </summary>
	protected virtual Transform OnFocusTransform(SubWarriorFocusState InSSubWarriorState = SubWarriorFocusState.ATTACKING_STATE )
	{
		if(m_bPlayerDie == true )
		{
			return m_Transform;
		}
		switch(m_eLOOKTARGET)
		{
		
			case eLOOKTARGET.PLYAER:
			{
				if(targetPlayer == null) {
					Debug.LogError("target is null so check again!"+ targetPlayer);
					targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
				}
				return targetPlayer;		
			}
			case eLOOKTARGET.PET:
			{
				if(targetPet == null) {
					Debug.LogError("targetPet is null so check again!"+ targetPlayer);
					return targetPlayer;
				}
				else return targetPet;
				
			}
			case eLOOKTARGET.PLAYER_AI: {
				if(targetPlayerAI == null)
				{
					Debug.LogError("targetPlayerAI is null so check again!"+ targetPlayer);
					return targetPlayer;
				}
				else return targetPlayerAI;	
			}
			default:			
			return targetPlayer;
		}
	}
	
	/// <summary>
	/// Starts the matching target-switch coroutine by name, passing the transform on. Callers that
	/// give no target get PET; OnEnemyGauge passes its own default of PLYAER.
	/// </summary>
	protected virtual void OnChangeTarget(Transform InRootTransform = null , eLOOKTARGET InLookTarget = eLOOKTARGET.PET){
		switch( InLookTarget )
		{
			case eLOOKTARGET.PLAYER_AI:
			StartCoroutine("OnTargetChangeToPlayerAI", InRootTransform);
			break;			
			case eLOOKTARGET.PET:
			StartCoroutine("OnTargetChangeToPet", InRootTransform);
			break;			
			case eLOOKTARGET.PLYAER:
			StartCoroutine("OnTargetChangeToPlayer", InRootTransform);
			break;	
			default:
			break;
		}
	}
	
	/// <summary>
	/// One guard per target kind: while its coroutine is holding a target, further switch requests
	/// of that kind do nothing but yield a frame.
	/// </summary>
	protected bool m_bPetLookingNow = false;
	protected bool m_bPlayerAILookingNow = false;
	protected bool m_bPlayerLookingNow = false;
	/// <summary>
	/// Holds the player as target for 3 seconds. OnEnemyGauge's default root is null, which sets
	/// targetPlayer to null; OnFocusTransform and LookAtTarget then find the player again by tag.
	/// </summary>
	protected virtual IEnumerator OnTargetChangeToPlayer(Transform InRootTransform)
	{
		if(m_bPlayerLookingNow == false)
		{
			m_bPlayerLookingNow = true;
			SetLookAt(eLOOKTARGET.PLYAER);
			targetPlayer = InRootTransform;
			
			yield return new WaitForSeconds(3);
			m_bPlayerLookingNow = false;
			SetLookAt(eLOOKTARGET.PLYAER);			
		}
		yield return new WaitForEndOfFrame();
	}
	/// <summary>
	/// Looks at the pet for 5 seconds, then goes back to the player target.
	/// </summary>
	protected virtual IEnumerator OnTargetChangeToPet(Transform InRootTransform)
	{
		if(m_bPetLookingNow == false)
		{
			m_bPetLookingNow = true;
			SetLookAt(eLOOKTARGET.PET);
			targetPet = InRootTransform;
			
			yield return new WaitForSeconds(5);
			m_bPetLookingNow = false;
			SetLookAt(eLOOKTARGET.PLYAER);			
		}	
		yield return new WaitForEndOfFrame();
	}
	/// <summary>
	/// Same pattern for the player AI, also 5 seconds.
	/// </summary>
	protected virtual IEnumerator OnTargetChangeToPlayerAI(Transform InRootTransform)
	{
		if(m_bPlayerAILookingNow == false)
		{	
			m_bPlayerAILookingNow = true;
			SetLookAt(eLOOKTARGET.PLAYER_AI);
			targetPlayerAI = InRootTransform;	
			
			yield return new WaitForSeconds(5);
			m_bPlayerAILookingNow = false;
			SetLookAt(eLOOKTARGET.PLYAER);			
		}
	}
	public bool m_isInArea
	{
		get { return isInArea; }
		set { isInArea = value; }
	}
	
	/// <summary>
	/// The id argument is not read. Blink puts every material on Blinkshader with a white rim,
	/// brightness 3 and rim power 0.2. Restore picks the red outline when isInArea is set,
	/// otherwise originshader with a dark rim colour. Nothing happens without a skin renderer or
	/// while the blink guard is set.
	/// </summary>
	protected virtual void OnBlink(bool Blink , int id )
	{
		if( objSkinMeshRender == null) 
			return;
		if( m_bHitBlinkWoking )
			return;
		if( Blink )
		{

			
			foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				child.shader = Blinkshader;
				child.SetColor("_RimColor", new Color(1.0f, 1, 1, 0));
				child.SetFloat("_Brightness", 3);
				child.SetFloat("_RimPower", 0.2f);
				m_bHitBlinkWoking = true;
			}		
		}
		else 
		{
			foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				if( isInArea )
				{
					child.shader = OutLineshader;
					child.SetColor("_LightColor", new Color(1, 0.1f, 0.1f, 1));
				}
				else
				{
					child.shader = originshader;
					child.SetColor("_RimColor", new Color(0.26f, 0.19f, 0.16f, 0));
				}
			}
		}
	}
	/// <summary>
	/// Restores the shaders right after changing the flag, so the outline appears or clears at
	/// once.
	/// </summary>
	public void SetInArea( bool isTrue)
	{
		if( isTrue )
		{
			m_isInArea = true;
			OnBlink(false , 4);
		}
		else
		{
			m_isInArea = false;
			OnBlink(false , 5 );
		}
		
	}
	/// <summary>
	/// Knockback along Direction. It lasts 0.25 s, or 0.3 s for scale-out and shield stun, and a
	/// boss covers 30 percent of the rolled distance. Speed eases to zero as ft grows by 4 per
	/// second, which matches the 0.25 s window. For example, a combo hit with distance 3.5 and
	/// fMult 3 moves about 3.27 × (1/60) × 3 ≈ 0.16 units in its first 60 fps frame.
	/// </summary>
	protected virtual IEnumerator EnumMoveBack( Vector3 Direction, HIT_TYPE InHitType){
		float fbeBack = 0;
		float fTime = Time.time + 0.25f;
		float fMoveBackDis = 0.25f;
		float fMult = 1.0f;
		float ft = 0.0f;
		int iadd = 4;
		switch( InHitType )
		{
			case HIT_TYPE.eUSING_COMBO:
			case HIT_TYPE.eUSIG_COMBO2:
				fMoveBackDis = UnityEngine.Random.Range(3.0f, 4.0f); fMult = 3.0f;
				break;
			case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
			fMoveBackDis = UnityEngine.Random.Range(4.5f, 5.5f);
			break;
			case HIT_TYPE.eUSING_SCALE_OUT:
				fTime = Time.time + 0.3f;
				fMoveBackDis = UnityEngine.Random.Range(3.5f, 4.5f);  fMult = 1.2f;
				break;
			case HIT_TYPE.eUSE_SHIED_STUN_SKILL:
				fTime = Time.time + 0.3f;
				fMoveBackDis = UnityEngine.Random.Range(3.5f, 4.5f);  fMult = 1.25f;
				break;
			default	: fMoveBackDis = UnityEngine.Random.Range(3.0f, 4.0f); fMult = 1.0f;	
				break;
		}

		if( this.m_bBossMonster )
		{
			fMoveBackDis = fMoveBackDis * 0.3f;
		}
		
		while( fTime - Time.time > 0 )
		{
			try{		
				fbeBack = Mathf.Lerp(fMoveBackDis, 0, ft += Time.deltaTime * iadd); 
				// The agent is pointed at the moved position so it does not pull back. Any
				// exception, such as a null agent, is logged with the object name and the loop
				// moves on to the next frame.
				if( agent.enabled )	agent.SetDestination(m_Transform.localPosition += (Direction * fbeBack * Time.deltaTime * fMult));					
			}
			catch{				
				Debug.Log("name:"+gameObject.name);
			}
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// One frame later the enemy enters HITTED, and after one second it is destroyed.
	/// </summary>
	public void GetCashMemory()
	{
		StartCoroutine("IEGetCashMemory");
	}
	private IEnumerator IEGetCashMemory()
	{
		yield return new WaitForEndOfFrame();
		SetNextState(EnemyState.HITTED , 11);
		NextState();
		yield return new WaitForSeconds(1.0f);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// A single pass usually ends the loop, because choosing IDLE or FOLLOWING changes the state; a
	/// state change from elsewhere during the wait ends it too. The HITTED clip plays at double
	/// speed for 75 percent of the length GetAnimTime returns.
	/// </summary>
	protected virtual IEnumerator MOVE_BACK_TO_SCALE_STATE(){
		
		while(  eCurrentState == EnemyState.MOVE_BACK_TO_SCALE )
		{
			bMoveBackMonster = true;
			yield return new WaitForEndOfFrame();
			StartCoroutine("OnBlinkTime");
			GameObject pHitEffect_0 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position + new Vector3(0,1,0), Quaternion.identity );
			pHitEffect_0.transform.parent = this.transform.parent;			
			pHitEffect_0.SetActive(true);
			OnEventSound(gameObject, eID.MONSTER_HIT);
			m_Enmeynimation.AnimationStop();
			float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED) ;
			StartCoroutine(EnumMoveBack((m_Transform.position - targetPlayer.position).normalized, m_eHitType));
			m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 2.0f);	
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);
			yield return new WaitForSeconds(fTime * 0.75f);
			m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 1.0f);
			if((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
			{
				SetNextState( EnemyState.IDLE , 7 );
			}
			else
			{
				SetNextState( EnemyState.FOLLOWING , 7 );
			}
			
			yield return new WaitForEndOfFrame();
			bMoveBackMonster = false;
		}
		NextState();
		yield return new WaitForEndOfFrame();	
	}
	/// <summary>
	/// Forcing rnd to 40 on COMBO2 guarantees knockback for non-bosses. Otherwise rolls 0–50 (51 of
	/// 100) knock back and the rest stop the agent. The next state is chosen and started right away
	/// while the knockback coroutine keeps running; the guard clears one frame later.
	/// </summary>
	protected virtual IEnumerator HITTED_STATE()
	{
		if( !bHittedMonster )
		{
			bHittedMonster = true;
			yield return new WaitForEndOfFrame();
			StartCoroutine("OnBlinkTime");
			GameObject pHitEffect_0 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position + new Vector3(0,1,0), Quaternion.identity );
			pHitEffect_0.transform.parent = this.transform.parent;
			pHitEffect_0.SetActive(true);
			OnEventSound(gameObject, eID.MONSTER_HIT);
			int rnd = UnityEngine.Random.Range( 0 , 100);
			if( m_eHitType == HIT_TYPE.eUSIG_COMBO2)
			{
				rnd = 40;
			}
			
			if( m_bBossMonster )
			{
				if( m_bCritical)
				{
					StartCoroutine( "MonsterHittedMoveBack");
				}else{
					agent.Stop(true);
				}
			
			}
			else if( rnd <= 50 )
			{
				StartCoroutine( "MonsterHittedMoveBack");
			}
			else if(agent.enabled)
			{
				agent.Stop(true);
			}
			if((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared){
					SetNextState( EnemyState.IDLE , 7 );
			}
			else{
					SetNextState( EnemyState.FOLLOWING , 7 );
			}
			
			NextState();
			yield return new WaitForEndOfFrame();
			bHittedMonster = false;
		}else{
			SetNextState( EnemyState.IDLE , 7 );
			NextState();	
		}
		yield return new WaitForEndOfFrame();	
	}
	
	
	/// <summary>
	/// Waits 0.1 s after stopping the current animation, then pushes the enemy away from the player
	/// while HITTED plays at double speed, and restores normal speed afterwards.
	/// </summary>
	protected virtual IEnumerator MonsterHittedMoveBack()
	{
		m_Enmeynimation.AnimationStop();
		yield return new WaitForSeconds(0.1f);	
		float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED) ;
		StartCoroutine(EnumMoveBack((m_Transform.position - targetPlayer.position).normalized, m_eHitType));
		m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 2.0f);	
		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);
		yield return new WaitForSeconds(fTime * 0.75f);
		m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 1.0f);
		
	}
	protected virtual void OnInsideHited_FX() {
	}
	protected virtual void OnOutSideHit_Fx(){
	}

	/// <summary>
	/// Applies this enemy's attack to its current target; unbeatable mode skips it entirely. A dead
	/// pet sends the target back to the player before the switch.
	/// </summary>
	public virtual void OnEnemyHitUs(eID InHitByEnemy = eID.PLAYER_HITED_BY_ENEMY, bool isCircle = false )
	{
		if( SingltonBase<DHGlobal>.Instance.m_bUnBeatableMode )
			return;		
		if( targetPet!= null )
		{
			if(targetPet.GetComponent<PetAIBase>().m_bSubWarriorDead){
				SetLookAt(eLOOKTARGET.PLYAER);
			}
		}		
		switch(m_eLOOKTARGET)
		{
		case eLOOKTARGET.PLAYER_AI:
		{	
			if( isCircle  )
			{
				// diff is normalized, so dist is 1 (or 0 when the positions coincide): the sphere
				// sits one unit in front with radius 3. Each Player-tagged collider found damages
				// targetPlayerAI once, not the collider hit.
				Vector3 diff = (( OnFocusTransform(SubWarriorFocusState.ENEMY_DISTANCE).position - m_Transform.position)).normalized;				
				float dist = diff.sqrMagnitude;
				Collider[] cols = Physics.OverlapSphere(m_Transform.position + (m_Transform.forward * dist), dist * 3f);
				foreach(Collider other1 in cols) {
					if (!other1)						
						continue;
					
					if (other1.tag == "Player")
					{
						targetPlayerAI.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(fOrinAtkDmgByEnemy, true);
					}
				}		
			}
			else
			{
				if( targetPlayerAI != null )
				{
					targetPlayerAI.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(fOrinAtkDmgByEnemy , false);
				}
			}
		}
		break;
		case eLOOKTARGET.PET:
			DHNotificationCenter.instance.PostNotification("OnPetHited", (int)fAtkDemagePetByEnemy);
			break;
		case eLOOKTARGET.PLYAER:
		{
			Vector3 diff = (OnFocusTransform(SubWarriorFocusState.ENEMY_DISTANCE).position - m_Transform.position).normalized;
			float dist = diff.sqrMagnitude;
			// For each Player-tagged collider in the sphere, a DHPlayerManager takes damage and a
			// stun, and a pet gets the notification. The hit message and OnInsideHited_FX fire
			// once per collider.
			if(isCircle) // 만약 360 도 링형  공격시는 break 를 걸지 않는다
			{
				Collider[] cols = Physics.OverlapSphere(m_Transform.position + (m_Transform.forward * dist), dist * 3f);
				foreach(Collider other1 in cols) {
					if (!other1)						
						continue;
					if (other1.tag == "Player") {
						if( other1.gameObject != null){
							if( other1.GetComponent<DHPlayerManager>() != null)
							{
								other1.GetComponent<DHPlayerManager>().GetMessageFromEnemy(m_Transform, fAttackDemageByEnemy);

								other1.GetComponent<DHPlayerManager>().OnStunStart();
							}
							else if( other1.GetComponent<PetAIBase>() != null)
							{
								DHNotificationCenter.instance.PostNotification("OnPetHited",   (int)fAtkDemagePetByEnemy);
							}
							
						}
						GetHitedMessage(gameObject, InHitByEnemy);
							
						OnInsideHited_FX();
					}
				}
			}
			else if (dist < _minAttackEffectRangeSquared)
			{
				if(targetPlayer != null )
				{
					targetPlayer.GetComponent<DHPlayerManager>().GetMessageFromEnemy(m_Transform, fAttackDemageByEnemy);
				}						
				GetHitedMessage(gameObject, InHitByEnemy);					
				OnInsideHited_FX();						
			}
		}
		break;
		}
	}
	
	/// <summary>
	/// Returns true when the gauge is at or below zero after this hit. Invincible state turns d
	/// into 2.25d, so 10 becomes 22.5. The gauge is created on demand, shows the number, and loses
	/// damage / enemy_hp.
	/// </summary>
	public virtual bool OnEnemyGauge(Transform InRootTransform = null, HIT_TYPE InHitType = HIT_TYPE.eUSING_TAP, float InDamgetoEnemy = 1, bool bCritical = false , // 다른 몹이 때릴 수도 있다.
		eLOOKTARGET InLookTarget = eLOOKTARGET.PLYAER )
	{
		float fresut = 0.0f;
		m_eHitType = InHitType;
		m_bCritical = bCritical;
		OnChangeTarget(InRootTransform, InLookTarget);
		if( SingltonBase<DHGlobal>.Instance.m_bInvincibleState)
		{
			InDamgetoEnemy += ( InDamgetoEnemy * 1.25f);
		}
		
		if( m_Gauge == null ) AddGaugeBar();
		if( !m_Gauge.activeSelf )	m_Gauge.SetActive(true);
		if( scriptEnemyGauge == null)	
		{
			AddGaugeBar();	
		}
		scriptEnemyGauge.OnShowDemageToUI( InDamgetoEnemy , bCritical);

		if( m_Gauge == null ) AddGaugeBar();
		UISlider 	curgauge = m_Gauge.GetComponent<UISlider> ();
		curgauge.value =  curgauge.value - (InDamgetoEnemy / enemy_hp );
		fresut = curgauge.value;


		GetHitedMessage(gameObject, eID.MONSTER_HIT);
		
		// A NaN, as from 0 damage over 0 hp, is forced to -1 so it falls into the death branch.
		if (float.IsNaN (fresut)) {
			fresut = -1.0f;
			UnityEngine.Debug.LogError("버그 처리=======");
		}

		
		if( fresut  <= 0 )
		{

			
			if( isClose == false)
			{
				isClose = true;
				SetNextState( EnemyState.DIE_STAND , 10 );
				NextState();
			}
			return true;
		}else{	
			
			// While the stun loop is running, hits only lower the gauge and play the stun effect;
			// they cannot start a new state.
			if(m_bStunWorking)
			{
				OnMonsterStunFX();	
				return false;
			}
			
			// Tremor, whirlwind, roll and COMBO2 play the full hit state; shield stun stuns;
			// scale-out uses the repeated knockback state; every other type only flashes.
			switch(m_eHitType  )
			{		
				case HIT_TYPE.eUSE_TREMOR_SKILL:
				case HIT_TYPE.eUSING_WHIRL_WIND_SKILL:	
				case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK :
				case HIT_TYPE.eUSIG_COMBO2 :	
					SetNextState(EnemyState.HITTED , 11);
					NextState();
					break;
				case HIT_TYPE.eUSE_SHIED_STUN_SKILL:
					SetNextState(EnemyState.STUN , 11);
					NextState();
					break;
				case HIT_TYPE.eUSING_SCALE_OUT:	
					SetNextState(EnemyState.MOVE_BACK_TO_SCALE , 11);
					NextState();				
					break;
				default:
					{
						OnMonsterHitedNoAnimationFX();	
					}
					break;
			}
			return false;
		}
	}
	
	protected virtual IEnumerator SimulateProjectile(){
		yield return null;
	}

	
	void Update()
	{
	}
	/// <summary>
	/// Skipped while stunned. When the player is missing, it finds the player again, adds the hit
	/// handler again and returns for this frame. Otherwise the enemy faces the focus target turning
	/// only around Y, with pitch and roll set to zero.
	/// </summary>
	protected virtual void LookAtTarget() {
		if( 
			eCurrentState == EnemyState.STUN)
			return;
		
		if( !targetPlayer)
		{
			if(targetPlayer == null) {
				
				targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
				GetHitedMessage += DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
				
			}
			return;
		}if(m_bCurrentDie()) return;
		m_Transform.LookAt(OnFocusTransform(SubWarriorFocusState.LATE_UPDATE));
		m_Transform.rotation = Quaternion.Euler(0, m_Transform.rotation.eulerAngles.y , 0);
	}
	/// <summary>
	/// m_bStunWorking becomes true only inside the hold loop, so hits during the first 0.5 s can
	/// still change state. The whole stun lasts about 0.5 s plus DHStun.stunTime, and the effect's
	/// lifetime is set to stunTime to match.
	/// </summary>
	protected virtual IEnumerator STUN_STATE(){	
		if(!m_bStunWorking)
		{
			float fHight = agent.height;
			
			GameObject pFx = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList( eID.FX_STUN ), m_Transform.position , Quaternion.identity );
			pFx.transform.parent = m_Transform;
			pFx.transform.localRotation = Quaternion.identity;
			pFx.transform.localPosition = new Vector3(0,fHight,0);
			
			pFx.GetComponent<DeadTime>().deadTime = DHStun.stunTime;
			
			pFx.SetActive(true);					
			StartCoroutine(EnumMoveBack( (m_Transform.position - targetPlayer.position).normalized, m_eHitType));
			m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 2.0f);
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);
			yield return new WaitForSeconds(0.5f);
			m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 1.0f);
			float fTime = Time.time +  DHStun.stunTime;	
			while( fTime - Time.time > 0 )
			{
				if( !m_bCurrentDie() && agent != null && agent.enabled)	agent.Stop(true);
				m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
				m_bStunWorking = true;
				yield return new WaitForEndOfFrame();
			}
			m_bStunWorking = false;
			SetNextState(EnemyState.IDLE, 3);
			if( !m_bCurrentDie() && agent.enabled)
			{
				// The agent is resumed only if the enemy is still alive and the agent is enabled;
				// the state then moves to IDLE.
				agent.Resume();
			}
			NextState();
		}
		else{
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Does nothing while the switch is on, so turning it off means setting m_bSwithOn to false
	/// directly. A false argument with the switch off starts the coroutine, which ends at once and
	/// restores the shaders.
	/// </summary>
	public void SetFollowArea(bool InbCheck)
	{
		if(!m_bSwithOn)
		{
			m_bSwithOn = InbCheck;
			StopCoroutine("OnFollowArea");
			StartCoroutine("OnFollowArea");
		}
	}	
	public bool m_bSwithOn = false;
	/// <summary>
	/// Calls OnBlink(true) every 0.5 s while the switch stays on, then restores the materials once
	/// it is cleared.
	/// </summary>
	IEnumerator OnFollowArea()
	{		
		float ftime = Time.time + 0.5f;
		while( m_bSwithOn )
		{
			if(Time.time - ftime > 0 ) {
				ftime = Time.time + 0.5f;
				OnBlink(true, 11);
			}			
			yield return new WaitForEndOfFrame();
		}
		OnBlink(false, 11);
	}	

	/// <summary>
	/// The loop ends by itself when a later state change, such as REVIVAL_PLAYER_INGAME moving to
	/// IDLE, replaces PLAYER_DIE.
	/// </summary>
	protected virtual IEnumerator PLAYER_DIE_STATE() // 여기서 이함수는 상태이므로 재생되기보다는  stable 상태만 보여준다.
	{
		while(  eCurrentState == EnemyState.PLAYER_DIE )
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			yield return new WaitForEndOfFrame();
		}
	}
	/// <summary>
	/// VICTORY counts as a die state, so SetNextState cannot leave it and this loop runs for as
	/// long as the object is alive.
	/// </summary>
	protected virtual IEnumerator VICTORY_STATE() // 여기서 이함수는 상태이므로 재생되기보다는  stable 상태만 보여준다.
	{
		while(  eCurrentState == EnemyState.VICTORY )
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			yield return new WaitForEndOfFrame();
		}
	}
	/// <summary>
	/// Reset by MOVE_BACK_STATE and accumulated by OnEnterStart.
	/// </summary>
	float	fTouchtime = 0.0f;
	/// <summary>
	/// Slides one unit directly away from the focus target over 0.5 s: t grows at 2 per second and
	/// reaches 1 when the window closes. The agent's destination follows each step, and at the end
	/// the agent stops and the state moves to IDLE.
	/// </summary>
	protected virtual IEnumerator MOVE_BACK_STATE()
	{
		fTouchtime = 0.0f;
		float fTime = Time.time + 0.5f;
		if( OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE) == null){
			Debug.Log("target is null:"+ m_eLOOKTARGET);
		}
		if( m_Transform == null)
			Debug.Log("m_Transform:"+ m_Transform.name);
		Vector3 diff	= m_Transform.position - OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position;
		Vector3 Inversdiffer = diff.normalized;					/// 정규화해서숫자를 뽑는다.
		Vector3 vecMoved = m_Transform.position + ( Inversdiffer);
		
		Vector3 vecOrigine = m_Transform.position;
		float fT = 0.0f;
		
		while( fTime - Time.time > 0 )
		{
			m_Transform.position = Vector3.Lerp(vecOrigine,vecMoved, fT += Time.deltaTime * 2 );
			if(m_Transform.gameObject != null && m_Transform.gameObject.activeInHierarchy)
			{
				if(	agent.enabled )
				{
					try{	agent.SetDestination( m_Transform.position );	}
						catch{
						UnityEngine.Debug.Log("=====name:"+gameObject.name);	
						
						}
				}
			}
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);	
			yield return new WaitForEndOfFrame();
		}
		if(agent.enabled )	agent.Stop();
		SetNextState( EnemyState.IDLE , 5 );
		NextState();
	}
	
	
	
	/// <summary>
	/// Sets m_bGround from the other collider's tag. When entering and the collider is the player,
	/// it triggers MOVE_BACK unless m_bcheckTime is set or the enemy is already in that state.
	/// </summary>
	private void OnCheckTriger(Collider other, bool m_bInOut)
	{						
		if( other.GetComponent<Collider>().tag == "ground")
		{
			m_bGround = true;			
		}else{
			m_bGround =false;			
		}
		if( m_bInOut )
		{
			if( other.GetComponent<Collider>().tag == "Player" )		
			{
				
				if( m_bcheckTime)
					return;
					if( eCurrentState != EnemyState.MOVE_BACK )
					{
						
						SetNextState(EnemyState.MOVE_BACK , 5);	
						NextState();
						
					}
			}
		}
	}
	/// <summary>
	/// Player contact starts the push-back routine; barricade contact stops the agent.
	/// </summary>
	protected void OnTriggerEnter (Collider other)
	{
		if( other.GetComponent<Collider>().tag == "Player" )		
		{
			if(m_bcheckTime == false){
				StartCoroutine("OnEnterStart" , true);
			}
		}
		else if(other.GetComponent<Collider>().tag == "barricade")		
		{
			if( agent != null && agent.enabled){
				
				agent.Stop(true);				
			}
		}
	}
	/// <summary>
	/// Stops the agent on every physics step spent inside a barricade trigger, so it cannot path
	/// through.
	/// </summary>
	protected void OnTriggerStay(Collider other)
	{
		if(other.GetComponent<Collider>().tag == "barricade")		
		{
			if( agent != null && agent.enabled){
				
				agent.Stop(true);
				
			}
		}
	}
	protected void OnTriggerExit (Collider other)
	{
		if( other.GetComponent<Collider>().tag == "Player" )		
		{
			m_bcheckTime = false;
		}
	}		
	bool m_bcheckTime = false;	
	/// <summary>
	/// Waits one frame before switching to MOVE_BACK, unless the enemy is already moving back.
	/// </summary>
	IEnumerator OnEnterStart(){	
		yield return new WaitForEndOfFrame();
		if( eCurrentState != EnemyState.MOVE_BACK )
		{
			
			SetNextState(EnemyState.MOVE_BACK , 5);	
			NextState();
			
		}
		while( m_bcheckTime )
		{
			fTouchtime += Time.deltaTime;
			if( fTouchtime > 3 )
			{
				UnityEngine.Debug.Log("fTouchtime>>"+fTouchtime + "eCurrentState:"+eCurrentState);
				fTouchtime = 0;
				if( eCurrentState != EnemyState.MOVE_BACK )
				{
					UnityEngine.Debug.Log("=    NEXT  ===");
					SetNextState(EnemyState.MOVE_BACK , 5);	
					NextState();
					
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Keeps the agent stopped and idling until BOSSBATTLE_TO_GAME or another event changes the
	/// state.
	/// </summary>
	protected virtual IEnumerator BOSS_SHOW_STATE() // 진입시 보여준다.. 이때는 정지.
	{
		while(  eCurrentState == EnemyState.BOSS_SHOW )
		{
			
			if( agent != null) {
				if (agent.enabled) {
					agent.Stop (true);
				}
			}
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			yield return new WaitForEndOfFrame();
		}
	}
	
	
	/// <summary>
	/// Routes global game events into state changes. In the player-death cases, m_bPlayerDie is set
	/// before NextState so OnFocusTransform already returns the enemy itself. PLAYER_DIE also turns
	/// off the capsule collider. Revival enables the agent and collider before NextState so IDLE
	/// starts with them active. VICTORY_STAGE enters the final DIE_STAND.
	/// </summary>
	public virtual void OnEventEnemy( GameObject obj, eID InEid){
		switch( InEid )
		{
		case eID.IGNORE_PLAYER_COLLIDER_ON:	
			// Failures while ignoring collisions, such as a missing collider, are caught and
			// logged; the matching OFF case has no such guard.
			try{
				if(obj.collider.gameObject.activeInHierarchy && this.collider.gameObject.activeInHierarchy)
				{
					Physics.IgnoreCollision (obj.collider, this.collider);			
				}
			}
			catch{
				Debug.LogError("문제 발생");
			}

			break;
		case eID.IGNORE_PLAYER_COLLIDER_OFF:
			if(obj.collider.gameObject.activeInHierarchy && this.collider.gameObject.activeInHierarchy)
			{
				Physics.IgnoreCollision (obj.collider, this.collider, false);
			}
			break;		
		case eID.MONSTER_PUASE:
			m_bPlayerDie = true;
			SetNextState(EnemyState.PLAYER_DIE , 19);	
			NextState();
			if(agent != null)	agent.enabled = false;
			break;	
		case eID.PLAYER_DIE:
			m_bPlayerDie = true;		
			SetNextState(EnemyState.PLAYER_DIE , 19);	
			NextState();
			if(agent != null)	agent.enabled = false;
			gameObject.GetComponent<CapsuleCollider>().enabled  = false;
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			m_bPlayerDie = false;
				SetNextState(EnemyState.IDLE , 19);
				agent.enabled = true;
				gameObject.GetComponent<CapsuleCollider>().enabled  = true;
				NextState();
			break;
		case eID.VICTORY_STAGE:
			SetNextState( EnemyState.DIE_STAND , 10 );
			NextState();
			break;
		case eID.BOSSBATTLE_TO_UI:
			SetNextState(EnemyState.BOSS_SHOW , 10);
			NextState();
			break;
		case eID.BOSSBATTLE_TO_GAME:
			SetNextState(EnemyState.IDLE , 10);
			NextState();
			break;
		
		}
	}
	
	
	
	
	/// <summary>
	/// The agent is disabled during the rise so it does not fight the direct position writes. The
	/// enemy climbs from y = -5 to y = 0 over one second (y = -2.5 after 0.5 s), and the agent is
	/// then enabled and resumed.
	/// </summary>
	protected virtual IEnumerator OnShowup(){
		
		agent.Stop(true);
		agent.enabled = false;
		Vector3 VecterTemp = m_Transform.position;
		m_Transform.position = new Vector3( VecterTemp.x ,-5 , VecterTemp.z);
		float fDealyTime  = Time.time + 1;
		float fth = 0;
		while( fDealyTime - Time.time > 0 )
		{
			float ftheight = Mathf.Lerp(-5, 0 , fth += Time.deltaTime);
			m_Transform.position = new Vector3( VecterTemp.x, ftheight , VecterTemp.z);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
		agent.enabled = true;
		agent.Resume();
	}
	
	
}
