/*
 * Lets the player send part of the locally stored gem balance ("mygem") to the server as a refund,
 * in steps of 100. Each enable resets the counter, hides the input controls and asks the server
 * whether refunds are open. Only a positive answer shows the controls. The OnGemUp, OnGemDown and
 * OnRefundOK event handlers change the amount and submit it. A submit is checked against the
 * current balance before the IEReFund coroutine posts it. The local balance is lowered only after
 * the server returns a positive signal.
 */
using DungeonDLL;
using System;
using System.Collections;
using UnityEngine;

public class DHRefundCheck : MonoBehaviour
{
    public GameObject m_Button;
    public GameObject uiobjIInput;
    public GameObject m_objManager;
    public UILabel m_uiBorardGemeValue;
    public UILabel m_uiStateMsg;
    public UILabel m_uiCurrentGem;
    DHLoadTextBase m_LoadTextBase;
    
    /// <summary>
    /// Gem balance read on enable, used as the upper limit for the amount being prepared.
    /// </summary>
    protected int m_gemvalue;
    /// <summary>
    /// Amount currently selected for refund; it is kept between 0 and m_gemvalue.
    /// </summary>
    protected int m_gemSendMount;

    private void OnDestroy()
    {
        LVEventListener.RemoveListener("OnGemUp", this);
        LVEventListener.RemoveListener("OnGemDown", this);
        LVEventListener.RemoveListener("OnRefundOK", this);
    }
    private void Start()
    {
        // These event names match the handler methods below; the same names are removed in
        // OnDestroy.
        LVEventListener.AddListener("OnGemUp", this);
        LVEventListener.AddListener("OnGemDown", this);
        LVEventListener.AddListener("OnRefundOK", this);
        m_LoadTextBase = m_objManager.GetComponent<DHLoadTextBase>();

    }

    /// <summary>
    /// On first activation Unity runs OnEnable before Start, so m_LoadTextBase is still unset here;
    /// nothing in this method or OnCheckMasterkey reads it.
    /// </summary>
    private void OnEnable()
    {
        // Init
        m_uiStateMsg.enabled = false;
        m_gemvalue = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
        m_gemSendMount = 0;
        m_uiBorardGemeValue.text = m_gemvalue.ToString();
        m_uiCurrentGem.text = "0";

        m_uiBorardGemeValue.gameObject.SetActive(false);
        uiobjIInput.SetActive(false);
        m_Button.SetActive(false);

        // Started by name, so it can also be stopped by that name; controls stay hidden until the
        // server answers.
        StartCoroutine("OnCheckMasterkey");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGemUp()
    {
        // Steps up by 100 but never past the balance: with 250 gems, presses give 100, 200, then
        // 250.
        m_gemSendMount += 100;
        if (m_gemSendMount > m_gemvalue)
        {
            m_gemSendMount = m_gemvalue;
        }
        DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);
        m_uiCurrentGem.text = m_gemSendMount.ToString();
    }

