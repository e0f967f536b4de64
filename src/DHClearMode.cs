/*
 * Shows the clear screen for a finished chapter and stage. Start reads the player's name, member
 * id and saved chapter and stage, picks the title art and touch text by language, writes the
 * hard-mode unlock flags, then starts OnPressKeyStart. That coroutine waits one second, hides the
 * banners and pulses the touch label's alpha. When mouse button 0 is held it stores the next scene
 * name in DHGlobal and loads the loader scene.
 */
using UnityEngine;
using System.Collections;

public class DHClearMode : MonoBehaviour {

	public UISprite m_uiTitle;
	public UISprite m_UIBottomTitle;
	public UILabel m_uiTouchScreen;
	public UILabel m_uiName;
	public UILabel m_uiMember_id;

	// Use this for initialization
	void Start () 
	{
		// Both labels are colour-tagged, with a grey prefix and a white value; missing keys show
		// an empty name and id 0.
		m_uiName.text = "[444444]Hero Name is [ffffff]" + TPlayerPrefs.GetString ("PlayerName", string.Empty);
		m_uiMember_id.text = "[444444]Member ID:[ffffff]" + TPlayerPrefs.GetInt ("mem_id", 0).ToString ();
		int temp = TPlayerPrefs.GetInt("cur_chap_normal",0);
		int member = TPlayerPrefs.GetInt("cur_stag_normal",0);
		// Chapter 5 stage 9 picks the normal-mode clear art and chapter 10 stage 9 the hard-mode
		// art; any other pair leaves the sprites and touch label as the scene set them.
		if(temp == 5 && member == 9)
		{
			// English and Russian share the same art and text, and every other language gets the
			// Korean set.
			if( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.ENGLISH || SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN) 
			{
				m_uiTitle.spriteName ="normal_clear_text1";
				m_UIBottomTitle.spriteName ="normal_clear_text2";

				// MakePixelPerfect resizes each sprite to the native size of the sprite just
				// assigned.
				m_uiTitle.MakePixelPerfect();
				m_UIBottomTitle.MakePixelPerfect();

				m_uiTouchScreen.text = "TouchScreen";
			}
			else
			{
				m_uiTitle.spriteName = "normal_clear_text_kr1";
				m_UIBottomTitle.spriteName ="normal_clear_text_kr2";
				m_uiTouchScreen.text = "화면을 터치 하세요";
			}
			m_uiTitle.MakePixelPerfect();
			m_UIBottomTitle.MakePixelPerfect();
		}
		else if(temp == 10 && member == 9)
		{
			if( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.ENGLISH || SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN)       
			{                                                                                                                                                       
				m_uiTitle.spriteName = "hard_clear_text1";                                                                                                     
				m_UIBottomTitle.spriteName = "hard_clear_text2";
				m_uiTouchScreen.text = "TouchScreen";
			}
			else
			{
				m_uiTitle.spriteName = "hard_clear_text_kr1";
				m_UIBottomTitle.spriteName ="hard_clear_text_kr2";
				m_uiTouchScreen.text = "화면을 터치 하세요";
			}
			m_uiTitle.MakePixelPerfect();
			m_UIBottomTitle.MakePixelPerfect();
		}

		// These flags are written whichever branch ran, including when neither chapter and stage
		// pair matched.
		TPlayerPrefs.SetBool ("chap_hard_1_1",true);

		TPlayerPrefs.SetBool ("hardmode_open", true);
		TPlayerPrefs.SetBool ("open_hmode", true);
		StartCoroutine ("OnPressKeyStart");
	}

	public IEnumerator OnPressKeyStart ()
	{
		m_uiTouchScreen.enabled = false;
		yield return new WaitForSeconds (1);
		
		bool		bSwitch		= false;		
		bool		bTouchScreen		= false;
		float		fColor		= 0.0f;
		float		factor		= 0.0f;
		// Alpha is set to 0 before the label is enabled, so it fades in instead of showing at full
		// opacity.
		m_uiTouchScreen.color 	= new Color(1f,1f,1f,0f);
		m_uiTouchScreen.enabled 	= true;
		
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();

		// factor grows by frame time and Lerp makes alpha equal to it, so at 60 fps alpha climbs
		// about 0.0167 a frame and reaches 1 after about a second; the other branch then fades it
		// back to 0, a cycle of about two seconds.
		while( bTouchScreen == false ) 
		{
			m_uiTouchScreen.color = new Color(1f,1f,1f,fColor);		
			
			if( bSwitch == false ) 
			{
				factor += Time.deltaTime;
				fColor  = Mathf.Lerp( 0.0f , 1.0f , factor);
				
				if ( factor >= 1.0f ) 
				{
					bSwitch = true;			
					factor  = 0.0f;			
				}			
			}
			else 
			{
				factor += Time.deltaTime;
				fColor  = Mathf.Lerp( 1.0f , 0.0f , factor );

				if ( factor >= 1.0f ) 
				{
					bSwitch = false;			
					factor  = 0.0f;						
				}									
			}
			
			
			
			// Checked after the colour update, so holding button 0 ends the loop on the next
			// iteration.
			if(Input.GetMouseButton(0))
			{
				bTouchScreen = true;	
			}
			yield return new WaitForEndOfFrame ();
		}

		// The loader scene is loaded with the target name in m_LoadingSceneName, and the name that
		// was there before is kept in m_PrevLoadingSceneName.
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = "DHWorldMap";
		Application.LoadLevel("DHLoaderScene");

	}

	// Update is called once per frame
	void Update () 
	{
	}
}
