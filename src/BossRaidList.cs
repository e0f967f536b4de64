/*
 * Holds Inspector-assigned UI references and stage data for one boss raid entry. Start and Update
 * are empty, so it performs no work itself.
 */
using UnityEngine;

public class BossRaidList : MonoBehaviour {
    public UISprite m_sprBossStageBG;
    public UILabel m_uilabelBossRewardLv;
    public UILabel m_uilabelButton;
    public UILabel m_uilabelHeroScore;
    public string m_SceneName;        //  Level
    public int StageIndex;
    public UILabel m_uiLabeLimiLevel;
    public GameObject m_objLock;
    public GameObject m_objButton;
    public UISprite m_bg;
	private void Start () {
	
	}
	
	private void Update () {
	
	}

}
