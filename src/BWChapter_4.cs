/*
 * Sets up the chapter-4 stage buttons each time the panel becomes active. OnEnableActive gives
 * every button a click parameter such as 4_3 and an open or closed sprite and size, based on a
 * saved flag that OnChapterOpenCheck reads for the current mode. It then restyles the last button
 * as the boss stage and moves m_SelectedSpark onto the highest open button.
 */
using UnityEngine;

public class BWChapter_4 : BWChapterBase
{
    
    protected override void OnStart()
    {
    }

    //! Property Check
    protected override void OnEnableActive()
    {
        // m_Chapter must hold at least one button, because the boss step below indexes its last
        // element.
        int ChaperterIndex = m_Chapter.Length;

        for (int i = 0; i < ChaperterIndex; i++)
        {
            // Command Param
            m_Chapter[i].GetComponent<LVUIEventListener>().m_OnClickParam = "4_" + (i + 1).ToString();

            // 챕터 열림 확인
            if (OnChapterOpenCheck(i + 1) == true)
            {
                //챕터 열림
                m_Chapter[i].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[i].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[i].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[i].GetComponent<UISprite>().height = (int)m_OpenSize.y;

                // The loop counts upward, so this ends as the highest open index. With flags 1 to
                // 3 set on five buttons it ends at 2. If no button is open, it keeps whatever
                // value it had before.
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
        m_Chapter[ChaperterIndex - 1].GetComponent<LVUIEventListener>().m_OnClickParam = "4_" + ChaperterIndex.ToString();

        // 마지막 보스
        if (OnChapterOpenCheck(ChaperterIndex) == true)
        {
            // 챕터 열림
            m_Chapter[ChaperterIndex - 1].GetComponent<UISprite>().spriteName = m_OpenBossStageName;
            // The loop has already styled this last button as a normal stage, and this branch
            // replaces that with the boss look.
            m_Chapter[ChaperterIndex - 1].GetComponent<UIButton>().normalSprite = m_OpenBossStageName;
            m_Chapter[ChaperterIndex - 1].GetComponent<UISprite>().width = (int)m_OpenSize.x;
            m_Chapter[ChaperterIndex - 1].GetComponent<UISprite>().height = (int)m_OpenSize.y;

            m_iCurrentIndex = ChaperterIndex - 1;

        }
        else // 챕터 닫힘
        {

            m_Chapter[ChaperterIndex - 1].GetComponent<UISprite>().spriteName = m_CpenBossStageName;
            m_Chapter[ChaperterIndex - 1].GetComponent<UIButton>().normalSprite = m_CpenBossStageName;
            m_Chapter[ChaperterIndex - 1].GetComponent<UISprite>().width = (int)m_CloseSize.x;
            m_Chapter[ChaperterIndex - 1].GetComponent<UISprite>().height = (int)m_CloseSize.y;

        }

        // Reparenting the spark and zeroing its local position centres it on the chosen button.
        m_SelectedSpark.parent = m_Chapter[m_iCurrentIndex].transform;
        m_SelectedSpark.localPosition = new Vector3(0, 0, 0);
    }

    protected override bool OnChapterOpenCheck(int index)
    {
        if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
        {
            // Keys are 1-based and differ by mode, so index 3 reads chap_hard_4_3 here or
            // chap_normal_4_3 below. A key that was never saved counts as closed.
            return TPlayerPrefs.GetBool("chap_hard_4_" + index, false);
        }
        else
        {
            return TPlayerPrefs.GetBool("chap_normal_4_" + index, false);
        }
    }


}
