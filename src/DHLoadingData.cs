/*
 * Waits about fifteen seconds after the object starts. It then posts a DATA_LOAD_FAIL notification
 * if no player name is stored, and hides its own object in either case.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
using System.Collections.Generic;

public class DHLoadingData : MonoBehaviour
{
    void Start()
    {
        StartCoroutine("OnCheckTime");
    }

    void Update()
    {
    }

    IEnumerator OnCheckTime()
    {
        // The deadline uses Time.time, which is scaled game time, so a lowered Time.timeScale
        // lengthens the wait.
        float ftime = Time.time+ 15.0f;
        while (ftime - Time.time > 0.0f)
        {
            
            yield return new WaitForEndOfFrame();
        }
        
        string name = TPlayerPrefs.GetString("PlayerName", "");
        if (string.IsNullOrEmpty(name))
        {
            DHNotificationCenter.instance.PostNotification("OnMessage", "DATA_LOAD_FAIL");
        }

        gameObject.SetActive(false);
        yield return new WaitForEndOfFrame();
        
    }

}
