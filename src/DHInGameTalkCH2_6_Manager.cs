/*
 * Runs the boss-stage dialogue for this chapter, one page at a time. OnInGameTalk picks the
 * opening or closing talk and starts a coroutine. The coroutine fades each page in, then waits
 * while m_bTalkFinish is true. OnUpdate turns a mouse click into the next page and finishes the
 * talk. The two sides work only through the shared fields m_bTalkFinish, nIndexNext, m_End_Page
 * and m_bChapter_Begin.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHInGameTalkCH2_6_Manager : DHBossStageTalkBase
{

    protected override void OnInGameTalk(object Inobjec)
    {
        // The boxed argument must hold an int, because it is unboxed to int before the cast to the
        // enum; any other state is stored but starts nothing.
        InGameTalk InTalkPublic = (InGameTalk)(int)Inobjec;
        m_TalkSate = InTalkPublic;

        switch (m_TalkSate)
        {
            case InGameTalk.STAGE_BOSS_CHAP_BEGIN:
                // StartCoroutine with a string looks the method up by name, so renaming the
                // coroutine breaks this call without a compile error.
                StartCoroutine("OnStartStageBoss_CH_Begin");
                break;
            case InGameTalk.STAGE_BOSS_CHAP_END_TALK_START:
                StartCoroutine("OnStartStageBoss_CH_GameEnd");
                break;
        }
    }


    protected override void OnUpdate()
    {
       
        // Clicks count only once the current page has finished fading in, which is when the
        // coroutine sets m_bTalkFinish.
        if (m_TalkSate == InGameTalk.STAGE_BOSS_CHAP_BEGIN)
        {
            if (m_bTalkFinish && Input.GetMouseButtonUp(0))
            {
                m_bTalkFinish = false;
                nIndexNext++;
                // Clearing m_bChapter_Begin makes the coroutine's page loop end after its current
                // fade-out. The opening talk leaves the background visible and tells the UI
                // manager it has ended.
                if (nIndexNext >= m_End_Page)
                {
                    m_bChapter_Begin = false;
                    nIndexNext = m_End_Page;
                    MonsterCamera.SetActive(false);
                    m_sprWarrior.enabled = false;
                    m_sprSara.enabled = false;
                    m_objBG.SetActive(true);
                    m_uiPressAniKey.enabled = false;
                    DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", (object)eID.BOSS_STAGE_TALK_BEGIN_END);
                }
            }
        }
        else if (m_bTalkFinish && Input.GetMouseButtonUp(0))
        {
            m_bTalkFinish = false;
            nIndexNext++;
            // Closing-talk end: the background is hidden and the player is notified, unlike the
            // opening branch above.
            if (nIndexNext >= m_End_Page)
            {
                m_bChapter_Begin = false;
                nIndexNext = m_End_Page;
                MonsterCamera.SetActive(false);
                m_sprWarrior.enabled = false;
                m_sprSara.enabled = false;
                m_objBG.SetActive(false);
                m_uiPressAniKey.enabled = false;
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.BOSS_STAGE_TALK_LAST_END);
            }
        }
    }

    protected override IEnumerator OnStartStageBoss_CH_GameEnd()
    {
        yield return new WaitForEndOfFrame();
        m_bTalkFinish = false;
        m_uiPressAniKey.enabled = false;

        int nCountLg = m_BossStageLoadText.GetLength();
        // The array has one slot more than the source has lines; that last slot is never filled.
        string[] strTalk = new string[nCountLg + 1];
        string strpPerson = null;
        m_StartPage = 0;

        for (int i = 0; i < nCountLg; i++)
        {
            strTalk[i] = m_BossStageLoadText.GetList(i).Replace("\\n", "\n");
            if (strTalk[i].Contains("GAME_BEGIN"))
            {
                m_StartPage = i + 1;
            }
            if (strTalk[i].Contains("GAME_END"))
            {
                m_End_Page = i;
            }
        }

        Debug.Log("m_StartPage:" + m_StartPage);
        Debug.Log("m_End_Page:" + m_End_Page);

        nIndexNext = m_StartPage;
        m_objBG.SetActive(true);
        m_PubTalk.enabled = true;

        m_bChapter_Begin = true;

        while (m_bChapter_Begin)
        {
            // Each page must be at least 14 characters long, or Substring throws; the speaker's
            // name is looked for only in that prefix.
            strpPerson = strTalk[nIndexNext].Substring(0, 14);

            // The first name group that matches picks which portrait shows. A page with no known
            // name keeps the previous portrait state. The Boss camera stays on until OnUpdate
            // turns it off at the last page.
            if (strpPerson.Contains("사라") || strpPerson.Contains("Sara") || strpPerson.Contains("Сара"))
            {
                m_sprWarrior.enabled = false;
                m_sprSara.enabled = true;
            }
            else if (strpPerson.Contains("보스") || strpPerson.Contains("Boss") || strpPerson.Contains("Босс"))
            {
                MonsterCamera.SetActive(true);
                m_sprWarrior.enabled = false;
                m_sprSara.enabled = false;
            }
            else if (strpPerson.Contains("전사") || strpPerson.Contains("Warr") || strpPerson.Contains("Воин"))
            {
                m_sprWarrior.enabled = true;
                m_sprSara.enabled = false;
            }
            // Both portraits start fully transparent so the fade-in below starts from zero.
            m_sprWarrior.color = new Color(1, 1, 1, 0);
            m_sprSara.color = new Color(1, 1, 1, 0);

            m_PubTalk.text = strTalk[nIndexNext];

            //============ FadeIn ===========
            float fLeftAlpha = 0.0f;
            float fLeftTime = 0.0f;
            float fTime_Right = Time.time + 1f;

            m_PubTalk.text = strTalk[nIndexNext];

            while ((fTime_Right - Time.time) > 0.0f)
            {
                // fLeftTime gains deltaTime each frame, so alpha rises from 0 to 1 over about the
                // one-second window. The portrait takes the same alpha one frame after the text.
                fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime);
                m_PubTalk.color = new Color(1, 1, 1, fLeftAlpha);

                yield return new WaitForEndOfFrame();

                if (m_sprWarrior.enabled)
                {
                    m_sprWarrior.color = new Color(1, 1, 1, fLeftAlpha);
                }
                else if (m_sprSara.enabled)
                {
                    m_sprSara.color = new Color(1, 1, 1, fLeftAlpha);
                }
            }

            m_bTalkFinish = true;
            m_uiPressAniKey.enabled = true;
            // The coroutine waits here until OnUpdate sees a click and clears the flag, having
            // already moved nIndexNext to the next page.
            while (m_bTalkFinish)
            {
                Fade(m_uiPressAniKey);
                yield return new WaitForEndOfFrame();


            }

            //============ FadeOut ===========
            fTime_Right = Time.time + 0.5f;
            fLeftTime = 0.0f;
            while ((fTime_Right - Time.time) > 0.0f)
            {
                // At 2.2 per second the value reaches 1 after about 0.45 s, and Lerp clamps it to
                // 0 for the rest of the 0.5 s window. For example, after 0.25 s alpha is 1 − 0.55
                // = 0.45.
                fLeftAlpha = Mathf.Lerp(1f, 0f, fLeftTime += Time.deltaTime * 2.2f);
                m_PubTalk.color = new Color(1, 1, 1, fLeftAlpha);
                m_uiPressAniKey.color = new Color(1, 1, 1, fLeftAlpha);
                yield return new WaitForEndOfFrame();
                if (m_sprWarrior.enabled)
                {
                    m_sprWarrior.color = new Color(1, 1, 1, fLeftAlpha);
                }
                else if (m_sprSara.enabled)
                {
                    m_sprSara.color = new Color(1, 1, 1, fLeftAlpha);
                }
            }
             // The prompt is hidden before the next page, or before the loop ends if OnUpdate has
             // cleared m_bChapter_Begin.
             m_uiPressAniKey.enabled = false; 
        }
    }

    protected override IEnumerator OnStartStageBoss_CH_Begin()
    {

        yield return new WaitForEndOfFrame();
        m_bTalkFinish = false;
        m_uiPressAniKey.enabled = false;

        // The opening talk reads exactly ten lines, so the source must have at least ten.
        string[] strTalk = new string[10];

        string strpPerson = null;
        m_StartPage = 0;

        for (int i = 0; i < 10; i++)
        {
            strTalk[i] = m_BossStageLoadText.GetList(i).Replace("\\n", "\n");
            if (strTalk[i].Contains("GAME_BEGIN"))
            {
                m_End_Page = i;
            }
        }

        Debug.Log("m_StartPage:" + m_StartPage);
        Debug.Log("m_End_Page:" + m_End_Page);

        nIndexNext = 0;
        m_objBG.SetActive(true);
        m_PubTalk.enabled = true;

        m_bChapter_Begin = true;

        while (m_bChapter_Begin)
        {
            // The speaker prefix here is 10 characters, so each opening page must be at least that
            // long.
            strpPerson = strTalk[nIndexNext].Substring(0, 10);
            
            if (strpPerson.Contains("사라") || strpPerson.Contains("Sara") || strpPerson.Contains("Сара"))
            {
                m_sprWarrior.enabled = false;
                m_sprSara.enabled = true;
            }
            else if (strpPerson.Contains("보스") || strpPerson.Contains("Boss") || strpPerson.Contains("Босс"))
            {
                MonsterCamera.SetActive(true);
                m_sprWarrior.enabled = false;
                m_sprSara.enabled = false;
            }
            else if (strpPerson.Contains("전사") || strpPerson.Contains("Warr") || strpPerson.Contains("Воин"))
            {
                m_sprWarrior.enabled = true;
                m_sprSara.enabled = false;
            }
            m_sprWarrior.color = new Color(1, 1, 1, 0);
            m_sprSara.color = new Color(1, 1, 1, 0);


            m_PubTalk.text = strTalk[nIndexNext];

            //============ FadeIn ===========
            float fLeftAlpha = 0.0f;
            float fLeftTime = 0.0f;
            float fTime_Right = Time.time + 1f;

            m_PubTalk.text = strTalk[nIndexNext];

            while ((fTime_Right - Time.time) > 0.0f)
            {
                fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime);
                m_PubTalk.color = new Color(1, 1, 1, fLeftAlpha);

                yield return new WaitForEndOfFrame();

                if (m_sprWarrior.enabled)
                {
                    m_sprWarrior.color = new Color(1, 1, 1, fLeftAlpha);
                }
                else if (m_sprSara.enabled)
                {
                    m_sprSara.color = new Color(1, 1, 1, fLeftAlpha);
                }
            }

            m_bTalkFinish = true;
            m_uiPressAniKey.enabled = true;
            while (m_bTalkFinish)
            {
                Fade(m_uiPressAniKey);
                yield return new WaitForEndOfFrame();
            }

            //============ FadeOut ===========
            fTime_Right = Time.time + 0.5f;
            fLeftTime = 0.0f;
            while ((fTime_Right - Time.time) > 0.0f)
            {
                fLeftAlpha = Mathf.Lerp(1f, 0f, fLeftTime += Time.deltaTime * 2.2f);
                m_PubTalk.color = new Color(1, 1, 1, fLeftAlpha);
                m_uiPressAniKey.color = new Color(1, 1, 1, fLeftAlpha);
                yield return new WaitForEndOfFrame();
                if (m_sprWarrior.enabled)
                {
                    m_sprWarrior.color = new Color(1, 1, 1, fLeftAlpha);
                }
                else if (m_sprSara.enabled)
                {
                    m_sprSara.color = new Color(1, 1, 1, fLeftAlpha);
                }
            }
            m_uiPressAniKey.enabled = false;
        }
    }

}
