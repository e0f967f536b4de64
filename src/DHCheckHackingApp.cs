/*
 * Runs client-side consistency checks and reports to the game server through form-encoded web
 * requests. On every enable it makes sure a member id exists once the town tutorial is done, then
 * asks the server which mission periods (day, week, month) to reset. On its first start it reads
 * fixed skill values and costs and posts them as a cheat report if any look out of range, then
 * registers the player on the server blacklist. A "SendCheatuser" notification triggers a second
 * report built from currency, level and total attack. Every request sends the uuid, PlayerName and
 * mem_id stored in TPlayerPrefs, so those keys are the shared state between the coroutines.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using UnityEngine;

public class DHCheckHackingApp : MonoBehaviour
{
    /// <summary>
    /// OnEnable runs on every activation, so the mission-status query repeats each time the object
    /// is re-enabled. The member-id request is only made after the town tutorial flag is set and
    /// while no positive mem_id is stored.
    /// </summary>
    private void OnEnable()
    {
        if (TPlayerPrefs.GetBool("tutor_town", false))
        {
            int memId = TPlayerPrefs.GetInt("mem_id", 0);
            if (memId <= 0)
            {
                // Coroutines here are started by method name, so renaming a coroutine method
                // breaks its call without any compile error.
                StartCoroutine("IEMemIdMake");
            }
        }
        StartCoroutine("IECHECK_MISSION_STATUS");
    }

    /// <summary>
    /// Start runs only once per object, so the skill check and the observer registration happen
    /// once, unlike the work in OnEnable.
    /// </summary>
    private void Start()
    {
        DHNotificationCenter.instance.AddObserver(this, SendCheatuser, "SendCheatuser");
        StartCoroutine("IECheckHackedApp");
    }

    private void OnDestroy()
    {
        // Removing the observer here matches the registration in Start, so the notification center
        // keeps no callback to a destroyed component.
        DHNotificationCenter.instance.RemoveObserver(this, "SendCheatuser");
    }

    /// <summary>
    /// Posts the player identity and reads back which mission periods the server wants reset, then
    /// starts one reset request per period.
    /// </summary>
    private IEnumerator IECHECK_MISSION_STATUS()
    {
        yield return new WaitForEndOfFrame();
        WWWForm form = new WWWForm();
        string playerName = TPlayerPrefs.GetString("PlayerName", string.Empty);
        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
        int memId = TPlayerPrefs.GetInt("mem_id", 0);
        form.AddField("uuid", uuid);
        form.AddField("name", playerName);
        form.AddField("member_id", memId);
        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_MISSION_STATUS), form);
        // The request gets about two seconds. If it is still running when the loop ends, error and
        // text are read from an unfinished request and it is disposed anyway.
        float fTime = Time.time + 2f;
        while (!webRequest.isDone && fTime - Time.time>0f)
        {
            yield return null;
        }
        bool bError = false;
        if (!string.IsNullOrEmpty(webRequest.error))
        {
            Debug.Log("---------------------------break---------------------------" + webRequest.error);
            bError = true;
        }
        if (!bError && webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
        {
            // The reply is split on both '&' and '=', so keys and values alternate in fixed
            // positions. For example "d=1&w=0&m=2" becomes d,1,w,0,m,2: the day and month resets
            // run with types 1 and 3, and the week is skipped because its value is 0.
            string[] keyAndValue = webRequest.text.Split(new[] {'&', '='});
            if (keyAndValue[0] != null && keyAndValue[0].Equals("d"))
            {
                int dayValue = int.Parse(keyAndValue[1]);
                if (dayValue > 0)
                {
                    // The local mission time is updated before the server reset is requested, and
                    // it does not wait for that request to succeed.
                    DHMissionManager.SetDayMissionTime();
                    StartCoroutine(IEResetMission(1));
                }
            }
            if (keyAndValue[2] != null && keyAndValue[2].Equals("w"))
            {
                int weekValue = int.Parse(keyAndValue[3]);
                if (weekValue > 0)
                {
                    DHMissionManager.SetWeekMissionTime();
                    StartCoroutine(IEResetMission(2));
                }
            }
            if (keyAndValue[4] != null && keyAndValue[4].Equals("m"))
            {
                int monthValue = int.Parse(keyAndValue[5]);
                if (monthValue > 0)
                {
                    DHMissionManager.SetMonthMissionTime();
                    StartCoroutine(IEResetMission(3));
                }
            }
        }
        webRequest.Dispose();
    }

    /// <summary>
    /// Sends one reset request. iType is 1 for day, 2 for week and 3 for month, as chosen by
    /// IECHECK_MISSION_STATUS. It waits for the request to finish without a time limit, and the
    /// result is only logged.
    /// </summary>
    private IEnumerator IEResetMission(int iType)
    {
        yield return new WaitForEndOfFrame();
        WWWForm form = new WWWForm();
        string playerName = TPlayerPrefs.GetString("PlayerName", string.Empty);
        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
        int memId = TPlayerPrefs.GetInt("mem_id", 0);
        form.AddField("uuid", uuid);
        form.AddField("name", playerName);
        form.AddField("member_id", memId);
        form.AddField("type", iType);
        WWW webRequest2 = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.RESET_MISSION), form);
        yield return webRequest2;
        if (webRequest2.error != null)
        {
            Debug.Log("Add Rank Error: " + webRequest2.error);
        }
        else
        {
            Debug.Log("Success:" + webRequest2.text);
        }
        webRequest2.Dispose();
    }

    /// <summary>
    /// Asks the server for a new member id with a plain GET. The reply body must be a bare integer.
    /// </summary>
    private IEnumerator IEMemIdMake()
    {
        yield return new WaitForEndOfFrame();
        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_MEM_ID));
        float fTime = Time.time + 2f;
        while (!webRequest.isDone && fTime - Time.time>0f)
        {
            yield return null;
        }
        bool bError = false;
        if (!string.IsNullOrEmpty(webRequest.error))
        {
            Debug.Log("---------------------------break---------------------------");
            bError = true;
        }
        if (!bError && webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
        {
            Debug.Log("webRequest.text>" + webRequest.text);
            // Only a positive id is stored. It is read back from prefs and then sent on, so the
            // login-table entry gets the value that was actually saved.
            int newMemId = int.Parse(webRequest.text);
            if (newMemId > 0)
            {
                TPlayerPrefs.SetInt("mem_id", newMemId);
                int memId = TPlayerPrefs.GetInt("mem_id", 0);
                StartCoroutine("IEAddMemIdToLoginTB", memId);
            }
        }
        webRequest.Dispose();
    }

    /// <summary>
    /// Links the new member id to the stored uuid and name. The reply is not examined, and the
    /// request is disposed after at most about two seconds.
    /// </summary>
    private IEnumerator IEAddMemIdToLoginTB(int imem_id)
    {
        string memUuid = TPlayerPrefs.GetString("uuid", string.Empty);
        string memName = TPlayerPrefs.GetString("PlayerName", string.Empty);
        WWWForm form = new WWWForm();
        form.AddField("member_id", imem_id);
        form.AddField("uuid", memUuid);
        form.AddField("name", memName);
        yield return new WaitForEndOfFrame();
        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.ADD_MEM_ID_TO_LOGINTABLE), form);
        float fTime = Time.time + 2f;
        while (!webRequest.isDone && fTime - Time.time>0f)
        {
            yield return null;
        }
        webRequest.Dispose();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Reads the level 4 values of the first active skill and the level 1 values of the second and
    /// third, plus the first-level cost of three passives. Damage above 100, or any cooldown or gem
    /// or gold cost of zero or less, sets bCheck. The frame yields spread these reads over several
    /// frames.
    /// </summary>
    private IEnumerator IECheckHackedApp()
    {
        bool bCheck = false;
        float Damage = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, 4);
        int CoolTime = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, 4);
        if (Damage > 100f)
        {
            bCheck = true;
        }
        if (CoolTime <= 0)
        {
            bCheck = true;
        }
        int iGem = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, 4);
        int iGold = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, 4);
        if (iGem <= 0)
        {
            bCheck = true;
        }
        if (iGold <= 0)
        {
            bCheck = true;
        }
        int iPassiveGem1 = DHSkill.GetNeedGemPassive(eSKILL.PASSIVE_ATK_UP, 1);
        int iPassiveGold1 = DHSkill.GetNeedGoldPassive(eSKILL.PASSIVE_ATK_UP, 1);
        if (iPassiveGem1 <= 0)
        {
            bCheck = true;
        }
        if (iPassiveGold1 <= 0)
        {
            bCheck = true;
        }
        yield return new WaitForEndOfFrame();
        float Damage2 = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, 1);
        int CoolTime2 = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, 1);
        if (Damage2 > 100f)
        {
            bCheck = true;
        }
        if (CoolTime2 <= 0)
        {
            bCheck = true;
        }
        int iGem2 = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, 1);
        int iGold2 = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, 1);
        if (iGem2 <= 0)
        {
            bCheck = true;
        }
        if (iGold2 <= 0)
        {
            bCheck = true;
        }
        yield return new WaitForEndOfFrame();
        int iPassiveGem2 = DHSkill.GetNeedGemPassive(eSKILL.PASSIVE_CRITICAL_RATIO_UP, 1);
        int iPassiveGold2 = DHSkill.GetNeedGoldPassive(eSKILL.PASSIVE_CRITICAL_RATIO_UP, 1);
        if (iPassiveGem2 <= 0)
        {
            bCheck = true;
        }
        if (iPassiveGold2 <= 0)
        {
            bCheck = true;
        }
        yield return new WaitForEndOfFrame();
        float Damage3 = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_3_SD_STUN, 1);
        int CoolTime3 = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_3_SD_STUN, 1);
        if (Damage3 > 100f)
        {
            bCheck = true;
        }
        if (CoolTime3 <= 0)
        {
            bCheck = true;
        }
        int iGem3 = DHSkill.GetNeedGemActive(eSKILL.ACTIVE_SKILL_3_SD_STUN, 1);
        int iGold3 = DHSkill.GetNeedGoldActive(eSKILL.ACTIVE_SKILL_3_SD_STUN, 1);
        if (iGem3 <= 0)
        {
            bCheck = true;
        }
        if (iGold3 <= 0)
        {
            bCheck = true;
        }
        int iPassiveGem3 = DHSkill.GetNeedGemPassive(eSKILL.PASSIVE_CRITICAL_DMG_UP, 1);
        int iPassiveGold3 = DHSkill.GetNeedGoldPassive(eSKILL.PASSIVE_CRITICAL_DMG_UP, 1);
        if (iPassiveGem3 <= 0)
        {
            bCheck = true;
        }
        if (iPassiveGold3 <= 0)
        {
            bCheck = true;
        }
        if (bCheck)
        {
            // All values read above are posted, whether or not they failed. Damage is cast to int,
            // so 150.7 is sent as 150.
            WWWForm formCheckSkill = new WWWForm();
            yield return new WaitForEndOfFrame();
            int iMemId = TPlayerPrefs.GetInt("mem_id", 0);
            Debug.Log("imem_id:" + iMemId);
            formCheckSkill.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));
            formCheckSkill.AddField("name", TPlayerPrefs.GetString("PlayerName", string.Empty));
            formCheckSkill.AddField("member_id", iMemId);
            formCheckSkill.AddField("sk_1_dmg", (int) Damage);
            formCheckSkill.AddField("sk_1_coolt", CoolTime);
            formCheckSkill.AddField("sk_1_needgem", iGem);
            formCheckSkill.AddField("sk_1_needgold", iGold);
            formCheckSkill.AddField("pass_needgem_1", iPassiveGem1);
            formCheckSkill.AddField("pass_needgold_1", iPassiveGold1);
            formCheckSkill.AddField("sk_2_dmg", (int) Damage2);
            formCheckSkill.AddField("sk_2_coolt", CoolTime2);
            formCheckSkill.AddField("sk_2_needgem", iGem2);
            formCheckSkill.AddField("sk_2_needgold", iGold2);
            formCheckSkill.AddField("pass_needgem_2", iPassiveGem2);
            formCheckSkill.AddField("pass_needgold_2", iPassiveGold2);
            formCheckSkill.AddField("sk_3_dmg", (int) Damage3);
            formCheckSkill.AddField("sk_3_coolt", CoolTime3);
            formCheckSkill.AddField("sk_3_needgem", iGem3);
            formCheckSkill.AddField("sk_3_needgold", iGold3);
            formCheckSkill.AddField("pass_needgem_3", iPassiveGem3);
            formCheckSkill.AddField("pass_needgold_3", iPassiveGold3);
            int iGem4 = ObscuredPrefs.GetInt("mygem");
            // The level key is built from index 0, giving "p_lv_0".
            int lv = ObscuredPrefs.GetInt("p_lv_" + 0);
            Debug.Log("m_CurrentGem:" + iGem4 + "lv:" + lv);
            formCheckSkill.AddField("lv", lv);
            formCheckSkill.AddField("mygem", iGem4);
            WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SKILL_CHEAT_DETECTED), formCheckSkill);
            float fStartTime = Time.time + 2f;
            while (!webRequest.isDone && fStartTime - Time.time>0f)
            {
                yield return null;
            }
            webRequest.Dispose();
            // The blacklist entry needs both a stored name and a uuid. It starts after the report
            // request has been disposed, whether or not that request finished within its two
            // seconds.
            if (!string.IsNullOrEmpty(TPlayerPrefs.GetString("PlayerName", string.Empty)) && !string.IsNullOrEmpty(TPlayerPrefs.GetString("uuid", string.Empty)))
            {
                StartCoroutine("IERegisterBlackList");
            }
        }
    }

    private IEnumerator IERegisterBlackList()
    {
        WWWForm form = new WWWForm();
        yield return new WaitForEndOfFrame();
        form.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));
        form.AddField("name", TPlayerPrefs.GetString("PlayerName", string.Empty));
        int memId = TPlayerPrefs.GetInt("mem_id", 0);
        // A missing or negative member id is sent as 0.
        if (memId <= 0)
        {
            memId = 0;
        }
        form.AddField("mem_id", memId);
        // lock_status is always sent as 1 from this method.
        form.AddField("lock_status", 1);
        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.REGISTER_SKCHEAT_BLACKLIST), form);
        yield return webRequest;
        webRequest.Dispose();
    }

    /// <summary>
    /// Runs only when the SendCheatuser notification arrives. It reuses the skill-cheat report URL,
    /// sends zero for most skill fields and puts real values in a few of them: gold in
    /// pass_needgold_1 and the integer part of W_TotalAtk in sk_2_dmg, next to the real level and
    /// gems.
    /// </summary>
    private IEnumerator IECheckBlackList()
    {
        WWWForm form = new WWWForm();
        yield return new WaitForEndOfFrame();
        int iGem = ObscuredPrefs.GetInt("mygem");
        int lv = ObscuredPrefs.GetInt("p_lv_" + 0);
        int iGold = ObscuredPrefs.GetInt("mygold");
        int memId = TPlayerPrefs.GetInt("mem_id", 0);
        float totalAtk = TPlayerPrefs.GetFloat("W_TotalAtk", 0f);
        Debug.Log("imem_id:" + memId);
        form.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));
        form.AddField("name", TPlayerPrefs.GetString("PlayerName", string.Empty));
        form.AddField("member_id", memId);
        form.AddField("sk_1_dmg", 0);
        form.AddField("sk_1_coolt", 0);
        form.AddField("sk_1_needgem", 0);
        form.AddField("sk_1_needgold", 0);
        form.AddField("pass_needgem_1", 0);
        form.AddField("sk_2_coolt", 0);
        form.AddField("sk_2_needgem", 0);
        form.AddField("sk_2_needgold", 0);
        form.AddField("pass_needgem_2", 0);
        form.AddField("pass_needgold_2", 0);
        form.AddField("sk_3_dmg", 0);
        form.AddField("sk_3_coolt", 0);
        form.AddField("sk_3_needgem", 0);
        form.AddField("sk_3_needgold", 0);
        form.AddField("pass_needgem_3", 0);
        form.AddField("pass_needgold_3", 0);
        form.AddField("lv", lv);
        form.AddField("mygem", iGem);
        form.AddField("pass_needgold_1", iGold);
        form.AddField("sk_2_dmg", (int) totalAtk);
        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SKILL_CHEAT_DETECTED),form);
        // This request gets about 1.5 seconds. The reply body is checked, but no action is taken
        // on it.
        float fStartTime = Time.time + 1.5f;
        while (!webRequest.isDone && fStartTime - Time.time>0f)
        {
            yield return null;
        }
        if (webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
        {
        }
        webRequest.Dispose();
    }

    /// <summary>
    /// This is the handler registered in Start. The payload obj is not used.
    /// </summary>
    private void SendCheatuser(object obj)
    {
        Debug.Log("=================들어왔다.========================");
        StartCoroutine("IECheckBlackList");
    }
}
