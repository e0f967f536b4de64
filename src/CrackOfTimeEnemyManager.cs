/*
 * Runs the timed enemy-spawning mode. Spawn codes are parsed from a colon-separated text asset
 * into a grid, and a coroutine walks that grid to place enemies on eight ground-effect markers in
 * turn. Spawning starts and stops on "CractOfTimeState" notifications, and the same handler
 * records run results and leaves the scene. While a run is active, Update grants an item plus gems
 * or gold every 25 resets and raises difficulty. Every spawned enemy is tracked in m_EnemyStore,
 * and destroyed entries are pruned from it to throttle spawning. Awake preloads enemy prefabs,
 * Start parses the note and registers the observer, and the observer is removed again on destroy.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using DungeonDLL;

public class CrackOfTimeEnemyManager : MonoBehaviour {
	#region Enum
	
	#endregion
	
	#region Struct
	
	#endregion
	
	#region Property
	
	#endregion
	
	#region Public Variables
	
	#endregion
	

	/// <summary>
	/// Spawn-code grid: row index is the line of the note file, column index is the colon-separated
	/// field within that line; GetEnemy reads it as [x, y].
	/// </summary>
	protected string[,] stringListArray = new string[21,45];
	private TextAsset _txtFile;
	private string fileFullPath;
	private string[] stringList;
	/// <summary>
	/// Controls the spawn loop in OnCractOfTime; clearing it lets the current pass finish, and the
	/// loop then stops at its next check.
	/// </summary>
	private bool isGameWorking = true;

	public EnemyType m_EnemyType;
	public int nCountGem = 3;
	public int nCountItem = 1;

	public GameObject[]		m_FXGround;
	public Animation		m_Animation;
	/// <summary>
	/// Every enemy GetEnemy creates is added here; OnCractOfTime counts it to hold back spawning,
	/// and the pruning loops drop entries that compare equal to null, which in Unity includes
	/// destroyed objects.
	/// </summary>
	public ArrayList		m_EnemyStore;

	/// <summary>
	/// Set at the fourth marker of a spawn pass, so the time-attack mission clear is only reported
	/// if a run reached that point.
	/// </summary>
	private bool m_bMissionDoneCheck;
	/// <summary>
	/// Last state received by CractOfTimeState; Update grants rewards only while it is
	/// CRACK_OF_TIME_START.
	/// </summary>
	private eID m_eID;

	/// <summary>
	/// Grid cursor: x is the row and y the column read by the next GetEnemy call, advanced and
	/// wrapped by OnCheckMaxCount.
	/// </summary>
	int x_horzoneData = 0;
	int y_verticalData = 0;

	static private Dictionary<string,int> cvp;

	void OnDestroy()	{
		Destroy();
	}

	/// <summary>
	/// Releases the parsed grid and the enemy list, and unregisters the observer that Start added
	/// so no notification reaches a destroyed component. Because it calls m_EnemyStore.Clear, it
	/// relies on Awake having created the list.
	/// </summary>
	void Destroy()	{
		this.stringListArray	= null;
		this.stringList		= null;

		m_EnemyStore.Clear();
		m_EnemyStore			= null;

		DHNotificationCenter.instance.RemoveObserver(this, "CractOfTimeState");
	}

	
	//------------------------------------------------------------------
	void Awake () {
		// Must exist before GetMemoryCash runs, because CachMemory adds to it in its first frame.
		m_EnemyStore	= new ArrayList();
		GetMemoryCash();
	}

	void Start () {
		m_bMissionDoneCheck = false;

		string name_c = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0), false);
		// Per-run gem and gold totals start at zero; Update adds each reward to them.
		TPlayerPrefs.SetInt("tt_cr_gem", 0);
		TPlayerPrefs.SetInt("tt_cr_gold", 0);

		// 게임상태를 받기 위한 수신자 등록
		DHNotificationCenter.instance.AddObserver(this, CractOfTimeState, "CractOfTimeState");
		isGameWorking = true;
		DHGlobal.Instance.nCountOfGem = 0;
		DHGlobal.Instance.nCountOfGold = 0;

		LoadNote();
	}
	
	private void LoadNote() {
		// Picks the note of the highest cleared chapter. For example, if chap_normal_3_9 and
		// chap_normal_4_9 are set but chap_normal_5_9 is not, InfiniteNote4 is loaded; with none
		// set, InfiniteNote1 is loaded.
		if (TPlayerPrefs.GetBool("chap_normal_5_9", false))	{
			_txtFile = (TextAsset)Resources.Load("CSV/InfiniteNote5");
		}
		else if (TPlayerPrefs.GetBool("chap_normal_4_9", false))	{
			_txtFile = (TextAsset)Resources.Load("CSV/InfiniteNote4"); 
		}
		else if (TPlayerPrefs.GetBool("chap_normal_3_9", false))	{
			_txtFile = (TextAsset)Resources.Load("CSV/InfiniteNote3"); 
		}
		else if (TPlayerPrefs.GetBool("chap_normal_2_9", false))	{
			_txtFile = (TextAsset)Resources.Load("CSV/InfiniteNote2"); 
		}
		else	{
			_txtFile = (TextAsset)Resources.Load("CSV/InfiniteNote1"); 
		}
		fileFullPath = _txtFile.text;

		int i=0;
		// Lines are split on '\n' only; a trailing '\r' stays in the last field of each line until
		// Trim removes it below.
		stringList =  fileFullPath.Split("\n"[0]);

		int nCount = stringList.Length;
		string[] datalinedata = null;
		for(i=0; i<nCount; i++) {
			datalinedata= null;
			datalinedata = stringList[i].Split(":"[0]);
			int nCnt2 = datalinedata.Length;
			for (int k=0 ; k<nCnt2 ; k++) {
				// The array is fixed at 21 rows and 45 columns, so the file can have at most 21
				// lines and at most 45 fields per line.
				stringListArray[i,k] = datalinedata[k].Trim();
			}
		}
		// The text has already been split into strings, so the asset can be unloaded.
		Resources.UnloadAsset(_txtFile);
	}
	
	private void CractOfTimeState(object obj) {
		// The notification payload is a boxed int, so it is unboxed to int before converting to
		// eID.
		eID e=(eID)(int)obj;
		m_eID = e;
		switch(e) {
		case eID.CRACK_OF_TIME_START:
			isGameWorking = true;
			// The coroutine is started by name so that StopCoroutine with the same name can stop
			// it on the END state.
			StartCoroutine("OnCractOfTime");
			break;
		case eID.CRACk_OF_TIME_END:
			isGameWorking = false;
			StopCoroutine("OnCractOfTime");
			// DestroyAllEnemy only prunes destroyed entries from the list; the enemies that are
			// still alive are not touched.
			StartCoroutine("DestroyAllEnemy");
			break;

		case eID.GOTO_CRACK_OF_TIME_LOBBY:
			TPlayerPrefs.SetBool("m_bJoinTimeAttackCount", true);
			int nCount = TPlayerPrefs.GetInt("m_iJoinTimeAttackCount");
			nCount++;
			TPlayerPrefs.SetInt("m_iJoinTimeAttackCount", nCount);
			// A total time equal to the stored best also counts as a new best; the flag and the
			// value are written together.
			if (DHGameTimer.GetTotalTime() >= TPlayerPrefs.GetInt("TimeAttackBestTime", 0)) {
				TPlayerPrefs.SetBool("TimeAttackBestTimeNew", true);
				TPlayerPrefs.SetInt("TimeAttackBestTime", DHGameTimer.GetTotalTime());
			}
			if (m_bMissionDoneCheck) {
				DHMissionManager.ClearTimeAttackMode();
			}
			// Runs one frame later, so the preference writes above happen before any scene load.
			StartCoroutine("IEGotoTown");
			break;
		}
	}

	private IEnumerator IEGotoTown() {
		yield return new WaitForEndOfFrame();

		// A black-listed player is sent to FraudScene, and the reward and return steps are
		// skipped.
		if (TPlayerPrefs.GetBool("black_list", false))
		{
			Application.LoadLevel("FraudScene");
		}
		else if (DHGlobal.Instance.m_CountOfMonsterKill > 5)
		{
			// With more than 5 kills, data is only sent to the server when GetCheck accepts the
			// run; otherwise, and with 5 kills or fewer, leftover mana and HP are added and the
			// player goes to town.
			if (GetCheck())
			{
				StartCoroutine(DHGlobal.Instance.OnSendDataToServer(true));
			} 
			else
			{
				DHGlobal.Instance.AddRestOfMana_HP();
				MoveScene("DHTown_");
			}
		}
		else {
			DHGlobal.Instance.AddRestOfMana_HP();
			MoveScene("DHTown_");
		}
	}

	/// <summary>
	/// Passes the target scene to DHLoaderScene through the static loading-scene fields, keeping
	/// the previous target as well.
	/// </summary>
	void MoveScene(string SceneName)
	{
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName;
		UnityEngine.Application.LoadLevel("DHLoaderScene");
	}
	/// <summary>
	/// Accepts a run when the level is above the last recorded one, or equal to it with at least
	/// the stored kill count. For example, level 3, last 3, stored 40 and 45 kills gives true;
	/// level 4, last 3 gives true whatever the kills; level 2, last 3 gives false.
	/// </summary>
	bool GetCheck()	{
		int nLV = TPlayerPrefs.GetInt("TimeAtkLv", 0);
		int nCount = TPlayerPrefs.GetInt("tm_killcount", 0);
		int nLV_Last = TPlayerPrefs.GetInt("TimeAtkLv_Last", 0);

		if (nLV == nLV_Last)		{
			if (DHGlobal.Instance.m_CountOfMonsterKill >= nCount)	{
				return true;
			}
		}
		else if (nLV > nLV_Last)
		{
			return true;
		}
		return false;
	}

	void OnEable()	{		
	}
	
	/// <summary>
	/// 몬스터 캐쉬함수
	/// </summary>
	void GetMemoryCash()	{
		StartCoroutine("CachMemory");
	}

	/// <summary>
	/// Instantiates each enemy prefab once at the origin and then destroys it; Unity defers the
	/// destruction to the end of the frame. It runs in two batches separated by a frame wait, and
	/// clears the list after each batch so none of these instances are counted during play.
	/// </summary>
	IEnumerator CachMemory()	{
		// Enemy
		GameObject objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/Enemy_Deadman"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/DeadMan_Boss"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Bat_Brown"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Infernal_Dog_Gray"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_ChampBoss_DeadMan"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Spider"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Skeleton_Archer"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_SmallBomb"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Gordo"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Gordo_MiddleBoss"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_ChampBoss_Butcher"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Spider_Black"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Bat"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Skeleton_Warrior"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_ChampBoss_BigBat"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Bat_Blue"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		// Walks backwards so removing an entry does not shift the entries still to be visited.
		int c = m_EnemyStore.Count-1;
		GameObject _obj;
		while(c >= 0) {
			_obj = (GameObject)m_EnemyStore[c];
			if (_obj == null) {
				m_EnemyStore.Remove(_obj);
			}
			c--;
		}

		m_EnemyStore.Clear();
		yield return new WaitForEndOfFrame();

		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Spider_Red"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_goat"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Goat_Boss"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Bat"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Spider_White"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Infernal_Dog_Red"), Vector3.zero,Quaternion.identity);		
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_ChampBoss_Arachnid"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Bat_White"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Spider_Purple"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_MaskMonster"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_MiddlBoss_MaskMonster"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;
		objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_ChampBoss_Whrinom"), Vector3.zero, Quaternion.identity);
		m_EnemyStore.Add(objEnemy);
		Destroy(objEnemy);
		objEnemy = null;

		int i = m_EnemyStore.Count-1;
		while(i >= 0) {
			_obj = (GameObject)m_EnemyStore[i];
			if (_obj == null) {
				m_EnemyStore.Remove(_obj);
			}
			i--;
		}
		m_EnemyStore.Clear();
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Only while a run is active, and only each time the reset counter reaches 25, this resets the
	/// counter and grants one reward round.
	/// </summary>
	void Update () {
		if (m_eID == eID.CRACK_OF_TIME_START)	{
			if (DHGlobal.Instance.m_CountOfReset >= 25)	{
				DHGlobal.Instance.m_CountOfReset = 0;
				int hGemCount = (int)CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem", (int)0);
				int nBase = 1;				
				int chapter = TPlayerPrefs.GetInt("TimeAtkLv", 0);
				nBase = DHUtilityItem.GetChapterLevel(chapter);

				// nRandom is 0..999. Above 500 the item is a necklace, otherwise a ring; from 401
				// to 699 the bonus is gems, otherwise gold. For example, 600 gives a necklace and
				// gems, 450 a ring and gems, and 800 a necklace and gold.
				int nRandom = Random.Range(0,1000);
				if (nRandom > 500)			{
					// The integer Random.Range excludes its upper bound, so the item value is
					// 26+nBase through 99+nBase.
					DHUtilityItem.AddItemToPlayer(eParts.NECKLARE, Random.Range(26+nBase, 100+nBase));
				}
				else
				{
					DHUtilityItem.AddItemToPlayer(eParts.RING, Random.Range(26+nBase, 100+nBase));				
				}
				if (nRandom < 700 && nRandom > 400)
				{
					// The reward amount comes from the time-attack table row for the raw
					// TimeAtkLv. Each reward also raises the game level by 2.
					DHGlobal.Instance.nCountOfGem = DHGlobal.s_ScriptCSVPool.TimeAtkInfoTable[chapter].IRewardGem;
					DHGlobal.Instance.m_iGameLevel += 2;
					int hTtmyGem = TPlayerPrefs.GetInt("tt_cr_gem", 0);
					hTtmyGem += DHGlobal.Instance.nCountOfGem;
					TPlayerPrefs.SetInt("tt_cr_gem", hTtmyGem);
					hGemCount += DHGlobal.Instance.nCountOfGem;
					// The gem balance read before the roll is written back with the bonus added,
					// and the per-run total is updated as well.
					CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", hGemCount);
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.GIVE_REWARD_GEM_TIMEATTACK);
				}
				else
				{
					DHGlobal.Instance.nCountOfGold = DHGlobal.s_ScriptCSVPool.TimeAtkInfoTable[chapter].IRewardGold;
					DHGlobal.Instance.m_iGameLevel += 2;
					int hTtmyGold = TPlayerPrefs.GetInt("tt_cr_gold", 0);
					hTtmyGold += DHGlobal.Instance.nCountOfGold;
					TPlayerPrefs.SetInt("tt_cr_gold", hTtmyGold);
					int hGold = (int)CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygold", (int)0);
					hGold += DHGlobal.Instance.nCountOfGold;
					CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygold", hGold);
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.GIVE_REWARD_GOLD_TIMEATTACK);
				}
				// 난이도가 높아지는 것을 최대치로 지정해 둔다.
				if (DHGlobal.Instance.m_iGameLevel > 500)	{
					DHGlobal.Instance.m_iGameLevel = 500;					
				}
			}
		}

	}

	#region 몬스터 관련
	//------------------------------------------------------------------
	private IEnumerator OnCractOfTime()	{	
		var myLevel	= (int)CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
		var gameLv	= TPlayerPrefs.GetInt("TimeAtkLv", 0);
		// Level 0 or below is treated as level 1, so the starting difficulty is read from table
		// row 1 or higher.
		if (gameLv <= 0)		{
			gameLv = 1;
		}
		DHGlobal.Instance.m_iGameLevel = DHGlobal.s_ScriptCSVPool.TimeAtkInfoTable[gameLv].idifficult;
		Debug.Log (" DHGlobal.Instance.m_iGameLevel>" + DHGlobal.Instance.m_iGameLevel);
		yield return new WaitForEndOfFrame();

		x_horzoneData = 0;
		y_verticalData = 0;

		// One pass fills markers 0 through 7 in order. Each marker's effect is switched on 0.25 s
		// before its enemy is moved onto it, and the grid column advances after each spawn.
		while(isGameWorking) {
			yield return new WaitForEndOfFrame();
			m_FXGround[0].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData, y_verticalData).transform.position  = m_FXGround[0].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();

			m_FXGround[1].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData, y_verticalData).transform.position = m_FXGround[1].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();
			
			m_FXGround[2].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData, y_verticalData).transform.position  = m_FXGround[2].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();

			m_FXGround[3].SetActive(true);
			// Reaching the fourth marker marks the run as having met the mission for the lobby
			// step.
			m_bMissionDoneCheck = true;
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData, y_verticalData).transform.position = m_FXGround[3].transform.position;
			y_verticalData++;
			OnCheckMaxCount();
			m_FXGround[4].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData, y_verticalData).transform.position = m_FXGround[4].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();
			m_FXGround[5].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData, y_verticalData).transform.position = m_FXGround[5].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();
			m_FXGround[6].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData, y_verticalData).transform.position = m_FXGround[6].transform.position;
			yield return new WaitForSeconds(0.25f);
			y_verticalData++;
			OnCheckMaxCount();

			GameObject _obj = null;
			// Holds back the eighth spawn while 6 or more tracked enemies remain, pruning
			// destroyed ones each frame until the count drops below 6.
			while(m_EnemyStore.Count >= 6)	{
				int i = m_EnemyStore.Count-1;
				while(i >= 0) {
					_obj = (GameObject)m_EnemyStore[i];
					if (_obj == null) {
						m_EnemyStore.Remove(_obj);
					}
					i--;
				}
				yield return new WaitForEndOfFrame();				
			}
			m_FXGround[7].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			GetEnemy(x_horzoneData, y_verticalData).transform.position = m_FXGround[7].transform.position;
			yield return new WaitForSeconds(0.25f);
			// This advance has no OnCheckMaxCount call after it, so the next pass's first spawn
			// may read column 31; GetEnemy's y clamp still allows 31, and the wrap happens at the
			// following check.
			y_verticalData++;
		
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Wraps the cursor at the end of a row. When y reaches 31 it becomes 0 and x moves to the next
	/// row; after row 19, x returns to 0. For example, (19, 31) becomes (0, 0).
	/// </summary>
	void OnCheckMaxCount() {
		if (y_verticalData >= 31)	{
			y_verticalData = 0;
			x_horzoneData++;
			if (x_horzoneData > 19)	{
				x_horzoneData = 0;
			}
		}
	}

	//------------------------------------------------------------------
	private GameObject GetEnemy(int x, int y) {
		// Clamps out-of-range indexes to 19 and 31 and logs them, so the read below stays within
		// the array.
		if (x > 19)	{
			Debug.LogError("x overflow" + x);
			x = 19;
		}
		if (y > 31)	{
			Debug.LogError("y overflow" + y);
			y = 31;
		}
		// An empty cell, or a code not listed below, falls to default. That case logs the code and
		// position, leaves objEnemy null, and still adds it to the list.
		string a = stringListArray[x, y];
		GameObject objEnemy = null;
		// Some prefabs spawn at the origin and others at this manager's position; OnCractOfTime
		// moves each result onto a marker straight away.
		int _ranDomCount = Random.Range(0,100);
		switch (a) {
			case "da":	// Basic Monster -Undead men			
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/Enemy_Deadman"), Vector3.zero, Quaternion.identity);	
				break;

			case "ud":	// Basic Monster -Undead men	
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_UnDeadman"), Vector3.zero, Quaternion.identity);
				break;
			
			case "dm":	// Normal Boss> Deadman Master			
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/DeadMan_Boss"), Vector3.zero, Quaternion.identity);	
				break;
				
			case "de":	// Basic Monster - Black Bat 흡혈박쥐			
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Bat_Brown"), transform.position, Quaternion.identity);
				break;
				
			case "g1":	// Basic Monster - Black Dog 풍화견		
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Infernal_Dog_Gray"), transform.position, Quaternion.identity);	
				break;
				
			case "d1":	// Basic Monster - Black Dog 풍화견		
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Infernal_Dog"), transform.position, Quaternion.identity);	
				break;

			case "b1":	// Boss> 풍화견 짬대장
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_ChampBoss_DeadMan"), Vector3.zero, Quaternion.identity);
				break;
				
			case "s1":  // Basic Monster - 짜리몽땅 거미
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Spider_Black"), transform.position, Quaternion.identity);	
				break;
				
			case "sm":	// Boss> 해골전사대장
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_MiddleBoss_Skel_Warrior"), Vector3.zero, Quaternion.identity);
				break;
				
			case "sa":  // Basic Monster - 짬밥급 해골궁수
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Skeleton_Archer"), Vector3.zero, Quaternion.identity);
				break;
			
			case "sb":	// Basic Monster - 폭탄병
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_SmallBomb"), Vector3.zero, Quaternion.identity);	
				break;
				
			case "gd":	// Basic Monster - 지구도뎅이
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Gordo"), Vector3.zero, Quaternion.identity);
				break;
				
			case "gm":	// Boss> 지구보안관
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Gordo_MiddleBoss"), Vector3.zero, Quaternion.identity);	
				break;
				
			case "b2":	// 신짜양사대장
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_ChampBoss_Butcher"), Vector3.zero, Quaternion.identity);	
				break;
				
			case "s2":  // 지붕찢는 거미
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Spider_Black"), transform.position, Quaternion.identity);	
				break;
				
			case "sw":	// Basic Monster- 병사해골
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Skeleton_Warrior"), Vector3.zero, Quaternion.identity);
				break;
				
			case "b3":	// Boss > 쿨피터
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_ChampBoss_BigBat"), Vector3.zero, Quaternion.identity);
				break;
				
			case "t3":	// Basic Mon.-해안가 회색박쥐
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Bat_Blue"), transform.position, Quaternion.identity);	
				break;
				
			case "s3":  // Basic Monster - 붉은무늬 거미
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Spider_Red"), transform.position, Quaternion.identity);	
				break;

			case "ga":	//	Basic Monster- 쿠키랑
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_goat"), Vector3.zero, Quaternion.identity);
				break;
				
			case "gt":	// BOSS > 쿠키링
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Goat_Boss"), Vector3.zero, Quaternion.identity);
				break;
				
			case "eb":	// Basic Mon.-검은박쥐			
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Bat"), Vector3.zero, Quaternion.identity);	
				break;

			case "s4":  // 외로운 늑대거미
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Spider_White"), transform.position, Quaternion.identity);	
				break;
				
			case "d4":	// Basic Mon.- 지옥견			
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Infernal_Dog_Red"), transform.position, Quaternion.identity);	
				break;
				
			case "b4":	// Boss > 저승사자
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_ChampBoss_Arachnid"), transform.position, Quaternion.identity);
				break;
				
			case "t5":	// Basic Mon.- 화이트 박쥐			
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Bat_White"), transform.position, Quaternion.identity);	
				break;

			case "es":  // 끈적 보라거미
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_Spider_Purple"), transform.position, Quaternion.identity);	
				break;

			case "mm":  // 탈각기병
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_MaskMonster"), transform.position, Quaternion.identity);	
				break;				
				
			case "em":  // 순환기병대장
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_MiddlBoss_MaskMonster"), transform.position, Quaternion.identity);	
				break;
				
			case "b5":	// Boss > 원흉
				objEnemy = (GameObject)Instantiate(SOLDEVIOResourceLoader.GetPrefab("Enemy/E_ChampBoss_Whrinom"), transform.position, Quaternion.identity);
				break;
				
			default:
				Debug.LogError("DotEnemy:" + a + "x:" + x + "y:" + y); 
				break;
		}
		m_EnemyStore.Add(objEnemy);		
		return objEnemy;
	}

	/// <summary>
	/// Drops destroyed entries from the list after spawning ends, then waits two frames.
	/// </summary>
	private IEnumerator DestroyAllEnemy() {
		int i = m_EnemyStore.Count-1;
		while(i >= 0) {
			GameObject _obj = (GameObject)m_EnemyStore[i];
			if (_obj == null) {
				m_EnemyStore.Remove(_obj);
			}
			i--;
		}		
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
	}

	#endregion
}
