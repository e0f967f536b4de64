/*
 * Runs the end-of-stage result screen. A notification named "OnSwitchWinLose" carries an
 * eGameResult, and OnSwitchWinLose picks which popups to show. It also generates reward items into
 * the shared DHGlobal list fMountOfExpArr and updates the persisted records and achievements.
 * Button events registered by name with LVEventListener drive the next steps: reveal the pockets,
 * grant the items, pick one of three rewards, reroll for gems, then run the ad check and load the
 * next scene. Start must run before any notification, because it caches m_DHInGameLoadText and
 * subscribes the sound delegate that later code invokes without a null check. State is shared
 * through the DHGlobal singleton and through TPlayerPrefs and ObscuredPrefs keys.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;


public class UIGameResult : MonoBehaviour
{

	#region======================================
	/// <summary>
	/// Object carrying the DHInGameLoadText component that Start caches; it must have that
	/// component or every localized label lookup fails.
	/// </summary>
	public GameObject 			m_objUImanager = null;
	/// <summary>
	/// Localized text source, null until Start assigns it; OnLanguage, the LOSE, crack and shop
	/// branches, and RewardInitilize all read it.
	/// </summary>
	private DHInGameLoadText    m_DHInGameLoadText = null;  
	
	public UIAtlas[]				m_uiAtlas = null;
	/// <summary>
	/// Maps an item's part value to its atlas: negative orders give null, and anything at or above
	/// 9 is clamped to slot 9. For example, part value 12 uses atlas 9, and RewardInitilize asks
	/// for 9 directly for the closed pocket sprite, so the array needs at least ten entries.
	/// </summary>
	public UIAtlas GetAtals(int Order)
	{
		if(Order < 0)
			return null;
		if (Order >= 9)
			Order = 9;
		return m_uiAtlas[Order];
	}

	
	/// <summary>
	/// Result currently shown; OnSwitchWinLose copies it into m_preGameResult before overwriting
	/// it.
	/// </summary>
	protected eGameResult  m_eGameResult;

	public GameObject		m_LoseBossRaidPopUp;
	public GameObject		m_LosePopUp;
	public GameObject		m_LosePopUp_GoOut;
	public GameObject		m_WinPopUp;
	public GameObject		m_CrackOfTimePopUp;
	public GameObject		m_objGamefinishReward;
	public GameObject 		m_GotoShopPopUp;

	public UILabel 	m_TimePlayed;
	public UILabel	m_TotalExp;
	public UILabel	m_TotalGoldCoin;
	
	public UILabel	m_uiGameTime;
	public UILabel	m_uiMonsterKillCount;
	/// <summary>
	/// Three question-mark sprites over the three reward-choice pockets, indexed 0 to 2 like
	/// m_sprRewardPockets.
	/// </summary>
	public UISprite[] m_sprxQMark;
		
	public UISprite  m_LevelOfClear;	
	/// <summary>
	/// Five item slots on the win popup; every loop that fills them stops at five, whatever the
	/// reward list holds.
	/// </summary>
	public UISprite[]  m_ObjPockets;
	public UISprite[]  m_ColorOfLv;
	public GameObject[] FXOpen;
	
	/// <summary>
	/// Grade-frame sprites for the three reward-choice slots, recolored from each item's
	/// item_Grade.
	/// </summary>
	public UISprite[] m_RewardColorOfLv;
	public GameObject[] m_FXReward;
	
	public GameObject  m_OPenButtn;
	public GameObject  m_NextStepButton;
	
	
	/// <summary>
	/// The three selectable reward pockets; each carries a TweenScale, an animation and a
	/// BoxCollider that the reward methods toggle.
	/// </summary>
	public UISprite[] m_sprRewardPockets;

	
	//reward
	public GameObject m_RewardExitButton;
	public GameObject m_RewardOneMoreButton;
	public UILabel    m_uiChoiceMessge;
	public GameObject[] m_FxRewardFinal = null;
	
	private int       iDelayAdsTime = 3;
	public GameObject m_FXBgBox = null;

	public GameObject m_RewardGoldTwice = null;
	public UILabel    m_ReardGoldText= null;
	public UILabel    m_StageClear = null;

	public UILabel    m_uiExp = null;
	public UILabel    m_uiTime = null;
	public UILabel    m_uiGold = null;
	public UILabel    m_uiNext = null;
	public UILabel    m_uiOpen = null;
	
	public UILabel    m_uiBossRaidTitle = null;
	public UILabel    m_uiGoOutTitle = null;
	#endregion

    /// <summary>
    /// Sound callback signature; Start adds the DungeonManager's sound handler, and the rest of the
    /// class calls Invoke with no null check, so that subscription must exist before any sound is
    /// played.
    /// </summary>
    public delegate void eIDDelegate(GameObject go, eID IneID);
    public eIDDelegate OnEventSound;

	/// <summary>
	/// Undoes every registration Start made, using the same event names and notification key, so
	/// the listener and notification center hold no reference to this destroyed component.
	/// </summary>
	void OnDestroy()
	{
		if (DHUIScene.DungeonManager != null)
		{
			OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		}

		LVEventListener.RemoveListener("GotoTown" , this);
		LVEventListener.RemoveListener("OnCancelToGoShop" , this);
		LVEventListener.RemoveListener("OnOneMore" , this);
		LVEventListener.RemoveListener("OnExitStageClearRewarBox" , this);
		LVEventListener.RemoveListener("OnTouchItem" , this);
		LVEventListener.RemoveListener("OnNextStep" , this);
		LVEventListener.RemoveListener("OnOpenBag" , this);

		DHNotificationCenter.instance.RemoveObserver(this, "OnSwitchWinLose");
		SingltonBase<DHGlobal>.Instance.OnDestoryCenter();
	}

	// Use this for initialization
	void Start () {
		
		
		#region===========================

        // Only subscribes when a DungeonManager exists; OnDestroy checks the same condition before
        // unsubscribing.
        if (DHUIScene.DungeonManager != null)
        {

            OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        }

		// These popups are null-checked because some scenes may leave them unassigned; later code
		// in OnSwitchWinLose uses them unchecked.
		if(m_LoseBossRaidPopUp != null)
			m_LoseBossRaidPopUp.SetActive(false);

		if(m_LosePopUp != null)
			m_LosePopUp.SetActive(false);
		
		if(m_WinPopUp != null)
			m_WinPopUp.SetActive(false);

		if(m_LosePopUp_GoOut != null)
			m_LosePopUp_GoOut.SetActive(false);

		if(m_GotoShopPopUp != null)
			m_GotoShopPopUp.SetActive(false);

		// Each name must match a method on this class and the strings in OnDestroy; the listener
		// reaches the handler by that name.
		LVEventListener.AddListener("GotoTown" , this);
		LVEventListener.AddListener("OnCancelToGoShop" , this);				
		LVEventListener.AddListener("OnOneMore" , this);
		LVEventListener.AddListener("OnExitStageClearRewarBox" , this);		
		LVEventListener.AddListener("OnTouchItem" , this);
		
		LVEventListener.AddListener("OnNextStep" , this);
		LVEventListener.AddListener("OnOpenBag" , this);		
		
		
		
		DHNotificationCenter.instance.AddObserver(this,OnSwitchWinLose, "OnSwitchWinLose");	
		
		// Unlike the popups above, these references are used unchecked and must be assigned in the
		// scene.
		m_CrackOfTimePopUp.SetActive(false);
		m_OPenButtn.SetActive(false);
		m_NextStepButton.SetActive(false);
		m_RewardGoldTwice.SetActive(false);
		m_objGamefinishReward.SetActive(false);
		// Fixed count of three matches the three reward-choice slots.
		for(int iNm =0 ; iNm < 3; iNm ++)
		{
			m_FxRewardFinal[iNm].SetActive(false);
		}
		m_FXBgBox.SetActive(false);
		
		m_DHInGameLoadText = m_objUImanager.GetComponent< DHInGameLoadText>();
		OnLanguage();
		// Counts stages entered; the counter persists across sessions under "stage_cnt" and is
		// incremented once per Start.
		int iCnt=TPlayerPrefs.GetInt("stage_cnt",0);
		iCnt++;
		TPlayerPrefs.SetInt("stage_cnt",iCnt);
		
		#endregion
	}
	
	
	/// <summary>
	/// Fills static labels from the localized text table; the next-step button reads EXIT in single
	/// boss raid mode because that path leaves for town rather than opening a reward box.
	/// </summary>
	void OnLanguage()
	{	
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			m_uiNext.text = m_DHInGameLoadText.GetList(eInGame.EXIT);			
		}
		else
		{
			m_uiNext.text = m_DHInGameLoadText.GetList(eInGame.NEXT);
		}
		m_uiOpen.text = m_DHInGameLoadText.GetList(eInGame.OPEN);
		
		m_uiExp.text = m_DHInGameLoadText.GetList(eInGame.CLEAR_EXP);
		m_uiTime.text = m_DHInGameLoadText.GetList(eInGame.CLEAR_TIME);
		m_uiGold.text = m_DHInGameLoadText.GetList(eInGame.MOUNT_GOLD);
		
		
		m_StageClear.text = m_DHInGameLoadText.GetList(eInGame.STAGE_CLEAR);
		m_ReardGoldText.text = m_DHInGameLoadText.GetList(eInGame.GOLD_REWARD);


		m_uiBossRaidTitle.text = m_DHInGameLoadText.GetList(eInGame.BOSSRAID_FAIL_TITLE);
		m_uiGoOutTitle.text = m_DHInGameLoadText.GetList(eInGame.STAGE_CLEAR_FAIL);
		
		
	}

	private eGameResult m_preGameResult  = eGameResult.WIN;
		
	
	void OnEnable()
	{
		
	}

	
	// Update is called once per frame
	void Update () {

		
	}
	
	/// <summary>
	/// Refreshes the gold label about once a second for 6.5 seconds (ticks at 0, 1, ... 6), so a
	/// later change to InGameTempGoldCoin, such as the doubling in OnGoldTwice, appears within a
	/// second.
	/// </summary>
	IEnumerator OnCheck()
	{
		
		float fTime = Time.time + 6.5f;
		while(Time.time - fTime < 0)
		{
			m_TotalGoldCoin.text = SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin.ToString();
		    yield return new WaitForSeconds(1f);
		}
   	}


	/// <summary>
	/// Builds one boss-raid reward from the BossRaidTable row for the stage: the reward type ("wp",
	/// "rg", "armor", "gem") picks the part and the grade ("B", "A", "S") picks a level window.
	/// Random.Range with ints excludes the max, so B gives 26 to 50 plus addLevel; with addLevel
	/// 100 that is 126 to 150. An unknown type or grade leaves the item null and only logs. Stage
	/// indexes of 0 or less fall back to row 1.
	/// </summary>
	void GetRewad(int BossStageIndex, int addLevel)
	{
		if(BossStageIndex <= 0)
		{
			BossStageIndex = 1;
			Debug.LogError("=BossStageIndex="+BossStageIndex);
		}
		
		string RewadType= DHGlobal.s_ScriptCSVPool.BossRaidTable[BossStageIndex].strReward;
		string rewardLv = DHGlobal.s_ScriptCSVPool.BossRaidTable[BossStageIndex].strRewardLv;
		PartsItem InPart = null;
		Debug.Log("RewadType:"+RewadType+"rewardLv:"+rewardLv);
		switch(RewadType)
		{
		case "wp":
			if(rewardLv == "B")
			{
				InPart = DHUtility.OnCreateBasicPartsItem(Random.Range(26+addLevel,51+addLevel),eParts.WEAPON,false);
				InPart.bNewOne = true;
			}
			else if(rewardLv == "A")
			{
				InPart = DHUtility.OnCreateBasicPartsItem(Random.Range(51+addLevel,76+addLevel),eParts.WEAPON,false);
				InPart.bNewOne = true;
			}
			else if(rewardLv == "S")
			{
				InPart = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.WEAPON,false);
				InPart.bNewOne = true;
			}
			break;
		case "rg":
			// Roll 0 to 99; values 51 to 99 give a ring and 0 to 50 give a necklace, so necklaces
			// are slightly more likely.
			int iRndInRing 	= Random.Range(0,100);
			if(rewardLv == "B")
			{			
				if(iRndInRing > 50)
				{
					InPart= DHUtility.OnCreateBasicPartsItem(Random.Range(26+addLevel,51+addLevel),eParts.RING,false);
				}
				else
				{
					InPart= DHUtility.OnCreateBasicPartsItem(Random.Range(26+addLevel,51+addLevel),eParts.NECKLARE,false);
				}
				InPart.bNewOne = true;
			}
			else if(rewardLv == "A")
			{
				if(iRndInRing > 50)
				{
					InPart= DHUtility.OnCreateBasicPartsItem(Random.Range(51+addLevel,76+addLevel),eParts.RING,false);
				}
				else
				{
					InPart= DHUtility.OnCreateBasicPartsItem(Random.Range(51+addLevel,76+addLevel),eParts.NECKLARE,false);
				}
				InPart.bNewOne = true;
			}
			else if(rewardLv == "S")
			{
				if(iRndInRing > 50)
				{
					InPart= DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.RING,false);
				}
				else
				{
					InPart= DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.NECKLARE,false);
				}
				InPart.bNewOne = true;
			}
			
			
			break;
		case "armor":
			if(rewardLv == "B")
			{
				// Integer 1 to 5 cast to eParts picks the armour piece at random.
				InPart= DHUtility.OnCreateBasicPartsItem(Random.Range(26+addLevel,51+addLevel),(eParts)Random.Range(1,6),false);
				InPart.bNewOne = true;
			}
			else if(rewardLv == "A")
			{
				InPart= DHUtility.OnCreateBasicPartsItem(Random.Range(51+addLevel,76+addLevel),(eParts)Random.Range(1,6),false);
				InPart.bNewOne = true;
			}
			else if(rewardLv == "S")
			{
				InPart= DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),(eParts)Random.Range(1,6),false);
				InPart.bNewOne = true;
			}
			break;
				
		case "gem":
			// Gem rewards always use the 76 to 99 window and also add 20 to the persisted "mygem"
			// count, whatever the grade.
			InPart= DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.GEM,false);
			InPart.bNewOne = true;
			int imygem=ObscuredPrefs.GetInt("mygem");
			imygem+=20;
			ObscuredPrefs.SetInt("mygem",imygem);
			break;
		}

		// Successful rewards join the shared fMountOfExpArr list that the win popup displays and
		// OnNextStep grants.
		if(InPart != null)
			SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(InPart);
		else
		{
			Debug.LogError("InPart:"+InPart);
		}
	}

	//explore
	void OnExploreModeReward(int addLevel, eParts			InPart, eItemClass		  InClase)
	{
		PartsItem		partInfo = null;
		Debug.Log("InPart>>>>>>>>>>>>"+InPart);
		switch(InPart)
		{
		case eParts.WEAPON:
			if(InClase == eItemClass.C)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(1+addLevel,51+addLevel),eParts.WEAPON,false);
			}
			else if(InClase == eItemClass.A)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(26+addLevel,76+addLevel),eParts.WEAPON,false);
			}
			else
			{
				
				// A raw roll of 76 or more resets "adven_cnt", which OnSwitchWinLose uses to
				// choose C, A or S. A roll of 80 with addLevel 600 gives level 680 and restarts
				// the streak at class C.
				int irnd = Random.Range(26,100);
				if(irnd >= 76)
				{
					TPlayerPrefs.SetInt("adven_cnt",0);
				}
	
				partInfo = DHUtility.OnCreateBasicPartsItem(addLevel+irnd,eParts.WEAPON,false);
			}
			partInfo.bNewOne = true;
			break;

		case eParts.HELMET:
			if(InClase == eItemClass.C)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(1+addLevel,51+addLevel),eParts.HELMET,false);
			}
			else if(InClase == eItemClass.A)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(26+addLevel,76+addLevel),eParts.HELMET,false);
			}
			else
			{
				int irnd = Random.Range(26,100);
				if(irnd >= 76)
				{
					TPlayerPrefs.SetInt("adven_cnt",0);
				}
				
				partInfo = DHUtility.OnCreateBasicPartsItem(addLevel+irnd,eParts.HELMET,false);
			}
			partInfo.bNewOne = true;
			break;
		case eParts.SHOULDER:
			if(InClase == eItemClass.C)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(1+addLevel,51+addLevel),eParts.SHOULDER,false);
			}
			else if(InClase == eItemClass.A)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(26+addLevel,76+addLevel),eParts.SHOULDER,false);
			}
			else
			{
				
				int irnd = Random.Range(26,100);
				if(irnd >= 76)
				{
					TPlayerPrefs.SetInt("adven_cnt",0);
				}
				
				partInfo = DHUtility.OnCreateBasicPartsItem(addLevel+irnd,eParts.SHOULDER,false);
			}
			partInfo.bNewOne = true;
			break;
		case eParts.ARMOR:
			if(InClase == eItemClass.C)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(1+addLevel,51+addLevel),eParts.ARMOR,false);
			}
			else if(InClase == eItemClass.A)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(26+addLevel,76+addLevel),eParts.ARMOR,false);
			}
			else
			{

				int irnd = Random.Range(26,100);
				if(irnd >= 76)
				{
					TPlayerPrefs.SetInt("adven_cnt",0);
				}
				
				partInfo = DHUtility.OnCreateBasicPartsItem(addLevel+irnd,eParts.ARMOR,false);
			}
			partInfo.bNewOne = true;
			break;

		case eParts.SHIELD:
			if(InClase == eItemClass.C)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(1+addLevel,51+addLevel),eParts.SHIELD,false);
			}
			else if(InClase == eItemClass.A)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(26+addLevel,76+addLevel),eParts.SHIELD,false);
			}
			else
			{
				int irnd = Random.Range(26,100);
				if(irnd >= 76)
				{
					TPlayerPrefs.SetInt("adven_cnt",0);
				}

				partInfo = DHUtility.OnCreateBasicPartsItem(addLevel+irnd,eParts.SHIELD,false);
				
			}
			partInfo.bNewOne = true;
			break;
		case eParts.FOOT:
			
			if(InClase == eItemClass.C)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(1+addLevel,51+addLevel),eParts.FOOT,false);
			}
			else if(InClase == eItemClass.A)
			{
				partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(26+addLevel,76+addLevel),eParts.FOOT,false);
			}
			else
			{
				int irnd = Random.Range(26,100);
				if(irnd >= 76)
				{
					TPlayerPrefs.SetInt("adven_cnt",0);
				}
				partInfo = DHUtility.OnCreateBasicPartsItem(addLevel+irnd,eParts.FOOT,false);
				
			}
			partInfo.bNewOne = true;
			break;
		case eParts.WING:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(0+addLevel,10+addLevel),eParts.WING,false);
			partInfo.bNewOne = true;
			break;
		// Class has no effect for necklaces and rings; all three branches fall through to the same
		// 0 to 74 window.
		case eParts.NECKLARE:
			if(InClase == eItemClass.C)
			{
			}
			else if(InClase == eItemClass.A)
			{
			}
			else
			{
			}
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(0+addLevel,75+addLevel),eParts.NECKLARE,false);
			partInfo.bNewOne = true;
			break;
		case eParts.RING:
			if(InClase == eItemClass.C)
			{
			}
			else if(InClase == eItemClass.A)
			{
			}
			else
			{
			}
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(0+addLevel,75+addLevel),eParts.RING,false);
			partInfo.bNewOne = true;
			break;
		case eParts.POTION:
			// Consumables are both added to the reward list and counted in a persisted stock key.
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(0+addLevel,75+addLevel),eParts.POTION,false);
			partInfo.bNewOne = true;
			int ih_poiont=TPlayerPrefs.GetInt("h_potion",0);
			ih_poiont++;
			TPlayerPrefs.SetInt("h_potion",ih_poiont);
			break;
		case eParts.STONE:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(0+addLevel,75+addLevel),eParts.STONE,false);
			partInfo.bNewOne = true;
			int istone=TPlayerPrefs.GetInt("mystone",0);
			istone++;
			TPlayerPrefs.SetInt("mystone",istone);
			break;
		case eParts.MANA:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(0+addLevel,75+addLevel),eParts.MANA,false);
			partInfo.bNewOne = true;
			int im_poiont=TPlayerPrefs.GetInt("m_potion",0);
			im_poiont++;
			TPlayerPrefs.SetInt("m_potion",im_poiont);
			break;
		default:
			Debug.LogError("=====================Critical error ===:"+InPart);
			break;
		}

		if(partInfo != null)
		{
			SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(partInfo);
		}
		else
		{
			Debug.LogError("InPart:"+InPart);	
		}
	}

	//OnSingleBossRaid
	void OnSingleBossRaid(int addLevel,	eParts			InPart)
	{
		PartsItem		partInfo = null;
		
		switch(InPart)
		{
		case eParts.WEAPON:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.WEAPON,false);
			partInfo.bNewOne = true;
			break;
			
		case eParts.HELMET:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.HELMET,false);
			partInfo.bNewOne = true;
			break;
		case eParts.SHOULDER:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.SHOULDER,false);
			partInfo.bNewOne = true;
			break;
		case eParts.ARMOR:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.ARMOR,false);
			partInfo.bNewOne = true;
			break;
			
		case eParts.SHIELD:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.SHIELD,false);
			partInfo.bNewOne = true;
			break;
		case eParts.FOOT:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.FOOT,false);
			partInfo.bNewOne = true;
			break;
		case eParts.NECKLARE:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.NECKLARE,false);
			partInfo.bNewOne = true;
			break;
		case eParts.RING:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.RING,false);
			partInfo.bNewOne = true;
			break;
		case eParts.POTION:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.POTION,false);
			partInfo.bNewOne = true;
			int ih_poiont=TPlayerPrefs.GetInt("h_potion",0);
			ih_poiont++;
			TPlayerPrefs.SetInt("h_potion",ih_poiont);
			break;
		case eParts.STONE:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.STONE,false);
			partInfo.bNewOne = true;
			int istone=TPlayerPrefs.GetInt("mystone",0);
			istone++;
			TPlayerPrefs.SetInt("mystone",istone);
			break;
		case eParts.MANA:
			partInfo = DHUtility.OnCreateBasicPartsItem(Random.Range(76+addLevel,100+addLevel),eParts.MANA,false);
			partInfo.bNewOne = true;
			int im_poiont=TPlayerPrefs.GetInt("m_potion",0);
			im_poiont++;
			TPlayerPrefs.SetInt("m_potion",im_poiont);
			break;
		default:
			Debug.LogError("=====================Critical error ===:"+InPart);
			break;
		}
		
		if(partInfo != null)
		{
			SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(partInfo);
		}
		else
		{
			Debug.LogError("InPart:"+InPart);	
		}
	}
	

	void OnOpenBag()
	{
		// Started by name so the reveal can run over several frames.
		StartCoroutine("OnOpenBagStart");
	}

	/// <summary>
	/// Reveals the normal-stage win pockets. The first pass activates up to five slots and colors
	/// their grade frames. After one frame, each active slot among the first five gets its FX,
	/// atlas, sprite and sound, 0.25 seconds apart. Slots from the count to four keep their prior
	/// state; the WIN branch hides all five first, so only filled slots are active. At the end the
	/// Open button gives way to Next and the gold-doubling button.
	/// </summary>
	IEnumerator OnOpenBagStart()
	{

		int ncount 	= SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count;
		
		if(ncount > 5)
			ncount = 5;

		//수량에 따라 켜주기
		for(int iNm = 0 ; iNm < ncount; iNm ++)
		{
			m_ObjPockets[iNm].gameObject.SetActive(true);
			m_ColorOfLv[iNm].spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].item_Grade,false);
		}
		
		yield return new WaitForEndOfFrame();
		// Iterates the full list but acts only on indexes below five whose slot is active.
		for(int iNm=0; iNm < SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count; iNm++)
		{
			if(iNm < 5 && m_ObjPockets[iNm].gameObject.activeSelf == true)
			{
				FXOpen[iNm].SetActive(true);
				m_ObjPockets[iNm].atlas = GetAtals((int)SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].InPart);
				m_ObjPockets[iNm].spriteName = SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].Item_Name;
				OnEventSound.Invoke(this.gameObject,eID.SND_STAGE_CLEAR);
				
				yield return new WaitForSeconds(0.25f);
			}
		}

		yield return new WaitForEndOfFrame();
		
		m_OPenButtn.SetActive(false);
		
		m_NextStepButton.SetActive(true);
		m_RewardGoldTwice.SetActive(true);
	}

	/// <summary>
	/// Records the best clear and grades the time. Progress is chapter*10+stage; chapter 2 stage 3
	/// gives 23, with chapter 0 treated as 1. Reaching further than "Reachchpter" overwrites
	/// best_second. Matching it keeps the smaller time. Time bands are 45 seconds or less for S
	/// (4), 46 to 75 for A (3), 76 to 135 for B (2), and over 135 for C (1). The current score is
	/// always written, and the max score is only raised.
	/// </summary>
	void OnShowClearLavel(int InTotalSecond)
	{

		//기록시간 갱신=======
		int iSum=1;
		int istage=TPlayerPrefs.GetInt("cur_stag_normal",0);
		
		int ichapter=TPlayerPrefs.GetInt("cur_chap_normal",0);
		
		if(ichapter <= 0)
			ichapter = 1;	
		iSum = ichapter * 10 + istage;
		
		
		int idx = TPlayerPrefs.GetInt("Reachchpter",0);

		//recode best times =========
		if(idx <= iSum)
		{
		
			if( idx < iSum)
			{
				TPlayerPrefs.SetInt("best_second",InTotalSecond);
				TPlayerPrefs.SetInt("Reachchpter",iSum);
			}
			else
			{
				TPlayerPrefs.SetInt("Reachchpter",iSum);
				
				if( TPlayerPrefs.GetInt("best_second",0) > InTotalSecond)
				{
					TPlayerPrefs.SetInt("best_second",InTotalSecond);
				}
			}
		}


		// Example: 60 seconds falls in the second band, shows score_a, stores 3 as current and
		// raises the max to 3 if it was lower.
		if(InTotalSecond <= 45)
		{
			m_LevelOfClear.spriteName = "score_s";
			TPlayerPrefs.SetInt("max_normal_score"+ichapter+"_"+istage,4);
			TPlayerPrefs.SetInt("curr_normal_score"+ichapter+"_"+istage,4);
		}
		else if(InTotalSecond <= 75 && InTotalSecond > 45)
		{
			m_LevelOfClear.spriteName = "score_a";
			if(TPlayerPrefs.GetInt("max_normal_score"+ichapter+"_"+istage,0) < 3)
			{
				TPlayerPrefs.SetInt("max_normal_score"+ichapter+"_"+istage,3);
			}
			TPlayerPrefs.SetInt("curr_normal_score"+ichapter+"_"+istage,3);
		}
		else if(InTotalSecond <= 135 && InTotalSecond > 75)
		{
			m_LevelOfClear.spriteName = "score_b";
			if(TPlayerPrefs.GetInt("max_normal_score"+ichapter+"_"+istage,0) < 2)
			{
				TPlayerPrefs.SetInt("max_normal_score"+ichapter+"_"+istage,2);
			}
			TPlayerPrefs.SetInt("curr_normal_score"+ichapter+"_"+istage,2);
		}
		else if(InTotalSecond > 135)
		{
			m_LevelOfClear.spriteName = "score_c";
			if(TPlayerPrefs.GetInt("max_normal_score"+ichapter+"_"+istage,0) < 1)
			{
				TPlayerPrefs.SetInt("max_normal_score"+ichapter+"_"+istage,1);
			}
			TPlayerPrefs.SetInt("curr_normal_score"+ichapter+"_"+istage,1);
		}
	}



	
	/// <summary>
	/// Doubles the in-game gold once, then pulses the label: scale rises from 1 to 1.2 over about
	/// half a second and falls back over the next half. The lerp factor grows by twice deltaTime,
	/// so it reaches 1 near the end of each phase.
	/// </summary>
	IEnumerator OnGoldTwice()
	{
		SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin = SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin * 2;
		m_TotalGoldCoin.text = SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin.ToString();
		
		float fTime = Time.time + 0.5f;

		
		float fScale = 1.0f;
		float ft = 0.0f;
		while(fTime - Time.time > 0 )
		{
			fScale = Mathf.Lerp(1, 1.2f,ft += Time.deltaTime * 2f);			
			m_TotalGoldCoin.transform.localScale = new Vector3(fScale,fScale,fScale);
			yield return new WaitForEndOfFrame();
		}
		
		fTime = Time.time + 0.5f;
		fScale = 1.2f;
		ft = 0.0f;
		while(fTime - Time.time > 0 )
		{
			fScale = Mathf.Lerp(1.2f, 1,ft += Time.deltaTime * 2f);
			
			m_TotalGoldCoin.transform.localScale = new Vector3(fScale,fScale,fScale);
			yield return new WaitForEndOfFrame();
		}

		
	}



 
	//noti
	void OnSwitchWinLose(object obj)
	{

        // The payload is unboxed as an int and then cast to the enum.
        eGameResult InEGameResult = (eGameResult)(int)obj;
		m_preGameResult = m_eGameResult;
		
		m_eGameResult=InEGameResult;
		OnAchievement();
		
		switch (m_eGameResult)
		{
		// Hides the doubling button so it can be pressed only once per showing, stops the label
		// animation, doubles the gold and starts DHGlobal's ad coroutine with argument 7.
		case eGameResult.REWARD_GOLD_TWICE:
			m_RewardGoldTwice.SetActive(false);
			m_ReardGoldText.animation.enabled = false;
			StartCoroutine("OnGoldTwice");
			StartCoroutine(SingltonBase<DHGlobal>.Instance.OnNetwork_Ads(7));
			break;

		case eGameResult.EXPLORE_MODE_WIN:
			Debug.Log("======================eGameResult.EXPLORE_MODE_WIN:========================");

			TPlayerPrefs.SetBool("ExplodeWorking",false);
			int InExpolore = TPlayerPrefs.GetInt("adven_cnt",0);
			// Clears leftover rewards so the list holds only this win's items.
			SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
			int iLevel = TPlayerPrefs.GetInt("ExploreLv",0);
			int iPreLv = TPlayerPrefs.GetInt("ExploreLv_Last",0);
			// Sends to the server when the explore level beats the last stored level, or ties it
			// with a shorter time than "ExClearTime".
			if(iPreLv < iLevel)
			{
				Debug.Log("신기록 서버에 남기다");
				StartCoroutine(SingltonBase<DHGlobal>.Instance.OnSendDataToServer(false));
			}
			else if(iPreLv == iLevel)
			{
				if(TPlayerPrefs.GetInt("ExClearTime",0) > DHGameTimer.GetTotalTime())
				{
					Debug.Log("시간 단축 기록 남기다");
					StartCoroutine(SingltonBase<DHGlobal>.Instance.OnSendDataToServer(false));
				}
			}
			
			// Level-to-bonus table: level 1 (or 0 or less, treated as 1) gives 500, 2 to 3 gives
			// 600, 4 to 6 gives 700, and so on up to 1400 from level 23. For example, level 8
			// gives 800.
			int iAddLv = 500;
			if(iLevel <= 0)
				iLevel = 1;
			
			if(iLevel >= 0 && iLevel <= 1)
			{
				iAddLv = 500;
			}
			else if(iLevel >= 2 && iLevel <= 3)
			{
				iAddLv = 600;
			}
			else if(iLevel >= 4 && iLevel <= 6)
			{
				iAddLv = 700;
			}
			else if(iLevel >= 7 && iLevel <= 9)
			{
				iAddLv = 800;
			}
			else if(iLevel >= 10 && iLevel <= 11)
			{
				iAddLv = 900;
			}
			else if(iLevel >= 12 && iLevel <= 13)
			{
				iAddLv = 1000;
			}
			else if(iLevel >= 14 && iLevel <= 16)
			{
				iAddLv = 1100;
			}
			else if(iLevel >= 17 && iLevel <= 19)
			{
				iAddLv = 1200;
			}
			else if(iLevel >= 20 && iLevel <= 22)
			{
				iAddLv = 1300;
			}
			else if(iLevel >= 23)
			{
				iAddLv = 1400;
			}
			// Wing level offset grows by 10 per explore level: level 3 gives 26, so the wing rolls
			// 26 to 35.
			int iWingLevel = 6 + (iLevel -1)*10;
			// The persisted explore streak picks the weapon and shield class: under 3 is C, 3 to 5
			// is A, 6 or more is S.
			if(InExpolore < 3)
			{
				OnExploreModeReward(iAddLv,eParts.WEAPON,eItemClass.C);
				OnExploreModeReward(iAddLv,eParts.SHIELD,eItemClass.C);
			}
			else if(InExpolore >= 3 && InExpolore < 6 )
			{
				OnExploreModeReward(iAddLv,eParts.WEAPON,eItemClass.A);
				OnExploreModeReward(iAddLv,eParts.SHIELD,eItemClass.A);
			}
			else if(InExpolore >= 6)
			{
				OnExploreModeReward(iAddLv,eParts.WEAPON,eItemClass.S);
				OnExploreModeReward(iAddLv,eParts.SHIELD,eItemClass.S);
			}
			// Roll 0 to 999; values above 500 give three consumables, and otherwise a wing plus
			// two consumables. Both paths yield five items after the weapon and shield, filling
			// the five pockets.
			int iRnd = Random.Range(0,1000);
			if(iRnd > 500)
			{
				for(int iNm =0 ; iNm < 3; iNm ++)
				{					
					eParts InPart = (eParts)Random.Range(9,12);
					OnSingleBossRaid(1,InPart);
				}
			}
			else
			{
				OnExploreModeReward(iWingLevel,eParts.WING,eItemClass.S);
				for(int iNm =0 ; iNm < 2; iNm ++)
				{					
					eParts InPart = (eParts)Random.Range(9,12);
					OnSingleBossRaid(1,InPart);
				}
				
			}
			OnEventSound.Invoke(this.gameObject,eID.SND_STAGE_CLEAR);
			m_LosePopUp.SetActive(false);
			m_LosePopUp_GoOut.SetActive(false);
			
			m_GotoShopPopUp.SetActive(false);	
			
			m_TimePlayed.text = DHGameTimer.GetMinute() + ":" + DHGameTimer.GetSecond();
			m_TotalExp.text = SingltonBase<DHGlobal>.Instance.InGameTempExp.ToString();
			
			
			// Explore wins fill the pockets directly, with no Open step, and show Next at once.
			int nExplorePocketCount = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count;
			
			OnEventSound.Invoke(this.gameObject,eID.SND_STAGE_CLEAR);
			
			
			for(int iNm =0 ; iNm < 5; iNm ++)
			{
				if(nExplorePocketCount > iNm)
				{
					m_ColorOfLv[iNm].spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].item_Grade,false);
					FXOpen[iNm].SetActive(true);
					m_ObjPockets[iNm].atlas = GetAtals((int)SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].InPart);
					m_ObjPockets[iNm].spriteName = SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].Item_Name;
				}
			}

			
			OnEventSound.Invoke(this.gameObject,eID.SND_STAGE_CLEAR);
			
			StartCoroutine("OnCheck");
			m_NextStepButton.SetActive(true);
			m_objGamefinishReward.SetActive(false);
			m_OPenButtn.SetActive(false);
			m_WinPopUp.SetActive(true);
			m_RewardGoldTwice.SetActive(true);
			DHStaminaTimer.SetBossRaidEnterTime();
			DHMissionManager.ClearExploreMode();
			break;
		case eGameResult.WIN:
			// Pet exploration only signals the portal to open and the UI manager to move there; no
			// result popup is shown.
			if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
			{
				DHNotificationCenter.instance.PostNotification("OnOpenBossRaidPortal",true);
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",eID.MOVE_TO_PORTAL);
			}
			else if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
			{
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
				// Boss stage 1 gives addLevel 1, and stages 2 to 10 give (stage-1)*100; any other
				// index keeps 1.
				int addLevel = 1;
				switch(SingltonBase<DHGlobal>.Instance.g_BossStageIndex)
				{
				case 1:
					addLevel = 1;
					break;
				case 2:
					addLevel = 100;
					break;
				case 3:
					addLevel = 200;
					break;
				case 4:
					addLevel = 300;
					break;
				case 5:
					addLevel = 400;
					break;
				case 6:
					addLevel = 500;
					break;
				case 7:
					addLevel = 600;
					break;
				case 8:
					addLevel = 700;
					break;
				case 9:
					addLevel = 800;
					break;
				case 10:
					addLevel = 900;
					break;
				}
				Debug.Log("addLevel>>>" +addLevel);
				eParts InPart = eParts.WEAPON ;
				// Two table rewards plus three consumables make up to five pocket items.
				for(int iNm =0 ; iNm < 2; iNm ++)
				{
					GetRewad(SingltonBase<DHGlobal>.Instance.g_BossStageIndex,addLevel);
				}
				
				for(int iNm =0 ; iNm < 3; iNm ++)
				{
					
					 InPart = (eParts)Random.Range(9,12);
					OnSingleBossRaid(addLevel,InPart);
				}
				OnEventSound.Invoke(this.gameObject,eID.SND_STAGE_CLEAR);
				m_LosePopUp.SetActive(false);
				m_LosePopUp_GoOut.SetActive(false);
				
				m_GotoShopPopUp.SetActive(false);	
				
				
				
				m_TimePlayed.text = DHGameTimer.GetMinute() + ":" + DHGameTimer.GetSecond();
				int iTotalSecond = (int)DHGameTimer.GetMinute()*60+(int)DHGameTimer.GetSecond();
				m_TotalExp.text = SingltonBase<DHGlobal>.Instance.InGameTempExp.ToString();
				
				
				int nPocektCount = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count;
				
				OnEventSound.Invoke(this.gameObject,eID.SND_STAGE_CLEAR);
				
				
				for(int iNm =0 ; iNm < 5; iNm ++)
				{
					if(nPocektCount > iNm)
					{
						m_ColorOfLv[iNm].spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].item_Grade,false);
						FXOpen[iNm].SetActive(true);
						m_ObjPockets[iNm].atlas = GetAtals((int)SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].InPart);
						m_ObjPockets[iNm].spriteName = SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].Item_Name;
					}
				}
				
				OnEventSound.Invoke(this.gameObject,eID.SND_STAGE_CLEAR);
				
				StartCoroutine("OnCheck");
				m_NextStepButton.SetActive(true);
				m_objGamefinishReward.SetActive(false);
				m_OPenButtn.SetActive(false);
				m_WinPopUp.SetActive(true);
				m_RewardGoldTwice.SetActive(true);
				DHStaminaTimer.SetBossRaidEnterTime();
				DHMissionManager.ClearSingleBossMode();
			}
			else
			{
				// Normal stage path: grades the time, shows only the grade frames, and leaves item
				// images to OnOpenBag through the Open button.
				OnEventSound.Invoke(this.gameObject,eID.SND_STAGE_CLEAR);
				m_LosePopUp.SetActive(false);
				m_WinPopUp.SetActive(true);
				m_GotoShopPopUp.SetActive(false);
				
				m_TimePlayed.text = DHGameTimer.GetMinute() + " : " + DHGameTimer.GetSecond();
				int iTotalSecond = (int)DHGameTimer.GetMinute()*60+(int)DHGameTimer.GetSecond();
				m_TotalExp.text = SingltonBase<DHGlobal>.Instance.InGameTempExp.ToString();
				m_TotalGoldCoin.text = SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin.ToString();
				
				OnShowClearLavel(iTotalSecond);
				
				//make for ObjPockets count
				for(int iNm =0 ; iNm < 5; iNm ++)
				{
					m_ObjPockets[iNm].gameObject.SetActive(false);
				}
				
				
				int nPocektCount = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count;
				
				for(int iNm =0 ; iNm < 5; iNm ++)
				{
					if(nPocektCount > iNm)
					{
						m_ObjPockets[iNm].gameObject.SetActive(true);
						m_ColorOfLv[iNm].spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].item_Grade,false);
					}
				}
				
				
				StartCoroutine("OnCheck");
				m_NextStepButton.SetActive(false);
				m_objGamefinishReward.SetActive(false);
				m_OPenButtn.SetActive(true);
				// A clear resets the consecutive-death counter that LOSE increments.
				TPlayerPrefs.SetInt("PlayerDie",0);
				DHMissionManager.ChapterClearCheck();
				DHMissionManager.WorldModeClearCount();
				// Opens the stage DHGameLevelInfo named when this one was loaded.
				TPlayerPrefs.SetBool(SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName, true);
				StartCoroutine(SingltonBase<DHGlobal>.Instance.IECheckBlackList());
			}

			break;
		case eGameResult.LOSE:
			// Boss raid and pet exploration failures show a fixed fail popup; other modes track
			// deaths and offer revival.
			if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID ||
			   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
			{
				m_LoseBossRaidPopUp.SetActive(true);			
				m_LoseBossRaidPopUp.GetComponent<DHGameFinishReward>().OnShowPopupText(	m_DHInGameLoadText.GetList(eInGame.BOSSRAID_FAIL_TITLE),															     
				                                                                        m_DHInGameLoadText.GetList(eInGame.EXIT),															     
				                                                                        m_DHInGameLoadText.GetList(eInGame.FAIL_TO_TRY) );

			}
			else
			{
				TPlayerPrefs.SetBool("Fail",true);

				int PlayerDie = TPlayerPrefs.GetInt("PlayerDie",0);		
				PlayerDie ++;
				TPlayerPrefs.SetInt("PlayerDie",PlayerDie);

				// Once "Revival" is set, the leave-only popup is shown instead of the revival
				// offer.
				if(TPlayerPrefs.GetBool("Revival",false))
				{

					m_LosePopUp_GoOut.SetActive(true);
				}
				else
				{
					m_LosePopUp.SetActive(true);
					m_LosePopUp.GetComponent<DHGameFailPopUp>().OnShowStageClearFail(m_DHInGameLoadText.GetList(eInGame.STAGE_CLEAR_FAIL),														  
					                                                                 m_DHInGameLoadText.GetList(eInGame.REVIVAL_REWARD_ADS),															 
					                                                                 m_DHInGameLoadText.GetList(eInGame.FAIL_CONTENT),															 
					                                                                 m_DHInGameLoadText.GetList(eInGame.GIVE_UP_BTN),															 
					                                                                 m_DHInGameLoadText.GetList(eInGame.REVAIL_BTN) );

				}

			}
			m_WinPopUp.SetActive(false);
			m_GotoShopPopUp.SetActive(false);		

			
			break;
		case eGameResult.CRACK_OF_TIME:
			m_CrackOfTimePopUp.SetActive(true);
			m_LosePopUp.SetActive(false);
			m_LosePopUp_GoOut.SetActive(false);
			m_WinPopUp.SetActive(false);
			m_GotoShopPopUp.SetActive(false);			
			
		
			// Builds the crack-of-time summary by appending play time and kill count to localized
			// prefixes.
			m_CrackOfTimePopUp.GetComponent<DHCrackOfTimeResult>().OnShowCrackPopUpMsg(	m_DHInGameLoadText.GetList(eInGame.TITLE),															     
			                                                                            m_DHInGameLoadText.GetList(eInGame.PLAY_TIME) + DHGameTimer.GetMinute()+":"+ DHGameTimer.GetSecond(),												    
			                                                                            m_DHInGameLoadText.GetList(eInGame.MONSTER_KILL_COUNT) + SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill,															    
			                                                                            m_DHInGameLoadText.GetList(eInGame.OK) );
			break;
			
		case eGameResult.REVIVAL:
			
			m_LosePopUp.SetActive(false);
			m_LosePopUp_GoOut.SetActive(false);
			m_WinPopUp.SetActive(false);
			
			m_GotoShopPopUp.SetActive(false);
			break;
		case eGameResult.GOTO_SHOP_POPUP:
			
			m_LosePopUp.SetActive(false);
			m_LosePopUp_GoOut.SetActive(false);
			m_WinPopUp.SetActive(false);
			m_GotoShopPopUp.SetActive(true);
			m_GotoShopPopUp.GetComponent<DHIngameNeedShop>().OnShowMessage(						 m_DHInGameLoadText.GetList(eInGame.TITLE),															 
			                                                               m_DHInGameLoadText.GetList(eInGame.YOU_NEED_GEM_GO_SHOP),															 
			                                                               m_DHInGameLoadText.GetList(eInGame.OK));
			break;
		}
	}

	/// <summary>
	/// Grants at most the first five listed items to the player and clears the list. Boss raid and
	/// pet modes then go to the portal, refresh achievements and run the ad check toward town.
	/// Other modes start the pick-one reward box instead.
	/// </summary>
	void OnNextStep()
	{
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID ||
		   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
		{
			int ncount = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count;
			
			if(ncount > 5)
				ncount = 5;

			for(int iCount = 0 ; iCount < ncount; iCount++)
			{
				DHUtilityItem.AddItemToPlayer(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iCount]);
			}
			
			SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();

			
			m_WinPopUp.SetActive(false);
			m_OPenButtn.SetActive(false);
			m_NextStepButton.SetActive(false);
			DHNotificationCenter.instance.PostNotification("OnOpenBossRaidPortal",true);
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",eID.MOVE_TO_PORTAL);
		
		

			OnAchievement();
			StartCoroutine("OnAdsCheck");


		}
		else
		{
			int ncount = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count;
			
			if(ncount > 5)
				ncount = 5;
			
			for(int iCount = 0 ; iCount < ncount; iCount++)
			{
				DHUtilityItem.AddItemToPlayer(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iCount]);
			}
			
			SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
			
			// Roll 0 to 29 decides which of the three temp items gets GetCurrentItemLevel(true):
			// above 20 the first, 11 to 20 the second, otherwise the third. For example, 25 puts
			// it first.
			int iRnd = Random.Range(0,30);
			
			if(iRnd > 20)
			{
				DHUtilityItem.TempAddItemToPlayer( DHUtilityItem.GetEquipItem(0,8),
				                                  DHUtilityItem.GetCurrentItemLevel(true));
				
				DHUtilityItem.TempAddItemToPlayer( DHUtilityItem.GetEquipItem(0,8),
				                                  DHUtilityItem.GetCurrentItemLevel(false));
				
				DHUtilityItem.TempAddItemToPlayer( DHUtilityItem.GetEquipItem(0,8),
				                                  DHUtilityItem.GetCurrentItemLevel(false));
			}
			else if(iRnd > 10)
			{
				DHUtilityItem.TempAddItemToPlayer( DHUtilityItem.GetEquipItem(0,8),
				                                  DHUtilityItem.GetCurrentItemLevel(false));
				
				DHUtilityItem.TempAddItemToPlayer( DHUtilityItem.GetEquipItem(0,8),
				                                  DHUtilityItem.GetCurrentItemLevel(true));
				
				DHUtilityItem.TempAddItemToPlayer( DHUtilityItem.GetEquipItem(0,8),
				                                  DHUtilityItem.GetCurrentItemLevel(false));
			}
			else
			{
				DHUtilityItem.TempAddItemToPlayer( DHUtilityItem.GetEquipItem(0,8),
				                                  DHUtilityItem.GetCurrentItemLevel(false));
				
				DHUtilityItem.TempAddItemToPlayer( DHUtilityItem.GetEquipItem(0,8),
				                                  DHUtilityItem.GetCurrentItemLevel(false));
				
				DHUtilityItem.TempAddItemToPlayer( DHUtilityItem.GetEquipItem(0,8),
				                                  DHUtilityItem.GetCurrentItemLevel(true));
			}
			
			
			// OnSelectedReward reads entries 0 to 2 of fMountOfExpArr after the clear above, so
			// the list must hold three items by the time a pocket is touched.
			for(int iNm=0; iNm<3; iNm++)
				m_sprxQMark[iNm].enabled = true;
			
			
			
			m_WinPopUp.SetActive(false);
			m_OPenButtn.SetActive(false);
			m_NextStepButton.SetActive(false);
			m_objGamefinishReward.SetActive(true);
			
			m_objGamefinishReward.GetComponent<DHGameFinishReward>().OnShowPopupText(	m_DHInGameLoadText.GetList(eInGame.STAGE_REWARD),															     
			                                                                         	m_DHInGameLoadText.GetList(eInGame.EXIT),															     
			                                                                         	m_DHInGameLoadText.GetList(eInGame.ONCE_MORE) );
			
			RewardInitilize();
		}
	}

	/// <summary>
	/// The argument is the touched slot's index as text, "0" to "2"; int.Parse throws on anything
	/// else.
	/// </summary>
	void OnTouchItem(string strNum)
	{
		StartCoroutine("OnSelectedReward",strNum);
	}
	
	
	#region==========NEW REWARDS
	/// <summary>
	/// Reveals the chosen pocket first with its FX and sound. After 0.3 seconds it reveals the
	/// other two at 0.2-second intervals without FX. It then adds the chosen item to the matching
	/// part list of acquired slot 0 and plays a final tween with FX before RewardEnd closes the
	/// box.
	/// </summary>
	IEnumerator OnSelectedReward(string InNumber)
	{
		m_FXBgBox.SetActive(true);
		for(int iIdx =0; iIdx < 3; iIdx++)
		{
			m_sprxQMark[iIdx].enabled = false;
			m_sprRewardPockets[iIdx].animation.enabled = false;
			// Sets a slower reveal tween here; the closing loop later sets it back to 0.2 seconds.
			m_sprRewardPockets[iIdx].gameObject.GetComponent<TweenScale>().duration = 0.4f;
			
		}
		
		int iNm = int.Parse(InNumber); 
		
		yield return new WaitForEndOfFrame();
		
		m_RewardColorOfLv[iNm].enabled = true;
		m_sprRewardPockets[iNm].atlas = GetAtals((int)SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].InPart);
		m_sprRewardPockets[iNm].spriteName = SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].Item_Name;
		m_sprRewardPockets[iNm].gameObject.GetComponent<TweenScale>().ResetToBeginning();
		m_sprRewardPockets[iNm].gameObject.GetComponent<TweenScale>().enabled = true;
		m_RewardColorOfLv[iNm].spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].item_Grade,false);
		OnEventSound.Invoke(this.gameObject,eID.SND_STAGE_CLEAR);
		
		m_FXReward[iNm].SetActive(true);
		
		yield return new WaitForSeconds(0.3f);
		OnEventSound.Invoke(this.gameObject,eID.GET_ITEM_INGAME);
		
		for(int nm=0; nm < 3; nm ++)
		{
			if(nm != iNm)
			{
				m_sprRewardPockets[nm].atlas = GetAtals((int)SingltonBase<DHGlobal>.Instance.fMountOfExpArr[nm].InPart);
				
				m_sprRewardPockets[nm].spriteName = SingltonBase<DHGlobal>.Instance.fMountOfExpArr[nm].Item_Name;
				m_RewardColorOfLv[nm].spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[nm].item_Grade,false);
				m_FXReward[nm].SetActive(false);
				
				m_sprRewardPockets[nm].gameObject.GetComponent<TweenScale>().ResetToBeginning();
				m_sprRewardPockets[nm].gameObject.GetComponent<TweenScale>().enabled = true;
				yield return new WaitForSeconds(0.2f);
				
				OnEventSound.Invoke(this.gameObject,eID.GET_ITEM_INGAME);
			}
		}
		
        // Parts without a case here, such as consumables, are shown but not added to any slot
        // list.
        switch (SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm].InPart)
        {
        case eParts.HELMET:
            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Helmet.Add(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm]);
            break;
        case eParts.SHOULDER:
            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Soulder.Add(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm]);
            break;
        case eParts.ARMOR:
            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Pants.Add(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm]);
            break;
        case eParts.SHIELD:
            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Shield.Add(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm]);
            break;

        case eParts.WEAPON:
            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_WP.Add(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm]);
            break;
        case eParts.RING:
            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Ring.Add(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm]);
            break;
        case eParts.NECKLARE:
            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Necklare.Add(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm]);
            break;
        case eParts.FOOT:
            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Foot.Add(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm]);
            break;
        case eParts.WING:
            SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Wing.Add(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[iNm]);
            break;
		}
		
		for(int ifin =0; ifin < 3; ifin ++)
		{
			m_sprRewardPockets[ifin].gameObject.GetComponent<TweenScale>().duration = 0.2f;
			
			m_sprRewardPockets[ifin].gameObject.GetComponent<TweenScale>().ResetToBeginning();
			m_sprRewardPockets[ifin].gameObject.GetComponent<TweenScale>().enabled = true;
			if(ifin == iNm)
			{
				m_FxRewardFinal[ifin].SetActive(true);
			}
		}
		
		yield return new WaitForSeconds(0.2f);
		
		RewardEnd();
	}
	
	
	/// <summary>
	/// Disables the pocket colliders so a second pick cannot start, then offers Exit and One More.
	/// </summary>
	void RewardEnd()
	{
		for(int iNm=0; iNm < 3; iNm ++)
		{
			m_sprRewardPockets[iNm].gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		
		m_RewardExitButton.SetActive(true);
		m_RewardOneMoreButton.SetActive(true);
		m_uiChoiceMessge.gameObject.SetActive(false);
		OnEventSound.Invoke(this.gameObject,eID.GET_ITEM_INGAME);
		m_FXBgBox.SetActive(false);
	}
	
	
	/// <summary>
	/// Resets the three pockets to closed C-grade frames with the "pocket" sprite, hides all FX,
	/// shows the choose-one message, and re-enables the idle animation and colliders so a pick can
	/// be made.
	/// </summary>
	void RewardInitilize()
	{
		
		for(int iNm=0; iNm < 3; iNm ++)
		{
			m_RewardColorOfLv[iNm].spriteName = DHReInforce.GetSprClassName(eItemClass.C,false);
			m_sprxQMark[iNm].enabled = true;
			m_sprRewardPockets[iNm].atlas = GetAtals(9);
			m_sprRewardPockets[iNm].spriteName = "pocket";
			m_FXReward[iNm].SetActive(false);
			m_FxRewardFinal[iNm].SetActive(false);
		}
		
		m_RewardExitButton.SetActive(false);
		m_RewardOneMoreButton.SetActive(false);
		
		m_uiChoiceMessge.gameObject.SetActive(true);
		m_uiChoiceMessge.text = m_DHInGameLoadText.GetList(eInGame.YOU_CAN_CHOICE_ONE);
		
		for(int iNm=0; iNm < 3; iNm ++)
		{
			m_sprRewardPockets[iNm].animation.enabled = true;
			m_sprRewardPockets[iNm].gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		
		OnEventSound.Invoke(this.gameObject,eID.SND_STAGE_CLEAR);
	}
	
	
	/// <summary>
	/// Rerolling needs more than 5 gems (6 or more) and costs 5. The three items are shuffled and
	/// the box is reset for another pick. Otherwise the shop popup opens, with literal backslash-n
	/// sequences turned into line breaks.
	/// </summary>
	void OnOneMore()
	{
		int iGemCount = ObscuredPrefs.GetInt("mygem");
		if(iGemCount > 5)
		{
			// Moves a random element to the end once per item. Add runs before RemoveAt, and
			// rndNum is below the original count, so the original slot is removed and the count is
			// unchanged.
			for(int iNm=SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count; iNm > 0; iNm --)
			{
				int rndNum = Random.Range(0,SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count);
				
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[rndNum]);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.RemoveAt(rndNum);
			}
			RewardInitilize();
			
			iGemCount -= 5;
			
			ObscuredPrefs.SetInt("mygem",iGemCount);
		}
		else
		{
			m_GotoShopPopUp.SetActive(true);
			
			m_GotoShopPopUp.GetComponent<DHIngameNeedShop>().OnShowMessage(			                                                               
			                                                               m_DHInGameLoadText.GetList(eInGame.TITLE),															   
			                                                               m_DHInGameLoadText.GetList(eInGame.YOU_NEED_GEM_GO_SHOP).Replace("\\n","\n"),															   
			                                                               m_DHInGameLoadText.GetList(eInGame.OK));
		}
	}
	
	#endregion============================
	
	
	/// <summary>
	/// Updates the stage score, then routes through the loader scene. Blacklisted players go to
	/// FraudScene, chapter 5 or 10 stage 9 goes to ModeClearScene, and everything else goes to the
	/// world map. The argument is only logged.
	/// </summary>
	void OnGotoWorldMap(int from)
	{
		Debug.Log("=========from ==="+ from);
		OnCalculateBestPoint();
		if (TPlayerPrefs.GetBool("black_list", false))
		{
			Application.LoadLevel("FraudScene");
		}
		else
		{
			int iv1 = TPlayerPrefs.GetInt("cur_chap_normal", 0);
			int iv2 = TPlayerPrefs.GetInt("cur_stag_normal", 0);
			if (iv1 == 5 && iv2 == 9)
			{
				// Loader pattern: remember the current target as previous, set the new target,
				// then load DHLoaderScene, which reads these static names.
				DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
				DHGlobal.m_LoadingSceneName = "ModeClearScene";
				Application.LoadLevel("DHLoaderScene");
			}
			else if (iv1 == 10 && iv2 == 9)
			{
				DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
				DHGlobal.m_LoadingSceneName = "ModeClearScene";
				Application.LoadLevel("DHLoaderScene");
			}
			else
			{
				DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
				DHGlobal.m_LoadingSceneName = "DHWorldMap";
				Application.LoadLevel("DHLoaderScene");
			}
		}
		StateGameToServer(true);
	}
	
	
	public void StateGameToServer(bool InStatus)
	{
		
		// Runs DHGlobal's store-to-server coroutine with argument 3 on this component.
		StartCoroutine(SingltonBase<DHGlobal>.Instance.OnLoginStoreDataToServer(3));
	}
	
	
	/// <summary>
	/// Leaves the reward box. It refreshes achievements, clears the reward list, restores HP and
	/// mana and increments "adscount". A stored value of 0 or less restarts at 1, and one above
	/// 999999 restarts at 2. Chapter 1 stages 0 and 1 skip ads and leave directly; every other
	/// stage runs the ad check.
	/// </summary>
	void OnExitStageClearRewarBox()
	{	
		OnAchievement();
		SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
		
		SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
		
		int iv1 = TPlayerPrefs.GetInt( "cur_chap_normal", 0);
		int iv2 = TPlayerPrefs.GetInt( "cur_stag_normal", 0);
		
		
		int iAdsCnt = TPlayerPrefs.GetInt("adscount", 0);
		if (iAdsCnt <= 0)
		{
			iAdsCnt = 0;
		}
		else if (iAdsCnt > 999999)
		{
			iAdsCnt = 1;
		}
		iAdsCnt++;
		TPlayerPrefs.SetInt("adscount", iAdsCnt);
		iAdsCnt = TPlayerPrefs.GetInt("adscount", 0);
		
		if(iv1 <= 1)
		{
			if(iv2 > 1)
			{
				StartCoroutine("OnAdsCheck");
			}
			else
			{
				OnNoAdsLine();
			}
		}
		else
		{
			StartCoroutine("OnAdsCheck");
		}
	}


	/// <summary>
	/// Same routing as OnGotoWorldMap but without the score update or server save.
	/// </summary>
	void OnNoAdsLine()
	{
		Debug.Log("TPlayerPrefs.GetBool(black_list) >>>"+TPlayerPrefs.GetBool("black_list", false));

		if (TPlayerPrefs.GetBool("black_list", false))
		{			
			Application.LoadLevel("FraudScene");
		}
		else
		{
			int iv1 = TPlayerPrefs.GetInt("cur_chap_normal", 0);
			int iv2 = TPlayerPrefs.GetInt("cur_stag_normal", 0);
			if (iv1 == 5 && iv2 == 9)
			{
				DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
				DHGlobal.m_LoadingSceneName = "ModeClearScene";

				Application.LoadLevel("DHLoaderScene");

			}
			else if (iv1 == 10 && iv2 == 9)
			{
				DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
				DHGlobal.m_LoadingSceneName = "ModeClearScene";
				Application.LoadLevel("DHLoaderScene");
			}
			else
			{
				Debug.Log("TPlayerPrefs.GetBool(black_list) >333>>");
				DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
				DHGlobal.m_LoadingSceneName = "DHWorldMap";
				Application.LoadLevel("DHLoaderScene");

			}

		}
	}
	/// <summary>
	/// Removes the banner and requests an interstitial unless "noadsok" is set. For Korean, AdMob
	/// is used only when "s3_iads" is above 0, and otherwise TnkAd. It then polls each frame for up
	/// to 2 seconds until an ad is shown. Next it waits a second, or one frame when ads are off.
	/// Boss raid and pet modes then save and load town, and other modes go to the world map.
	/// </summary>
	IEnumerator OnAdsCheck()
	{
		
		SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
		
		int iIndexAds = TPlayerPrefs.GetInt("s3_iads",0);
		bool m_bAds = false;
		
		float fTime = Time.time + 2.0f;
		if(!TPlayerPrefs.GetBool("noadsok", false))
		{
			if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
			{
				if(iIndexAds > 0)
				{
					SingltonBase<DHGlobal>.Instance.RequestInterstitial();
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.RequestInterstitial();
			}
		}
		
		while(fTime - Time.time > 0 && !m_bAds)
		{
			if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
			{
				if(!TPlayerPrefs.GetBool("noadsok", false))
				{
					if(iIndexAds > 0)
					{
						if(SingltonBase<DHGlobal>.Instance.OnIsLoading())
						{
							SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
							m_bAds = true;
						}
					}
					else
					{
						Debug.Log("tnk===");
						// Marked shown before the try, so the polling loop ends whether or not the
						// TnkAd calls throw.
						m_bAds = true;
						try
						{
							TnkAd.Plugin.Instance.prepareInterstitialAdForCPC();
							TnkAd.Plugin.Instance.showInterstitialAd();
						}
						catch
						{
							OnGotoWorldMap(0);
						}
					}
				}
			}
			else
			{
				if(!TPlayerPrefs.GetBool("noadsok", false))
				{
					if(SingltonBase<DHGlobal>.Instance.OnIsLoading())
					{
						SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
						m_bAds = true;
					}
				}
				else
				{
					

					m_bAds = true;
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		if(!TPlayerPrefs.GetBool("noadsok", false))
		{
			yield return new WaitForSeconds(1f);
		}
		else
		{
			yield return new WaitForEndOfFrame();
		}
		
		
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET || 
		   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			if (TPlayerPrefs.GetBool("black_list", false))
			{			
				Application.LoadLevel("FraudScene");
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.SaveDataAll();
				SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
				DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
				DHGlobal.m_LoadingSceneName = "DHTown_";
				Application.LoadLevel("DHLoaderScene");
			}
		}
		else
		{
			OnGotoWorldMap(1);
		}
		
	}
	
	/// <summary>
	/// Adds 1000 to the persisted "GPGStageScore" each call, with a stored value of 0 or less first
	/// taken as 0; 3000 becomes 4000. The local bestScore adds attack*1000, (defence/2)*1000,
	/// level*1000, that score and the equipped helmet's index.
	/// </summary>
	void OnCalculateBestPoint()
	{
		int playerLv = ObscuredPrefs.GetInt("p_lv_"+((int)DHGlobal.g_CurrentPlayerIndex));
		
		int sIndex = TPlayerPrefs.GetInt("GPGStageScore",0);
		if(sIndex <= 0)
			sIndex = 0;
		
		sIndex += 1000;
		TPlayerPrefs.SetInt("GPGStageScore", sIndex);
		
				
		int bestScore = (int)DHCharacterInfo.fAtk * 1000 + (int)(DHCharacterInfo.fDef/2) * 1000 + playerLv * 1000		+ sIndex;
		
		int imyhelmet = DHReInforce.GetIndexHelmet(TPlayerPrefs.GetString("W_HM_ItemName",string.Empty));
		bestScore += imyhelmet;
	}
	
	void OnExitGame()
	{
	}
	
	/// <summary>
	/// After closing the shop popup, a loss re-shows the lose popup by re-sending LOSE. That also
	/// records the shop state as the previous result.
	/// </summary>
	void OnCancelToGoShop()
	{
		m_GotoShopPopUp.SetActive(false);
		if(m_preGameResult == eGameResult.LOSE)
		{
			OnSwitchWinLose(eGameResult.LOSE);
		}
		else if(m_preGameResult == eGameResult.WIN)
		{
		}
	}

	/// <summary>
	/// Boss raids restart the stamina timer; both language branches run the same ad check.
	/// </summary>
	void GotoTown()
	{
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			DHStaminaTimer.SetBossRaidEnterTime();
		}
		
		if(Application.systemLanguage == SystemLanguage.Korean || 
		   SingltonBase<DHGlobal>.Instance.g_eLangugage  == eLangugage.HANGLE )	
		{
			StartCoroutine("OnAdsCheck");
		}
		else
		{
			StartCoroutine("OnAdsCheck");
		}
	}
	
	/// <summary>
	/// Plays the button sound, then uses the loader-scene pattern to open the named scene.
	/// </summary>
	void MoveScene(string SceneName)
	{
		OnEventSound.Invoke(this.gameObject,eID.BUTTON_PRESS);
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName;
		Application.LoadLevel("DHLoaderScene");
	}

	/// <summary>
	/// Stores the player level into achievements 0 and 3. If the current chapter and stage have a
	/// max score above 0, overall stage progress is (chapter-1)*9+stage for chapters 2 to 10, so
	/// chapter 3 stage 4 gives 22. Chapters 1 or below use the stage alone and also raise
	/// achievement 4 to stage*10. Progress raises achievements 1 and 2 only when it beats the
	/// stored value.
	/// </summary>
	void OnAchievement()
	{
		int playerIdx = (int)DHGlobal.g_CurrentPlayerIndex;
		ObscuredInt playerLv = ObscuredPrefs.GetInt("p_lv_"+playerIdx);
		
		TPlayerPrefs.SetInt("p_"+playerIdx+"_iachive_0", playerLv);
		TPlayerPrefs.SetInt("p_"+playerIdx+"_iachive_3", playerLv);
		
		int maxStage = 1;
		int maxStageNum = TPlayerPrefs.GetInt("cur_stag_normal",0);
		int maxChap = TPlayerPrefs.GetInt("cur_chap_normal",0);
		
		if(TPlayerPrefs.GetInt("max_normal_score"+maxChap+
		                       "_"+maxStageNum, 0) > 0)
		{
			int maxscore = 0;
			if(maxChap <= 1)
			{
				maxscore = 0;
				maxStage = maxscore + maxStageNum;
				if(maxStageNum*10 > TPlayerPrefs.GetInt("p_"+playerIdx+"_iachive_4", 0))
				{
					TPlayerPrefs.SetInt("p_"+playerIdx+"_iachive_4",maxStageNum*10);
				}
			}
			else if(maxChap == 2)
			{
				maxscore = 9;
				maxStage = maxscore + maxStageNum;
			}
			else if(maxChap == 3)
			{
				maxscore = 18;
				maxStage = maxscore + maxStageNum;
			}
			else if(maxChap == 4)
			{
				maxscore = 27;
				maxStage = maxscore + maxStageNum;
			}
			else if(maxChap == 5)
			{
				maxscore = 36;
				maxStage = maxscore + maxStageNum;
			}
			else if(maxChap == 6)
			{
				maxscore = 45;
				maxStage = maxscore + maxStageNum;
			}
			else if(maxChap == 7)
			{
				maxscore = 54;
				maxStage = maxscore + maxStageNum;
			}
			else if(maxChap == 8)
			{
				maxscore = 63;
				maxStage = maxscore + maxStageNum;
			}
			else if(maxChap == 9)
			{
				maxscore = 72;
				maxStage = maxscore + maxStageNum;
			}
			else if(maxChap == 10)
			{
				maxscore = 81;
				maxStage = maxscore + maxStageNum;
			}
			if(maxStage > TPlayerPrefs.GetInt("p_"+playerIdx+"_iachive_1", 0))
			{
				TPlayerPrefs.SetInt("p_"+playerIdx+"_iachive_1",maxStage);
				TPlayerPrefs.SetInt("p_"+playerIdx+"_iachive_2",maxStage);
			}
		}
		
		SingltonBase<DHGlobal>.Instance.UpdateAchievements();
	}
}
