/*
 * Connects three named share events from LVEventListener to the Share component on the same
 * object, registering in Start and unregistering in OnDestroy. A share event takes a screenshot,
 * shows the popup 0.2 seconds later and, outside the menu scene, freezes time after another 0.2
 * seconds. The exit event unfreezes time outside the menu and closes the share view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHSharemanger : MonoBehaviour
{
    void OnDestroy()
    {

        LVEventListener.RemoveListener("OnShareEvent", this);
        LVEventListener.RemoveListener("OnShare", this);
        LVEventListener.RemoveListener("OnShareExit", this);

    }

    // Use this for initialization
    void Start()
    {



        LVEventListener.AddListener("OnShareEvent", this);
        LVEventListener.AddListener("OnShare", this);
        LVEventListener.AddListener("OnShareExit", this);


    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnShareExit()
    {

        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {
            Time.timeScale = 1;
        }

        GetComponent<Share>().OnExit();

    }

    void OnShareEvent()
    {
        StartCoroutine("IEShareEvent");

    }

    IEnumerator IEShareEvent()
    {
        GetComponent<Share>().ScreenShot();

        // WaitForSeconds counts scaled time, so both waits must finish before time is frozen at
        // the end of this coroutine.
        yield return new WaitForSeconds(0.2f);

        GetComponent<Share>().OnShowSharePopUp();
        yield return new WaitForSeconds(0.2f);


        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {

            Time.timeScale = 0;
        }
    }

    void OnShare()
    {

        GetComponent<Share>().GotoScreenShot();

    }
}
