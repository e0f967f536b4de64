/*
 * Shows a daily attendance board, mails the reward for the current day and advances a saved day
 * counter. Start reads the counter from TPlayerPrefs under "JoinDayCount", lights the stamps of
 * days already claimed, hides the joystick, stop button and town buttons, and starts OnPopUpOpen
 * with that counter. The coroutine builds a MailBox_Element for the day, appends it to the current
 * player's mail list, saves the counter plus one (reset to zero on reaching TOTAL), then animates
 * the new day's stamp. OnExitDayReward, registered with LVEventListener under its own name, undoes
 * the hiding and deactivates the board, and OnDestroy drops that registration.
 */
using UnityEngine;
using System.Collections;

public class DHDayRewardManager : MonoBehaviour 
{
	/// <summary>
	/// Hidden by Start for as long as the board is open and shown again by OnExitDayReward; the
	/// same holds for m_townUI_Buttons and m_Jiver_Stop.
	/// </summary>
	public GameObject m_joystic;
	public GameObject m_townUI_Buttons;
	/// <summary>
	/// One sprite per attendance day, indexed by the saved counter. Start disables indices 0 to 27
	/// unconditionally, so the array needs at least 28 entries, and OnPopUpOpen tints the animated
	/// stamp's parent through a UISprite it expects on that parent.
	/// </summary>
	public UISprite[ ]	m_CheckStamp;
	public GameObject m_Jiver_Stop;
	void OnDestroy()
	{
		// Undoes the registration made in Start; both calls must use the same event string.
		LVEventListener.RemoveListener( "OnExitDayReward", this );
	}
	void Start () 
	{
		// The event name matches the handler method name below, and OnDestroy removes it again.
		LVEventListener.AddListener( "OnExitDayReward", this );
		// Every stamp starts off, so only the loop below decides which days show as claimed.
		for ( int i = 0; i < 28; i++ )		m_CheckStamp[ i ].enabled = false;
		// The count is the number of days already claimed in the current cycle. For example, a
		// stored 3 lights stamps 0, 1 and 2 and makes index 3 the day rewarded now.
		int nCount = TPlayerPrefs.GetInt( "JoinDayCount", 0 );
		Debug.Log( ">>nCount>>>>>>>>>>>>>>>>>>i:" + nCount );
		// The stored count must not exceed the length of m_CheckStamp, or indexing throws before
		// the coroutine starts.
		for ( int i = 0; i < nCount; i++ )
			m_CheckStamp[ i ].enabled = true;

		// Player input and town buttons stay hidden until OnExitDayReward turns them back on.
		m_joystic.SetActive(false);
		m_Jiver_Stop.SetActive(false);
		m_townUI_Buttons.SetActive(false);

		// Started by name, so the int travels as the single object argument; this form also lets
		// StopCoroutine stop it with the same string.
		StartCoroutine( "OnPopUpOpen", nCount );
	}
	/// <summary>
	/// Restores the controls hidden in Start and hides the board. The deactivation ends the stamp
	/// animation, which is all that is left of the coroutine by then: the day is already counted.
	/// </summary>
	void OnExitDayReward()
	{
		m_joystic.SetActive(true);
		m_Jiver_Stop.SetActive(true);
		m_townUI_Buttons.SetActive(true);
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Runs once per board opening: builds the reward for day nCount, mails it, saves the advanced
	/// counter, then animates that day's stamp for about six seconds.
	/// </summary>
	IEnumerator OnPopUpOpen( int nCount )
	{
		// Any count of TOTAL or more restarts at the first day, so a stored TOTAL becomes 0. A
		// negative count is left alone here and falls to the default branch.
		if ( nCount > ( int )eDAY_ATTENDANCE_REWARD.TOTAL - 1 )	nCount = 0;
		// Index into g_MailBoxList for the player who receives the mail, read once before the
		// switch.
		int currentPlayerOrder = ( int )DHGlobal.g_CurrentPlayerIndex;
		// 86400 seconds. Doubled on the next line to 172800, which is the offset added to every
		// reward's iStartTime.
		int lostOneDayMinStartTimeStamp		= 60 * 60 * 24; // 하루
		int lostTwoDayMinStartTimeStamp		= lostOneDayMinStartTimeStamp * 2; // 2일

		MailBox_Element PostGift = null;
		// ToLocalTime on a value that is already local leaves it unchanged, so now and current
		// hold the same moment.
		System.DateTime now = System.DateTime.Now.ToLocalTime();
		System.DateTime current	= now;

		// A fixed reference moment; timestamp below counts the seconds elapsed from it.
		System.DateTime dt1970	= new System.DateTime( 2015, 1, 1, 0, 0, 0, 0 );
		System.TimeSpan span = (current - dt1970.ToLocalTime());
		// Truncated to whole seconds. An int holds about 68 years of seconds from the reference.
		int timestamp = ( int )span.TotalSeconds;
		// Each branch that builds a reward fills the same six fields and differs only in mission
		// name, reward type and amount. A count with no building branch mails nothing, but the
		// counter below still advances.
		switch ( nCount )
		{
		// The first two day indices share one case, so both mail JOIN_GAME_REWARD_1 with 2000
		// gold. From DAY_03 on, each mission number is one lower than its day, e.g. DAY_03 gives
		// JOIN_GAME_REWARD_2 and DAY_28 gives JOIN_GAME_REWARD_27.
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_01:
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_02:
			// A fresh element is created per opening, and only one branch runs, so at most one
			// reward is mailed per call.
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_1;
			PostGift.RewardType				= ePostRewardType.GOLD;
			PostGift.iVlaue					= 2000;
			// Same value in every branch: the current timestamp plus 172800 seconds, so the start
			// time lies two days past now.
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			// Only HANGLE gets the localized text; every other language falls back to the English
			// message.
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_03:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_2;
			PostGift.RewardType				= ePostRewardType.GOLD;
			PostGift.iVlaue					= 4000;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_04:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_3;
			// JOINGAME_KEY rewards of 12 appear on DAY_04, DAY_11 and DAY_18, seven days apart.
			PostGift.RewardType				= ePostRewardType.JOINGAME_KEY;
			PostGift.iVlaue					= 12;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_05:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_4;
			PostGift.RewardType				= ePostRewardType.GOLD;
			PostGift.iVlaue					= 5000;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_06:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_5;
			// Gems are given on DAY_06 and DAY_20 (3 each), DAY_25 (5) and DAY_28 (10).
			PostGift.RewardType				= ePostRewardType.GEM;
			PostGift.iVlaue					= 3;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_07:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_6;
			// Ten heal potions come on DAY_07 and DAY_21; ten mana potions come on DAY_14 and
			// DAY_27.
			PostGift.RewardType				= ePostRewardType.HEAL_POTION;
			PostGift.iVlaue					= 10;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_08:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_7;
			// CRACK_OF_MON_STONE is given on DAY_08 (2) and DAY_17 (3); GREEN_STONE is given on
			// DAY_13 (3) and DAY_19 (10).
			PostGift.RewardType				= ePostRewardType.CRACK_OF_MON_STONE;
			PostGift.iVlaue					= 2;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_09:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_8;
			PostGift.RewardType				= ePostRewardType.GOLD;
			PostGift.iVlaue					= 2000;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_10:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_9;
			PostGift.RewardType				= ePostRewardType.GOLD;
			PostGift.iVlaue					= 4000;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_11:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_10;
			PostGift.RewardType				= ePostRewardType.JOINGAME_KEY;
			PostGift.iVlaue					= 12;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_12:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_11;
			PostGift.RewardType				= ePostRewardType.GOLD;
			PostGift.iVlaue					= 5000;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_13:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_12;
			PostGift.RewardType				= ePostRewardType.GREEN_STONE;
			PostGift.iVlaue					= 3;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_14:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_13;
			PostGift.RewardType				= ePostRewardType.MANA_POTION;
			PostGift.iVlaue					= 10;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_15:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_14;
			// A single ARMOR_A_C here; DAY_22 likewise gives a single WP_A_C.
			PostGift.RewardType				= ePostRewardType.ARMOR_A_C;
			PostGift.iVlaue					= 1;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_16:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_15;
			PostGift.RewardType				= ePostRewardType.GOLD;
			PostGift.iVlaue					= 2000;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_17:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_16;
			PostGift.RewardType				= ePostRewardType.CRACK_OF_MON_STONE;
			PostGift.iVlaue					= 3;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_18:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_17;
			PostGift.RewardType				= ePostRewardType.JOINGAME_KEY;
			PostGift.iVlaue					= 12;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_19:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_18;
			PostGift.RewardType				= ePostRewardType.GREEN_STONE;
			PostGift.iVlaue					= 10;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_20:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_19;
			PostGift.RewardType				= ePostRewardType.GEM;
			PostGift.iVlaue					= 3;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_21:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_20;
			PostGift.RewardType				= ePostRewardType.HEAL_POTION;
			PostGift.iVlaue					= 10;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_22:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_21;
			PostGift.RewardType				= ePostRewardType.WP_A_C;
			PostGift.iVlaue					= 1;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_23:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_22;
			PostGift.RewardType				= ePostRewardType.GOLD;
			PostGift.iVlaue					= 2000;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_24:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_23;
			PostGift.RewardType				= ePostRewardType.GOLD;
			PostGift.iVlaue					= 4000;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_25:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_24;
			PostGift.RewardType				= ePostRewardType.GEM;
			PostGift.iVlaue					= 5;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_26:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_25;
			PostGift.RewardType				= ePostRewardType.GOLD;
			PostGift.iVlaue					= 5000;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_27:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_26;
			PostGift.RewardType				= ePostRewardType.MANA_POTION;
			PostGift.iVlaue					= 10;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.DAY_28:
			PostGift						= new MailBox_Element();
			PostGift.MissionName			= eMISSION_NAME.JOIN_GAME_REWARD_27;
			PostGift.RewardType				= ePostRewardType.GEM;
			PostGift.iVlaue					= 10;
			PostGift.iStartTime				= timestamp + lostTwoDayMinStartTimeStamp;
			PostGift.m_bRewardFromEveryDay	= true;
			if ( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
			{
				PostGift.Msg				= "출석 체크 보상";
			}
			else
			{
				PostGift.Msg				= "Reward for Join Game";
			}
			break;
		case ( int )eDAY_ATTENDANCE_REWARD.TOTAL:
			break;
		// Reached by any count without a case, such as a negative one. It only logs and leaves
		// PostGift null.
		default:
			Debug.LogError( "this is bug...................." );
			break;
		}
		// Null only when no branch built a reward.
		if ( PostGift != null )
		{
			Debug.Log( "PostGift>>>>>>>>>>>>>" + PostGift.MissionName );
			// Expects g_MailBoxList to hold an entry at currentPlayerOrder.
			SingltonBase<DHGlobal>.Instance.g_MailBoxList[ currentPlayerOrder ].g_MailBoxElementList.Add( PostGift );
		}
		// Saved with the mail, before the stamp animation that closing the board cuts short. The
		// counter is re-read rather than taken from nCount, so a wrapped or clamped nCount does
		// not alter what is saved.
		int count = TPlayerPrefs.GetInt( "JoinDayCount", 0 );
		Debug.Log( "==========BEFORE ===========>>>>>>>>>>>>>>>>>>" + count );
		// For example, a stored 4 is saved as 5, while a stored TOTAL-1 becomes TOTAL and is reset
		// to 0 below, which starts the next cycle.
		count++;
		if ( count >= ( int )eDAY_ATTENDANCE_REWARD.TOTAL )
		{
			count = 0;
		}
		Debug.Log( "==========AFTER ===========>>>>>>>>>>>>>>>>>>" + count );
		TPlayerPrefs.SetInt( "JoinDayCount", count );
		// A half-second pause before the stamp animation.
		yield return new WaitForSeconds( 0.5f );
		float fStartScale = 10.0f;
		float fTime = Time.time + 1.0f;
		// Keeps the stamp index at 0 or above. After the check at the top, nCount is also at most
		// TOTAL-1 here.
		if ( nCount <= 0 )	nCount = 0;
		// This is the stamp for the day just rewarded, since Start lit only the indices below
		// nCount.
		m_CheckStamp[ nCount ].enabled = true;
		float fValue = 0.0f;
		// Runs for one second of game time, advancing once per frame end.
		while ( fTime - Time.time > 0.0f )
		{
			// t is the running sum of deltaTime, and Lerp clamps it to 1, so the scale eases from
			// 10 toward 1 over about a second. At 60 fps the first frame gives 10 + (1-10)*0.0167
			// ≈ 9.85.
			fStartScale = Mathf.Lerp( fStartScale, 1.0f, fValue += Time.deltaTime );
			m_CheckStamp[ nCount ].transform.localScale = new Vector3( fStartScale, fStartScale, fStartScale );
			yield return new WaitForEndOfFrame();
		}
		// Snaps to exact unit scale in case the last frame stopped short of 1.
		m_CheckStamp[ nCount ].transform.localScale = Vector3.one;
		// Five-second tint phase. fValue is not reset, so t enters this loop at about 1.
		fTime = Time.time + 5.0f;
		fStartScale = 1.0f;

		bool bSwitchColor = false;
		while ( fTime - Time.time > 0.0f )
		{
			if ( !bSwitchColor )
			{
				// Each branch flips bSwitchColor when the value reaches its bound, so the value
				// runs from 1 to 0 and back. fValue keeps growing across both branches, and Lerp
				// clamps it to 1.
				if ( ( fStartScale = Mathf.Lerp( 1.0f, 0.0f, fValue += Time.deltaTime * 1.0f ) ) <= 0.0f )
				{
					bSwitchColor = true;
				}
			}
			else
			{
				if ( ( fStartScale = Mathf.Lerp( 0.0f, 1.0f, fValue += Time.deltaTime * 1.0f ) ) >= 1.0f )
				{
					bSwitchColor = false;
				}
			}
			// Writes only the blue channel on the parent's UISprite, so the parent moves between
			// white (1) and yellow (0). A parent without a UISprite makes this line throw.
			m_CheckStamp[ nCount ].transform.parent.GetComponent<UISprite>().color = new Color( 1, 1, fStartScale, 1 );
			yield return new WaitForEndOfFrame();
		}
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
