/*
 * Declares pet type and property enums and a base component for pet behavior run as a state
 * machine of coroutines. SetNextState records the previous and new PetState. NextState then starts
 * the coroutine named after the current state plus "_STATE", found by reflection on the runtime
 * type, so state methods can come from subclasses. Start hooks up sound, notifications, effects
 * and a trigger collider, and OnDestroy removes the hooks and calls Exit. Touching the player
 * pushes the pet back through MOVE_BACK_STATE, which ends in IDLE.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public enum ePetType
{
	BEAR,
	CROW,
	WOLF,
	
	TOTAL
}

public enum ePetProperty
{
	NONE = 0,
	FIER,
	ICE,
	BUFF, 
	ATK,
	HP,
	DEF,
	
	TOTAL
}
public class PetAIBase : MonoBehaviour {

	public  delegate  void eIDDelegate (float fMinusPoint, eID IneID);
	public  eIDDelegate GetHitedMessage;	

	public  delegate  void eIDSndDelegate(GameObject go, eID IneID);
	/// <summary>
	/// Subscribed to the dungeon sound manager in Start and removed in OnDestroy, both only when
	/// DHUIScene.DungeonManager exists.
	/// </summary>
	public eIDSndDelegate OnEventSound;	
	
	protected DHPetAnimationBase  m_PetAnimation;
	public  ePetType m_ePetType = ePetType.BEAR;
	public ePetProperty m_ePetProperty = ePetProperty.NONE;

	public Transform m_DummyTOPFX; 

	protected bool bInGamePlay = false;
	protected int m_Lv = 1;

	public Transform m_Dummy_Bottom;
	/// <summary>
	/// 연동시킬 아바타의 Bone이 존재하는 SkinnedMeshRenderer
	/// </summary>
	public Transform objSkinMeshRender;
	public Transform objSkinMeshRenderWeapon;
		
	protected PetState ePrevState;
	protected PetState eCurrentState;
	
	protected Transform m_Transform;

	protected Transform targetPlayer;
	protected Transform targetEnemy; 
	
	
	protected float _AttackDistanceSquared = 3.5f;
	protected float _idleDistanceSquared = 4.0f;
	protected float _chaseToFollowDistance = 7.5f;	
	/// <summary>
	/// Compared with a squared distance in OnPetHitToEnemy, so 3.0 lets a hit land within about
	/// 1.73 units: an enemy 1.5 units away (2.25) is hit, one 2 units away (4.0) is not.
	/// </summary>
	protected float _EnemyDistanceSquared = 3.0f;
	
	/// <summary>
	/// shader management
	/// </summary>
	protected Shader originshader;
	protected Shader Blinkshader;
	protected Shader DissolveShader;
	protected Texture subDisolve;
	
	protected int SlotNumber;
	protected float Attack;
	protected float fHP;
	protected float fDef;
	protected float fAtkUpToPlayer;
	protected float fDefUpToPlayer;
	protected float fHpUpToPlayer;
	protected float Critical;


protected bool m_bDead = false;

	
	
	protected NavMeshAgent agent;
	
	
	void OnDestroy()
	{
		if ( DHUIScene.DungeonManager != null )
		{
			// A new delegate built from the same target and method compares equal, so this removes
			// the handler added in Start.
			OnEventSound			-= new eIDSndDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);			
		}
		DHNotificationCenter.instance.RemoveObserver( this, "MessageToPet" );
		Exit();
	}
	
	// Use this for initialization
	void Start () {
		
		if ( DHUIScene.DungeonManager != null )
		{
			OnEventSound			+= new eIDSndDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);			
		}
		
		Initialize();
		// Shadow and buff effects are skipped in INVENTORY and NETWORKROOM modes, and the collider
		// in VIEW_RANK mode.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.INVENTORY && SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.NETWORKROOM)
			AddShadow();
		
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(MessageToPet), "MessageToPet");
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.VIEW_RANK)
			AddBoxCollider();
	}

	protected virtual void AddBoxCollider()
	{
		// Adds a 1.5-unit trigger cube raised one unit only when the pet has no BoxCollider, so an
		// existing collider is kept unchanged; as a trigger it reports the OnTrigger callbacks
		// below instead of blocking movement.
		if(m_Transform.GetComponent<BoxCollider>() == null)
		{
			m_Transform.gameObject.AddComponent<BoxCollider>();
			m_Transform.GetComponent<BoxCollider>().center = new Vector3(0,1f, 0);
			m_Transform.GetComponent<BoxCollider>().size = new Vector3(1.5f,1.5f,1.5f);
			m_Transform.GetComponent<BoxCollider>().isTrigger = true;
		}
	}

	protected virtual IEnumerator IELateUpdate()
	{
		while(m_bDead == false)
		{
			if(!targetPlayer && targetPlayer == null && bInGamePlay == true)
				targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
			
			yield return new WaitForSeconds(2.5f);			
		}
	}
	
	protected virtual void Exit()
	{

	}
	
	public virtual void Initialize()
	{
	
	}

	protected virtual void AddShadow()
	{
		GameObject fxShadow = null;
		if(DHUIScene.DungeonManager!= null)
		{
			fxShadow = (GameObject)GameObject.Instantiate( DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0, 0, 0), Quaternion.identity);			
		}
		else
		{
			fxShadow = (GameObject)GameObject.Instantiate( PNGResourceLoader.GetPrefab("Blob/shadow"), new Vector3(0, 0, 0), Quaternion.identity);			
		}
	
		fxShadow.SetActive(true);
		fxShadow.transform.parent = m_Dummy_Bottom;
		
		fxShadow.transform.localPosition = new Vector3(0, 0, 0);
		fxShadow.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
		fxShadow.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

		GameObject resultActive = null;
		resultActive = (GameObject)GameObject.Instantiate( PNGResourceLoader.GetPrefab("FX/FXBuff"), new Vector3(0, 0, 0), Quaternion.identity);	
		resultActive.transform.parent = m_DummyTOPFX;
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
		{
			resultActive.transform.localPosition = new Vector3(0, 1.5f, 0);
		}
		else
		{
			resultActive.transform.localPosition = new Vector3(0, 2.5f, 0);
		}
		resultActive.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
		resultActive.transform.localScale = new Vector3(1, 1, 1);
		
	}	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public bool m_bSubWarriorDead
	{
		get { return m_bDead; }
		set { m_bDead = value; }
	}	

	protected virtual void MessageToPet(object obj)
	{
		
		// The notification payload is a boxed int holding an eID, unboxed to int before the enum
		// cast; any other ID is ignored.
		eID MessageID = (eID)((int)obj);
		
		switch ( MessageID ) 
		{
		case eID.PLAYER_DIE:
			StartCoroutine("IEPlayerDie");
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			SetNextState( PetState.IDLE, 4);
			NextState();
			break;
		}
	}
	
	/// <summary>
	/// Plays the idle animation every frame while the state stays PLAYER_DIE, and ends on its own
	/// once another state is set.
	/// </summary>
	protected virtual IEnumerator PLAYER_DIE_STATE()
	{
		while(eCurrentState == PetState.PLAYER_DIE)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.IDLE);
							
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Stops the agent, then sets PLAYER_DIE every frame for one second without calling NextState,
	/// so it does not start PLAYER_DIE_STATE itself. After the first frame both ePrevState and
	/// eCurrentState read PLAYER_DIE.
	/// </summary>
	protected virtual IEnumerator IEPlayerDie()
	{
		float fTime = Time.time + 1.0f;
		
		if(agent.enabled)
		{
			agent.Stop(true);
		}
		
		while((fTime - Time.time) > 0)
		{
			SetNextState( PetState.PLAYER_DIE, 4);
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Only records the previous and new state; the coroutine for the new state runs only once
	/// NextState is called.
	/// </summary>
	protected virtual void SetNextState(PetState InNext, int id = 0)
	{
		
		
		ePrevState = eCurrentState;
		eCurrentState = InNext;
	}
	
	/// <summary>
	/// Every value of i takes the default branch. Earlier state coroutines are not stopped, so each
	/// must leave its loop by checking eCurrentState, as PLAYER_DIE_STATE does.
	/// </summary>
	protected virtual void NextState(int i = 0)
	{
		switch(i)
		{
		default:
			string funcName = eCurrentState.ToString();		
			funcName += "_STATE";
			
			// Looks up a non-public instance method of the runtime type, for example
			// MOVE_BACK_STATE for PetState.MOVE_BACK. It must return IEnumerator, and a missing
			// method leaves func null, so Invoke throws.
			System.Reflection.MethodInfo func = GetType().GetMethod( funcName, System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance );
			if( gameObject != null )
				StartCoroutine( (IEnumerator)func.Invoke( this, null ) );
			
			break;
		}

	}
	
	public virtual bool GetCurrentState(PetState InState)
	{
		return (eCurrentState == InState) ? true : false;
	}
	
	public virtual Transform OnSelectedEnemy()
	{
		return targetEnemy;
	}
	
	public virtual void OnPetHitToEnemy()
	{
		if(targetEnemy == null)
			return;
		
		Vector3 v3 = targetEnemy.position - m_Transform.position;
		float fDistanceSQ = v3.sqrMagnitude;
		
		
		
		if(fDistanceSQ < _EnemyDistanceSquared)
		{
			EnemyAIBase enemyAi = targetEnemy.GetComponent<EnemyAIBase>();

			bool bCritical  = false;
			// Random.Range(0,100) with ints gives 0 to 99 and only 51 to 99 pass, so any positive
			// Critical gives a 49 in 100 chance whatever its size.
			if(Critical > 0)
			{
				int Ori  = Random.Range(0,100);
				if(Ori > 50)
				{
					bCritical  = true;
				}
			}
			enemyAi.OnEnemyGauge(m_Transform, HIT_TYPE.eDEFAULT, Attack, bCritical, eLOOKTARGET.PET);
		}
	}
	
	protected IEnumerator PET_DIE()
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 2;
		while((fTime - Time.time) > 0)
		{
			yield return new WaitForEndOfFrame();
		}
		
	}
	
	protected virtual void OnBlink(bool Blink, int id)
	{
		if( m_bDead )
			return;
		
		if(objSkinMeshRender == null)
		{
			return;
		}
		
	
		// Blinking swaps every material to Blinkshader with white rim settings; turning it off
		// restores originshader, so originshader must already be set.
		if(Blink)
		{
			foreach(Material mat in objSkinMeshRender.renderer.materials)
			{
				mat.shader = Blinkshader;
				mat.SetColor("_RimColor", new Color(1, 1, 1, 0));		
				mat.SetFloat("_Brightness", 3);
				mat.SetFloat("_RimPower", 0.2f );	
			}

		}
		else
		{
			foreach(Material mat in objSkinMeshRender.renderer.materials)
			{
				mat.shader = originshader;
			}
		}		
	}
	
	
	public void PetUpGrade()
	{
		// Refreshes DHPetInfo first, then copies its attack, critical, defense, health and player
		// bonus values into this pet's fields.
		DHPetInfo.PetUpDateInfomation();
		Attack 			= DHPetInfo.iAtk;
		Critical 		= DHPetInfo.fCritical;
		fDef			= DHPetInfo.iDef;			
		fHP				= DHPetInfo.iHealth;
		fAtkUpToPlayer	= DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer	= DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer	= DHPetInfo.fHpUpToPlayer;
	}
	
	
	protected virtual IEnumerator OnDeadTime()
	{
	
		yield return new WaitForSeconds(1f);
		objSkinMeshRender.renderer.material.shader = DissolveShader;
		objSkinMeshRender.renderer.material.SetTexture("_DissolveSrc", subDisolve);	
		if( objSkinMeshRenderWeapon != null )
		{
			objSkinMeshRenderWeapon.renderer.material.shader = DissolveShader;
			objSkinMeshRenderWeapon.renderer.material.SetTexture("_DissolveSrc", subDisolve);
		}
		float fy = 0;
		float fTime = Time.time + 4.0f;
		float amu = 0;
		while((fTime - Time.time) > 0)
		{
			float start = 0.0f; 
			float end = 1.0f; 
			float value = 0;
			
			
			// _Amount rises by 0.25 per second and reaches about 1.0 when the four-second loop
			// ends; Lerp over 0 to 1 clamps the value.
			fy = value = fy + Time.deltaTime * 0.25f;			
			amu = Mathf.Lerp(start, end, value);
			objSkinMeshRender.renderer.material.SetFloat("_Amount", amu);
			if( objSkinMeshRenderWeapon != null )
			{
				objSkinMeshRenderWeapon.renderer.material.SetFloat("_Amount", amu);
			}
				yield return new WaitForEndOfFrame();
		}
		
		// Once the dissolve finishes, clears the global pet-join flag, disables this component and
		// destroys the pet.
		SingltonBase<DHGlobal>.Instance.g_bPetJoin = false;
		gameObject.GetComponent<PetAIBase>().enabled = false;
		Destroy(gameObject);
	}
	
	protected virtual IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);       
		yield return new WaitForSeconds(0.15f);            
		OnBlink(false, 60);	
	}
	
	

	protected virtual IEnumerator MOVE_BACK_STATE()
	{
		fTouchtime = 0;
		
			float fTime = Time.time + 0.5f;	
			
		if(m_Transform == null)
		{
			Debug.Log("m_Transform:" + m_Transform.name);
		}
		
		// The target is one unit straight away from the player: a pet at (0,0,0) and a player at
		// (0,0,2) give (0,0,-1).
		Vector3 differ = m_Transform.position - targetPlayer.position;
		Vector3 Inversdiffer = differ.normalized;
		Vector3 vecMoved = m_Transform.position + Inversdiffer;
		Vector3 VecOrigine = m_Transform.position ;
		
		float fT = 0;	
		
		while((fTime - Time.time) > 0)
		{				
			
			// fT grows by 2 per second, so the lerp reaches the target after 0.5 seconds, matching
			// the loop length.
			m_Transform.position = Vector3.Lerp(VecOrigine, vecMoved, fT = fT + Time.deltaTime * 2);
			
			// Keeps the agent's destination on the pet's current spot so navigation does not pull
			// it back during the push.
			if(agent.enabled == true)
				agent.SetDestination(m_Transform.position);			
			
			
			
			m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 5);
			
			yield return new WaitForEndOfFrame();
		}
		
		if(agent.enabled == true)
			agent.Stop();
		
		SetNextState(PetState.IDLE, 5);
		NextState();		
	}
	
	
	void OnCheckTriger(Collider other, bool m_bInOut)
	{
		if(m_bInOut)
		{
			if(other.GetComponent<Collider>().tag == "Player")
			{
				if(m_bcheckTime == true)
					return;
				
				if(eCurrentState != PetState.MOVE_BACK)
				{
					SetNextState(PetState.MOVE_BACK, 5);
					NextState();				
				}
			}
		}
	}
	
	/// <summary>
	/// While false, touching the player starts OnEnterStart; leaving the player's trigger sets it
	/// back to false.
	/// </summary>
	private bool m_bcheckTime = false;
	private float fTouchtime = 0;
	/// <summary>
	/// Player contact starts the push-back after a frame. A barricade stops the agent, and
	/// OnTriggerStay keeps stopping it on each physics step while the pet is inside.
	/// </summary>
	protected void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Collider>().tag == "Player")
		{
			if(m_bcheckTime == false)
			{
				StartCoroutine("OnEnterStart");		
			}
		}
		else if(other.GetComponent<Collider>().tag == "barricade")
		{
			if(agent != null)
			{
				if(agent.enabled == true)
				{
					agent.Stop(true);
				}
			}
		}
	}
	protected void OnTriggerStay(Collider other)
	{
		if(other.GetComponent<Collider>().tag == "barricade")
		{
			if(agent != null)
			{
				if(agent.enabled == true)
				{
					agent.Stop(true);
				}
			}
		}		
	}
	protected void OnTriggerExit(Collider other)
	{
		if(other.GetComponent<Collider>().tag == "Player")
		{
			m_bcheckTime = false;			
		}
	}
	IEnumerator OnEnterStart()
	{
		yield return new WaitForEndOfFrame();	
	
		// Skips the switch when the pet is already moving back, so a second MOVE_BACK_STATE
		// coroutine is not started alongside the running one.
		if(eCurrentState != PetState.MOVE_BACK)
		{
			SetNextState(PetState.MOVE_BACK, 5);
			NextState();				
		}	
		while(m_bcheckTime)
		{
			fTouchtime += Time.deltaTime;
			
			if(fTouchtime > 3)
			{
				Debug.Log("fTouchtime>>" + fTouchtime + "eCurrentState:" + eCurrentState);
				fTouchtime = 0;
				
				if(eCurrentState != PetState.MOVE_BACK)
				{
					Debug.Log("=    NEXT  ===");
					SetNextState(PetState.MOVE_BACK, 5);
					NextState();
				}
			}			
		}
	}	
}
