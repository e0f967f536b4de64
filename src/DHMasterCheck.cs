/*
 * Shows the input and button children only when a server check returns a positive type value. Each
 * time the object is enabled, it hides both children and requests the CHECK_REFUND_OPEN URL. An
 * error, or a first field that is not positive, deactivates the whole object. A positive value is
 * stored in iType, and Update then mirrors it onto both children every frame.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHMasterCheck : MonoBehaviour
{
    public GameObject m_Input;
    public GameObject m_Button;

    /// <summary>
    /// Stays 0 until a reply arrives, so Update keeps both children hidden while the request is
    /// pending.
    /// </summary>
    int iType = 0;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (iType <= 0)
        {
            m_Input.SetActive(false);
            m_Button.SetActive(false);
        }
        else
        {
            m_Input.SetActive(true);
            m_Button.SetActive(true);
        }
    }

    private void OnEnable()
    {

        m_Input.SetActive(false);
        m_Button.SetActive(false);

        StartCoroutine("OnCheckMasterkey");
    }

    private IEnumerator OnCheckMasterkey()
    {
        m_Input.SetActive(false);
        m_Button.SetActive(false);
        yield return new WaitForEndOfFrame();
        
        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_REFUND_OPEN));
        yield return webRequest;
        if (webRequest.error != null)
        {
            Debug.Log("Add Rank Error: " + webRequest.error);
            // Deactivating the object also stops Update from running.
            gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("Success:" + webRequest.text);

            // The body is split on both '&' and '=', so a body like "1&a=b" yields "1" as the
            // type; a first token that is not an integer makes int.Parse throw.
            string[] keyAndValue = webRequest.text.Split('&', '=');
            iType = int.Parse(keyAndValue[0]);
            if (iType > 0)
            {
                m_Input.SetActive(true);
                m_Button.SetActive(true);
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        webRequest.Dispose();
    }
}
