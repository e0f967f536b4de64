/*
 * Shows a pulsing prompt label and sends any OnTouch event to the lobby. Start picks the label
 * text by language and subscribes to OnTouch, and OnDestroy unsubscribes. Update fades the label
 * in and out each frame.
 */
using UnityEngine;

public class DHAdmobManager : MonoBehaviour {
	public UILabel m_uiPresstxt;	
	public string[] m_press;
	
	bool isshown = false;
	float fAlpha = 0.0f;  
	bool bOrder = false;
	float ft = 0.0f;
	
	void OnEnable () {
		
	}
	
	void Start()
	{
		// English and Russian use m_press[0], and every other language uses m_press[1], so the
		// array needs at least two entries.
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.ENGLISH || SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN)
		{	
			m_uiPresstxt.text = m_press[0];
		}
		else
		{
			m_uiPresstxt.text = m_press[1];
		}
		
		LVEventListener.AddListener("OnTouch", this);
		
	}
	void ShowInterstitial ()
	{
	}
	void OnDestroy()
	{
		LVEventListener.RemoveListener("OnTouch", this);
	}
	
	void OnTouch()
	{		
		MoveDirectScene ( "DHLobby" );
	}
	
	void MoveDirectScene ( string SceneName)
	{
		// The current loading target is kept as the previous one before DHLobby becomes the
		// target. The loader scene is then added on top of the current scene.
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName;
		Application.LoadLevelAdditive ( "DHShortLoaderScene" );	
	}
	// Update is called once per frame
	void Update () {
		
		if ( !isshown )
		{
			ShowInterstitial();
		}
		Fade ( m_uiPresstxt );
	}
	
	void Fade ( UILabel m_InSprite )
	{
		m_InSprite.alpha = fAlpha;
		if ( bOrder )
		{
			// ft climbs by twice the frame time, so each fade lasts 0.5 s, about 30 frames at 60
			// fps. Lerp clamps t, so the last frame lands exactly on 0 or 1 before the direction
			// flips.
			fAlpha = Mathf.Lerp ( 1, 0, ft += Time.deltaTime * 2f );
			if ( ft >= 1f )
			{
				ft = 0f;
				bOrder = false;
			}
		}
		else
		{
			fAlpha = Mathf.Lerp ( 0, 1, ft += Time.deltaTime * 2f );
			if ( ft >= 1f )
			{
				ft = 0f;
				bOrder = true;
			}
		}
	}
	
}
