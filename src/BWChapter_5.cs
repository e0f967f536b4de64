/*
 * Works like the chapter-4 selector but uses chapter-5 keys and click parameters such as 5_2. On
 * activation each button is shown open or closed from a saved per-mode flag, and the final button
 * is then redrawn as the boss stage. The selection spark ends on the highest open button.
 */
using UnityEngine;

public class BWChapter_5 : BWChapterBase
{
    
    protected override void OnStart()
    {
    }

    //! Property Check
    protected override void OnEnableActive()
    {
        // An empty m_Chapter would make the boss step index -1, so at least one button is
        // required.
        int chaperterIndex = m_Chapter.Length;

        for (int i = 0; i < chaperterIndex; i++)
        {
            // Command Param
            m_Chapter[i].GetComponent<LVUIEventListener>().m_OnClickParam = "5_" + (i + 1).ToString();

            // 챕터 열림 확인

            if (OnChapterOpenCheck(i + 1) == true) 
            {
                //챕터 열림
                m_Chapter[i].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[i].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[i].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[i].GetComponent<UISprite>().height = (int)m_OpenSize.y;

                // Later open buttons overwrite this value, so the spark lands on the furthest
                // unlocked stage rather than the first.
                m_iCurrentIndex = i;
            }
            else // 챕터 닫힘
            {

                m_Chapter[i].GetComponent<UISprite>().spriteName = m_CloseStageName;
                m_Chapter[i].GetComponent<UIButton>().normalSprite = m_CloseStageName;
                m_Chapter[i].GetComponent<UISprite>().width = (int)m_CloseSize.x;
                m_Chapter[i].GetComponent<UISprite>().height = (int)m_CloseSize.y;

            }

        }


        // Command Param
        m_Chapter[chaperterIndex - 1].GetComponent<LVUIEventListener>().m_OnClickParam = "5_" + chaperterIndex.ToString();

        // 마지막 보스
        if (OnChapterOpenCheck(chaperterIndex) == true)
        {
            // 챕터 열림
            m_Chapter[chaperterIndex - 1].GetComponent<UISprite>().spriteName = m_OpenBossStageName;
            // The boss branch runs after the loop on purpose, so the boss sprite replaces the
            // normal sprite the loop gave this button.
            m_Chapter[chaperterIndex - 1].GetComponent<UIButton>().normalSprite = m_OpenBossStageName;
            m_Chapter[chaperterIndex - 1].GetComponent<UISprite>().width = (int)m_OpenSize.x;
            m_Chapter[chaperterIndex - 1].GetComponent<UISprite>().height = (int)m_OpenSize.y;

            m_iCurrentIndex = chaperterIndex - 1;

        }
        else // 챕터 닫힘
        {

            m_Chapter[chaperterIndex - 1].GetComponent<UISprite>().spriteName = m_CpenBossStageName;
            m_Chapter[chaperterIndex - 1].GetComponent<UIButton>().normalSprite = m_CpenBossStageName;
            m_Chapter[chaperterIndex - 1].GetComponent<UISprite>().width = (int)m_CloseSize.x;
            m_Chapter[chaperterIndex - 1].GetComponent<UISprite>().height = (int)m_CloseSize.y;

        }

        // If no flag is set, m_iCurrentIndex still holds its earlier value, and the spark goes to
        // that button.
        m_SelectedSpark.parent = m_Chapter[m_iCurrentIndex].transform;
        m_SelectedSpark.localPosition = new Vector3(0, 0, 0);
    }

    protected override bool OnChapterOpenCheck(int index)
    {
        if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
        {
            // Passing 4 in hard mode reads chap_hard_5_4, and chap_normal_5_4 otherwise. Both
            // default to false.
            return TPlayerPrefs.GetBool("chap_hard_5_" + index, false);
        }
        else
        {
            return TPlayerPrefs.GetBool("chap_normal_5_" + index, false);
        }

    }
}
