using UnityEngine;

/// <summary>
/// Step list of the explore level scene. Each step button sends OnSelectLv with its step number;
/// EXploreChapter passes that number here. The chosen step is stored in TPlayerPrefs "ExploreLv"
/// (read when the run starts) and its row is marked.
/// </summary>
public class UIGridExploreStep : MonoBehaviour
{
	// One mark per step; m_objSelected[i] belongs to step i + 1.
	public GameObject[] m_objSelected;
	public UILabel m_uiSelectedStep;

	void Start()
	{
		SetSelectec(TPlayerPrefs.GetInt("ExploreLv", 1));
	}

	public void SetSelectec(int iLv)
	{
		TPlayerPrefs.SetInt("ExploreLv", iLv);

		for (int i = 0; i < m_objSelected.Length; i++)
		{
			m_objSelected[i].SetActive(i == iLv - 1);
		}

		m_uiSelectedStep.text = iLv.ToString();
	}
}
