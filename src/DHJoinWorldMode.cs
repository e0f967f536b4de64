/*
 * Sets up the challenge mode menu each time it is enabled: it fills in the localized labels and
 * locks or unlocks each mode from saved score keys. Time attack and boss raid unlock once
 * "curr_normal_score1_9" is positive, and explore unlocks once "curr_normal_score5_9" is positive.
 * After that, Update reuses the boss raid limit label to show a countdown while the boss raid wait
 * has not finished.
 */
using UnityEngine;
using DungeonDLL;

public class DHJoinWorldMode : MonoBehaviour 
{
	public	UILabel 				m_uiComingSoon;

	public GameObject				m_UIGameManager;
	private DHLoadTextBase			m_LoadTextBase;

	public UILabel 					m_uilabelTitle;
	public UILabel					m_uilabelTimeAttack;
	public UILabel					m_uilabelExplore;
	public UILabel					m_uilabelBossRaid;

	public UILabel                  m_uiTimeAttackLvLimit;
	public UILabel                  m_uiExploreLvLimit;
	public UILabel                  m_uiBossRaidLvLimit;
		
	public GameObject				m_Lock_TimeAttack;
	public GameObject				m_Lock_ExploreMode;
	public GameObject				m_Lock_BossRaidMode;

	/// <summary>
	/// Set only from the first score check, and it decides whether Update shows the boss raid
	/// countdown.
	/// </summary>
	public bool m_bLevelMore10;

	void OnEnable()
	{

		m_bLevelMore10 = false;

			m_LoadTextBase = m_UIGameManager.GetComponent<DHLoadTextBase>();
			
			
			m_uilabelTitle.text 		= m_LoadTextBase.GetList(eTownTxt.CHALLENGE_TITLE);
			m_uilabelTimeAttack.text 	= m_LoadTextBase.GetList(eTownTxt.TIME_ATTACK_ENTER);
			m_uilabelExplore.text    	= m_LoadTextBase.GetList(eTownTxt.WORLD_MODE_ENTER);
			m_uilabelBossRaid.text  	= m_LoadTextBase.GetList(eTownTxt.BOSS_RAID_ENTER);

		// Turns the literal two characters backslash and n in the loaded text into real line
		// breaks.
		m_uiTimeAttackLvLimit.text 	= m_LoadTextBase.GetList(eTownTxt.LEVEL_LIMIT_10).Replace("\\n", "\n");
		m_uiExploreLvLimit.text    	= m_LoadTextBase.GetList(eTownTxt.LEVEL_LIMIT_40).Replace("\\n", "\n");
		// Boss raid uses the same level 10 text as time attack.
		m_uiBossRaidLvLimit.text  	= m_LoadTextBase.GetList(eTownTxt.LEVEL_LIMIT_10).Replace("\\n", "\n");


		if(TPlayerPrefs.GetInt("curr_normal_score1_9", 0) > 0 )
		{
			m_bLevelMore10 = true;
			m_Lock_TimeAttack.gameObject.SetActive(false);
			m_Lock_BossRaidMode.gameObject.SetActive(false);
			m_uiTimeAttackLvLimit.enabled = false;
			m_uiBossRaidLvLimit.enabled = false;
		}
		else
		{
			m_bLevelMore10 = false;
			m_Lock_TimeAttack.gameObject.SetActive(true);
			m_Lock_BossRaidMode.gameObject.SetActive(true);
			m_uiTimeAttackLvLimit.enabled = true;
			m_uiBossRaidLvLimit.enabled = true;
		}
		if(TPlayerPrefs.GetInt("curr_normal_score5_9", 0) > 0 )
		{
			m_Lock_ExploreMode.gameObject.SetActive(false);
			m_uiExploreLvLimit.enabled = false;
			
		}
		else
		{
			m_Lock_ExploreMode.gameObject.SetActive(true);
			m_uiExploreLvLimit.enabled = true;
		}



	}

	void Start () 
	{
	
	}

	void Update () 
	{
		if(m_bLevelMore10)
		{
			if(DHStaminaTimer.m_Finish_BossRaidWaitingTime == false)
			{
				// The saved value is in seconds. For example, 125 gives 2 minutes and 5 seconds,
				// shown as "2:05" because of the "00" format.
				int nAllSecond = TPlayerPrefs.GetInt("BossRaidLimitTime", 0);
				int nTotalMinute = nAllSecond / 60;
				int nSecond = nAllSecond % 60;

				if(m_uiBossRaidLvLimit.enabled == false)
				{
					m_uiBossRaidLvLimit.enabled = true;
				}
				m_uiBossRaidLvLimit.text = m_LoadTextBase.GetList(eTownTxt.LEFT_TIME) + "\n" + nTotalMinute + ":" + nSecond.ToString("00");
			}
			else
			{
				// When the wait has finished, the label is hidden instead of showing the level
				// limit again.
				if(m_uiBossRaidLvLimit.enabled == true)
				{
					m_uiBossRaidLvLimit.enabled = false;
				}
			}
		}
	}
}
