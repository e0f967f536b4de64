/*
 * Sets up the chapter-6 buttons from saved flags keyed DHChapter6_1, DHChapter6_2 and so on. It
 * does not check the mode, has no boss button, and sets no click parameters or spark.
 * m_iCurrentIndex ends at the highest open button, or at 0 when none is open.
 */
using UnityEngine;

public class BWChapter_6 : BWChapterBase
{
    protected override void OnStart()
    {
    }

    protected override void OnEnableActive()
    {
        int ChaperterIndex = m_Chapter.Length;

        // These lines only make 0 the default for m_iCurrentIndex. The loop restyles the first
        // button too, so its saved flag still decides how it looks.
        m_Chapter[0].GetComponent<UISprite>().spriteName = m_OpenStageName;
        m_Chapter[0].GetComponent<UIButton>().normalSprite = m_OpenStageName;
        m_Chapter[0].GetComponent<UISprite>().width = (int)m_OpenSize.x;
        m_Chapter[0].GetComponent<UISprite>().height = (int)m_OpenSize.y;
        m_iCurrentIndex = 0;

        for (int i = 0; i < ChaperterIndex; i++)
        {
            // 단원 열림 확인
            if (TPlayerPrefs.GetBool("DHChapter6_" + (i + 1), false) == true)
            {
                //단원 열림
                m_Chapter[i].GetComponent<UISprite>().spriteName = m_OpenStageName;
                m_Chapter[i].GetComponent<UIButton>().normalSprite = m_OpenStageName;
                m_Chapter[i].GetComponent<UISprite>().width = (int)m_OpenSize.x;
                m_Chapter[i].GetComponent<UISprite>().height = (int)m_OpenSize.y;

                // Ascending order makes this the highest open index: if flags 2 and 4 are set it
                // ends at 3.
                m_iCurrentIndex = i;
            }
            else //단원 닫힘
            {
                m_Chapter[i].GetComponent<UISprite>().spriteName = m_CloseStageName;
                m_Chapter[i].GetComponent<UIButton>().normalSprite = m_CloseStageName;
                m_Chapter[i].GetComponent<UISprite>().width = (int)m_CloseSize.x;
                m_Chapter[i].GetComponent<UISprite>().height = (int)m_CloseSize.y;
            }
        }
    }
}
