/*
 * Shows a Unity ad for a requested reward and routes the result. OnUnityAdStart stores the
 * requesting eID and calls ShowAd, which starts the OnLoadUnityAds coroutine. The coroutine polls
 * readiness for about two seconds and shows the ad at most once in that window. If the ad never
 * showed, it checks once more and otherwise calls OnShowPopUp. The result callback reads the
 * stored eID to decide which reward to give.
 */
using DungeonDLL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAd_InGame : AdManagerBase
{
    /// <summary>
    /// Holds the eID of the latest request. A second request before the callback arrives replaces
    /// it, so the reward follows the latest request.
    /// </summary>
    private eID m_eid;

    protected override void OnUnityAdStart(object obj)
    {
        // obj must be a boxed eID, or the cast throws InvalidCastException.
        m_eid = (eID)obj;
        ShowAd();
    }

    public override void ShowAd(string zone = "")
    {
        StartCoroutine("OnLoadUnityAds", zone);
    }

    IEnumerator OnLoadUnityAds(string zone = "")
    {
        float fTime = Time.time + 2;
        bool m_bLoaded = false;

        // An empty zone is passed on as null to both IsReady and Show.
        if (string.Equals(zone, string.Empty))
        {
            zone = null;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;

        // The loop runs every frame until the two-second deadline. m_bLoaded stops a second Show
        // call, but the loop still waits out the full window after the ad has been shown.
        while (fTime - Time.time > 0f)
        {
            if (!m_bLoaded && Advertisement.IsReady(zone))
            {
                m_bLoaded = true;
                Advertisement.Show(zone, options);
            }

            yield return new WaitForEndOfFrame();
        }

        // If nothing was shown during the window, one final readiness check decides between
        // showing the ad and opening the popup.
        if (!m_bLoaded)
        {
            if (Advertisement.IsReady(zone))
            {
                Advertisement.Show(zone, options);
            }
            else
            {
                OnShowPopUp();
            }
        }

        yield return new WaitForEndOfFrame();
    }
    

    /// <summary>
    /// Only Finished grants a reward, and the reward depends on m_eid: revive for
    /// REVIVAL_PLAYER_INGAME, double gold for ADS_GOLD_TWICE_REWARD, the town's free boosts for
    /// ADS_TWON_REWARD, the world map's free boosts for ADS_WORLMAP_REWARD. Skipped and Failed only
    /// record a message.
    /// </summary>
    protected override void AdCallbackhandler(ShowResult result)
    {
        Debug.Log("result=======>>>>?" + result);
        switch (result)
        {
        case ShowResult.Finished:
            Debug.Log("Ad Finished. Rewarding player...");
            Msg = "Ad Finished. Rewarding player...ShowResult.Finished";
            if (m_eid == eID.REVIVAL_PLAYER_INGAME)
            {
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.REVIVAL_PLAYER_INGAME);
            }
            else if (m_eid == eID.ADS_GOLD_TWICE_REWARD)
            {
                DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.REWARD_GOLD_TWICE);
            }
            else if (m_eid == eID.ADS_TWON_REWARD)
            {
                ((DHTownUIManager)FindObjectOfType(typeof(DHTownUIManager))).OnRewardGive();
            }
            else if (m_eid == eID.ADS_WORLMAP_REWARD)
            {
                ((DHWorldMapManager)FindObjectOfType(typeof(DHWorldMapManager))).OnReward();
            }
            break;

        case ShowResult.Skipped:
            Debug.Log("Ad skipped. Son, I am dissapointed in you");
            Msg = "Ad skipped. Son, I am dissapointed in you.Finished";
            break;

        case ShowResult.Failed:
            Debug.Log("I swear this has never happened to me before");
            Msg = "I swear this has never happened to me before.Finished";
            break;

        default:
            break;
        }
    }
}
