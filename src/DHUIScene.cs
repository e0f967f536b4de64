/*
 * Scene root that builds its managers from the scene name when it wakes. Awake publishes the
 * menu-scene flag, sets the static DungeonManager for non-menu scenes, then subscribes to UI
 * events, builds the managers and runs Initialize, in that order. Build creates pool, controller
 * and sound manager objects whose component types are resolved from name strings and parents them
 * under this object. Each frame Update calls the Processing hook, and OnDestroy unsubscribes and
 * clears all event listeners.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHUIScene : MonoBehaviour 
{	
	public static DHDungueonManager DungeonManager = null;
	public bool bMenuScene;			//메인메뉴 인가?
	public bool m_bUseSeneName = false;
	public bool m_bThisisBeforeBossStage = false;
	public List<GameObject> m_PlayerList = null;
	
	public DHControlBase m_PlayerController = null;
		
	public PNGUIEventManager m_uiEventManager = null;
	
	public DHPoolBase m_PoolManager = null;
	public DHSoundBase m_SoundManager;
	
	protected int m_messageIndex;

	public virtual void OnEventHandler(DHControl e)
	{}	
		
	public virtual void Awake()
	{				
		SingltonBase<DHGlobal>.Instance.g_bMenuScene = bMenuScene;
		m_PlayerList = new List<GameObject>();
		// Only the first non-menu scene instance sets the static; the cast requires the component
		// returned by GetComponent to be a DHDungueonManager.
		if(SingltonBase<DHGlobal>.Instance.g_bMenuScene == false  && DungeonManager == null)
		{
			DungeonManager = (DHDungueonManager)gameObject.GetComponent<DHUIScene>();
		}

		Register();
		Build();	
		Initialize();
	}
	
	void OnDestroy()
	{
		SingltonBase<PNGUIEventManager>.Instance.EventHander -= OnEventHandler;

		SingltonBase<PNGUIEventManager>.Instance.RemoveAll();
	}	
		
	protected virtual void Register()
	{		
		SingltonBase<PNGUIEventManager>.Instance.EventHander += OnEventHandler;
	}

	protected virtual void Initialize()
	{}
	
	protected void Build()
    {        
		string currentStage = Application.loadedLevelName;
		// Keeps the text before the first underscore, so a scene named Forest_01 gives Forest; a
		// name with no underscore makes IndexOf return -1 and Substring throw.
		currentStage = currentStage.Substring(0 , currentStage.IndexOf('_'));
		
		// PoolManager	스테이지 마다		
		string poolManagerName =  currentStage + "PoolManager" ;		
		GameObject m_mainPoolManager = new GameObject(poolManagerName);
					
		if(m_mainPoolManager.GetComponent(poolManagerName) == null)
		{			
			// Type.GetType resolves the class by name, so a pool class named after the prefix,
			// such as ForestPoolManager, must exist and derive from DHPoolBase.
			m_mainPoolManager.AddComponent(System.Type.GetType(poolManagerName));
						
			m_PoolManager = m_mainPoolManager.GetComponent<DHPoolBase>();
			m_PoolManager.transform.parent = transform;			
		}
		
		//리소스 로드
		m_PoolManager.ResourceLoad();
		
 	  	string g_playerController = "DHDungeonController";     
		// With m_bUseSeneName the controller type becomes the prefix plus Controller and the
		// display flag is set; otherwise DHDungeonController is used.
		if(m_bUseSeneName == true)
		{			
			SingltonBase<DHGlobal>.Instance.g_bUseDisplay = true;
			g_playerController =  currentStage + "Controller";			
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.g_bUseDisplay = false;
		}
		
		GameObject m_DungeonController = new GameObject(g_playerController);
					
		if(m_DungeonController.GetComponent(g_playerController) == null)
		{			
			m_DungeonController.AddComponent(System.Type.GetType(g_playerController));
		  	m_PlayerController = m_DungeonController.GetComponent<DHControlBase>();			
	 		m_PlayerController.transform.parent = transform;					
		}
		
		string g_SoundManager = currentStage + "SoundManager";     
		GameObject SoundManager = new GameObject(g_SoundManager);
					
		if(SoundManager.GetComponent(g_SoundManager) == null)
		{			
			// AddComponent runs the component's Awake immediately on an active object, so the
			// sound manager's setup starts here.
			SoundManager.AddComponent(System.Type.GetType(g_SoundManager));
		  	m_SoundManager = SoundManager.GetComponent<DHSoundBase>();	
			if(m_SoundManager != null)
			{
	 			m_SoundManager.transform.parent = transform;	
			}
		}		
    }
		
	protected void OnPushButton(eID IneID)
	{				
		GameObject Cop = SingltonBase<PNGUIEventManager>.Instance.GetEventObject(IneID);
				
		// Simulates a tap by calling the object's onClick directly instead of waiting for input.
		UIEventListener Listener = UIEventListener.Get(Cop);			
		Listener.onClick(Cop);		
	}
	
	protected virtual void Processing()
	{}
	
	public virtual void SetBakedLightMap()
	{}
	
	
	// Update is called once per frame
	void Update () 
	{
		Processing();		
	}
}
