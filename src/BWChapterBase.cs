/*
 * Drives a chapter's stage-select buttons. Each entry in m_Chapter gets an open or locked sprite,
 * and the last entry gets the boss sprite names. OnEnable picks the four sprite-name fields and
 * two sizes for hard or normal mode from the stored "hardmode" flag, and OnUpdateChapterList picks
 * them again from DHGlobal.Instance.m_bHardMode. Both then call the virtual OnEnableActive so
 * subclasses repaint with the new names. Unity runs OnEnable before Start, so the first repaint
 * happens before OnStart and before the "OnUpdateChapterList" observer is registered, and
 * OnDestroy removes that observer.
 */
using UnityEngine;
using DungeonDLL;

/// <summary>
/// 1 챕터 스테이지 베이스 
/// </summary>
public class BWChapterBase : MonoBehaviour 
{
    public int              m_iCurrentChpater = 1;
    public GameObject[]     m_Chapter;
    public int              m_iCurrentIndex;
    public Transform        m_SelectedSpark;

    protected string        m_OpenStageName = "STATGE_OPEN";
    protected string        m_CloseStageName = "STAGE_LOCK";
    protected string        m_OpenBossStageName = "BOSS_STAGE_OPEN";
    protected string        m_CpenBossStageName = "BOSS_STAGE_LOCK";
    protected Vector2       m_OpenSize  = new Vector2(140, 111);
    protected Vector2       m_CloseSize = new Vector2(140, 108);

    public void Start()
    { 
        OnStart();
        DHNotificationCenter.instance.AddObserver(this, OnUpdateChapterList, "OnUpdateChapterList");
    }

    void OnDestroy()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnUpdateChapterList");
    }

    private void OnEnable()
    {
        if (TPlayerPrefs.GetBool("hardmode", false))
        {
            m_OpenStageName = "HARD_STAGE_OPEN";
            m_CloseStageName = "HARD_STAGE_LOCK";
            m_OpenBossStageName = "HARD_BOSS_STAGE_OPEN";
            m_CpenBossStageName = "HARD_BOSS_STAGE_LOCK";
            m_OpenSize = new Vector2(135, 117);
            m_CloseSize = new Vector2(135, 117);
        }
        else
        {
            m_OpenStageName = "STATGE_OPEN";
            m_CloseStageName = "STAGE_LOCK";
            m_OpenBossStageName = "BOSS_STAGE_OPEN";
            m_CpenBossStageName = "BOSS_STAGE_LOCK";
            m_OpenSize = new Vector2(140, 111);
            m_CloseSize = new Vector2(140, 108);
        }

        OnEnableActive();
    }

    // Update is called once per frame
    void Update () 
    {

    }

    /// <summary>
    /// 통신으로 받은 데이타로 새롭게 갱신 해준다
    /// </summary>
    /// <param name="obj"></param>
    private void OnUpdateChapterList(object obj)
    {
        // Here the mode comes from the global flag rather than the stored preference, so a refresh
        // follows whatever the game currently has set.
        if (DHGlobal.Instance.m_bHardMode)
        {
            m_OpenStageName = "HARD_STAGE_OPEN";
            m_CloseStageName = "HARD_STAGE_LOCK";
            m_OpenBossStageName = "HARD_BOSS_STAGE_OPEN";
            m_CpenBossStageName = "HARD_BOSS_STAGE_LOCK";
            m_OpenSize = new Vector2(135, 117);
            m_CloseSize = new Vector2(135, 117);
        }
        else
        {
            m_OpenStageName = "STATGE_OPEN";
            m_CloseStageName = "STAGE_LOCK";
            m_OpenBossStageName = "BOSS_STAGE_OPEN";
            m_CpenBossStageName = "BOSS_STAGE_LOCK";
            m_OpenSize = new Vector2(140, 111);
            m_CloseSize = new Vector2(140, 108);
        }
        OnEnableActive();
    }

    protected virtual void OnStart()
    {

    }

    /// <summary>
    /// Subclasses override this to report whether stage number Index (1-based) is unlocked; the
    /// base answers false, and the base OnEnableActive does not call it.
    /// </summary>
    protected virtual bool OnChapterOpenCheck(int Index)
    {
        return false;
    }

    protected virtual void OnEnableActive()
    {
        // m_Chapter must hold at least one entry, because the last slot is indexed unconditionally
        // below and an empty array throws.
        int ChapterCount = m_Chapter.Length;
        // Every entry but the last is a normal stage whose unlock flag is stored under
        // "DHChapter1_" plus its 1-based number; with 5 entries, slots 0 to 3 read DHChapter1_1 to
        // DHChapter1_4. The sprite and the button's normal sprite are set together so both name
        // the same image.
        for (int i = 0; i < ChapterCount - 1; i++)
        {
            if (TPlayerPrefs.GetBool("DHChapter1_" + (i + 1), false))
            {
                m_Chapter[i].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[i].GetComponent<UIButton>().normalSprite = m_OpenStageName;
            }
            else
            {
                m_Chapter[i].GetComponent<UISprite>().spriteName = m_CloseStageName;
                m_Chapter[i].GetComponent<UIButton>().normalSprite = m_CloseStageName;
            }
        }

        // The last entry is the boss stage, read under the full count (DHChapter1_5 in the 5-entry
        // case) and painted with the boss open or lock name.
        if (TPlayerPrefs.GetBool("DHChapter1_" + ChapterCount, false))
        {
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().spriteName = m_OpenBossStageName;
            m_Chapter[ChapterCount - 1].GetComponent<UIButton>().normalSprite = m_OpenBossStageName;
        }
        else
        {
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().spriteName = m_CpenBossStageName;
            m_Chapter[ChapterCount - 1].GetComponent<UIButton>().normalSprite = m_CpenBossStageName;
        }
    }
}
