/*
 * Lays out chapter 2's stage select by painting each stage button open or locked from
 * "chap_hard_2_n" or "chap_normal_2_n", chosen by DHGlobal.Instance.m_bHardMode. It also sets
 * "2_n" click parameters and moves the spark marker onto the highest unlocked stage.
 */
using UnityEngine;
/// <summary>
/// 챕터 2 스테이지 배열 
/// </summary>
public class BWChapter_2 : BWChapterBase 
{
    protected override void OnEnableActive()
    {
        int ChapterCount = m_Chapter.Length;

        // No first stage is forced open here. Every slot, the last included, is checked in this
        // loop, and the last slot is then repainted with boss names just below.
        for (int i = 0; i < ChapterCount; i++)
        {
            m_Chapter[i].GetComponent<LVUIEventListener>().m_OnClickParam = "2_" + (i + 1).ToString();
            if (OnChapterOpenCheck(i + 1))
            {
                m_Chapter[i].GetComponent<UISprite>().spriteName =  m_OpenStageName;
                m_Chapter[i].GetComponent<UIButton>().normalSprite = m_OpenStageName;     
                m_Chapter[i].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[i].GetComponent<UISprite>().height = (int)m_OpenSize.y;
                // m_iCurrentIndex isn't reset at the start of this method, so if no stage is open
                // the spark goes to whatever index the field already holds (0 unless set earlier
                // or in the Inspector).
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
        m_Chapter[ChapterCount - 1].GetComponent<LVUIEventListener>().m_OnClickParam = "2_" + (ChapterCount).ToString();

        // Checks the same stage number the loop already checked for the last slot, so both passes
        // agree; with 8 entries, "2_8" decides the boss button.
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
        m_SelectedSpark.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
    }

    protected override bool OnChapterOpenCheck(int index)
    {
        if (DHGlobal.Instance.m_bHardMode)
        {
            return TPlayerPrefs.GetBool("chap_hard_2_" + index, false);
        }
        else
        {
            return TPlayerPrefs.GetBool("chap_normal_2_" + index, false);
        }
    }
}
