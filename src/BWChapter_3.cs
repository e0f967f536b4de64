/*
 * Lays out chapter 3's stage select in the same way as chapter 2, using "3_n" click parameters and
 * "chap_hard_3_n" or "chap_normal_3_n" unlock keys. It also paints the first stage open and starts
 * the spark index at 0 before the checks run.
 */
using UnityEngine;

/// <summary>
/// 챕터 3 스테이지배열 
/// </summary>
public class BWChapter_3 : BWChapterBase 
{
    /// <summary>
    /// Left empty, so Start goes straight on to registering the refresh observer.
    /// </summary>
    protected override void OnStart()
    {

    }

    protected override void OnEnableActive()
    {
        int ChapterCount = m_Chapter.Length;

        // Slot 0 is painted open first, but the loop below checks stage 1 again and repaints it
        // locked if its flag is false, so slot 0's final look follows the stored flag.
        m_Chapter[0].GetComponent<UISprite>().spriteName =  m_OpenStageName;
        m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;     
        m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
        m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;

        // Resetting to 0 means a chapter with nothing unlocked puts the spark on the first button.
        m_iCurrentIndex = 0;
        for (int i = 0; i < ChapterCount; i++)
        {
            m_Chapter[i].GetComponent<LVUIEventListener>().m_OnClickParam = "3_" + (i + 1).ToString();
            if (OnChapterOpenCheck(i + 1))
            {
                m_Chapter[i].GetComponent<UISprite>().spriteName =  m_OpenStageName;
                m_Chapter[i].GetComponent<UIButton>().normalSprite = m_OpenStageName;     
                m_Chapter[i].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[i].GetComponent<UISprite>().height = (int)m_OpenSize.y;
                m_iCurrentIndex = i;
            }
            else
            {
                m_Chapter[i].GetComponent<UISprite>().spriteName =  m_CloseStageName;
                m_Chapter[i].GetComponent<UIButton>().normalSprite = m_CloseStageName;
                m_Chapter[i].GetComponent<UISprite>().width = (int)m_CloseSize.x;
                m_Chapter[i].GetComponent<UISprite>().height = (int)m_CloseSize.y;
            }
        }
        m_Chapter[ChapterCount - 1].GetComponent<LVUIEventListener>().m_OnClickParam = "3_" + (ChapterCount).ToString();

        // The last entry is repainted with boss names and, if open, becomes the spark target; 5
        // entries with stage 5 unlocked give m_iCurrentIndex 4.
        if (OnChapterOpenCheck(ChapterCount))
        {
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().spriteName =  m_OpenBossStageName;
            m_Chapter[ChapterCount - 1].GetComponent<UIButton>().normalSprite = m_OpenBossStageName; 
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().width = (int)m_OpenSize.x;
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().height = (int)m_OpenSize.y;
            m_iCurrentIndex = ChapterCount - 1;
        }
        else
        {
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().spriteName =  m_CpenBossStageName;
            m_Chapter[ChapterCount - 1].GetComponent<UIButton>().normalSprite = m_CpenBossStageName;  
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().width = (int)m_CloseSize.x;
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().height = (int)m_CloseSize.y;
        }
       

        m_SelectedSpark.parent = m_Chapter[m_iCurrentIndex].transform;
        m_SelectedSpark.localPosition = new Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// Keys use 1-based stage numbers, so slot i is looked up as index i+1.
    /// </summary>
    protected override bool OnChapterOpenCheck(int index)
    {
        if (DHGlobal.Instance.m_bHardMode)
        {
            return TPlayerPrefs.GetBool("chap_hard_3_" + index, false);
        }
        else
        {
            return TPlayerPrefs.GetBool("chap_normal_3_" + index, false);
        }
    }
}
