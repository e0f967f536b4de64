/*
 * Initializes Unity Ads on Awake and listens for the "OnUnityAdStart" notification between Start
 * and OnDestroy. ShowAd either plays a zone and sends its result to AdCallbackhandler, which logs
 * it and stores text in Msg, or shows the pop-up when no ad is ready. WaitForAd pauses game time
 * while an ad plays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using DungeonDLL;

public class AdManagerBase : MonoBehaviour 
{
	[SerializeField] string gameID = "YOUR_UNITY_ADS_GAME_ID";
	protected string Msg;

	public GameObject objPopUp;

	void Awake()
	{
		Advertisement.Initialize(gameID, false);
	}

	void Start()
	{
		DHNotificationCenter.instance.AddObserver(this, OnUnityAdStart, "OnUnityAdStart");
	}

	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnUnityAdStart");	
	}

	protected virtual void OnUnityAdStart(System.Object obj)
	{
	}

	void Update()
	{
	}

	public virtual void ShowAd(string zone="")
	{
		// An empty zone becomes null, so IsReady and Show use the default placement.
		if(string.Equals(zone, string.Empty)) 
		{
			zone = null;
		}
		
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		
		if(Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone, options);
		}
		else
		{
			OnShowPopUp();
		}
	}

	protected virtual void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("Ad Finished. Rewarding player...");
			Msg = "Ad Finished. Rewarding player...ShowResult.Finished";
			break;
		case ShowResult.Skipped:
			Debug.Log ("Ad skipped. Son, I am dissapointed in you");
			Msg = "Ad skipped. Son, I am dissapointed in you.Finished";
			break;
		case ShowResult.Failed:
			Debug.Log ("I swear this has never happened to me before");
			Msg = "I swear this has never happened to me before.Finished";
			break;
		}
	}

	protected virtual void OnShowPopUp()
	{
		if (objPopUp != null)
		{
			objPopUp.SetActive(true);
		}
	}

	protected IEnumerator WaitForAd ()
	{
		Debug.Log ("=========");
		float currentTimeScale = Time.timeScale;
		Time.timeScale = 0f;
		yield return null;
		// Coroutines resumed by yield return null keep running while timeScale is 0. This lets the
		// loop poll isShowing every frame and then restore the saved scale.
		while (Advertisement.isShowing)
		{
			yield return null;
		}
		Time.timeScale = currentTimeScale;
	}
}
