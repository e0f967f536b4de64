/*
 * Redeems a coupon code typed into an NGUI input field and delivers the reward to the current
 * player's mailbox. An "OnCouponNum" event starts a coroutine that posts the name, member id, the
 * code and its first four characters to the server, then parses a single key=value reply. A
 * positive value adds a gem mail, plus a bear or a gift pet for the p1 and p2 keys. Negative
 * values select an error message. All status text shown to the user comes from the DHLoadTextBase
 * component found on m_objManager.
 */
using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using UnityEngine;

public class DHCouponCheck : MonoBehaviour
{
    public GameObject m_objManager;

    /// <summary>
    /// Filled in Start from m_objManager. Every status message depends on it, so a coupon checked
    /// before Start runs would have no text source.
    /// </summary>
    private DHLoadTextBase m_LoadTextBase;

    public UILabel m_uiStateMsg;
    /// <summary>
    /// Fetched lazily from uiobjIInput in both OnEnable and OnCouponNum, because either one may run
    /// first.
    /// </summary>
    private UIInput uiInput;
    public GameObject uiobjIInput;

    private void OnDestroy()
    {
        LVEventListener.RemoveListener("OnCouponNum", this);
    }

    private void Start()
    {
        LVEventListener.AddListener("OnCouponNum", this);
        m_LoadTextBase = m_objManager.GetComponent<DHLoadTextBase>();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Each time the panel is shown, the old status message is hidden and the input is cleared.
    /// </summary>
    private void OnEnable()
    {
        m_uiStateMsg.enabled = false;
        if (uiInput == null)
        {
            uiInput = uiobjIInput.GetComponent<UIInput>();
        }
        uiInput.text = string.Empty;
    }

    /// <summary>
    /// Called by name through LVEventListener for the "OnCouponNum" event. It reads the text of the
    /// input's label, not UIInput.text.
    /// </summary>
    private void OnCouponNum()
    {
        if (uiInput == null)
        {
            uiInput = uiobjIInput.GetComponent<UIInput>();
        }
        StartCoroutine(IECouponCheck(uiInput.label.text));
    }

    private IEnumerator IECouponCheck(string strCouponnum)
    {
        WWWForm form = new WWWForm();
        yield return new WaitForEndOfFrame();
        m_uiStateMsg.enabled = true;
        if (!string.IsNullOrEmpty(strCouponnum))
        {
            string device = SystemInfo.deviceModel;
            string playerName = TPlayerPrefs.GetString("PlayerName", string.Empty);
            int memId = TPlayerPrefs.GetInt("mem_id", 0);
            // Codes shorter than four characters are sent whole: "ABCD1234" gives "ABCD" and "AB"
            // stays "AB".
            string coupon_type = strCouponnum.Length >= 4 ? strCouponnum.Substring(0, 4) : strCouponnum;
            form.AddField("name", playerName);
            form.AddField("type", "APP");
            form.AddField("member_id", memId);
            form.AddField("coupon_type", coupon_type);
            form.AddField("coupon_num", strCouponnum);
            WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_COUPONE_NUMBER), form);
            float fSTime = Time.time + 3f;
            // While waiting, the "connecting" text is set on every frame. After about three
            // seconds without completion the coroutine shows a connection error, disposes the
            // request and stops.
            while (!webRequest.isDone && fSTime - Time.time>0f)
            {
                m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.CONNECT_SERVER);
                yield return null;
            }
            if (!webRequest.isDone)
            {
                m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.CONNECT_ERROR);
                webRequest.Dispose();
                yield break;
            }
            Debug.Log("webRequest.text:" + webRequest.text);
            if (webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
            {
                // The reply is expected as a single key=value pair. For example "fb=50" splits
                // into fb and 50, so 50 gems are mailed under the Facebook coupon mission.
                string[] keyAndValue = webRequest.text.Split(new[] {'&', '='});
                if (!string.IsNullOrEmpty(keyAndValue[0]))
                {
                    int value = int.Parse(keyAndValue[1]);
                    if (value > 0)
                    {
                        if (keyAndValue[0] == "p1" || keyAndValue[0] == "p2")
                        {
                            DateTime now = DateTime.Now.ToLocalTime();
                            TimeSpan span = now - new DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
                            // Seconds since a fixed local epoch, truncated to int. Adding 86400
                            // sets the mail's start time one day later.
                            int timestamp = (int) span.TotalSeconds;
                            MailBox_Element PostGift = new MailBox_Element();
                            if (keyAndValue[0] == "p1")
                            {
                                // The p1 key also creates the basic bear, and the p2 key calls
                                // SetGiftPet. Both still add a gem mail of the returned value and
                                // show the pet-received message.
                                SingltonBase<DHGlobal>.Instance.CreateBasicBear();
                                PostGift.MissionName = eMISSION_NAME.COUPONE_REWARD_SPECIAL_REG;
                                PostGift.RewardType = ePostRewardType.GEM;
                                PostGift.iVlaue = value;
                                PostGift.iStartTime = timestamp + 86400;
                                PostGift.Msg = m_LoadTextBase.GetList(eTownTxt.HAVE_GOOD_DAY);
                                SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int) DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList.Add(PostGift);
                                DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.COUPONE_SUCCESS_RECEIVE);
                                m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.SUCESS_RECIEVE_PET);
                            }
                            else if (keyAndValue[0] == "p2")
                            {
                                SingltonBase<DHGlobal>.Instance.SetGiftPet();
                                PostGift.MissionName = eMISSION_NAME.COUPONE_REWARD_SPECIAL_REG;
                                PostGift.RewardType = ePostRewardType.GEM;
                                PostGift.iVlaue = value;
                                PostGift.iStartTime = timestamp + 86400;
                                PostGift.Msg = string.Empty;
                                SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int) DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList.Add(PostGift);
                                DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.COUPONE_SUCCESS_RECEIVE);
                                m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.SUCESS_RECIEVE_PET);
                            }
                        }
                        else
                        {
                            DateTime now2 = DateTime.Now.ToLocalTime();
                            TimeSpan span2 = now2 - new DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
                            int timestamp2 = (int) span2.TotalSeconds;
                            MailBox_Element PostGift2 = new MailBox_Element();
                            // A key other than fb, nor, c50, sp or pr leaves MissionName at its
                            // default, but the gem mail is still added.
                            if (keyAndValue[0] == "fb" || keyAndValue[0] == "nor" || keyAndValue[0] == "c50")
                            {
                                PostGift2.MissionName = eMISSION_NAME.COUPONE_REWARD_FACEBOOK;
                            }
                            else if (keyAndValue[0] == "sp")
                            {
                                PostGift2.MissionName = eMISSION_NAME.COUPONE_REWARD_SPECIAL_REG;
                            }
                            else if (keyAndValue[0] == "pr")
                            {
                                PostGift2.MissionName = eMISSION_NAME.COUPONE_REWARD_PRE_REG;
                            }
                            PostGift2.RewardType = ePostRewardType.GEM;
                            PostGift2.iVlaue = value;
                            PostGift2.iStartTime = timestamp2 + 86400;
                            PostGift2.Msg = string.Empty;
                            // The mail goes to the list of the player selected by
                            // g_CurrentPlayerIndex, so that index must be valid before a coupon is
                            // redeemed.
                            SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int) DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList.Add(PostGift2);
                            DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.COUPONE_SUCCESS_RECEIVE);
                            m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.SUCEES_RECIEVE_GEM);
                        }
                    }
                    else
                    {
                        // For a value of zero or less, -1 means the code does not exist and -2
                        // means it was already used. Zero or any other value shows the
                        // invalid-input text.
                        int signal = int.Parse(keyAndValue[1]);
                        if (signal == -1)
                        {
                            m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.THIS_NUMBER_DOES_NOT_EXIST);
                        }
                        else if (signal == -2)
                        {
                            m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.THIS_NUMBER_USED_ALEADY);
                        }
                        else
                        {
                            m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.INVALID_INPUT);
                        }
                    }
                }
                else
                {
                    m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.CONNECT_ERROR);
                }
                // The button-press notification is posted after any parsed reply, whether it was a
                // success or an error.
                DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);
            }
            else
            {
                m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.CONNECT_ERROR);
            }
            webRequest.Dispose();
        }
        else
        {
            // An empty code never reaches the server. It shows the invalid-input message right
            // away.
            m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.INVALID_INPUT);
            DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);
        }
        yield return new WaitForEndOfFrame();
    }
}