    void OnGemDown()
    {
        // Steps down by 100 and stops at 0, so 250 goes to 150, 50, then 0.
        m_gemSendMount -= 100;
        if (m_gemSendMount <= 0)
        {
            m_gemSendMount = 0;
        }
        DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);
        m_uiCurrentGem.text = m_gemSendMount.ToString();
    }

    void OnRefundOK()
    {
        // The amount is read back from the label text, so it is checked to be all digits before
        // int.Parse.
        bool bresult = m_bChekcAlpabet(m_uiCurrentGem.text);
        Debug.Log("m_thisisNumber:" + bresult);

        if (bresult == true)
        {
            // The balance is read again here instead of reusing m_gemvalue, so a change since
            // OnEnable is taken into account.
            int iGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
            int iEventGem = int.Parse(m_uiCurrentGem.text);
            if (iEventGem > iGem)
            {
                m_uiStateMsg.enabled = true;
                Debug.Log(" m_uiStateMsg.enabled:" + m_uiStateMsg.enabled);
                m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.INVALID_INPUT);
                DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);
            }
            else
            {
                // Passes the amount as the coroutine's single argument, which the string form of
                // StartCoroutine allows.
                StartCoroutine("IEReFund", iEventGem);
            }
        }
        else
        {
            m_uiStateMsg.enabled = true;
            m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.INVALID_INPUT);
            DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);

        }
    }

    /// <summary>
    /// Returns false at the first character that is not a digit; signs, spaces and decimal points
    /// all fail.
    /// </summary>
    bool m_bChekcAlpabet(string argStr)
    {
        char[] _tmpCharArr = argStr.ToCharArray();
        string _tmpdq = string.Empty;
        for (int i = 0; i < _tmpCharArr.Length; i++)
        {
            Debug.Log("_tmpCharArr[" + i + "]:" + _tmpCharArr[i]);

            if (!System.Char.IsDigit(_tmpCharArr[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Posts the refund, waits up to three seconds and applies the result locally. The status label
    /// stays visible from the first frame on.
    /// </summary>
    IEnumerator IEReFund(int iRefundMount)
    {
        WWWForm form = new WWWForm();

        yield return new WaitForEndOfFrame();
        m_uiStateMsg.enabled = true;
        // Zero is rejected here, since OnRefundOK lets any amount up to the balance through.
        if (iRefundMount > 0)
        {

            string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
            string device = SystemInfo.deviceModel;
            int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

            form.AddField("name", name);
            form.AddField("refund_gem", iRefundMount);
            form.AddField("member_id", imem_id);
            form.AddField("devide_id", device);
            WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_REFUND_GEM), form);

            // Polls each frame until the request finishes or three seconds of game time pass,
            // showing the connecting text meanwhile.
            float fTime = Time.time + 3.0f;
            while (!webRequest.isDone && (fTime - Time.time) > 0.0f)
            {
                m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.CONNECT_SERVER);
                yield return null;
            }

            // The body must be a bare integer, because int.Parse receives the whole response text.
            if (webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
            {
                int Signal = int.Parse(webRequest.text);
                if (Signal > 0)
                {
                    int amount_gem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
                    // Deducts from a freshly read balance, then saves and resets the counter and
                    // labels to 0.
                    amount_gem -= iRefundMount;
                    CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", amount_gem);
                    TPlayerPrefs.Save();

                    m_uiBorardGemeValue.text = amount_gem.ToString();
                    m_gemSendMount = 0;
                    m_uiCurrentGem.text = "0";

                    DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.COUPONE_SUCCESS_RECEIVE);

                    m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.SUCCEESS_SEND_GEM);

                }
                else
                {
                    m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.REFUND_FAIL);

                }
                DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);
            }
            else
            {
                m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.CONNECT_ERROR);
            }

            yield return new WaitForEndOfFrame();
            // Runs after either server-result branch above, with the same amount as in the
            // request.
            StartCoroutine(SingltonBase<DHGlobal>.Instance.IEAddGemToTotalGem(20003, iRefundMount));
            webRequest.Dispose();
        }
        else
        {
            m_uiStateMsg.text = m_LoadTextBase.GetList(eTownTxt.INVALID_INPUT);
            DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);
        }

    }

    /// <summary>
    /// Asks the server whether refunds are open for this player name and member id, and shows or
    /// hides the input controls from the answer.
    /// </summary>
    IEnumerator OnCheckMasterkey()
    {
        m_uiBorardGemeValue.gameObject.SetActive(false);
        uiobjIInput.SetActive(false);
        m_Button.SetActive(false);

        int iType = 0;

        yield return new WaitForEndOfFrame();
        WWWForm form = new WWWForm();
        string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
        form.AddField("name", name);        
        form.AddField("member_id", imem_id);
        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_REFUND_OPEN), form);
        yield return webRequest;
        if (webRequest.error != null)
        {
            Debug.Log("Add Rank Error: " + webRequest.error);
            // A request error deactivates this whole panel.
            gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("Success:" + webRequest.text);
            // The response is split on '&' and '=', and only the first piece is parsed; for
            // example, "1&x=y" gives 1, which opens the controls.
            string[] keyAndValue = webRequest.text.Split(new char[] { '&', '=' });
            iType = int.Parse(keyAndValue[0]);
            if (iType > 0)
            {
                m_uiBorardGemeValue.gameObject.SetActive(true);
                uiobjIInput.SetActive(true);
                m_Button.SetActive(true);
            }
            else
            {
                m_uiBorardGemeValue.gameObject.SetActive(false);
                uiobjIInput.SetActive(false);
                m_Button.SetActive(false);
            }


        }
        webRequest.Dispose();
    }
}
