using UnityEngine;

/// <summary>
/// Level chooser of the time attack (TimeAttackLvScene): each level button sends OnSelectLv with its
/// level, kept in TPlayerPrefs "TimeAtkLv" (read by CrackOfTimeEnemyManager and the record upload);
/// the start button clears the kill count and loads CrackOfTime_Scene through the loader.
/// </summary>
public class DHTimeAttackLvManager : MonoBehaviour
{
	public UILabel m_title;

	void Start()
	{
		m_title.text = GetComponent<DHTimeAttackLoadTxt>().GetList(eTimeAtk.TITLE);
		LVEventListener.AddListener("OnSelectLv", this);
		LVEventListener.AddListener("OnGotoCrackOfTime", this);
		TPlayerPrefs.SetInt("TimeAtkLv", 1);
	}

	void OnDestroy()
	{
		LVEventListener.RemoveListener("OnSelectLv", this);
		LVEventListener.RemoveListener("OnGotoCrackOfTime", this);
	}

	void OnSelectLv(string strLv)
	{
		TPlayerPrefs.SetInt("TimeAtkLv", int.Parse(strLv));
	}

	void OnGotoCrackOfTime()
	{
		// The kill count is the run's score (result popup, reward pulse, record upload); as EXploreChapter
		// does for explore, it starts from 0.
		SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill = 0;
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = "CrackOfTime_Scene";
		Application.LoadLevel("DHLoaderScene");
	}
}
