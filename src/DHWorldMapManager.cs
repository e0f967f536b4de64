/*
 * Drives the single-player world map screen: it scrolls a panel between six chapter pages, opens a
 * start popup for a chosen stage, and launches that stage's scene or another menu scene. Button
 * presses arrive as named events registered in OnStart and removed in OnExitGameObject, and the
 * handlers report each press through OnSendMessageToEventProcess before acting. Pre-run choices
 * live in the DHGlobal singleton: mana and heal potions are reserved out of the saved stock, and
 * stat boosts are bought with gold. ResetGameReadyState hands both back when a run is cancelled or
 * the player leaves for the shop. Progress flags, stock and the entry key count come from player
 * prefs, and LateUpdate keeps the key recharge clock and Escape handling current.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

public class DHWorldMapManager : DHUIManagerBase, ISoundMessage
{
	public GameObject m_hardModeRing;
	public GameObject m_objWorldRankbtn;
	public GameObject m_NormalModeObject;
	public GameObject m_HardModeObject;
	/// <summary>
	/// Its activeSelf doubles as the flag for whether the three 500-gold boosts are paid. Shown
	/// means they are charged and refunded; hidden after OnReward means they are free.
	/// </summary>
	public GameObject m_objFreeRewardBth;
	public GameObject m_objNormalMode;
	/// <summary>
	/// Four labels filled in OnStart from fixed entries of the text table.
	/// </summary>
	public UILabel[] m_uilabelIcon;
	public GameObject m_TuturialRing;
	public GameObject m_ObjTutorial;
	public bool m_SuperPowerMode = false;
	public GameObject m_NORMALMODE_CHECK_BOX;
	public GameObject m_HARDMODE_CHECK_BOX;
	
	public GameObject m_objInvetory;
	public GameObject m_objItemShop;
	public GameObject m_objtown;
	public GameObject m_objSkill;

	public GameObject m_ShowNowPopUp;
	public GameObject m_pannel;
	public GameObject m_ObjLeftArrow;
	public GameObject m_objRightArrow;
	/// <summary>
	/// Stage start popup carrying the DHLoadSmallImage component. MoveStartPopUp opens it, and
	/// Exit_GamePopup closes it.
	/// </summary>
	public GameObject m_objMoveStartPopUp;
	/// <summary>
	/// Shared notice popup used for several prompts: out of stock, gold or keys; the full inventory
	/// notice; and the Escape pause prompt.
	/// </summary>
	public GameObject m_objGotoItemShopPopUp;
	public UISprite m_sprAtkCheck;
	public UISprite m_sprDefCheck;
	public UISprite m_sprExpCheck;
	public UISprite m_sprAutoCheck;
	public UILabel m_uiManaCount;
	public UILabel m_uiPotionCount;
	public UISprite m_sprNewOne;
	public UISprite m_sprNFreeItem;
	public UISprite m_sprNewSkillOpen;

	/// <summary>
	/// Horizontal panel offsets for the six chapter pages, 1400 units apart, selected by
	/// Chapter_Index. Index 2 scrolls the panel to x = -2800. Every path that moves the index
	/// clamps it to 0..5 before indexing.
	/// </summary>
	private int[] ChapterPosition = { 0, -1400, -2800, -4200, -5600, -7000 };
	/// <summary>
	/// Current page into ChapterPosition, shared by SetCurrentWorld, the arrow handlers and
	/// OnCheckMessageShow. The arrow visibility is kept in step with it.
	/// </summary>
	private int Chapter_Index = 0;
	/// <summary>
	/// Stage key chosen by MoveStartPopUp, such as "2_4", stored before any hard-mode renaming.
	/// OnJoinGame prefixes it with "DHChapter" to name the scene to load.
	/// </summary>
	private string m_tempStageName = null;

	public UILabel m_ManaPotion;
	public UILabel m_HealingPotion;
	public UILabel m_Diamond;
	public UILabel m_Gold;
	public UILabel m_StrongStone;
	public UILabel m_KeyEnterCount;
	public UILabel m_KeyLastTime;

	/// <summary>
	/// Text table for dialogue and popup strings, looked up by number through GetList. It is
	/// fetched from this same GameObject in OnStart, so the handlers that read it rely on OnStart
	/// having run.
	/// </summary>
	DHworldMapSaraLoadTxt		m_worldMapSaraLoadTxt = null;
	public UILabel m_uiSaraTalk;

	/// <summary>
	/// Undoes each registration made in OnStart, both the event names and the notification
	/// observer, when this manager's object goes away.
	/// </summary>
	protected override void OnExitGameObject()
	{
		LVEventListener.RemoveListener("GotoWorldRank", this);
		LVEventListener.RemoveListener("OnRewardAds_Button", this);
		LVEventListener.RemoveListener("GotoVillege", this);
		LVEventListener.RemoveListener("OnGotoShop", this);
		LVEventListener.RemoveListener("OnGotoInventory", this);
		LVEventListener.RemoveListener("MoveStartPopUp", this);
		LVEventListener.RemoveListener("OnLeftArrow", this);
		LVEventListener.RemoveListener("OnRightArrow", this);
		LVEventListener.RemoveListener("OnManaUp", this);
		LVEventListener.RemoveListener("OnPotionUp", this);
		LVEventListener.RemoveListener("OnJoinGame", this);
		LVEventListener.RemoveListener("Exit_GamePopup", this);
		LVEventListener.RemoveListener("OnAtkUp", this);
		LVEventListener.RemoveListener("OnDefUp", this);
		LVEventListener.RemoveListener("OnAutoSkill", this);
		LVEventListener.RemoveListener("OnExpx2", this);
		LVEventListener.RemoveListener("OnAutoSkill", this);
		LVEventListener.RemoveListener("OnExitPopUp", this);
		LVEventListener.RemoveListener("MoveToItemShop", this);
		LVEventListener.RemoveListener("CrackOfTimeLobby", this);
		LVEventListener.RemoveListener("GotoSkill", this);

		DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToUIManager");
	}

	/// <summary>
	/// Sound setup is skipped while DHGlobal reports the menu scene. The hard-mode toggles are
	/// restored here, before OnStart scrolls the map.
	/// </summary>
	protected override void OnAwake()
	{
		if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			OnCreateSound();
		}

		OnHardMode_OpenCheck();
	}

	protected override void OnStart()
	{
		// Each event name matches a handler of the same name in this class, and the list must stay
		// in step with the removals in OnExitGameObject.
		LVEventListener.AddListener("GotoWorldRank", this);
		LVEventListener.AddListener("OnRewardAds_Button", this);
		LVEventListener.AddListener("GotoVillege", this);
		LVEventListener.AddListener("OnGotoInventory", this);
		LVEventListener.AddListener("OnGotoShop", this);
		LVEventListener.AddListener("MoveStartPopUp", this);
		LVEventListener.AddListener("OnLeftArrow", this);
		LVEventListener.AddListener("OnRightArrow", this);
		LVEventListener.AddListener("OnManaUp", this);
		LVEventListener.AddListener("OnPotionUp", this);
		LVEventListener.AddListener("OnJoinGame", this);
		LVEventListener.AddListener("Exit_GamePopup", this);
		LVEventListener.AddListener("OnAtkUp", this);
		LVEventListener.AddListener("OnDefUp", this);
		LVEventListener.AddListener("OnExpx2", this);
		LVEventListener.AddListener("OnAutoSkill", this);
		LVEventListener.AddListener("OnExitPopUp", this);
		LVEventListener.AddListener("MoveToItemShop", this);
		LVEventListener.AddListener("CrackOfTimeLobby", this);
		LVEventListener.AddListener("GotoSkill", this);

		DHNotificationCenter.instance.AddObserver(this, OnMessageToUIManager, "OnMessageToUIManager");

		int ran = UnityEngine.Random.Range(0, 100);

		// Entering the map forces single-player mode, whatever mode the previous scene left in
		// DHGlobal.
		SingltonBase<DHGlobal>.Instance.g_bPHOTON_MULTIPLAY = false;
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;

		m_ShowNowPopUp.SetActive(false);

		// Starts on the first page; SetCurrentWorld below then moves to the page of the last stage
		// played.
		Chapter_Index = 0;
		Vector3 prepos = m_pannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_pannel.transform.position);
		Vector3 endpos = new Vector3(ChapterPosition[Chapter_Index], 0);
		// SpringPanel, from NGUI, animates the panel toward endpos at strength 5 instead of
		// jumping there.
		SpringPanel.Begin(m_pannel, endpos, 5f);
		m_objMoveStartPopUp.SetActive(false);
		m_objGotoItemShopPopUp.SetActive(false);
		m_tempStageName = "Chapter_1_1";

		m_hardModeRing.SetActive(false);

		// A fresh visit starts with nothing reserved and no boosts. The labels and check marks
		// below are drawn from these cleared values, so they show (0/5) and no ticks.
		SingltonBase<DHGlobal>.Instance.g_iHPotionCount = 0;
		SingltonBase<DHGlobal>.Instance.g_iManaCount = 0;
		SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up = false;
		SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up = false;
		SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 = false;
		SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking = false;

		m_uiManaCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iManaCount + "/5)";
		m_uiPotionCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iHPotionCount + "/5)";
		m_sprAtkCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up;
		m_sprDefCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up;
		m_sprExpCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckExpx2;
		m_sprAutoCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking;

		// Sara talk.
		m_worldMapSaraLoadTxt = GetComponent<DHworldMapSaraLoadTxt>();

		// Order matters. SetCurrentWorld picks the page from LastStage, and OnCheckMessageShow
		// later may pull it back to page 0 when hard mode has just opened.
		OnUpdateMyAsset();
		OnCheckNewItem();
		SetCurrentWorld();

		// Resumes the stamina and mission clocks that the scene-leaving handlers here pause.
		DHStaminaTimer.OnPauseTimer(false);
		DHMissionManager.OnMissionPauseTimer(false);

		UpdateEnterKey();

		m_ObjTutorial.SetActive(false);
		m_TuturialRing.SetActive(false);

		m_uilabelIcon[0].text = m_worldMapSaraLoadTxt.GetList(51);
		m_uilabelIcon[1].text = m_worldMapSaraLoadTxt.GetList(52);
		m_uilabelIcon[2].text = m_worldMapSaraLoadTxt.GetList(53);
		m_uilabelIcon[3].text = m_worldMapSaraLoadTxt.GetList(72);

		OnCheckTutorial();
		OnCheckMessageShow();
		OnNewFreeItem();

		// Clears the Escape-pause state so that the first Escape press on this screen opens the
		// pause prompt.
		SingltonBase<DHGlobal>.Instance.m_bGameExit = false;

		// A return from the inventory sends the save to the server. Any other origin except the
		// inventory and the town saves locally, so a return from the town does neither.
		if (DHGlobal.m_PrevLoadingSceneName == "DHInventoryScene")
		{
			OnSaveDataToServer();
		}

		if(DHGlobal.m_PrevLoadingSceneName != "DHInventoryScene" && DHGlobal.m_PrevLoadingSceneName != "DHTown_")
			SingltonBase<DHGlobal>.Instance.SaveDataAll();

		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
	
	}

	IEnumerator OnHideAds()
	{
		float fTime = Time.time + 2f;
		while (fTime - Time.time > 0)
		{
			SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
			yield return new WaitForSeconds(0.25f);
		}

		SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
	}



	bool GetCheck()
	{
		int sum = TPlayerPrefs.GetInt("Reachchpter_last", 0);
		int scroll = TPlayerPrefs.GetInt("best_second_last", 0);
		int sum2 = TPlayerPrefs.GetInt("Reachchpter", 0);
		int scroll2 = TPlayerPrefs.GetInt("best_second", 0);

		if (sum == sum2 && scroll >= scroll2)
		{
			return true;
		}
		else if (sum2 > sum)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Runs DHGlobal's server save as a coroutine on this component, so it only runs while this
	/// object is active.
	/// </summary>
	void OnSaveDataToServer()
	{
		StartCoroutine(SingltonBase<DHGlobal>.Instance.IESaveDataToServer());
	}

	/// <summary>
	/// Shows the free-item badge when any of the three free-reward delays (key, gold, gem) is zero
	/// or below. Shows the skill badge when DHSkill reports a newly opened skill.
	/// </summary>
	void OnNewFreeItem()
	{
		if (TPlayerPrefs.GetInt("Free_Key_DelayTime", 0) <= 0 ||
			TPlayerPrefs.GetInt("Free_Gold_DelayTime", 0) <= 0 ||
			TPlayerPrefs.GetInt("Free_Gem_DelayTime", 0) <= 0)
		{
			m_sprNFreeItem.enabled = true;
		}
		else
		{
			m_sprNFreeItem.enabled = false;
		}

		if (DHSkill.GetOpenSkillCheck() == true)
		{
			m_sprNewSkillOpen.enabled = true;
		}
		else
		{
			m_sprNewSkillOpen.enabled = false;
		}
	}

	/// <summary>
	/// Hard mode counts as unlocked when either its first-stage flag or the general open flag is
	/// set. Only then are both mode check boxes shown, with the toggles restored from the saved
	/// "hardmode" choice; until then both boxes stay hidden.
	/// </summary>
	void OnHardMode_OpenCheck()
	{
		if (TPlayerPrefs.GetBool("chap_hard_1_1", false) || TPlayerPrefs.GetBool("hardmode_open", false))
		{
			m_NORMALMODE_CHECK_BOX.SetActive(true);
			m_HARDMODE_CHECK_BOX.SetActive(true);


			if (TPlayerPrefs.GetBool("hardmode", false))
			{
				m_NormalModeObject.GetComponent<UIToggle>().value = false;
				m_HardModeObject.GetComponent<UIToggle>().value = true;
			}
			else
			{
				m_NormalModeObject.GetComponent<UIToggle>().value = true;
				m_HardModeObject.GetComponent<UIToggle>().value = false;
			}
		}
		else
		{
			m_NORMALMODE_CHECK_BOX.SetActive(false);
			m_HARDMODE_CHECK_BOX.SetActive(false);
		}

	}
	// MessageShow
	void OnCheckMessageShow()
	{
		// One-shot flag for newly opened hard mode: it shows the ring, scrolls the map back to
		// page 0 and clears the flag, so this happens once.
		if(TPlayerPrefs.GetBool("open_hmode", false))
		{
			Debug.Log("==============2222=========");

			m_hardModeRing.SetActive(true);
			Chapter_Index = 0;
			Vector3 prepos = m_pannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_pannel.transform.position);
			Vector3 endpos = new Vector3(ChapterPosition[Chapter_Index], 0);
			SpringPanel.Begin(m_pannel, endpos, 5f);
			TPlayerPrefs.SetBool("open_hmode", false);
		}


		// Runs only on the first map visit after a stage, because the flag is cleared at once, and
		// only after the world-map tutorial is finished. It picks one hint: the pet shop tip, a
		// level-up line after a win, or a hint shaped by the death count after a loss.
		if (TPlayerPrefs.GetBool("from_stage") == true)
		{
			TPlayerPrefs.SetBool("from_stage", false);
			if (TPlayerPrefs.GetBool("WorldMap_tutor", false))
			{

				// Player level is read from the obscured prefs key of the current character slot.
				ObscuredInt playerLevel = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

				int prev_die = TPlayerPrefs.GetInt("PlayerDie", 0);

				int hAmount = TPlayerPrefs.GetInt("hpotion_count", 0);
				int mAmount = TPlayerPrefs.GetInt("mpotion_count", 0);

				// The pet shop hint is shown once, the first time a stage ends at level 5 or
				// above. A starter bear is created then if the pet store is empty.
				if (TPlayerPrefs.GetBool("GotoPetshop", false) == false &&
					(int)playerLevel >= 5)
				{
					m_ObjTutorial.SetActive(true);
					m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_PETSHOP, 0);
					TPlayerPrefs.SetBool("GotoPetshop", true);
					if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count <= 0)
					{
						SingltonBase<DHGlobal>.Instance.CreateBasicBear();
					}

				}
				else if (!TPlayerPrefs.GetBool("Fail"))
				{
					// After a won stage, a level-up triggers a server save. Random.Range(0, 100)
					// gives 0..99, so rnd2 >= 50 shows the celebration half the time.
					if (TPlayerPrefs.GetBool("LvDone", false))
					{
						///////////////////////////////////////////////////////// server save
						StartCoroutine(SingltonBase<DHGlobal>.Instance.IESaveDataToServer());
					}

					int rnd2 = UnityEngine.Random.Range(0, 100);
					if (rnd2 >= 50 && TPlayerPrefs.GetBool("LvDone", false))
					{
						m_ObjTutorial.SetActive(true);
						m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.CELEBRATE_LEVEL_UP, 0);
					}

				}
				else
				{
					// Lost stage: the hint depends on PlayerDie. rnd > 50 holds for 51..99, which
					// is 49 draws in 100, so the first option of each pair is slightly less
					// likely.
					int rnd = UnityEngine.Random.Range(0, 100);
					m_ObjTutorial.SetActive(true);
					switch (prev_die)
					{
						case 0:
							if (rnd > 50)
							{
								m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_INVENTORY, 0);
							}
							else
							{
								m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_SKILL_SHOP, 0);
							}
							break;
						case 1:
						case 2:
							// With one or two deaths, the heal potion stock decides. None gives
							// TAKE_HEAL_POTION, 1 to 4 passes the count to GET_HEAL_POTION, and 5
							// or more falls back to the inventory or skill shop hint.
							if (hAmount <= 0)
							{
								m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.TAKE_HEAL_POTION, 0);
							}
							else if (hAmount > 0 && hAmount < 5)
							{
								m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GET_HEAL_POTION, hAmount);
							}
							else
							{
								if (rnd > 50)
								{
									m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_INVENTORY, 0);
								}
								else
								{
									m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_SKILL_SHOP, 0);
								}
							}
							break;
						case 3:
							if (rnd > 50)
							{
								m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_ITEMSHOP, 0);
							}
							else
							{
								m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_PREVSTAGE, 0);
							}
							break;
						case 4:
							if (rnd > 50)
							{
								m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_PREVSTAGE, 0);
							}
							else
							{
								m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GET_FREE_ITEM, 0);
							}
							break;
						// Any other death count, five or more or negative. With empty stock,
						// rndMini > 30 gives the potion hint 69 times in 100. With full stock, a
						// fresh draw splits 0-29 inventory, 30-59 skill shop and 60-99 previous
						// stage.
						default:
							int rndMini = UnityEngine.Random.Range(0, 100);
							if (hAmount <= 0)
							{
								if (rndMini > 30)
								{
									m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.TAKE_HEAL_POTION, 0);
								}
								else
								{
									m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_PREVSTAGE, 0);
								}
							}
							else if (hAmount > 0 && hAmount < 5)
							{
								m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GET_HEAL_POTION, hAmount);
							}
							else
							{
								rndMini = UnityEngine.Random.Range(0, 100);
								if (rndMini >= 0 && rndMini < 30)
								{
									m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_INVENTORY, 0);
								}
								else if (rndMini >= 30 && rndMini < 60)
								{
									m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_SKILL_SHOP, 0);
								}
								else if (rndMini >= 60 && rndMini < 100)
								{
									m_ObjTutorial.GetComponent<DHTutorial_Worldmap>().OnShowMessage(eWorldMapSara.GOTO_PREVSTAGE, 0);
								}
							}
							break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Until the world-map tutorial is done, the five navigation buttons stay hidden. Once stage
	/// 1_1 has a score above zero, the tutorial object also opens and the chapter-begin talk is
	/// posted; before that, only the buttons are hidden.
	/// </summary>
	void OnCheckTutorial()
	{
		if (TPlayerPrefs.GetBool("WorldMap_tutor", false) == false && TPlayerPrefs.GetInt("max_normal_score1_1", 0) <= 0)
		{
			m_objItemShop.SetActive(false);
			m_objtown.SetActive(false);
			m_objSkill.SetActive(false);
			m_objInvetory.SetActive(false);
			m_objWorldRankbtn.SetActive(false);
		}
		else if (TPlayerPrefs.GetBool("WorldMap_tutor", false) == false && TPlayerPrefs.GetInt("max_normal_score1_1", 0) > 0)
		{
			m_objInvetory.SetActive(false);
			m_objItemShop.SetActive(false);
			m_objtown.SetActive(false);
			m_objSkill.SetActive(false);
			m_objWorldRankbtn.SetActive(false);

			m_ObjTutorial.SetActive(true);
			DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.STAGE_BOSS_CHAP_BEGIN);




		}
	}

	/// <summary>
	/// Reveals the inventory button and starts OnRing by its name.
	/// </summary>
	public void OnTutorialRing()
	{
		m_objInvetory.SetActive(true);
		StartCoroutine("OnRing");
	}

	/// <summary>
	/// Sets the ring active once a second until three seconds have passed, so about three passes.
	/// It never deactivates the ring itself.
	/// </summary>
	IEnumerator OnRing()
	{
		var fTime = Time.time + 3;
		while (fTime - Time.time > 0)
		{
			m_TuturialRing.SetActive(true);
			yield return new WaitForSeconds(1.0f);
		}
	}

	/// <summary>
	/// Picks the page from the last stage played. Stages 1 to 8 of a chapter keep that chapter's
	/// page; stage 9 moves to the next page only if that chapter's first stage is unlocked in the
	/// current mode. Example: LastStage "DHChapter2_9" in normal mode with chap_normal_3_1 set
	/// gives index 2 and panel x -2800; without the flag it gives index 1. An empty or unlisted
	/// value leaves the index as the caller set it.
	/// </summary>
	void SetCurrentWorld()
	{
		string stage = TPlayerPrefs.GetString("LastStage", string.Empty);

		switch (stage)
		{
			case "DHChapter1_1":
			case "DHChapter1_2":
			case "DHChapter1_3":
			case "DHChapter1_4":
			case "DHChapter1_5":
			case "DHChapter1_6":
			case "DHChapter1_7":
			case "DHChapter1_8":
				Chapter_Index = 0;
				break;
			case "DHChapter1_9":
				if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
				{
					if (TPlayerPrefs.GetBool("chap_hard_2_1", false))
					{
						Chapter_Index = 1;
					}
					else
					{
						Chapter_Index = 0;
					}
				}
				else
				{
					if (TPlayerPrefs.GetBool("chap_normal_2_1", false))
					{
						Chapter_Index = 1;
					}
					else
					{
						Chapter_Index = 0;
					}
				}
				break;
			case "DHChapter2_1":
			case "DHChapter2_2":
			case "DHChapter2_3":
			case "DHChapter2_4":
			case "DHChapter2_5":
			case "DHChapter2_6":
			case "DHChapter2_7":
			case "DHChapter2_8":
				Chapter_Index = 1;
				break;
			case "DHChapter2_9":
				if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
				{
					if (TPlayerPrefs.GetBool("chap_hard_3_1", false))
					{
						Chapter_Index = 2;
					}
					else
					{
						Chapter_Index = 1;
					}
				}
				else
				{
					if (TPlayerPrefs.GetBool("chap_normal_3_1", false))
					{
						Chapter_Index = 2;
					}
					else
					{
						Chapter_Index = 1;
					}
				}
				break;
			case "DHChapter3_1":
			case "DHChapter3_2":
			case "DHChapter3_3":
			case "DHChapter3_4":
			case "DHChapter3_5":
			case "DHChapter3_6":
			case "DHChapter3_7":
			case "DHChapter3_8":
				Chapter_Index = 2;
				break;
			case "DHChapter3_9":
				if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
				{
					if (TPlayerPrefs.GetBool("chap_hard_4_1", false))
					{
						Chapter_Index = 3;
					}
					else
					{
						Chapter_Index = 2;
					}
				}
				else
				{
					if (TPlayerPrefs.GetBool("chap_normal_4_1", false))
					{
						Chapter_Index = 3;
					}
					else
					{
						Chapter_Index = 2;
					}
				}
				break;
			case "DHChapter4_1":
			case "DHChapter4_2":
			case "DHChapter4_3":
			case "DHChapter4_4":
			case "DHChapter4_5":
			case "DHChapter4_6":
			case "DHChapter4_7":
			case "DHChapter4_8":
				Chapter_Index = 3;
				break;
			case "DHChapter4_9":
				if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
				{
					if (TPlayerPrefs.GetBool("chap_hard_5_1", false))
					{
						Chapter_Index = 4;
					}
					else
					{
						Chapter_Index = 3;
					}
				}
				else
				{
					if (TPlayerPrefs.GetBool("chap_normal_5_1", false))
					{
						Chapter_Index = 4;
					}
					else
					{
						Chapter_Index = 3;
					}
				}
				break;
			// Every chapter 5 stage, 5_9 included, keeps page 4.
			case "DHChapter5_1":
			case "DHChapter5_2":
			case "DHChapter5_3":
			case "DHChapter5_4":
			case "DHChapter5_5":
			case "DHChapter5_6":
			case "DHChapter5_7":
			case "DHChapter5_8":
			case "DHChapter5_9":
				Chapter_Index = 4;
				break;
			case "DHChapter6_1":
			case "DHChapter6_2":
			case "DHChapter6_3":
			case "DHChapter6_4":
			case "DHChapter6_5":
			case "DHChapter6_6":
			case "DHChapter6_7":
			case "DHChapter6_8":
				Chapter_Index = 0;
				break;
			case "DHChapter6_9":
				if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
				{
					if (TPlayerPrefs.GetBool("chap_hard_6_1", false))
					{
						Chapter_Index = 0;
					}
					else
					{
						Chapter_Index = 1;
					}
				}
				else
				{
					if (TPlayerPrefs.GetBool("chap_normal_6_1", false))
					{
						Chapter_Index = 0;
					}
					else
					{
						Chapter_Index = 1;
					}
				}
				break;
		}

		// Clamps the index to 0..5 and shows only the arrows that can still move: no left arrow on
		// page 0 and no right arrow on page 5.
		if (Chapter_Index <= 0)
		{
			m_ObjLeftArrow.SetActive(false);
			m_objRightArrow.SetActive(true);
			Chapter_Index = 0;
		}
		else if (Chapter_Index > 0 && Chapter_Index < 5)
		{
			m_ObjLeftArrow.SetActive(true);
			m_objRightArrow.SetActive(true);
		}
		if (Chapter_Index >= 5)
		{
			m_ObjLeftArrow.SetActive(true);
			m_objRightArrow.SetActive(false);
			Chapter_Index = 5;
		}

		Vector3 prepos = m_pannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_pannel.transform.position);
		Vector3 endpos = new Vector3(ChapterPosition[Chapter_Index], 0);
		SpringPanel.Begin(m_pannel, endpos, 5f);
	}

	/// <summary>
	/// Moves one page left unless the touch lock is set. The right arrow is always brought back
	/// because the page has left the last one, and reaching page 0 hides the left arrow.
	/// </summary>
	void OnLeftArrow()
	{
		if (m_bNoTouchScreen)
			return;

		OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
		Chapter_Index--;
		if (!m_objRightArrow.activeSelf)
		{
			m_objRightArrow.SetActive(true);
		}

		if (Chapter_Index <= 0)
		{
			m_ObjLeftArrow.SetActive(false);
			m_objRightArrow.SetActive(true);
			Chapter_Index = 0;
		}
		Vector3 prepos = m_pannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_pannel.transform.position);
		Vector3 endpos = new Vector3(ChapterPosition[Chapter_Index], 0);
		SpringPanel.Begin(m_pannel, endpos, 5f);
	}

	/// <summary>
	/// Moves one page right unless the touch lock is set. The left arrow is brought back, and
	/// reaching page 5 hides the right arrow and pins the index there.
	/// </summary>
	void OnRightArrow()
	{
		if (m_bNoTouchScreen)
			return;

		OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
		Chapter_Index++;
		if (!m_ObjLeftArrow.activeSelf)
		{
			m_ObjLeftArrow.SetActive(true);
		}


		if (Chapter_Index >= 5)
		{
			m_ObjLeftArrow.SetActive(true);
			m_objRightArrow.SetActive(false);
			Chapter_Index = 5;
		}
		Vector3 prepos = m_pannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_pannel.transform.position);
		Vector3 endpos = new Vector3(ChapterPosition[Chapter_Index], 0);
		SpringPanel.Begin(m_pannel, endpos, 5f);
	}

	/// <summary>
	/// Handles notifications whose payload is an eID passed as an int. On resume from app pause the
	/// key label is refreshed, and when the helper finishes the tutorial object is hidden. Other
	/// IDs are ignored.
	/// </summary>
	void OnMessageToUIManager(System.Object obj)
	{
		eID msgID = (eID)(int)obj;

		switch (msgID)
		{
			case eID.APPLICATION__PUASE_FALSE:
				UpdateEnterKey();
				break;
			case eID.HELPER_FINISH:
				m_ObjTutorial.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// Wraps the event type with this GameObject as the player and posts it as PLAYER_NOTIFICATION.
	/// The button and arrow handlers call it before acting.
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player nb = new Noti_Player();
		nb.player = gameObject;
		nb.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", nb);
	}

	void Update()
	{
	}

	/// <summary>
	/// Ignored while a scene is loading or the touch lock is set. The short loader is loaded
	/// additively, so this scene stays loaded under it, and the previous name records the scene
	/// being loaded rather than the active level.
	/// </summary>
	void OnBackToLobby()
	{
		if (DHGlobal.g_bSceneLoading == true)
			return;

		if (m_bNoTouchScreen)
			return;

		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = "DHLobby";
		Application.LoadLevelAdditive("DHShortLoaderScene");
	}

	/// <summary>
	/// Pauses the stamina and mission timers, which OnStart resumes on return. It also records this
	/// level as the previous scene, which OnStart compares against on the way back.
	/// </summary>
	void GotoSkill()
	{
		if (m_bNoTouchScreen)
			return;

		DHStaminaTimer.OnPauseTimer(true);
		DHMissionManager.OnMissionPauseTimer(true);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		DHGlobal.m_PrevLoadingSceneName = Application.loadedLevelName;
		DHGlobal.m_LoadingSceneName = "SkillScene";
		Application.LoadLevel("DHLoaderScene");
	}

	/// <summary>
	/// Same as GotoSkill but targets the town and sets m_bJustBackOut. A return from "DHTown_"
	/// skips the local save in OnStart.
	/// </summary>
	void GotoVillege()
	{
		if (m_bNoTouchScreen)
			return;

		DHStaminaTimer.OnPauseTimer(true);
		DHMissionManager.OnMissionPauseTimer(true);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		DHGlobal.m_PrevLoadingSceneName = Application.loadedLevelName;
		DHGlobal.m_LoadingSceneName = "DHTown_";
		DHGlobal.m_bJustBackOut = true;
		Application.LoadLevel("DHLoaderScene");
	}

	/// <summary>
	/// Loads the shop through DHGlobal.gLoaderScene rather than loading the loader scene directly.
	/// </summary>
	void OnGotoShop()
	{
		if (m_bNoTouchScreen)
			return;

		DHStaminaTimer.OnPauseTimer(true);
		DHMissionManager.OnMissionPauseTimer(true);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		DHGlobal.m_PrevLoadingSceneName = Application.loadedLevelName;
		DHGlobal.m_LoadingSceneName = "DHItemShop";
		SingltonBase<DHGlobal>.Instance.gLoaderScene(DHGlobal.m_LoadingSceneName);
	}

	/// <summary>
	/// Unlike the other navigation handlers, this one has no touch-lock check and leaves the timers
	/// running.
	/// </summary>
	void GotoWorldRank()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		DHGlobal.m_PrevLoadingSceneName = Application.loadedLevelName;
		DHGlobal.m_LoadingSceneName = "DHRankScene";
		SingltonBase<DHGlobal>.Instance.gLoaderScene(DHGlobal.m_LoadingSceneName);
	}

	/// <summary>
	/// Records the world map as m_BackToSceneName alongside the previous scene name. A later return
	/// from "DHInventoryScene" makes OnStart run the server save.
	/// </summary>
	void OnGotoInventory()
	{
		if (m_bNoTouchScreen)
			return;

		DHStaminaTimer.OnPauseTimer(true);
		DHMissionManager.OnMissionPauseTimer(true);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		if (DHGlobal.m_LoadingSceneName == null)
			DHGlobal.m_LoadingSceneName = "DHWorldMap";
		DHGlobal.m_PrevLoadingSceneName = Application.loadedLevelName;
		DHGlobal.m_LoadingSceneName = "DHInventoryScene";
		DHGlobal.m_BackToSceneName = "DHWorldMap";
		SingltonBase<DHGlobal>.Instance.gLoaderScene(DHGlobal.m_LoadingSceneName);
	}

	/// <summary>
	/// Pauses only the stamina timer; the mission timer keeps running on this path.
	/// </summary>
	void CrackOfTimeLobby()
	{
		if (m_bNoTouchScreen)
			return;

		DHStaminaTimer.OnPauseTimer(true);
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		if (DHGlobal.m_LoadingSceneName == null)
			DHGlobal.m_LoadingSceneName = "DHWorldMap";
		DHGlobal.m_PrevLoadingSceneName = Application.loadedLevelName;
		DHGlobal.m_LoadingSceneName = "DHCrackOfTimeLobby";

		SingltonBase<DHGlobal>.Instance.gLoaderScene(DHGlobal.m_LoadingSceneName);
	}

	/// <summary>
	/// Each tap moves one mana potion from the saved stock "m_potion" into g_iManaCount, the amount
	/// reserved for the next run, up to 5. A tap at 5 hands all five back and resets the count to
	/// 0, so the count cycles. Example: stock 3 with 0 reserved becomes stock 2 with 1 reserved;
	/// stock 7 with 5 reserved becomes stock 12 with 0 reserved. With stock 0 and fewer than 5
	/// reserved, the shop popup opens.
	/// </summary>
	void OnManaUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int tempP = TPlayerPrefs.GetInt("m_potion", 0);

		if (SingltonBase<DHGlobal>.Instance.g_iManaCount == 5)
		{
			{
				SingltonBase<DHGlobal>.Instance.g_iManaCount = 0;
				#region Buy
				tempP += 5;
				#endregion
				TPlayerPrefs.SetInt("m_potion", tempP);
				m_uiManaCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iManaCount + "/5)";
				OnUpdateMyAsset();
				return;
			}
		}
		tempP = TPlayerPrefs.GetInt("m_potion", 0);
		if (tempP > 0)
		{
			SingltonBase<DHGlobal>.Instance.g_iManaCount += 1;
			tempP -= 1;
			TPlayerPrefs.SetInt("m_potion", tempP);

			if (SingltonBase<DHGlobal>.Instance.g_iManaCount > 5)
			{
				SingltonBase<DHGlobal>.Instance.g_iManaCount = 0;
				tempP += 1 + 5;
				TPlayerPrefs.SetInt("m_potion", tempP);
			}

			m_uiManaCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iManaCount + "/5)";
			OnUpdateMyAsset();
		}
		else if (tempP <= 0)
		{
			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_worldMapSaraLoadTxt.GetList(49).Replace("\\n", "\n"),
																				m_worldMapSaraLoadTxt.GetList(48),
																				m_worldMapSaraLoadTxt.GetList(47));
		}
	}

	/// <summary>
	/// Same cycle as OnManaUp for heal potions, using the stock "h_potion" and g_iHPotionCount,
	/// with its own popup text.
	/// </summary>
	void OnPotionUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int tempP = TPlayerPrefs.GetInt("h_potion", 0);
		if (SingltonBase<DHGlobal>.Instance.g_iHPotionCount == 5)
		{
			{
				SingltonBase<DHGlobal>.Instance.g_iHPotionCount = 0;
				#region Buy
				tempP += 5;
				#endregion
				TPlayerPrefs.SetInt("h_potion", tempP);
				m_uiPotionCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iHPotionCount + "/5)";
				OnUpdateMyAsset();
				return;
			}
		}

		tempP = TPlayerPrefs.GetInt("h_potion", 0);
		if (tempP > 0)
		{
			SingltonBase<DHGlobal>.Instance.g_iHPotionCount += 1;
			tempP -= 1;
			TPlayerPrefs.SetInt("h_potion", tempP);

			if (SingltonBase<DHGlobal>.Instance.g_iHPotionCount > 5)
			{
				SingltonBase<DHGlobal>.Instance.g_iHPotionCount = 0;
				tempP += 5 + 1;
				TPlayerPrefs.SetInt("h_potion", tempP);
			}
			m_uiPotionCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iHPotionCount + "/5)";
			OnUpdateMyAsset();
		}
		else if (tempP <= 0)
		{
			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_worldMapSaraLoadTxt.GetList(50).Replace("\\n", "\n"),
																				m_worldMapSaraLoadTxt.GetList(48),
																				m_worldMapSaraLoadTxt.GetList(47));
		}
	}

	/// <summary>
	/// Asks the ad system, through a notification, to start a rewarded ad tagged with the world map
	/// reward ID.
	/// </summary>
	void OnRewardAds_Button()
	{
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.ADS_WORLMAP_REWARD);
	}

	/// <summary>
	/// Turns on the attack, defense and experience boosts without charging gold and hides the free
	/// reward button. With that button hidden, the boost handlers and ResetGameReadyState stop
	/// charging and refunding these three, so switching them off later returns nothing.
	/// </summary>
	public void OnReward()
	{
		SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up = true;
		m_sprAtkCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up;
		SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 = true;
		m_sprExpCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckExpx2;
		SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up = true;
		m_sprDefCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up;

		StartCoroutine(SingltonBase<DHGlobal>.Instance.OnNetwork_Ads(4));
		m_objFreeRewardBth.SetActive(false);
		m_objMoveStartPopUp.GetComponent<DHLoadSmallImage>().OnAddButtonReset(false);
	}

	#region Exit_Game
	/// <summary>
	/// When the Escape pause state is set, the handler goes to the town instead. Otherwise the
	/// pre-run choices are refunded first; a full inventory (MaxSlotCheck) then sends the player to
	/// the inventory, and any other case goes to the item shop.
	/// </summary>
	void MoveToItemShop()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		if (SingltonBase<DHGlobal>.Instance.m_bGameExit)
		{
			GotoVillege();
		}
		else
		{
			DHStaminaTimer.OnPauseTimer(true);
			DHMissionManager.OnMissionPauseTimer(true);

			ResetGameReadyState();

			OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
			DHGlobal.m_PrevLoadingSceneName = Application.loadedLevelName;
			if (SingltonBase<DHGlobal>.Instance.MaxSlotCheck())
				DHGlobal.m_LoadingSceneName = "DHInventoryScene";
			else
				DHGlobal.m_LoadingSceneName = "DHItemShop";
			Application.LoadLevel("DHLoaderScene");
		}
	}

	/// <summary>
	/// Cancels the start popup. ResetGameReadyState refunds gold and returns the reserved potions,
	/// then the counters are cleared, the touch lock is lifted and the free reward button is shown
	/// again, so boosts are charged again.
	/// </summary>
	void Exit_GamePopup()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		ResetGameReadyState();
		#region NOT_COMMENT
		// Runs after the refund so the gold and potion labels show the returned amounts.
		OnUpdateMyAsset();
		SingltonBase<DHGlobal>.Instance.g_iHPotionCount = 0;
		SingltonBase<DHGlobal>.Instance.g_iManaCount = 0;
		SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up = false;
		SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up = false;
		SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 = false;
		SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking = false;
		m_bNoTouchScreen = false;
		m_objFreeRewardBth.SetActive(true);

		m_uiManaCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iManaCount + "/5)";
		m_uiPotionCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iHPotionCount + "/5)";
		m_sprAtkCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up;
		m_sprDefCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up;
		m_sprAutoCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking;
		m_sprExpCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckExpx2;
		m_objMoveStartPopUp.SetActive(false);
		#endregion
	}
	#endregion

	#region Adon
	void OnAtkUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		int tMyGold = ObscuredPrefs.GetInt("mygold");

		// Example: with 499 gold and the boost off, 499 - 500 = -1 fails and the shop popup opens.
		// When the boost is already on, switching it off passes whatever the gold.
		if ((tMyGold - 500) >= 0 || SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up == true)
		{
			SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up = !SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up;
			m_sprAtkCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up;

			// The sprite was just set from the new flag, so "enabled" means the boost was switched
			// on and is charged. Otherwise it was switched off and refunded. Neither happens while
			// the ad reward has made the boosts free.
			if (m_sprAtkCheck.enabled && m_objFreeRewardBth.activeSelf)
			{
				tMyGold -= 500;
				ObscuredPrefs.SetInt("mygold", tMyGold);
			}
			else if (!m_sprAtkCheck.enabled && m_objFreeRewardBth.activeSelf)
			{
				tMyGold += 500;
				ObscuredPrefs.SetInt("mygold", tMyGold);
			}
			OnUpdateMyAsset();
		}
		else
		{
			m_objGotoItemShopPopUp.SetActive(true);

			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_worldMapSaraLoadTxt.GetList(46).Replace("\\n", "\n"),
																				m_worldMapSaraLoadTxt.GetList(48),
																				m_worldMapSaraLoadTxt.GetList(47));
		}
	}

	void OnDefUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		int tMyGold = ObscuredPrefs.GetInt("mygold");
		// Same rule as attack: 500 gold to switch on, refunded on switch off, free after the ad
		// reward, and switching off never needs funds.
		if ((tMyGold - 500) >= 0 || SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up == true)
		{
			SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up = !SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up;
			m_sprDefCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up;

			if (m_sprDefCheck.enabled && m_objFreeRewardBth.activeSelf)
			{
				tMyGold -= 500;
				ObscuredPrefs.SetInt("mygold", tMyGold);
			}
			else if (!m_sprDefCheck.enabled && m_objFreeRewardBth.activeSelf)
			{
				tMyGold += 500;
				ObscuredPrefs.SetInt("mygold", tMyGold);
			}
			OnUpdateMyAsset();
		}
		else
		{
			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_worldMapSaraLoadTxt.GetList(46).Replace("\\n", "\n"),
																				m_worldMapSaraLoadTxt.GetList(48),
																				m_worldMapSaraLoadTxt.GetList(47));
		}
	}

	void OnExpx2()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int tMyGold = ObscuredPrefs.GetInt("mygold");
		// Same rule as attack: 500 gold to switch on, refunded on switch off, free after the ad
		// reward.
		if ((tMyGold - 500) >= 0 || SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 == true)
		{
			SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 = !SingltonBase<DHGlobal>.Instance.g_bCheckExpx2;
			m_sprExpCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckExpx2;

			if (m_sprExpCheck.enabled && m_objFreeRewardBth.activeSelf)
			{
				tMyGold -= 500;
				ObscuredPrefs.SetInt("mygold", tMyGold);
			}
			else if (!m_sprExpCheck.enabled && m_objFreeRewardBth.activeSelf)
			{
				tMyGold += 500;
				ObscuredPrefs.SetInt("mygold", tMyGold);
			}
			OnUpdateMyAsset();
		}
		else
		{
			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_worldMapSaraLoadTxt.GetList(46).Replace("\\n", "\n"),
																				m_worldMapSaraLoadTxt.GetList(48),
																				m_worldMapSaraLoadTxt.GetList(47));
		}
	}

	/// <summary>
	/// Costs 250 gold. Unlike the other three boosts, it is charged on switch-on and refunded on
	/// switch-off whether or not the ad reward was taken.
	/// </summary>
	void OnAutoSkill()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int tMyGold = ObscuredPrefs.GetInt("mygold");
		if ((tMyGold - 250) >= 0 || SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking == true)
		{
			SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking = !SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking;
			m_sprAutoCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking;

			if (m_sprAutoCheck.enabled)
			{
				tMyGold -= 250;
				ObscuredPrefs.SetInt("mygold", tMyGold);
			}
			else
			{
				tMyGold += 250;
				ObscuredPrefs.SetInt("mygold", tMyGold);
			}
			OnUpdateMyAsset();
		}
		else
		{
			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_worldMapSaraLoadTxt.GetList(46).Replace("\\n", "\n"),
																				m_worldMapSaraLoadTxt.GetList(48),
																				m_worldMapSaraLoadTxt.GetList(47));
		}
	}
	#endregion

	// MoveStartPopUp
	void MoveStartPopUp(string name)
	{
		// name is a stage key such as "3_4". In normal mode, stage 1_1 is unlocked on the first
		// tap. A stage whose unlock flag for the current mode is missing is ignored without any
		// popup.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		if (name == "1_1" && !SingltonBase<DHGlobal>.Instance.m_bHardMode)
			TPlayerPrefs.SetBool("chap_normal_" + name, true);

		if (name == "DHCrackOfTimeLobby")
			TPlayerPrefs.SetBool(name, true);

		if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			if (TPlayerPrefs.GetBool("chap_hard_" + name, false) == false)
			{
				return;
			}
		}
		else
		{
			if (TPlayerPrefs.GetBool("chap_normal_" + name, false) == false)
			{
				return;
			}
		}

		// The checks run in order: no entry keys opens the key notice, a full inventory opens the
		// full-slot notice, and only otherwise does the start popup open.
		int tEnterKey = TPlayerPrefs.GetInt("enterkey", 0);

		if (tEnterKey <= 0)
		{
			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_worldMapSaraLoadTxt.GetList(45).Replace("\\n", "\n"),
																				m_worldMapSaraLoadTxt.GetList(48),
																				m_worldMapSaraLoadTxt.GetList(47));
		}
		else
		{
			if (SingltonBase<DHGlobal>.Instance.MaxSlotCheck())
			{
				m_objGotoItemShopPopUp.SetActive(true);
				m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_worldMapSaraLoadTxt.GetList(70).Replace("\\n", "\n"),
																					m_worldMapSaraLoadTxt.GetList(48),
																					m_worldMapSaraLoadTxt.GetList(47));
			}
			else
			{
				// The touch lock keeps the arrows and navigation buttons from acting while the
				// popup is open. OnJoinGame and Exit_GamePopup release it.
				m_bNoTouchScreen = true;
				m_tempStageName = name;
				m_objMoveStartPopUp.SetActive(true);

				// The talk line index is (chapter - 1) * 9 + (stage - 1), so "3_4" gives 18 + 3 =
				// 21. Names not listed keep 0.
				int nTalk = 0;
				switch (name)
				{
					case "1_1":
						nTalk = 0;
						break;
					case "1_2":
						nTalk = 1;
						break;
					case "1_3":
						nTalk = 2;
						break;
					case "1_4":
						nTalk = 3;
						break;
					case "1_5":
						nTalk = 4;
						break;
					case "1_6":
						nTalk = 5;
						break;
					case "1_7":
						nTalk = 6;
						break;
					case "1_8":
						nTalk = 7;
						break;
					case "1_9":
						nTalk = 8;
						break;
					case "2_1":
						nTalk = 9;
						break;
					case "2_2":
						nTalk = 10;
						break;
					case "2_3":
						nTalk = 11;
						break;
					case "2_4":
						nTalk = 12;
						break;
					case "2_5":
						nTalk = 13;
						break;
					case "2_6":
						nTalk = 14;
						break;
					case "2_7":
						nTalk = 15;
						break;
					case "2_8":
						nTalk = 16;
						break;
					case "2_9":
						nTalk = 17;
						break;
					case "3_1":
						nTalk = 18;
						break;
					case "3_2":
						nTalk = 19;
						break;
					case "3_3":
						nTalk = 20;
						break;
					case "3_4":
						nTalk = 21;
						break;
					case "3_5":
						nTalk = 22;
						break;
					case "3_6":
						nTalk = 23;
						break;
					case "3_7":
						nTalk = 24;
						break;
					case "3_8":
						nTalk = 25;
						break;
					case "3_9":
						nTalk = 26;
						break;
					case "4_1":
						nTalk = 27;
						break;
					case "4_2":
						nTalk = 28;
						break;
					case "4_3":
						nTalk = 29;
						break;
					case "4_4":
						nTalk = 30;
						break;
					case "4_5":
						nTalk = 31;
						break;
					case "4_6":
						nTalk = 32;
						break;
					case "4_7":
						nTalk = 33;
						break;
					case "4_8":
						nTalk = 34;
						break;
					case "4_9":
						nTalk = 35;
						break;
					case "5_1":
						nTalk = 36;
						break;
					case "5_2":
						nTalk = 37;
						break;
					case "5_3":
						nTalk = 38;
						break;
					case "5_4":
						nTalk = 39;
						break;
					case "5_5":
						nTalk = 40;
						break;
					case "5_6":
						nTalk = 41;
						break;
					case "5_7":
						nTalk = 42;
						break;
					case "5_8":
						nTalk = 43;
						break;
					case "5_9":
						nTalk = 44;
						break;
				}

				m_uiSaraTalk.text = m_worldMapSaraLoadTxt.GetList(nTalk);

				// HARD.
				if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
				{
					// Hard mode shows the image for chapter + 5, so "4_2" becomes "9_2". Only the
					// image uses the renamed key: m_tempStageName was stored above, so the scene
					// name built in OnJoinGame still uses the unrenamed key.
					switch (name)
					{
						case "1_1":
							name = "6_1";
							break;
						case "1_2":
							name = "6_2";
							break;
						case "1_3":
							name = "6_3";
							break;
						case "1_4":
							name = "6_4";
							break;
						case "1_5":
							name = "6_5";
							break;
						case "1_6":
							name = "6_6";
							break;
						case "1_7":
							name = "6_7";
							break;
						case "1_8":
							name = "6_8";
							break;
						case "1_9":
							name = "6_9";
							break;
						case "2_1":
							name = "7_1";
							break;
						case "2_2":
							name = "7_2";
							break;
						case "2_3":
							name = "7_3";
							break;
						case "2_4":
							name = "7_4";
							break;
						case "2_5":
							name = "7_5";
							break;
						case "2_6":
							name = "7_6";
							break;
						case "2_7":
							name = "7_7";
							break;
						case "2_8":
							name = "7_8";
							break;
						case "2_9":
							name = "7_9";
							break;
						case "3_1":
							name = "8_1";
							break;
						case "3_2":
							name = "8_2";
							break;
						case "3_3":
							name = "8_3";
							break;
						case "3_4":
							name = "8_4";
							break;
						case "3_5":
							name = "8_5";
							break;
						case "3_6":
							name = "8_6";
							break;
						case "3_7":
							name = "8_7";
							break;
						case "3_8":
							name = "8_8";
							break;
						case "3_9":
							name = "8_9";
							break;
						case "4_1":
							name = "9_1";
							break;
						case "4_2":
							name = "9_2";
							break;
						case "4_3":
							name = "9_3";
							break;
						case "4_4":
							name = "9_4";
							break;
						case "4_5":
							name = "9_5";
							break;
						case "4_6":
							name = "9_6";
							break;
						case "4_7":
							name = "9_7";
							break;
						case "4_8":
							name = "9_8";
							break;
						case "4_9":
							name = "9_9";
							break;
						case "5_1":
							name = "10_1";
							break;
						case "5_2":
							name = "10_2";
							break;
						case "5_3":
							name = "10_3";
							break;
						case "5_4":
							name = "10_4";
							break;
						case "5_5":
							name = "10_5";
							break;
						case "5_6":
							name = "10_6";
							break;
						case "5_7":
							name = "10_7";
							break;
						case "5_8":
							name = "10_8";
							break;
						case "5_9":
							name = "10_9";
							break;
					}
				}

				m_objMoveStartPopUp.GetComponent<DHLoadSmallImage>().SetSmallImage(name);
				m_objMoveStartPopUp.GetComponent<DHLoadSmallImage>().SetAllJoinText(m_worldMapSaraLoadTxt);

				m_objMoveStartPopUp.GetComponent<DHLoadSmallImage>().OnAddButtonReset(true);

			}
		}
	}

	/// <summary>
	/// Spends one entry key. The spend that takes the count from MAX_COUNT_15 to one below it
	/// starts the recharge timer; spending from a lower count does not call it. The timers are then
	/// paused for the scene change and the key label is refreshed.
	/// </summary>
	void OnJoinGame()
	{
		m_bNoTouchScreen = false;
		int tEnterKey = TPlayerPrefs.GetInt("enterkey", 0);
		tEnterKey -= 1;
		TPlayerPrefs.SetInt("enterkey", tEnterKey);

		if (tEnterKey == DHStaminaTimer.MAX_COUNT_15 - 1)
		{
			DHStaminaTimer.OnStartTimer();
		}

		DHStaminaTimer.OnPauseTimer(true);
		DHMissionManager.OnMissionPauseTimer(true);

		UpdateEnterKey();

		// Copies the saved mode into DHGlobal.m_bHardMode so the stage reads the same mode that
		// the toggles chose.
		if (TPlayerPrefs.GetBool("hardmode", false) == false)
		{
			TPlayerPrefs.SetBool("hardmode", false);
			SingltonBase<DHGlobal>.Instance.m_bHardMode = false;
		}
		else
		{
			TPlayerPrefs.SetBool("hardmode", true);
			SingltonBase<DHGlobal>.Instance.m_bHardMode = true;
		}

		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		DHGlobal.m_PrevLoadingSceneName = Application.loadedLevelName;
		// Example: m_tempStageName "2_4" loads "DHChapter2_4". The same name is saved as
		// LastStage, which SetCurrentWorld reads on the next visit to choose the page.
		DHGlobal.m_LoadingSceneName = String.Concat("DHChapter", m_tempStageName);
		DHGameLevelInfo.SetGameMode(DHGlobal.m_LoadingSceneName);

		TPlayerPrefs.SetString("LastStage", DHGlobal.m_LoadingSceneName);
		Application.LoadLevel("DHLoaderScene");
	}

	/// <summary>
	/// Refreshes the five currency and stock labels from storage: gold and gems from ObscuredPrefs,
	/// and the rest from TPlayerPrefs. Handlers call it after each change so the labels match
	/// storage.
	/// </summary>
	public void OnUpdateMyAsset()
	{
		m_HealingPotion.text = TPlayerPrefs.GetInt("h_potion", 0).ToString();
		m_ManaPotion.text = TPlayerPrefs.GetInt("m_potion", 0).ToString();
		m_Gold.text = ObscuredPrefs.GetInt("mygold").ToString();
		m_Diamond.text = ObscuredPrefs.GetInt("mygem").ToString();
		m_StrongStone.text = TPlayerPrefs.GetInt("mystone", 0).ToString();
	}

	/// <summary>
	/// Turns the new-item badge on if any item in any of the current player's nine equipment slot
	/// lists is flagged new. Each break only leaves its own loop, and once set, later loops never
	/// turn the badge off.
	/// </summary>
	void OnCheckNewItem()
	{
		m_sprNewOne.enabled = false;

		int playerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
		// Helmet
		foreach (PartsItem info in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Helmet)
		{
			if (info.bNewOne)
			{
				m_sprNewOne.enabled = true;
				break;
			}
		}
		// soulder
		foreach (PartsItem info in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Soulder)
		{
			if (info.bNewOne)
			{
				m_sprNewOne.enabled = true;
				break;
			}
		}
		// pants
		foreach (PartsItem info in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Pants)
		{
			if (info.bNewOne)
			{
				m_sprNewOne.enabled = true;
				break;
			}
		}
		// shield
		foreach (PartsItem info in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Shield)
		{
			if (info.bNewOne)
			{
				m_sprNewOne.enabled = true;
				break;
			}
		}
		// wp
		foreach (PartsItem info in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_WP)
		{
			if (info.bNewOne)
			{
				m_sprNewOne.enabled = true;
				break;
			}
		}
		// Necklare
		foreach (PartsItem info in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Necklare)
		{
			if (info.bNewOne)
			{
				m_sprNewOne.enabled = true;
				break;
			}
		}
		// Ring
		foreach (PartsItem info in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Ring)
		{
			if (info.bNewOne)
			{
				m_sprNewOne.enabled = true;
				break;
			}
		}
		// foot
		foreach (PartsItem info in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Foot)
		{
			if (info.bNewOne)
			{
				m_sprNewOne.enabled = true;
				break;
			}
		}
		// wing
		foreach (PartsItem info in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Wing)
		{
			if (info.bNewOne)
			{
				m_sprNewOne.enabled = true;
				break;
			}
		}
	}

	/// <summary>
	/// Hands back everything chosen for a run that did not start. The three 500-gold boosts are
	/// refunded only while the free reward button is shown, meaning they were paid for; after the
	/// ad reward they are cleared with no refund. Auto skill is refunded its 250 whenever it is on.
	/// Example: button shown, attack and exp on, auto on gives 500 + 500 + 250 = 1250 gold back.
	/// </summary>
	void ResetGameReadyState()
	{
		int tMyGold = ObscuredPrefs.GetInt("mygold");
		int nTempGold = 0;
		if (m_objFreeRewardBth.activeSelf)
		{
			if (SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up == true)
			{
				nTempGold += 500;
				SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up = false;
			}
			if (SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up == true)
			{
				nTempGold += 500;
				SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up = false;
			}
			if (SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 == true)
			{
				nTempGold += 500;
				SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 = false;
			}
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up = false;
			SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up = false;
			SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 = false;
		}
		if (SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking == true)
		{
			nTempGold += 250;
			SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking = false;
		}
		Debug.Log("nTempGold:" + nTempGold);
		tMyGold += nTempGold;
		ObscuredPrefs.SetInt("mygold", tMyGold);

		// Reserved potions go back to stock, so 3 reserved mana with a stock of 2 leaves a stock
		// of 5 and a count of 0.
		if (SingltonBase<DHGlobal>.Instance.g_iManaCount > 0)
		{
			int potion = TPlayerPrefs.GetInt("m_potion", 0);
			potion += SingltonBase<DHGlobal>.Instance.g_iManaCount;
			TPlayerPrefs.SetInt("m_potion", potion);
			SingltonBase<DHGlobal>.Instance.g_iManaCount = 0;
		}
		if (SingltonBase<DHGlobal>.Instance.g_iHPotionCount > 0)
		{
			int potion = TPlayerPrefs.GetInt("h_potion", 0);
			potion += SingltonBase<DHGlobal>.Instance.g_iHPotionCount;
			TPlayerPrefs.SetInt("h_potion", potion);
			SingltonBase<DHGlobal>.Instance.g_iHPotionCount = 0;
		}
	}

	/// <summary>
	/// Shows the key count over a fixed 15.
	/// </summary>
	void UpdateEnterKey()
	{
		int tEnterKey = TPlayerPrefs.GetInt("enterkey", 0);
		m_KeyEnterCount.text = tEnterKey.ToString() + "/15";
	}


	#region Save

	/// <summary>
	/// Saves all data when the app is paused. It then pauses or resumes both timers to match and
	/// refreshes the key label either way.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			SingltonBase<DHGlobal>.Instance.SaveDataAll();
		}
		else
		{
		}
		DHStaminaTimer.OnPauseTimer(pauseStatus);
		DHMissionManager.OnMissionPauseTimer(pauseStatus);

		UpdateEnterKey();
	}

	void OnApplicationQuit()
	{
		Debug.Log(" OnApplicationQuit ");
		SingltonBase<DHGlobal>.Instance.SaveDataAll();
	}
	#endregion

	/// <summary>
	/// Toggle callback for the hard box. It writes the mode to DHGlobal and the "hardmode" pref,
	/// then posts OnUpdateChapterList with the chosen mode.
	/// </summary>
	public void OnSelectHardChapter(GameObject obj)
	{
		if (obj.GetComponent<UIToggle>().value)
		{
			SingltonBase<DHGlobal>.Instance.m_bHardMode = true;
			TPlayerPrefs.SetBool("hardmode", true);
			DHNotificationCenter.instance.PostNotification("OnUpdateChapterList", eMode.HARD);
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.m_bHardMode = false;
			TPlayerPrefs.SetBool("hardmode", false);
			DHNotificationCenter.instance.PostNotification("OnUpdateChapterList", eMode.NORMAL);
		}
	}

	/// <summary>
	/// Mirror of OnSelectHardChapter for the normal box: it sets the opposite mode and posts no
	/// chapter list update.
	/// </summary>
	public void OnSelectdNormalChapter(GameObject obj)
	{
		if (obj.GetComponent<UIToggle>().value)
		{
			SingltonBase<DHGlobal>.Instance.m_bHardMode = false;
			TPlayerPrefs.SetBool("hardmode", false);

		}
		else
		{
			SingltonBase<DHGlobal>.Instance.m_bHardMode = true;
			TPlayerPrefs.SetBool("hardmode", true);

		}
	}


	/// <summary>
	/// Each frame advances the stamina timer. While keys are below the maximum, the countdown shows
	/// as mm:ss: fTime 125.7 becomes 125, which is 2 minutes and 5 seconds, padded to "02:05". When
	/// the timer flags a new key, the key label is refreshed and the flag cleared.
	/// </summary>
	void LateUpdate()
	{
		float fTime = DHStaminaTimer.GetCurrentSeconde();

		bool bMax = DHStaminaTimer.OnUpdateTimer();
		if (bMax)
		{
			m_KeyLastTime.enabled = false;
		}
		else
		{
			int iMinute = (int)fTime / 60;
			int iSec = (int)fTime % 60;

			string strM = iMinute >= 10 ? "" : "0";
			string strS = iSec >= 10 ? "" : "0";

			if (!m_KeyLastTime.enabled)
			{
				m_KeyLastTime.enabled = true;
			}
			m_KeyLastTime.text = strM + iMinute.ToString() + ":" + strS + iSec.ToString();

			if (DHStaminaTimer.m_bUpdateTime)
			{
				UpdateEnterKey();
				DHStaminaTimer.m_bUpdateTime = false;
			}
		}

		// Escape closes the first open layer: the shared notice or pause popup first, then the
		// stage start popup, which is cancelled with refunds. Otherwise it toggles the pause
		// prompt, and a second press closes it.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (m_objGotoItemShopPopUp.activeSelf)
			{
				OnExitPopUp();
				return;
			}
			if (m_objMoveStartPopUp.activeSelf)
			{
				Exit_GamePopup();
				return;
			}

			if (!SingltonBase<DHGlobal>.Instance.m_bGameExit)
			{
				SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
				SetOnPauseMenu();
			}
			else
			{
				OnExitPopUp();
			}
		}
	}

	/// <summary>
	/// The pause prompt reuses the shared notice popup with text entry 69. The loop waits until its
	/// animation stops or 0.6 s pass, whichever comes first.
	/// </summary>
	IEnumerator OnPausePopupShow()
	{
		m_objGotoItemShopPopUp.SetActive(true);
		m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_worldMapSaraLoadTxt.GetList(69).Replace("\\n", "\n"),
																			m_worldMapSaraLoadTxt.GetList(48),
																			m_worldMapSaraLoadTxt.GetList(47));

		float fTime = Time.time + 0.6f;
		while (m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().m_Animation.isPlaying && fTime - Time.time > 0)
		{
			yield return new WaitForEndOfFrame();
		}
	}

	void SetOnPauseMenu()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		StartCoroutine("OnPausePopupShow");
	}

	/// <summary>
	/// Closes the shared popup and clears the Escape-pause state, also setting time scale back to 1
	/// and unpausing audio.
	/// </summary>
	void OnExitPopUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
		m_objGotoItemShopPopUp.SetActive(false);
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
}
