/*
 * Runs a loading scene between levels. Start forces the time scale back to normal and clears
 * DHGlobal.g_bSceneLoading, then a coroutine tries to show an interstitial for up to four seconds.
 * After that it either loads DHGlobal.m_LoadingSceneName asynchronously or, when the "black_list"
 * preference is set, switches to "FraudScene". While it waits, LateUpdate spins two sprites in
 * opposite directions and pulses the loading text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHAdsLoaderscene : MonoBehaviour
{
	public GameObject m_sprBGLoading;
	public GameObject m_sprLoagding;
	private AsyncOperation loader = null;
	public UISprite m_LoadingText;
	private float fLoadingCircle;
	float ft;
	private float fAlpha;
	private bool bOrder;
	private bool isShown;
	
	// Use this for initialization
	void Start ()
	{
		fLoadingCircle = 0;
		OnInitialize();
		DHGlobal.g_bSceneLoading = false;
		StartCoroutine("OnLoadAds");
		
		
		
	}
	
	private IEnumerator OnLoadAds()
	{
		float fTime = Time.time + 4;
		// Checks once per frame until four seconds have passed or isShown is set.
		while(fTime-Time.time>0f && !isShown)
		{
			if(!isShown){
				ShowInterstitial();
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		if(!TPlayerPrefs.GetBool("black_list"))
		{
			StartCoroutine(LoadScene(DHGlobal.m_LoadingSceneName));
		}
		else{
			Application.LoadLevel("FraudScene");
		}
		
	}
	
	void ShowInterstitial()
	{
		
	}
	
	void OnDisable()
	{
		Debug.Log("===========OnDisable================");
		DHGlobal.g_bSceneLoading = false;   
	}
	
	void OnDestroy()
	{
		Debug.Log("===========OnDestory================");
		DHGlobal.g_bSceneLoading = false;   
	}
	
	void OnInitialize()
	{
		Debug.Log("Time.timeScale:" + Time.timeScale);
		
		// WaitForSeconds and deltaTime both follow the time scale, so at 0 the load poll and the
		// spinners would stand still.
		if(Time.timeScale<1.0f)
		{
			Debug.LogWarning("TimeScale Zero");
			Time.timeScale = 1;
		}
	}
	
	
	IEnumerator LoadScene(string sceneName)
	{
		DHGlobal.g_bSceneLoading = true;
		loader = Application.LoadLevelAsync(sceneName);
		// Polls every 0.1 seconds of scaled time and keeps g_bSceneLoading true until the load
		// finishes.
		while (!loader.isDone)
		{
			DHGlobal.g_bSceneLoading = true;
			yield return new WaitForSeconds(0.1f );
		}
		DHGlobal.g_bSceneLoading = false;
		
		yield return null;
	}
	
	void LateUpdate()
	{
		
		// Turns 450 degrees per second, which is 7.5 degrees per frame at 60 fps; the background
		// turns the other way at 0.8 times that angle.
		fLoadingCircle-=450.0f*Time.deltaTime;
		m_sprLoagding.transform.rotation = Quaternion.Euler(0, 0, fLoadingCircle);
		m_sprBGLoading.transform.rotation = Quaternion.Euler(0, 0, -(fLoadingCircle*0.8f));
		
		
		// Wraps the angle back to 360 once it goes negative, so the float stays small.
		if(fLoadingCircle<0)
		{
			fLoadingCircle = 360;
		}
		
		
		
		Fade();
	}
	/// <summary>
	/// Each fade half lasts 0.5 seconds, because ft grows by twice deltaTime and the direction
	/// flips at 1. The label gets the alpha worked out on the previous call.
	/// </summary>
	void Fade()
	{
		
		if(m_LoadingText != null)
		{
			m_LoadingText.alpha = fAlpha;
		}
		if(bOrder)
		{
			fAlpha = Mathf.Lerp(1, 0, ft+=Time.deltaTime*2); 
			
			if(ft >=1 ) 
			{ 
				ft = 0;
				bOrder = false;
			}
			
		}
		else
		{
			fAlpha = Mathf.Lerp(0, 1, ft+=Time.deltaTime*2); 
			
			if(ft >=1 ) 
			{ 
				ft = 0;
				bOrder = true;
			}
		}
		
	}
	
}
