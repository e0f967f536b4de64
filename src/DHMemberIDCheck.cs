/*
 * Manages a stored member id and the label that shows it. On enable, once tutor_town is set, it
 * shows the stored id. If no id is stored, it requests one from the server, saves it, shows it and
 * registers it with the stored uuid and player name. On start, if an id exists, it asks the server
 * for pending mail; a gem reply adds a gem gift to the current player's mailbox and notifies the
 * UI manager. Each request is waited on for only 1.5 or 2 seconds.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHMemberIDCheck : MonoBehaviour
{

    public UILabel m_uiMemId;

    void OnEnable()
    {
        if (TPlayerPrefs.GetBool("tutor_town"))
        {
            // The label gets only the bare prefix here; the number is added once an id is known.
            m_uiMemId.text = "member_id:";
            int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
            // An absent key reads as 0, so any value that is not positive counts as having no id
            // and starts a fetch.
            if (imem_id <= 0)
            {
                m_uiMemId.enabled = false;
                StartCoroutine("IEMemIdMake");
            }
            else
            {
                m_uiMemId.enabled = true;
                m_uiMemId.text = "member_id:" + imem_id;
            }
        }
    }

    void Start()
    {
        int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
        if (imem_id > 0)
        {
            StartCoroutine("IEChkSeverMailBox");
        }
    }

    IEnumerator IEChkSeverMailBox()
    {
        yield return new WaitForSeconds(0.5f);
        int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
        string name = TPlayerPrefs.GetString("PlayerName", "");
        WWWForm form = new WWWForm();
        form.AddField("member_id", imem_id);
        form.AddField("name", name);

        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_SERVER_MAIL_BOX), form);
        float fTime = Time.time + 1.5f;
        // Polls each frame until the request finishes or 1.5 seconds of game time pass; the code
        // below runs in both cases.
        while (!webRequest.isDone && 0 < fTime - Time.time)
        {
            yield return null;
        }
        bool m_bError = false;
        if (!string.IsNullOrEmpty(webRequest.error))
        {
            Debug.Log("---------------------------break---------------------------");
            m_bError = true;
        }

        if (!m_bError)
        {
            if (webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
            {
                string[] keyAndValue = webRequest.text.Split('&', '=');
                // Only a reply whose first token is "gem" is used; for example, "gem=50" splits
                // into "gem" and "50" and grants 50 gems.
                if (keyAndValue.Length > 1 && !string.IsNullOrEmpty(keyAndValue[0]) && keyAndValue[0] == "gem")
                {
                    int Value = int.Parse( keyAndValue[1] );
                    System.DateTime now = System.DateTime.Now.ToLocalTime();
                    System.TimeSpan span = now - new System.DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
                    // Whole seconds elapsed since the fixed reference moment above, truncated to
                    // int.
                    int timestamp = (int)span.TotalSeconds;

                    MailBox_Element PostGift = new MailBox_Element();
                    PostGift.RewardType = ePostRewardType.GEM;
                    PostGift.iVlaue = Value;
                    // Sets the gift's start time one day (86400 seconds) after now, on the same
                    // seconds scale.
                    PostGift.iStartTime = timestamp + 86400;
                    PostGift.Msg = "";

                    // The gift goes into the mailbox list of the player selected by
                    // g_CurrentPlayerIndex.
                    SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int)DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList.Add(PostGift);

                    DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.COUPONE_SUCCESS_RECEIVE);
                }
            }
        }

        webRequest.Dispose();
    }


    IEnumerator IEMemIdMake()
    {
        yield return new WaitForEndOfFrame();

        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_MEM_ID));
        float fTime = Time.time + 2.0f;
        while (!webRequest.isDone && 0 < fTime - Time.time)
        {
            yield return null;
        }
        bool m_bError = false;
        if (!string.IsNullOrEmpty(webRequest.error))
        {
            Debug.Log("---------------------------break---------------------------");
            m_bError = true;
        }

        if (!m_bError)
        {
            if (webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
            {
                // The whole reply body must be an integer; otherwise int.Parse throws and the
                // coroutine ends without saving anything.
                int newMemID = int.Parse(webRequest.text);
                if (newMemID > 0)
                {
                    TPlayerPrefs.SetInt("mem_id", newMemID);

                    int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
                    m_uiMemId.enabled = true;
                    m_uiMemId.text = "member_id:" + imem_id;

                    // Registration starts only after a positive id has been saved and shown.
                    StartCoroutine("IEAddMemIdToLoginTB", imem_id);
                }
            }
        }

        webRequest.Dispose();
    }

    IEnumerator IEAddMemIdToLoginTB(int imem_id)
    {
        // A missing uuid or name is sent as an empty string.
        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
        string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        WWWForm form = new WWWForm();
        form.AddField("member_id", imem_id);
        form.AddField("uuid", uuid);
        form.AddField("name", name);

        yield return new WaitForEndOfFrame();

        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.ADD_MEM_ID_TO_LOGINTABLE), form);
        float fTime = Time.time + 2.0f;
        while (!webRequest.isDone && 0 < fTime - Time.time)
        {
            yield return null;
        }

        // The reply is only logged; the id saved earlier is kept whatever the outcome.
        Debug.Log("webRequest:" + webRequest.text);

        webRequest.Dispose();
    }

    void Update()
    {
    }
}
