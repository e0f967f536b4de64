/*
 * Tracks per-character mission progress as integer counters in TPlayerPrefs under keys
 * "ms_all_{missionIndex}_{characterIndex}", compares them with totalCount from
 * DHGlobal.s_ScriptCSVPool.MissionTables, and posts "MissionComplete" notifications (or mails
 * rewards through DHPostOfficeUtil) when a counter reaches its target. Missions 1–3 feed the daily
 * summary slot 4, 5–7 the weekly slot 8 and 9–12 the monthly slot 13. Slots 14–54 are raised by
 * world clears and kills, 55–111 by the time attack, boss and explore modes, and 112–125 by level
 * checks. Period timers hold remaining seconds in "dm_time", "wm_time" and "mm_time".
 * OnMissionPauseTimer subtracts the paused time from them on resume, and the Set...MissionTime
 * methods zero their period's counters before refilling a timer. Each method reads
 * DHGlobal.g_CurrentPlayerIndex when it is called, so the counters it touches belong to whichever
 * character is current at that moment.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;
using DungeonDLL;

/// <summary>
/// Has no fields. Every public method is static and works only on TPlayerPrefs and the shared
/// DHGlobal tables, so callers need no instance.
/// </summary>
public class DHMissionManager
{
    /// <summary>
    /// Counts how many of daily missions 1–3 have reached their totalCount and stores that running
    /// count in summary slot 4. It posts DayMission_Clear once the count meets mission 4's own
    /// totalCount.
    /// </summary>
    public static void OnDayMissionCheck()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // Slot 4 at 3 or more means all three daily missions were already counted, so the whole
        // check is skipped until ResetDayMission zeroes it.
        if (TPlayerPrefs.GetInt("ms_all_" + 4 + "_" + CharIndex, 0) < 3)
        {
            int iStart = 1;
            int iEnd = 3;
            int iAllClear = 0;

            for (int i = iStart; i <= iEnd; i++)
            {
                int iStartValue = TPlayerPrefs.GetInt("ms_all_" + i + "_" + CharIndex, 0);
                int iEndValue = DHGlobal.s_ScriptCSVPool.MissionTables[i].totalCount;


                if (iStartValue >= iEndValue)
                {
                    // 일일미션 체크
                    iAllClear++;

                    // The running count is written on every cleared mission, so slot 4 ends
                    // holding the number cleared even when the threshold is not met. Example:
                    // missions 1 and 3 cleared, 2 not, gives slot 4 = 2.
                    TPlayerPrefs.SetInt("ms_all_" + 4 + "_" + CharIndex, iAllClear);

                    // The threshold test sits inside the loop. With a threshold of 2 and all three
                    // missions cleared, it is true at the second cleared mission and again at the
                    // third, and the notification is posted each time.
                    if (iAllClear >= DHGlobal.s_ScriptCSVPool.MissionTables[4].totalCount)
                    {
                        TPlayerPrefs.SetInt("ms_all_" + 4 + "_" + CharIndex, iAllClear);

                        // 일일 미션 Clear
                        DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.DayMission_Clear);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as the daily check, over weekly missions 5–7 with summary slot 8. It posts
    /// WeekMission_Clear when the count meets mission 8's totalCount.
    /// </summary>
    public static void OnWeekMissionCheck()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        if (TPlayerPrefs.GetInt("ms_all_" + 8 + "_" + CharIndex, 0) < 3)
        {
            int iStart = 5;
            int iEnd = 7;
            int iAllClear = 0;

            for (int i = iStart; i <= iEnd; i++)
            {
                int iStartValue = TPlayerPrefs.GetInt("ms_all_" + i + "_" + CharIndex, 0);
                int iEndValue = DHGlobal.s_ScriptCSVPool.MissionTables[i].totalCount;

                if (iStartValue >= iEndValue)
                {
                    // 주간미션 체크
                    iAllClear++;

                    TPlayerPrefs.SetInt("ms_all_" + 8 + "_" + CharIndex, iAllClear);

                    if (iAllClear >= DHGlobal.s_ScriptCSVPool.MissionTables[8].totalCount)
                    {
                        TPlayerPrefs.SetInt("ms_all_" + 8 + "_" + CharIndex, iAllClear);

                        // 주간 미션 Clear
                        DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.WeekMission_Clear);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Same pattern over the four monthly missions 9–12 with summary slot 13, so the skip guard
    /// uses 4 rather than 3. It posts Month_Mission_Clear.
    /// </summary>
    public static void OnMonthMissionCheck()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        if (TPlayerPrefs.GetInt("ms_all_" + 13 + "_" + CharIndex, 0) < 4)
        {
            int iStart = 9;
            int iEnd = 12;
            int iAllClear = 0;

            for (int i = iStart; i <= iEnd; i++)
            {
                int iStartValue = TPlayerPrefs.GetInt("ms_all_" + i + "_" + CharIndex, 0);
                int iEndValue = DHGlobal.s_ScriptCSVPool.MissionTables[i].totalCount;

                if (iStartValue >= iEndValue)
                {
                    // 월간미션 체크
                    iAllClear++;

                    TPlayerPrefs.SetInt("ms_all_" + 13 + "_" + CharIndex, iAllClear);

                    if (iAllClear >= DHGlobal.s_ScriptCSVPool.MissionTables[13].totalCount)
                    {
                        TPlayerPrefs.SetInt("ms_all_" + 13 + "_" + CharIndex, iAllClear);

                        // 월간 미션 Clear
                        DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.Month_Mission_Clear);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Coroutine that posts uuid, name, member_id and the given type to the NOTY_MISSION_DONE URL,
    /// then logs the error or response text. Missing prefs are sent as empty strings and 0.
    /// </summary>
    IEnumerator IENotiToServerMissoinDone(int iType)
    {
        yield return new WaitForEndOfFrame();

        WWWForm form = new WWWForm();

        string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
        int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

        form.AddField("uuid", uuid);
        form.AddField("name", name);
        form.AddField("member_id", imem_id);
        form.AddField("type", iType);

        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.NOTY_MISSION_DONE), form);

        float elapsedTime = 0.0f;

        // Polls until the request finishes or the accumulated Time.deltaTime reaches 5 seconds.
        // Each pass yields twice, once to the end of the frame and once to the next frame.
        while (!webRequest.isDone)
        {
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            if (elapsedTime >= 5.0f)
                break;
            yield return null;
        }

        // Yielding the WWW object waits for the request to complete, so even after the timeout
        // break the coroutine waits here before reading error and text.
        yield return webRequest;

        if (webRequest.error != null)
        {
            Debug.Log(" Error: " + webRequest.error);
        }
        else
        {
            Debug.Log("Success:" + webRequest.text);
        }

        // Releases the WWW request's resources once its result has been logged.
        webRequest.Dispose();
    }

    // 타이머 Pause 되었을때, DaySave, Week, Month 시간을 잡아 준다. 
    public static void OnMissionPauseTimer(bool InPause)
    {
        // On pause, stores seconds elapsed since a fixed reference instant in "paused_daymt". On
        // resume, the pause length (now minus that value) is subtracted from each remaining timer.
        // Example: dm_time 3600 and a 1000 s pause store 2600; a 4000 s pause gives −400, so the
        // day missions reset.
        if (InPause)
        {
            // Day, Week, Month 
            DateTime tmPause = System.DateTime.Now.ToLocalTime();
            // Both instants are converted to local time, so only their difference matters. The
            // result is a plain seconds count comparable with the value read back on resume.
            TimeSpan span = tmPause - new DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
            float lefttmPause = (float)span.TotalSeconds;

            TPlayerPrefs.SetFloat("paused_daymt", lefttmPause);

        }
        else
        {
            // 남은시간 
            float dalyMT = TPlayerPrefs.GetFloat("dm_time", 0);
            float fWeekMT = TPlayerPrefs.GetFloat("wm_time", 0) ;
            float fMonthMT = TPlayerPrefs.GetFloat("mm_time", 0) ;

            DateTime tmResume = System.DateTime.Now.ToLocalTime();
            TimeSpan span = tmResume - new DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
            float lefttmResume = (float)span.TotalSeconds;

            // If no pause was ever recorded, the default 0 makes fResumeResult the full seconds
            // since the reference. That drives all three checks to zero or below and resets every
            // period.
            float fPausedTimes = TPlayerPrefs.GetFloat("paused_daymt", 0);

            float fResumeResult = lefttmResume - fPausedTimes;

            // Remaining seconds after the pause. Zero or below means the period ran out while the
            // game was paused.
            float fDayPassCheck = dalyMT - fResumeResult; 
            float fWeekPassCheck = fWeekMT - fResumeResult; 
            float fMonthPassCheck = fMonthMT - fResumeResult; 

            // An expired period is reset and refilled to a full length rather than carrying the
            // overshoot, so time spent past the deadline is not deducted from the next period.
            if (fDayPassCheck <= 0)
            {
                Debug.Log("A");
                // 지났을때, 다시 24시간을 넣어. 
                SetDayMissionTime();
            }
            else
            {
                TPlayerPrefs.SetFloat("dm_time", fDayPassCheck);
            }

            if (fWeekPassCheck <= 0)
            {
                SetWeekMissionTime();
            }
            else
            {
                TPlayerPrefs.SetFloat("wm_time", fWeekPassCheck);
            }

            if (fMonthPassCheck <= 0)
            {
                Debug.Log("fMonthPassCheck:"+ fMonthPassCheck );
                SetMonthMissionTime();
            }
            else
            {
                TPlayerPrefs.SetFloat("mm_time", fMonthPassCheck);
            }
        }

    }

    // Day, Week, Month  리셋이 되었다는 것은  게임에 들어 왔다는 것임 
    public static void SetDayMissionTime()
    {
        Debug.Log("대일리 미션 다시 넣어 준다. 리셋 되었다.");
        // Zeroes daily slots 1–4 before the timer is refilled, so the counters and the new period
        // start together.
        ResetDayMission();

        DateTime tmNow = System.DateTime.Now.ToLocalTime();
        tmNow = tmNow.AddDays(1);
        // The span is now plus one day minus a second read of Now. That gives roughly 86,400
        // seconds, less the tiny gap between the two reads.
        TimeSpan span = tmNow - System.DateTime.Now.ToLocalTime();
        float fm_time = (float)span.TotalSeconds;

        TPlayerPrefs.SetFloat("dm_time", fm_time);
    }

    public static void SetWeekMissionTime()
    {
        Debug.Log("주간  미션 다시 넣어 준다. 리셋 되었다.");
        ResetWeekendMission();

        DateTime tmNow = System.DateTime.Now.ToLocalTime();
        // Seven days gives about 604,800 seconds.
        tmNow = tmNow.AddDays(7);
        TimeSpan span = tmNow - System.DateTime.Now.ToLocalTime();
        float fm_time = (float)span.TotalSeconds;

        TPlayerPrefs.SetFloat("wm_time", fm_time);
    }

    public static void SetMonthMissionTime()
    {
        Debug.Log("월간미션 다시 넣어 준다. 리셋 되었다.");

        ResetMonthMission();

        DateTime tmNow = System.DateTime.Now.ToLocalTime();
        // A fixed 31 days, about 2,678,400 seconds, whatever the length of the current calendar
        // month.
        tmNow = tmNow.AddDays(31);
        TimeSpan span = tmNow - System.DateTime.Now.ToLocalTime();
        float fm_time = (float)span.TotalSeconds;

        TPlayerPrefs.SetFloat("mm_time", fm_time);
    }

    // 일일 미션 리셋 
    public static void ResetDayMission()
    {
        // The loop runs 1 through 4 inclusive, so summary slot 4 is cleared too and
        // OnDayMissionCheck's skip guard opens again.
        int iStart = 4;

        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        Debug.Log("ResetDayMission");

        for (int i = 1; i <= iStart; i++)
        {
            TPlayerPrefs.SetInt("ms_all_" + i + "_" + CharIndex, 0);

        }
    }

    public static void ResetWeekendMission()
    {
        // Clears weekly slots 5–8, including summary slot 8.
        int iStart = 8;

        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        for (int i = 5; i <= iStart; i++)
        {
            TPlayerPrefs.SetInt("ms_all_" + i + "_" + CharIndex, 0);
        }
    }

    public static void ResetMonthMission()
    {
        // Clears monthly slots 9–13, including summary slot 13.
        int iStart = 13;

        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        for (int i = 9; i <= iStart; i++)
        {
            TPlayerPrefs.SetInt("ms_all_" + i + "_" + CharIndex, 0);
        }
    }

    /// <summary>
    /// Clears slots 14–29, the range WorldModeClearCount increments. Combat slots 30 and above are
    /// left as they are.
    /// </summary>
    public static void ResetAchieveMission()
    {
        int iEnd = 29;
        int iStart = 14;

        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        for (int i = iStart; i <= iEnd; i++)
        {
            TPlayerPrefs.SetInt("ms_all_" + i + "_" + CharIndex, 0);
        }
    }

    #region Daily And Weekend Mission
    /// <summary>
    /// Acts only when the stored stage is 9 and the chapter's clear slot is still 0 or below. It
    /// then posts the mission and sets the slot to 1, so each chapter reward fires once per
    /// character. For chapters 1–5, m_bHardMode selects the HARD_CLEAR mission. Chapters 6–10 map
    /// to hard clears 1–5 without reading the flag.
    /// </summary>
    public static void ChapterClearCheck()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        int iNoraml_Chap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        int iNoraml_Sta = TPlayerPrefs.GetInt("cur_stag_normal", 0);

        // 월드 9번만 클어시 보상 받음 
        switch (iNoraml_Chap)
        {
            case 1:

                if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
                {
                    if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_1_HARD_CLEAR + "_" + CharIndex, 0) <= 0)
                    {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_1_HARD_CLEAR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_1_HARD_CLEAR + "_" + CharIndex, 1);
                    }
                }
                else
                {
                    if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_1_CLEAR + "_" + CharIndex, 0) <= 0)
                    {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_1_CLEAR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_1_CLEAR + "_" + CharIndex, 1);

                        // The first normal clear of chapter 1 also unlocks time attack mode.
                        bool bATimeAttackModeOpen = TPlayerPrefs.GetBool("TimeAttackModeOpen", false);
                        if (bATimeAttackModeOpen == false)
                        {
                            TPlayerPrefs.SetBool("TimeAttackModeOpen", true);
                        }
                    }
                    else if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_1_CLEAR + "_" + CharIndex, 0) > 0)
                    {
                        DHPostOfficeUtil.Check_World_Chapt_1_Event();
                    }
                }
                break;

            case 2:
                if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
                {
                    if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_2_HARD_CLEAR + "_" + CharIndex, 0) <= 0)
                    {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_2_HARD_CLEAR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_2_HARD_CLEAR + "_" + CharIndex, 1);
                    }
                }
                else
                {
                    if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_2_CLEAR + "_" + CharIndex, 0) <= 0)
                    {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_2_CLEAR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_2_CLEAR + "_" + CharIndex, 1);
                    }
                }
                break;

            case 3:
                if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
                {
                    if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_3_HARD_CLEAR + "_" + CharIndex, 0) <= 0)
                    {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_3_HARD_CLEAR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_3_HARD_CLEAR + "_" + CharIndex, 1);
                    }
                }
                else
                {
                    if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_3_CLEAR + "_" + CharIndex, 0) <= 0)
                    {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_3_CLEAR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_3_CLEAR + "_" + CharIndex, 1);
                    }
                }
                break;

            case 4:
                if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
                {
                    if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_4_HARD_CLEAR + "_" + CharIndex, 0) <= 0)
                    {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_4_HARD_CLEAR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_4_HARD_CLEAR + "_" + CharIndex, 1);
                    }
                }
                else
                {
                    if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_4_CLEAR + "_" + CharIndex, 0) <= 0)
                    {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_4_CLEAR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_4_CLEAR + "_" + CharIndex, 1);
                    }
                }
                break;

            case 5:

                if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
                {
                    if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_5_HARD_CLEAR + "_" + CharIndex, 0) <= 0)
                    {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_5_HARD_CLEAR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_5_HARD_CLEAR + "_" + CharIndex, 1);
                    }
                }
                else
                {
                    if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_5_CLEAR + "_" + CharIndex, 0) <= 0)
                    {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_5_CLEAR);
                        TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_5_CLEAR + "_" + CharIndex, 1);

                        // The first normal clear of chapter 5 also unlocks explore mode.
                        bool bExplpreModeOpen = TPlayerPrefs.GetBool("ExplpreModeOpen", false);
                        if (bExplpreModeOpen == false)
                        {
                            TPlayerPrefs.SetBool("ExplpreModeOpen", true);
                        }
                    }
                }
                break;
            // Chapter 6 completes the chapter 1 hard clear, and the same offset of five applies
            // through chapter 10.
            case 6:
                if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_1_HARD_CLEAR + "_" + CharIndex, 0) <= 0)
                {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_1_HARD_CLEAR);
                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_1_HARD_CLEAR + "_" + CharIndex, 1);
                }
                break;
            case 7:
                if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_2_HARD_CLEAR + "_" + CharIndex, 0) <= 0)
                {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_2_HARD_CLEAR);
                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_2_HARD_CLEAR + "_" + CharIndex, 1);
                }
                break;
            case 8:
                if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_3_HARD_CLEAR + "_" + CharIndex, 0) <= 0)
                {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_3_HARD_CLEAR);
                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_3_HARD_CLEAR + "_" + CharIndex, 1);
                }
                break;
            case 9:
                if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_4_HARD_CLEAR + "_" + CharIndex, 0) <= 0)
                {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_4_HARD_CLEAR);
                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_4_HARD_CLEAR + "_" + CharIndex, 1);
                }
                break;
            case 10:
                if (iNoraml_Sta == 9 && TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_5_HARD_CLEAR + "_" + CharIndex, 0) <= 0)
                {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", (int)eMISSION_NAME.CHAPTER_5_HARD_CLEAR);
                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.CHAPTER_5_HARD_CLEAR + "_" + CharIndex, 1);
                }
                break;

            // Any other chapter value, including the default 0 when nothing is stored, only logs
            // an error.
            default:
                Debug.LogError("this is Something Wrong!!!!");
                break;
        }
    }

    /// <summary>
    /// Increments one counter only while it is below its table totalCount, and posts
    /// MissionComplete with the index on the call that reaches the target. The counter therefore
    /// caps at the target and posts once. Example: target 3, counter 2 becomes 3 and posts; later
    /// calls change nothing. A totalCount of 0 or less never increments.
    /// </summary>
    static void SetCount(int index, int PlayerIndex)
    {
        int iStartValue = TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0);
        int iEndValue = DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;

        if (iStartValue < iEndValue)
        {
            iStartValue += 1;

            TPlayerPrefs.SetInt("ms_all_" + index + "_" + PlayerIndex, iStartValue);

            // Re-reads the stored value so the completion test uses what TPlayerPrefs actually
            // holds.
            iStartValue = TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0);
            if (iStartValue >= iEndValue)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", index);
            }
        }
    }

    /// <summary>
    /// Each world clear adds one to slots 2, 5 and 9 and to every achievement slot 14–29, each
    /// capped and posted through SetCount.
    /// </summary>
    public static void WorldModeClearCount()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // 스테이지 1-10 클리어자
        int iidx = 2;
        SetCount(iidx, CharIndex);

        // 챕터 1-10 클리어
        iidx = 5;
        SetCount(iidx, CharIndex);

        // 챕터 6-10 클리어
        iidx = 9;
        SetCount(iidx, CharIndex);

        // 업적 미션 
        int iStart = 14;
        int iEnd = 29;
        for (int i = iStart; i <= iEnd; i++)
        {
            SetCount(i, CharIndex);
        }

        //하드 모드의 개방을 추가 한다. 1-1 하드 클리어시 개방한다.
        bool bChap_hard_1_1 = TPlayerPrefs.GetBool("chap_hard_1_1", false);
        if (bChap_hard_1_1 == true)
        {
            if (TPlayerPrefs.GetBool("ChapterhardStart", false) == false)
            {
                TPlayerPrefs.SetBool("ChapterhardStart", true);
                TPlayerPrefs.SetBool("bChapterhardStart", true);
            }
        }

        //하드 모드의 개방을 추가 한다. 6- 10 클리어 시 모든 스테이지 개방된다.
        bool bChap_hard_6_10 = TPlayerPrefs.GetBool("chap_hard_6_10", false);
        if (bChap_hard_6_10 == true)
        {
            if (TPlayerPrefs.GetBool("ChapterAllClear", false) == false)
            {
                TPlayerPrefs.SetBool("ChapterAllClear", true);
                TPlayerPrefs.SetBool("bChapterAllClear", true);
            }
        }

    }

    /// <summary>
    /// Applies SetCount's rule inline to combat slots 30–54: each call adds one to each unfinished
    /// slot and posts at its target.
    /// </summary>
    public static void KillMonsterCount()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // 컴뱃 미션 이번에 처음 추가됬고, 30번부터 시작함으로서. 
        int iStart = 30;
        int iEnd = 54;
        for (int i = iStart; i <= iEnd; i++)
        {
            int index = i;

            int istartAchived = TPlayerPrefs.GetInt("ms_all_" + index + "_" + CharIndex, 0);
            int iendAchived = DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;
            if (istartAchived < iendAchived)
            {
                istartAchived++;
                TPlayerPrefs.SetInt("ms_all_" + index + "_" + CharIndex, istartAchived);

                istartAchived = TPlayerPrefs.GetInt("ms_all_" + index + "_" + CharIndex, 0);
                if (istartAchived >= iendAchived)
                {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", index);
                }
            }
        }
    }
    #endregion

    #region Achieve Mission

    #region TIMEATTACk , BOSSRAID,EXPLORE
    /// <summary>
    /// Adds one to normal slot 10 and to each of slots 55–79, using SetCount's capped-increment
    /// rule.
    /// </summary>
    public static void ClearTimeAttackMode()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // TimeAttack Picchi 540th   10번(Normal),  55 ~ 79 (Harder)
        int index = 10;

        SetCount(index, CharIndex);

        // 하드모드 도전 및 치치 
        index = 55;
        for (int i = index; i <= 79; i++)
        {
            int iStartValue = TPlayerPrefs.GetInt("ms_all_" + i + "_" + CharIndex, 0);
            int iEndValue = DHGlobal.s_ScriptCSVPool.MissionTables[i].totalCount;

            if (iStartValue < iEndValue)
            {
                iStartValue += 1;

                TPlayerPrefs.SetInt("ms_all_" + i + "_" + CharIndex, iStartValue);

                iStartValue = TPlayerPrefs.GetInt("ms_all_" + i + "_" + CharIndex, 0);
                if (iStartValue >= iEndValue)
                {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", i);
                }
            }
        }

        //하드 모드 치치는 10000 점 이상..
        int iPichi = TPlayerPrefs.GetInt("ms_all_" + 79 + "_" + CharIndex, 0);
        if (iPichi >= 10000)
        {
            bool bTimeAttack1Clear = TPlayerPrefs.GetBool("TimeAttack1Clear", false);
            if (bTimeAttack1Clear == false)
            { TPlayerPrefs.SetBool("TimeAttack1Clear", true); }
        }
    }

    /// <summary>
    /// Adds one to slot 12 and to each of slots 80–95, then bumps the "BossRaidClear" total.
    /// </summary>
    public static void ClearSingleBossMode()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        int index = 12;
        SetCount(index, CharIndex);

        // Boss 레이드  하드 모드 도전 및 치치 80 ~ 95 
        index = 80;
        for (int i = index; i <= 95; i++)
        {
            int iStartValue = TPlayerPrefs.GetInt("ms_all_" + i + "_" + CharIndex, 0);
            int iEndValue = DHGlobal.s_ScriptCSVPool.MissionTables[i].totalCount;

            if (iStartValue < iEndValue)
            {
                iStartValue += 1;

                TPlayerPrefs.SetInt("ms_all_" + i + "_" + CharIndex, iStartValue);

                iStartValue = TPlayerPrefs.GetInt("ms_all_" + i + "_" + CharIndex, 0);
                if (iStartValue >= iEndValue)
                {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", i);
                }
            }
        }

        // "BossRaidClear" has no character index in its key, so the total is shared by all
        // characters and grows without a cap.
        int iStartBossRaidClear = TPlayerPrefs.GetInt("BossRaidClear", 0);
        iStartBossRaidClear += 1;
        TPlayerPrefs.SetInt("BossRaidClear", iStartBossRaidClear);
        TPlayerPrefs.SetBool("bBossRaidClear", true);





        // As in time attack mode, slot 95 can reach 10000 here only if its totalCount is at least
        // that.
        int iPichi = TPlayerPrefs.GetInt("ms_all_" + 95 + "_" + CharIndex, 0);
        if (iPichi >= 10000)
        {
            bool bBossraid1Clear = TPlayerPrefs.GetBool("Bossraid1Clear", false);
            if (bBossraid1Clear == false)
            { TPlayerPrefs.SetBool("Bossraid1Clear", true); }
        }
    }

    /// <summary>
    /// Adds one to slot 11 and to each of slots 96–111, then bumps the shared "ExplpreModeClear"
    /// total.
    /// </summary>
    public static void ClearExploreMode()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // 탐험 보물 96 ~ 111  일반(11)

        int index = 11;
        SetCount(index, CharIndex);

        // 보물 득템
        index = 96;
        for (int i = index; i <= 111; i++)
        {
            int iStartValue = TPlayerPrefs.GetInt("ms_all_" + i + "_" + CharIndex, 0);
            int iEndValue = DHGlobal.s_ScriptCSVPool.MissionTables[i].totalCount;

            if (iStartValue < iEndValue)
            {
                iStartValue += 1;

                TPlayerPrefs.SetInt("ms_all_" + i + "_" + CharIndex, iStartValue);

                iStartValue = TPlayerPrefs.GetInt("ms_all_" + i + "_" + CharIndex, 0);
                if (iStartValue >= iEndValue)
                {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", i);
                }
            }
        }

        int iStartBossRaidClear = TPlayerPrefs.GetInt("ExplpreModeClear", 0);
        iStartBossRaidClear += 1;
        TPlayerPrefs.SetInt("ExplpreModeClear", iStartBossRaidClear);

        // Slot 111 is capped at its totalCount by the loop, so the flag depends on that table
        // value being 10000 or more.
        int iPichi = TPlayerPrefs.GetInt("ms_all_" + 111 + "_" + CharIndex, 0);
        if (iPichi >= 10000)
        {
            bool bExploreMode1Clear = TPlayerPrefs.GetBool("ExploreMode1Clear", false);
            if (bExploreMode1Clear == false)
            { TPlayerPrefs.SetBool("ExploreMode1Clear", true); }
        }
    }
    #endregion

    // 플레이어와 펫 레벨업 미션  
    public static void CheckLevelUp_Player(int currentLv)
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // For missions 112–118, totalCount is read as a level. A mission completes only when
        // currentLv equals it exactly, so a jump from level 9 to 11 never completes a level-10
        // mission.
        int iStart = 112;
        int iEnd = 118;
        for (int i = iStart; i <= iEnd; i++)
        {
            int index = i;

            int iLimitLv = DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;

            if (currentLv == iLimitLv)
            {
                int istartAchived = TPlayerPrefs.GetInt("ms_all_" + index + "_" + CharIndex, 0);
                // A slot value of 1 marks the mission done, so each level milestone is posted
                // once.
                if (istartAchived < 1)
                {
                    istartAchived = 1;
                    TPlayerPrefs.SetInt("ms_all_" + index + "_" + CharIndex, istartAchived);
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", index);
                }
            }
        }
        // Set on every call at level 40 or above, not only when the level is first reached.
        if (currentLv >= 40)
        {
            TPlayerPrefs.SetBool("Level40up", true);
        }
    }

    /// <summary>
    /// Same exact-level match as the player check, over missions 119–125.
    /// </summary>
    public static void CheckLevelUp_Pet(int currentLv)
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        // 119 ~ 125 

        int iStart = 119;
        int iEnd = 125;
        for (int i = iStart; i <= iEnd; i++)
        {
            int index = i;

            int iLimitLv = DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;

            if (currentLv == iLimitLv)
            {
                // The key uses character index 0 instead of CharIndex, so pet level missions are
                // stored once and shared across characters.
                int istartAchived = TPlayerPrefs.GetInt("ms_all_" + index + "_" + 0, 0);
                if (istartAchived < 1)
                {
                    istartAchived = 1;
                    TPlayerPrefs.SetInt("ms_all_" + index + "_" + 0, istartAchived);
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", index);
                }
            }
        }
    }

    #endregion

    // 신규 유저가 게임시작한것은 일일 미션에 포함한다 
    public static bool NewDayJoinGameCheck()
    {
        // Returns true on the first entry of a daily period. It mails the JoinCount reward, resets
        // the day missions and timer, then sets slot 1 to 1. The reset runs before the write
        // because SetDayMissionTime zeroes slot 1. Later entries only increment slot 1 and return
        // false.
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        int iStart = 1;

        int iStartValue = TPlayerPrefs.GetInt("ms_all_" + iStart + "_" + CharIndex, 0);
        if (iStartValue <= 0)
        {
            DHPostOfficeUtil.OnStoreRewardMailBox(eMISSION_NAME.JoinCount);

            SetDayMissionTime();
            TPlayerPrefs.SetInt("ms_all_" + iStart + "_" + CharIndex, 1);
            return true;
        }
        else
        {
            iStartValue++;
            TPlayerPrefs.SetInt("ms_all_" + iStart + "_" + CharIndex, iStartValue);
        }
        return false;
    }

    // 개인 장비 강화 
    public static void OnCheckEquipStrong()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // Counts equipment strengthening against fixed targets in code, 3 for slot 3 and 10 for
        // slot 6, rather than the table. Both slots are advanced in the same call.
        int iStart = 3;
        int iStartValue = TPlayerPrefs.GetInt("ms_all_" + iStart + "_" + CharIndex, 0);
        int iEndValue = 3;

        if (iStartValue < iEndValue)
        {

            // Negative stored values are treated as 0 before incrementing.
            if (iStartValue <= 0)
                iStartValue = 0;

            iStartValue += 1;

            TPlayerPrefs.SetInt("ms_all_" + iStart + "_" + CharIndex, iStartValue);

            // The reward is mailed on the call that reaches the target. The slot is then no longer
            // below the target, so later calls neither increment nor mail again. Example: slot 6
            // at 9 becomes 10 and mails MakeEquipMentStrong10Times once.
            if (iStartValue >= iEndValue)
            {
                DHPostOfficeUtil.OnStoreRewardMailBox(eMISSION_NAME.MakeEquipMentStrong3Times);
            }
        }


        int iStart2 = 6;
        iStartValue = TPlayerPrefs.GetInt("ms_all_" + iStart2 + "_" + CharIndex, 0);
        iEndValue = 10;

        if (iStartValue < iEndValue)
        {
            if (iStartValue <= 0)
                iStartValue = 0;

            iStartValue += 1;

            TPlayerPrefs.SetInt("ms_all_" + iStart2 + "_" + CharIndex, iStartValue);

            if (iStartValue >= iEndValue)
            {
                DHPostOfficeUtil.OnStoreRewardMailBox(eMISSION_NAME.MakeEquipMentStrong10Times);
            }
        }
    }

    // 직업 등급 트리 승급 3회 
    public static void OnCheckClassUp()
    {
        int CharIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // Counts class promotions in slot 7 against a fixed target of 3, mailing
        // Make_ClassUp_3times once when the third is reached.
        int iStart = 7;
        int iStartValue = TPlayerPrefs.GetInt("ms_all_" + iStart + "_" + CharIndex, 0);
        int iEndValue = 3;

        if (iStartValue < iEndValue)
        {
            if (iStartValue <= 0)
                iStartValue = 0;

            iStartValue += 1;

            TPlayerPrefs.SetInt("ms_all_" + iStart + "_" + CharIndex, iStartValue);

            if (iStartValue >= iEndValue)
            {
                DHPostOfficeUtil.OnStoreRewardMailBox(eMISSION_NAME.Make_ClassUp_3times);
            }
        }
    }
}
