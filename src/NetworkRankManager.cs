/*
 * Debug screen that sends and reads a world ranking over HTTP. Start makes sure a unique ID is
 * stored, and OnGUI draws two buttons that each start one coroutine by name. SendDate posts the
 * player's form to the add-score address. ReceiveData downloads the ranking text and logs it in
 * groups.
 */
using System.Collections;
using UnityEngine;
using System;

public class NetworkRankManager : MonoBehaviour 
{
	string addScoreUrl = "http://rank.example/db/AddWorldRank.php";
	string ReceiveDataUrl = "http://rank.example/db/DisplayWorldRank.php";
	
	void Start() 
    {
		// DHGlobal.GetUniqueID is called only when no "UniqueID" key exists, and its return value
		// is ignored here.
		if(!TPlayerPrefs.HasKey("UniqueID"))
        {
			DHGlobal.GetUniqueID();
		}			
	}
	void Update()
    {
	}

    void OnGUI() 
    {
        if (GUI.Button(new Rect(10, 70, 100, 30), "Click ADDList"))
        {
            Debug.Log("Clicked the button with text");
            // The coroutine name string must match the method name exactly, or nothing runs.
            StartCoroutine("SendDate");
        }

        if (GUI.Button(new Rect(10, 170, 100, 30), "Click Displayer"))
        {
            StartCoroutine("ReceiveData");
            Debug.Log("Clicked the button with text");
        }
	}
    IEnumerator ReceiveData()
    {
        WWW hs_get = new WWW(ReceiveDataUrl);
        yield return hs_get;

        Debug.Log("hs_get:" + hs_get);
        if (hs_get.error != null)
        {
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            print("There was OKOKOK getting the high score: " + hs_get.text);
            string[] result = hs_get.text.Split(new char[] { ':' });
            int i = 0;

            // Fields after index 0 are logged four at a time while four more remain. With 9 pieces
            // it logs 1–4, then 5–8, then stops at i = 8.
            while (i + 4 < result.Length)
            {
                Debug.Log(result[0] + ":" + result[i + 1] + result[i + 2] + result[i + 3] + result[i + 4]);
                i = i + 4;
            }
        }
    }

	IEnumerator SendDate()
    {
        // Ability is recomputed first so fAtk holds the current player's attack before it is
        // truncated into the score.
        DHCharacterInfo.UpdateAbility(DHGlobal.g_CurrentPlayerIndex, true);

        string appid = DHGlobal.GetUniqueID();
        string _name = "newinsuytuAll";
        int score = (int)DHCharacterInfo.fAtk;                                      
        int joincount = 1;                                          
        WWWForm form = new WWWForm();
        form.AddField("appid", appid);
        form.AddField("name", _name);
        form.AddField("score", score);
        form.AddField("joincount", joincount);
        form.AddField("phonenumber", "str12345");
        form.AddField("deviceInfo", SystemInfo.deviceModel);

        WWW webRequest = new WWW(addScoreUrl, form);
        yield return webRequest;
        if (webRequest.error != null)
        {
            print("There was an error getting the high score: " + webRequest.error);
        }
        else
            print("note:" + webRequest.text);
        // The request is released after its reply has been read.
        webRequest.Dispose();
	}
}
