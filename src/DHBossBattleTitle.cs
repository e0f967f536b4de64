/*
 * Sets the boss title whenever the object is enabled, using the saved current chapter and stage.
 */
using UnityEngine;

public class DHBossBattleTitle : MonoBehaviour {

	public UILabel m_TitleTxt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnEnable()
	{
		int nStage = 1;
		int nChapter = 1;
		
		string sTitleText = "BossBattle01";
		nChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		nStage = TPlayerPrefs.GetInt("cur_stag_normal", 0);
		
		GetComponent<UISprite>().spriteName = "BossBattle";
		
		// Chapters repeat in a cycle of five, so chapter 7 gets the same names as chapter 2. Stage
		// 9 picks the final boss name. Any other chapter, including the stored default of 0, uses
		// the chapter 1 names.
		switch(nChapter)
		{
		case 1:
		case 6:
			sTitleText = "Deadman Boss";
			if(nStage == 9)
			{
				sTitleText = "Deadman King";
			}
			break;
		case 2:
		case 7:
			sTitleText = "Gordo Boss";
			if(nStage == 9)
			{
				sTitleText = "Butcher Twins";
			}

			break;
		case 3:
		case 8:
			sTitleText = "Skeleton Boss";
			if(nStage == 9)
			{
				sTitleText = "Black Lilith";
			}

			break;
		case 4:
		case 9:
			sTitleText = "Goat Boss";
			if(nStage == 9)
			{
				sTitleText = "Arachnid";
			}

			break;
		case 5:
		case 10:
			sTitleText = "Masker Boss";
			if(nStage == 9)
			{
				sTitleText = "Wirinom";
			}

			break;
		default:
			sTitleText = "Deadman Boss";
			if(nStage == 9)
			{
				sTitleText = "Deadman King";
			}

			break;
		}
		
		m_TitleTxt.text = sTitleText;

	}
	
	
}
