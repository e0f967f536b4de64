/*
 * Shows a message panel. OnMessageShow fills the labels and starts OnShowMessage, which opens the
 * background vertically over half a second and then shows the text. After five seconds it posts
 * HELPER_FINISH to the UI manager. Update pulses the prompt every frame through Fade; on a mouse
 * release it stops the coroutine, hides the panel and posts the same notification.
 */
using UnityEngine;
using System.Collections;

using GameStatics;
using System.Collections.Generic;

public class DHTownDayMessage : MonoBehaviour
{
    public UILabel m_Message;

    public UISprite m_sprBg;

    public UILabel m_uiPressAnyKey;

    private float fAlpha;    // 페이드 알파값
    private bool bOrder;     // 페이드 인한지 페이드 아웃한지.
    /// <summary>
    /// Progress from 0 to 1 through the current half of the prompt's pulse; it is kept across
    /// frames together with fAlpha and bOrder.
    /// </summary>
    private float ft;

    public void OnMessageShow(string strPress, string msg)
    {
        m_sprBg.enabled         = false;
        m_Message.enabled = false;
        // Both labels stay hidden until the background has finished opening.
        m_Message.text          = msg;
        m_uiPressAnyKey.text    = strPress;
        StartCoroutine("OnShowMessage");
    }
    IEnumerator OnShowMessage()
    {
        m_sprBg.enabled   = true;        
        float fTime     = Time.time + 0.5f;       
        float fscale    = 0.0f;
        float t         = 0.0f;
                       
        while (fTime - Time.time > 0)
        {            
            // t grows by twice deltaTime, so fscale reaches 1 at about 0.5 s, matching the time
            // limit. The scale is then set to exactly 1, since the last frame can stop short.
            fscale = Mathf.Lerp(0.0f, 1.0f, t += Time.deltaTime * 2.0f);
            m_sprBg.transform.localScale = new Vector3(1.0f, fscale, 1.0f);
            yield return new WaitForEndOfFrame();
        }

        m_sprBg.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        m_uiPressAnyKey.enabled = true;
        m_Message.enabled = true;

        // The message closes itself after 5 seconds; a tap before that posts the same finish
        // notification and stops this coroutine, so it is posted only once.
        yield return new WaitForSeconds(5.0f);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.HELPER_FINISH);
    }
    void Update()
    {
        Fade(m_uiPressAnyKey);

        // Runs on any release, even when no message is showing, and posts HELPER_FINISH each time.
        if (Input.GetMouseButtonUp(0) == true)
        {
            StopCoroutine("OnShowMessage");
            m_uiPressAnyKey.enabled = false;
            m_sprBg.enabled = false;
            m_Message.enabled = false;
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.HELPER_FINISH);
        }
    }
    // Sprite를 페이드인,아웃한다.
    protected void Fade(UILabel m_InSprite)
    {
        // The alpha from the previous call is applied before the next is computed, so the label
        // lags one frame. Each half of the pulse lasts about 0.5 s.
        m_InSprite.alpha = fAlpha;

        if (bOrder == true)
        {

            fAlpha = Mathf.Lerp(1.0f, 0.0f, ft += Time.deltaTime * 2.0f);

            if (ft >= 1.0f)
            {
                ft = 0;
                bOrder = false;
            }
        }
        else
        {
            fAlpha = Mathf.Lerp(0.0f, 1.0f, ft += Time.deltaTime * 2.0f);

            if (ft >= 1.0f)
            {
                ft = 0;
                bOrder = true;
            }
        }
    }
 
}
