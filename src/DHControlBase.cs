/*
 * Base for player controllers that holds movement, state and manager references and declares
 * virtual hooks for input, animation and states. Awake calls InitialAwake. Start calls Initialize
 * and then subscribes OnMessageToPlayer and OnUseNavTown to the notification center. OnDestroy
 * unsubscribes both and calls OnExit. Each frame Update runs Processing unless the player is dead.
 * Two state machines, PlayerState and Semi_PlayerState, keep a current and a previous state, and
 * NextState or SemiAI_NextState starts the public coroutine named after the state plus "_STATE".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using DungeonDLL;

public class DHControlBase : MonoBehaviour
{
	protected eID m_eCurrentID;
	protected PLAYER m_PrevPlayerOrder;
	
	protected CharacterController controller;
	protected FZProjector ScriptProjector;
	
	protected DHDungueonManager m_DungueonManager;
	public DHEnemyPosManager m_EnemyPosManager;
	
	protected bool isRotate;
	protected bool m_bGameOver;
	
	protected Vector3 vec3DeltaRot;
	protected Vector3 vecPrev3Delta;

	public bool m_bPressJoystic;
	protected bool m_bOnHited;
	public bool m_bPlayerDead;
	protected WayPointManager m_WayPointManger;
	public PNGFollowCamera m_FollowCamera;
	
	protected DHPlayerManager m_playerManager;
	protected BWUIManagerBase m_UIManager;
	
	public Transform Target_CurrentPlayer;
	
	protected bool m_bGetTargetActive;
	protected bool m_bSkillTwoWorking;

	protected bool bMovingStop;			// false 이동, true 정지

	protected DHPlayerAnimation[] m_AnimationPlay;
	
	public float m_fSpeed = 4.5f;
	public float speed = 4.0f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;
	protected Vector3 moveDirection = Vector3.zero;
	protected Vector3 prePosition = Vector3.zero;
    protected float ySpeed = 10;

	protected float savedTimeScale = 1f;
    
    public bool isControllable = true;

	protected PlayerState eCurrentState = PlayerState.START_WORKING;
    protected PlayerState ePrevState = PlayerState.START_WORKING;
	
	protected Semi_PlayerState eSemiCurrentState = Semi_PlayerState.SEMIAI_IDLE;
    protected Semi_PlayerState eSemiPrevState = Semi_PlayerState.SEMIAI_IDLE;
	
	#region Event Delegate

	/// <summary>
	/// Signature shared by the event delegates below: the sending object and the eID of the event.
	/// </summary>
	public delegate void eIDDelegate (GameObject go, eID IneID);
	public eIDDelegate onEventCamera;
	public eIDDelegate onEventAnimation;
	public eIDDelegate onEventProjector;
	public eIDDelegate OnEventSound;
	public eIDDelegate OnEventBtnToUIManager;
	public eIDDelegate OnEventGauge;
	public eIDDelegate OnEventEnemy;

	#endregion
	
	#region Awake, Start, OnDestroy

	void Awake()
	{
		InitialAwake();
	}

	void Start()
	{
		Initialize();
		DHNotificationCenter.instance.AddObserver(this, OnMessageToPlayer, "OnMessageToPlayer");
		DHNotificationCenter.instance.AddObserver(this, OnUseNavTown, "OnUseNavTown");
	}

	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnUseNavTown");
		DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToPlayer");

		OnExit();
	}

	#endregion

	#region Property

	protected bool m_bPressbtn;
	/// <summary>
	/// The base accessor only stores and returns m_bPressbtn; overrides may add behaviour.
	/// </summary>
	protected virtual bool m_bPressButton
	{
		set {m_bPressbtn = value;}
		get {return m_bPressbtn;}
	}
	protected bool m_bDoubleBtn;
	public virtual bool m_bDoubleTap
	{
		// Setting also copies the flag to the animation from OnCurrentAnimPlay. That method
		// returns null in this base class, so a subclass has to override it before this setter is
		// used.
		set {m_bDoubleBtn = value; OnCurrentAnimPlay().m_bDoubleTap = m_bDoubleBtn;}
		get {return m_bDoubleBtn;}
	}

	#endregion
	
	#region Virtual Function

	public virtual void OnDoubleClickControl(DHControl e)
	{}
	
	public virtual void OnDragControl(DHControl e)
	{}
	
	public virtual void OnButtonControl(DHControl e)
	{}
	
	public virtual void OnJoysticControl(DHControl e)
	{}

	public virtual void OnEventMessage(DHControl e)
	{}

	public virtual void OnSelectedPlayer(eID m_eid)
	{}

	/// <summary>
	/// The base returns no target; overrides supply the enemy transform.
	/// </summary>
	public virtual Transform OnCloseEnemy()
	{return null;}

	public virtual void InitialAwake()
	{}
	
	public virtual void Initialize()
	{}
	
	public virtual void OnExit()
	{}
	
	public virtual DHPlayerAnimation OnCurrentAnimPlay()
	{return null;}
	
	public virtual void Processing()
	{}

	public virtual void OnJoysticController()
	{}

	public virtual void OnTouchController()
	{}

	public virtual void OnState(eID IneID)
	{}

	public virtual void ResetPos()
	{}

	/// <summary>
	/// str only labels the log entry, and InDelayTime is not used by the base.
	/// </summary>
	protected virtual void SetMovingStop(string str, bool move, float InDelayTime)
	{
		bMovingStop = move;
		Debug.Log("bMovingStop 상태" + bMovingStop + "위치:" + str);
	}

	public virtual void GetHitedMessage(GameObject go, eID IneID)
	{}

	public virtual void OnUpdateWayPoint()
	{}

	protected virtual void OnUseNavTown(System.Object obj)
	{}

	protected virtual void OnMessageToPlayer(System.Object obj)
	{}

	#endregion
	
	#region Bool Function

	protected bool DIE()
	{return m_bPlayerDead;}
	
	public virtual void ResetBool()
	{}

	#endregion

	#region State Function

	/// <summary>
	/// Processing stops once m_bPlayerDead is set, but the game timer format call still runs every
	/// frame.
	/// </summary>
	void Update()
	{
		if (DIE() == false)
		{
			Processing();

		}

		DHGameTimer.GetFormattedTime();
	}

	/// <summary>
	/// The id argument is ignored here. A dead player keeps both its current and previous states.
	/// </summary>
	protected virtual void SetNextState(PlayerState InNext, int id)
	{
		if (DIE() == true)
			return;
		
		ePrevState = eCurrentState;
		
		eCurrentState = InNext;
	}

	/// <summary>
	/// Reflection turns the state into a method name: START_WORKING starts START_WORKING_STATE.
	/// That method must be a public instance method returning IEnumerator. Call SetNextState first
	/// so eCurrentState already holds the target.
	/// </summary>
	protected virtual void NextState()
	{
		if (DIE() == false)
		{
			string methodName = eCurrentState.ToString();
			methodName += "_STATE";
			
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			MethodInfo InfoMethod = this.GetType().GetMethod(methodName, flags);
			
			if (this.gameObject != null)
				StartCoroutine((IEnumerator)InfoMethod.Invoke(this, null));
			
			if (DIE() == true)
			{
				m_bPlayerDead = true;			
			}
		}
	}

	/// <summary>
	/// Same as SetNextState, but for the semi-AI pair, which is tracked separately from
	/// PlayerState.
	/// </summary>
	protected virtual void SemiAI_SetNextState(Semi_PlayerState InNext)
	{
		if (DIE() == true)
			return;
		
		eSemiPrevState = eSemiCurrentState;
		
		eSemiCurrentState = InNext;
	}
	
	/// <summary>
	/// Mirrors NextState for semi-AI states; for example, SEMIAI_IDLE starts the public coroutine
	/// SEMIAI_IDLE_STATE.
	/// </summary>
	protected virtual void SemiAI_NextState()
	{
		if (DIE() == false)
		{
			string methodName = eSemiCurrentState.ToString();
			methodName += "_STATE";
			
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			MethodInfo InfoMethod = this.GetType().GetMethod(methodName, flags);
			
			if (this.gameObject != null)
				StartCoroutine((IEnumerator)InfoMethod.Invoke(this, null));
			
			if (DIE() == true)
			{
				m_bPlayerDead = true;			
			}
		}
	}

	protected virtual bool GetCurrentState(PlayerState InState)
	{
		return (eCurrentState == InState) ? true : false;
	}

	protected virtual PlayerState GetPrevState()
	{
		return ePrevState;
	}

	#endregion

	public virtual void DamageShockSlip(Vector3 InDirection)
	{}
}
