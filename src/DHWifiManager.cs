/*
 * Watches connectivity and shows a wifi popup when the device appears offline. The
 * OnCheckWifi_Working coroutine reads Application.internetReachability and, when there is no
 * network, counts a ready ad as online. It makes a single pass per start, because m_Working is
 * cleared after the wait. Update spins the loading icons, lets Escape close the popup as if
 * online, and polls a Ping when one is held. The "OnCheckInternet" event hides the popup and
 * loader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHWifiManager : MonoBehaviour
{
    private const string   pingAddress  = "8.8.8.8"; // Google's DNS server address
    /// <summary>
    /// Seconds a pending Ping may run before Update treats the connection as unavailable.
    /// </summary>
    private const float    waitingTime  = 2.0f;

    public DHWifiZoneLoadText m_DHWifiZoneLoadText;
    public GameObject m_objPopUpWifi;
    public GameObject m_objLoading;
    public GameObject m_objLoading1;
    public GameObject m_objLoading2;

    private bool internetPossiblyAvailable;

    private Ping        ping;
    private float       pingStartTime;
    private float ft;
    bool m_Working;

    private void Start()
    {
        m_DHWifiZoneLoadText = GetComponent<DHWifiZoneLoadText>();
        // Literal backslash-n sequences in the loaded content text are turned into real newlines
        // before the popup text is set.
        m_objPopUpWifi.GetComponent<DHPausePopUp>().OnSetText(m_DHWifiZoneLoadText.GetList(eWifi.TITIE), m_DHWifiZoneLoadText.GetList(eWifi.CONTENT).Replace( "\\n", "\n" ), m_DHWifiZoneLoadText.GetList(eWifi.OK));
        LVEventListener.AddListener("OnCheckInternet", this);

        m_Working = false;
        
        m_objPopUpWifi.SetActive(false);
        m_objLoading.SetActive(false);

        // Run the check again now that the initial state is set, so its result is kept.
        StopCoroutine("OnCheckWifi_Working");
        StartCoroutine("OnCheckWifi_Working");
    }

    private void OnEnable()
    {
        // OnEnable runs before Start on the first activation and again on every re-enable, so each
        // activation triggers a fresh check. The string form is used so StopCoroutine by name can
        // cancel it.
        StartCoroutine("OnCheckWifi_Working");
    }

    private void OnDisable()
    {
        // Hides the spinner and cancels the check, so a disabled object leaves no loader visible
        // and no coroutine running.
        m_objLoading.SetActive(false);
        StopCoroutine("OnCheckWifi_Working");
    }

    private void OnDestroy()
    {
        LVEventListener.RemoveListener("OnCheckInternet", this);
    }

    public void Update()
    {
        // The angle grows by 10 per frame, and the two icons turn in opposite directions. After 37
        // frames it reaches 370, passes 360 and resets to 0, so the speed depends on frame rate.
        if(m_objLoading.activeInHierarchy)
        {
            ft += 10f;
            m_objLoading1.transform.rotation = Quaternion.Euler(0, 0, -ft);
            m_objLoading2.transform.rotation = Quaternion.Euler(0, 0, ft);
            if (ft > 360)
                ft = 0;
        }

        // Escape on an open popup is handled like a successful check. It then returns, so ping
        // polling is skipped for that frame.
        if( Input.GetKeyDown(KeyCode.Escape) && m_objPopUpWifi.activeInHierarchy )
        {
            m_objPopUpWifi.SetActive(false);

            InternetAvailable();
            Debug.Log("============= Application.Quit()=====================");
            return;
        }

        if (ping != null)
        {
            bool stopCheck = true;

            // A finished ping counts as success; an unfinished one within waitingTime keeps
            // polling. One still pending after waitingTime counts as failure, and either outcome
            // releases the ping.
            if (ping.isDone)
            {
                // Hooray connectivity
                InternetAvailable();
            }
            else if (Time.time - pingStartTime < waitingTime)
            {
                // Nothing to do now, continue check in the next frame
                stopCheck = false;
            }
            else
            {
                InternetIsNotAvailable();
            }

            if (stopCheck)
            {
                ping = null; // Dispose ping
            }
        }
    }

    /// <summary>
    /// Both result handlers clear m_Working, which ends the check loop once the current wait is
    /// over.
    /// </summary>
    public void InternetIsNotAvailable()
    {
        m_Working = false;
        Debug.Log( "m_objPopUpWifi++++" + m_objPopUpWifi.activeInHierarchy );
        m_objPopUpWifi.SetActive(true);
        m_objLoading.SetActive(false);
    }

    private void InternetAvailable()
    {
        m_Working = false;
        m_objPopUpWifi.SetActive(false);
        m_objLoading.SetActive(false);
    }

    private void OnCheckInternet()
    {
		m_objPopUpWifi.SetActive(false);
		m_objLoading.SetActive(false);
    }

    /// <summary>
    /// m_Working is set true, one reachability check runs, the loop waits 3 seconds, and then
    /// clears the flag. The body therefore executes once per start.
    /// </summary>
    private IEnumerator OnCheckWifi_Working()
    {
        m_Working = true;
        while ( m_Working )
        {
            // Check reachability
            switch (Application.internetReachability)
			{
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    internetPossiblyAvailable = true;
                    break;

                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    internetPossiblyAvailable = true;
                    break;

                default:
                    // No connectivity
                    internetPossiblyAvailable = false;
                    break;
            }

            // With no network, a ready ad still counts as available, so the popup appears only
            // when there is neither network nor a ready ad.
            if (internetPossiblyAvailable == false)
            {
                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    InternetAvailable();
                }
                else
                {
                    InternetIsNotAvailable();
                }
            }
            else
            {
                InternetAvailable();
            }
            
            yield return new WaitForSeconds(3.0f);
            m_Working = false;
        }
    }
}
