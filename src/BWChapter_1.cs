/*
 * Lays out chapter 1's stage select by repainting every stage button from per-stage unlock flags,
 * tagging each button with a "1_n" click parameter and parking the m_SelectedSpark marker on the
 * furthest unlocked stage. Before any check it makes DHGlobal.Instance.m_bHardMode and the stored
 * "hardmode" flag agree, because OnChapterOpenCheck chooses the hard or normal key set from the
 * global flag.
 */
using UnityEngine;

public class BWChapter_1 : BWChapterBase 
{
    protected override void OnEnableActive()
    {
        int ChapterCount = m_Chapter.Length;
        // The stored preference decides the mode and the global flag is made to match. In either
        // mode the first stage is painted open at the open size.
        if (!TPlayerPrefs.GetBool("hardmode", false))
        {
            DHGlobal.Instance.m_bHardMode = false;
            TPlayerPrefs.SetBool("hardmode", false);
            m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
            m_Chapter[0].GetComponent<UIButton>().normalSprite =  m_OpenStageName;   
            m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
            m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
        }
        else
        {
            DHGlobal.Instance.m_bHardMode = true;
            TPlayerPrefs.SetBool("hardmode", true);
            // In hard mode the first hard stage is also recorded as unlocked, so chap_hard_1_1
            // reads true from now on.
            TPlayerPrefs.SetBool("chap_hard_1_1", true);
            m_Chapter[0].GetComponent<UISprite>().spriteName =  m_OpenStageName;
            m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName; 
            m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x; 
            m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
        }

        // Defaults the spark to stage 1; each later open stage overwrites it, so it ends on the
        // highest unlocked index.
        m_iCurrentIndex = 0;
        m_Chapter[0].GetComponent<LVUIEventListener>().m_OnClickParam = "1_1";
        // Covers the middle entries only, since slot 0 was handled above and the last slot is the
        // boss. Slot i maps to stage i+1, so slot 2 gets click parameter "1_3" and checks
        // chap_normal_1_3 or chap_hard_1_3.
        for (int i = 1; i < ChapterCount - 1; i++)
        {
            m_Chapter[i].GetComponent<LVUIEventListener>().m_OnClickParam = "1_" + (i + 1).ToString();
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
        m_Chapter[ChapterCount - 1].GetComponent<LVUIEventListener>().m_OnClickParam = "1_" + (ChapterCount).ToString();

        // With 6 entries and stages 2 and 3 unlocked but not the boss, m_iCurrentIndex ends at 2
        // and the spark moves to m_Chapter[2].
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
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().spriteName =   m_CpenBossStageName;
            m_Chapter[ChapterCount - 1].GetComponent<UIButton>().normalSprite = m_CpenBossStageName;  
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().width = (int)m_CloseSize.x;
            m_Chapter[ChapterCount - 1].GetComponent<UISprite>().height = (int)m_CloseSize.y;
        }
      
        // Reparenting and then zeroing the local position puts the marker at the chosen button's
        // origin.
        m_SelectedSpark.parent = m_Chapter[m_iCurrentIndex].transform;
        m_SelectedSpark.localPosition = new Vector3(0f, 0f, 0f);
    }

    protected override bool OnChapterOpenCheck(int index)
    {
        if (DHGlobal.Instance.m_bHardMode)
        {
            return TPlayerPrefs.GetBool("chap_hard_1_" + index, false);
        }
        else
        {
            return TPlayerPrefs.GetBool("chap_normal_1_" + index, false);
        }
    }
}
