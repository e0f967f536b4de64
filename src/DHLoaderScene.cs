/*
 * Runs a loading screen for the scene named in DHGlobal.m_LoadingSceneName. Start clears
 * notifications, shows the top-left banner, picks a background texture and game tip for that
 * scene, starts the async load and destroys any UISoundManager object. The background and its size
 * follow the chapter group in the name. The tip is random, except for chapter 1, 2 or 3 stages
 * with no stored score, which get their own mapped tip. Each LateUpdate spins two loading sprites
 * in opposite directions and pulses the loading text's alpha.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DungeonDLL;

public class DHLoaderScene : MonoBehaviour
{
	public GameObject m_sprLoagding = null ;
	public GameObject m_sprbgLoading = null ;
	
	AsyncOperation loader;
	public UISprite m_LoadingText = null ;

	
	/// <summary>
	/// Rotation angle in degrees for the spinner, kept in roughly 0 to 360 by LateUpdate.
	/// </summary>
	float 	fLoadingCircle;
	/// <summary>
	/// Progress from 0 to 1 through the current fade ramp.
	/// </summary>
	float 	ft = 0 ;
	float 	fAlpha = 0 ;
	/// <summary>
	/// True while the text fades out, false while it fades in.
	/// </summary>
	bool	bOrder;
	
	public GameObject m_LoaderBg = null ;
	public UILabel m_GameTip = null ;
	DHLoagingTipLoadText m_dhLoagingTipLoadText  = null ;
	
	private static Dictionary<string, int> dik;
	
	private static Dictionary<string, int> dil;
	
	private static Dictionary<string, int> dim;
	private static Dictionary<string, int> din;
	
	
	
	private void Awake()
	{
	}
	
	
	private void  OnDestroy()
	{
	}

	/// <summary>
	/// OnInitialize runs before LoadScene starts, so the background and tip are set before the load
	/// begins.
	/// </summary>
	private void Start()
	{
		fLoadingCircle = 0 ;
		DHNotificationCenter.instance.ClearAll();
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerShow();
		
		m_dhLoagingTipLoadText = GetComponent<DHLoagingTipLoadText>();
			
		OnInitialize();
		StartCoroutine(LoadScene( DHGlobal.m_LoadingSceneName ));
		OnDestroyUISound();
	}
	
	/// <summary>
	/// Destroys the first object named UISoundManager if one is found, and clears DHGlobal's
	/// menu-scene flag either way.
	/// </summary>
	public void OnDestroyUISound ()
	{
		GameObject obj = GameObject.Find("UISoundManager");
		
		if( obj != null )
		{
			Destroy(obj);
		}
		SingltonBase<DHGlobal>.Instance.g_bMenuScene = false ;
	}
	
	/// <summary>
	/// Builds a preference key from the last three characters of the scene name and returns the
	/// stored score, or 0 if none. A leading "0" gets a "1" prefix, so "DHChapter10_3" gives "10_3"
	/// rather than "0_3", while "DHChapter1_3" reads "max_normal_score1_3". The name needs at least
	/// three characters or Substring throws.
	/// </summary>
	int CheckPassScene_String( string InStr)
	{
		string InStr_1 = InStr.Substring( InStr.Length-3,3 );
		if(InStr_1.Substring( InStr_1.Length-3,1) =="0")
		{
			InStr_1 = "1"+InStr_1;
		}
		
		int ipassNumber = TPlayerPrefs.GetInt( "max_normal_score" + InStr_1 , 0);
		return ipassNumber;
	}
	
	private void OnInitialize()
	{
		// Restores normal time if an earlier scene left it slowed, so WaitForSeconds in LoadScene
		// and Time.deltaTime in the animations advance.
		if (Time.timeScale < 1f)
		{
			Debug.LogWarning("TimeScale Zero");
			Time.timeScale = 1f;
		}
		// With int bounds the upper value is excluded, so the random tip index is 1 to 21 before
		// the cast to eLoadingTip.
		int gameTipNum = UnityEngine.Random.Range(1,22);	
		switch( DHGlobal.m_LoadingSceneName )
		{
		case "DHChapter1_1":
		case "DHChapter1_2":
		case "DHChapter1_3":
		case "DHChapter1_4":
		case "DHChapter1_5":
		case "DHChapter1_6":
		case "DHChapter1_7":
		case "DHChapter1_8":
		case "DHChapter1_9":
			
			m_LoaderBg.GetComponent<UITexture>().mainTexture = PNGResourceLoader.GetLoadingBGTexture( "oldtown_loading" );
			m_LoaderBg.GetComponent<UITexture>().width  = 1280;
			m_LoaderBg.GetComponent<UITexture>().height = 720;
				
			// A positive stored score gets a random tip; a score of 0 gets the tip mapped to this
			// stage.
			if( CheckPassScene_String( DHGlobal.m_LoadingSceneName) > 0 )
			{
				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
			}
			else
			{
				switch( DHGlobal.m_LoadingSceneName )
				{
				case "DHChapter1_1":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_1 );
					break;
				case "DHChapter1_2":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_2 );
					break;
				case "DHChapter1_3":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_3 );
					break;
				case "DHChapter1_4":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_4 );
					break;
				case "DHChapter1_5":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_5 );
					break;
				case "DHChapter1_6":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_6 );
					break;
				case "DHChapter1_7":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_7 );
					break;
				case "DHChapter1_8":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_8 );
					break;
				case "DHChapter1_9":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_9 );
					break;
				}
			}
	
			break;
		case "DHChapter6_1":
		case "DHChapter6_2":
		case "DHChapter6_3":
		case "DHChapter6_4":
		case "DHChapter6_5":
		case "DHChapter6_6":
		case "DHChapter6_7":
		case "DHChapter6_8":
		case "DHChapter6_9":
			
			m_LoaderBg.GetComponent<UITexture>().mainTexture = PNGResourceLoader.GetLoadingBGTexture( "oldtown_loading" );
			m_LoaderBg.GetComponent<UITexture>().width  = 1280;
			m_LoaderBg.GetComponent<UITexture>().height = 720;
			m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
				
			

			break;
		case "DHChapter2_1":
		case "DHChapter2_2":
		case "DHChapter2_3":
		case "DHChapter2_4":
		case "DHChapter2_5":
		case "DHChapter2_6":
		case "DHChapter2_7":
		case "DHChapter2_8":
		case "DHChapter2_9":
			m_LoaderBg.GetComponent<UITexture>().mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb_loading");
			m_LoaderBg.GetComponent<UITexture>().width  = 1280;
			m_LoaderBg.GetComponent<UITexture>().height = 720;
			
			if( CheckPassScene_String( DHGlobal.m_LoadingSceneName) > 0 )
			{
				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
			}
			else
			{
				switch( DHGlobal.m_LoadingSceneName )
				{
				case "DHChapter2_1":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_10 );
					break;
				case "DHChapter2_2":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_11 );
					break;
				case "DHChapter2_3":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_12 );
					break;
				case "DHChapter2_4":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_13 );
					break;
				case "DHChapter2_5":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_14 );
					break;
				case "DHChapter2_6":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_15 );
					break;
				case "DHChapter2_7":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_16 );
					break;
				case "DHChapter2_8":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_17 );
					break;
				case "DHChapter2_9":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_18 );
					break;
				}
			}

			break;
		case "DHChapter7_1":
		case "DHChapter7_2":
		case "DHChapter7_3":
		case "DHChapter7_4":
		case "DHChapter7_5":
		case "DHChapter7_6":
		case "DHChapter7_7":
		case "DHChapter7_8":
		case "DHChapter7_9":			
			m_LoaderBg.GetComponent<UITexture>().mainTexture = PNGResourceLoader.GetLoadingBGTexture("catacomb_loading" );
			m_LoaderBg.GetComponent<UITexture>().width  = 1280;
			m_LoaderBg.GetComponent<UITexture>().height = 720;
			m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
			break;
		case "DHChapter3_1":
		case "DHChapter3_2":
		case "DHChapter3_3":
		case "DHChapter3_4":
		case "DHChapter3_5":
		case "DHChapter3_6":
		case "DHChapter3_7":
		case "DHChapter3_8":
		case "DHChapter3_9":
			m_LoaderBg.GetComponent<UITexture>().mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_loading");
			// The graveyard, wasteland, bloodcastle, boss and town backgrounds are sized 1433x807
			// instead of 1280x720.
			m_LoaderBg.GetComponent<UITexture>().width  = 1433;
			m_LoaderBg.GetComponent<UITexture>().height = 807;
			if( CheckPassScene_String( DHGlobal.m_LoadingSceneName) > 0 )
			{
				m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
			}
			else
			{
				switch( DHGlobal.m_LoadingSceneName )
				{
				
				case "DHChapter3_1":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_19 );
					break;
				case "DHChapter3_2":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_20 );
					break;
				case "DHChapter3_3":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_21 );
					break;
				case "DHChapter3_4":
					m_GameTip.text = m_dhLoagingTipLoadText.GetList(  eLoadingTip.CH_22 );
					break;
				// Chapter 3 stages 5 to 9 have no stage tip and fall back to the random one even
				// with no stored score.
				default:
					m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
					break;
				}
			}
			
			break;
			
		case "DHChapter8_1":
		case "DHChapter8_2":
		case "DHChapter8_3":
		case "DHChapter8_4":
		case "DHChapter8_5":
		case "DHChapter8_6":
		case "DHChapter8_7":
		case "DHChapter8_8":
		case "DHChapter8_9":
			m_LoaderBg.GetComponent<UITexture>().mainTexture = PNGResourceLoader.GetLoadingBGTexture("graveyard_loading");
			m_LoaderBg.GetComponent<UITexture>().width  = 1433;
			m_LoaderBg.GetComponent<UITexture>().height = 807;
			m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
			break;
		case "DHChapter4_1":
		case "DHChapter4_2":
		case "DHChapter4_3":
		case "DHChapter4_4":
		case "DHChapter4_5":
		case "DHChapter4_6":
		case "DHChapter4_7":
		case "DHChapter4_8":
		case "DHChapter4_9":
		case "DHChapter9_1":
		case "DHChapter9_2":
		case "DHChapter9_3":
		case "DHChapter9_4":
		case "DHChapter9_5":
		case "DHChapter9_6":
		case "DHChapter9_7":
		case "DHChapter9_8":
		case "DHChapter9_9":
			
			m_LoaderBg.GetComponent<UITexture>().mainTexture =  PNGResourceLoader.GetLoadingBGTexture("wasteland_loading");
			m_LoaderBg.GetComponent<UITexture>().width  = 1433;
			m_LoaderBg.GetComponent<UITexture>().height = 807;
			m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
			break;
		case "DHChapter5_1":
		case "DHChapter5_2":
		case "DHChapter5_3":
		case "DHChapter5_4":
		case "DHChapter5_5":
		case "DHChapter5_6":
		case "DHChapter5_7":
		case "DHChapter5_8":
		case "DHChapter5_9":
		case "DHChapter10_1":
		case "DHChapter10_2":
		case "DHChapter10_3":
		case "DHChapter10_4":
		case "DHChapter10_5":
		case "DHChapter10_6":
		case "DHChapter10_7":
		case "DHChapter10_8":
		case "DHChapter10_9":
			m_LoaderBg.GetComponent<UITexture>().mainTexture = PNGResourceLoader.GetLoadingBGTexture("bloodcastle_loading");
			m_LoaderBg.GetComponent<UITexture>().width  = 1433;
			m_LoaderBg.GetComponent<UITexture>().height = 807;
			m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
			break;
		// The boss battle sets only the background and leaves m_GameTip showing whatever text it
		// already had.
		case "DHSingleBossBattle_1":
			m_LoaderBg.GetComponent<UITexture>().mainTexture = PNGResourceLoader.GetLoadingBGTexture("loading_boss" );
			m_LoaderBg.GetComponent<UITexture>().width  = 1433;
			m_LoaderBg.GetComponent<UITexture>().height = 807;
			break;
		case "DHTown_":
			m_LoaderBg.GetComponent<UITexture>().mainTexture = PNGResourceLoader.GetLoadingBGTexture("douglas" );
			m_LoaderBg.GetComponent<UITexture>().width  = 1433;
			m_LoaderBg.GetComponent<UITexture>().height = 807;
			m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
			break;

		// Any other scene name, including unknown ones, gets the concept background and a random
		// tip.
		default:
			
			m_LoaderBg.GetComponent<UITexture>().mainTexture = PNGResourceLoader.GetLoadingBGTexture("loading_concept" );
			m_LoaderBg.GetComponent<UITexture>().width  = 1280;
			m_LoaderBg.GetComponent<UITexture>().height = 720;
			m_GameTip.text = m_dhLoagingTipLoadText.GetList( (eLoadingTip)gameTipNum );
			break;
		}
	}

	
	/// <summary>
	/// Waits 0.9 s before starting the load, then polls isDone every 0.1 s.
	/// </summary>
	IEnumerator LoadScene(string sceneName)
	{
		yield return new WaitForSeconds(0.9f);
		
		loader = Application.LoadLevelAsync(sceneName);

		while( loader.isDone == false )
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		yield return null;
	}
	

	private void LateUpdate()
	{
		// Turns 450 degrees per second, 7.5 per frame at 60 fps; once below 0 it wraps to 360. The
		// background sprite turns the other way at half speed.
		fLoadingCircle -= 450 * Time.deltaTime ;
		
		m_sprLoagding.transform.rotation = Quaternion.Euler( 0 , 0 , fLoadingCircle );
		m_sprbgLoading.transform.rotation = Quaternion.Euler( 0 , 0 , -fLoadingCircle * 0.5f );
		
		
		if( fLoadingCircle < 0 )
		{
			fLoadingCircle = 360 ;
		}
		
		Fade();
	}
	
	/// <summary>
	/// Alternates fade-in and fade-out ramps of 0.5 s each: ft grows by 2 per second, and on
	/// reaching 1 it resets and bOrder flips. The label receives the alpha computed on the previous
	/// frame, because it is assigned before the new value.
	/// </summary>
	void Fade ()
	{
		if( m_LoadingText != null )
		{
			m_LoadingText .alpha = fAlpha;
		}
		
		if (bOrder == true)
		{
			fAlpha = Mathf.Lerp(1f , 0f, ( ft += Time.deltaTime * 2 ) );
			if (ft >= 1f)
			{
				ft = 0 ;
				bOrder = false;
			}
		}
		else
		{
			fAlpha = Mathf.Lerp(0f , 1f, ( ft += Time.deltaTime * 2 ) );
			if (ft >= 1f)
			{
				ft = 0 ;
				bOrder = true;
			}
		}
	}
	
}
