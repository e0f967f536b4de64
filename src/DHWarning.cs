/*
 * Shows a warning screen. It fills the warning and prompt labels from the string arrays by system
 * language, waits one second, then fades the prompt's alpha in and out until the left mouse button
 * is held. It then records scene names in DHGlobal and additively loads a loader scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DHWarning : MonoBehaviour {

	[SerializeField] public GameObject	m_objLv;
	[SerializeField] public UILabel		m_uiPressAniKey;

	public UILabel	uiMsgWarning;

	public string[] strWarnMessage;
	public string[] strPressMessage;


	// Use this for initialization
	void Start () {
		m_objLv.SetActive(false);
		m_uiPressAniKey.enabled = false;	// 가운데 문구는 숨겨놓는다.

		// The coroutine is started by its name string, so the string must match the method name.
		StartCoroutine("OnLogoStart");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	//---------------------------------------------------------------
	public IEnumerator OnLogoStart()
	{
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			// Index 0 is used for Korean and index 1 for any other language, so each array needs
			// at least two entries.
			uiMsgWarning.text		= strWarnMessage[0];
			m_uiPressAniKey.text	= strPressMessage[0];
		}
		else
		{
			uiMsgWarning.text		= strWarnMessage[1];
			m_uiPressAniKey.text	= strPressMessage[1];
		}

		yield return new WaitForSeconds(1.0f);

		float	fColor		= 0.0f;
		bool	bSwitch		= false;
		bool	bTouchScreen= false;
		float	ft			= 0.0f;
		// Alpha starts at zero so the label doesn't flash when it is enabled.
		m_uiPressAniKey.color	= new Color(1.0f, 1.0f, 1.0f, 0.0f);
		m_uiPressAniKey.enabled = true;

		while(!bTouchScreen)
		{
			m_uiPressAniKey.color	= new Color(1.0f, 1.0f, 1.0f, fColor);
			if(bSwitch == false)
			{
				// ft grows by each frame's deltaTime, so one fade takes about one second; at 60
				// fps that is roughly 60 frames.
				fColor	= Mathf.Lerp(0f, 1f, ft += Time.deltaTime);
				if(ft >= 1.0f)
				{
					bSwitch	= true;
					ft		= 0f;
				}
			}
			else
			{
				fColor	= Mathf.Lerp(1f, 0f, ft += Time.deltaTime);
				if(ft >= 1.0f)
				{
					bSwitch	= false;
					ft		= 0f;
				}
			}

			if(Input.GetMouseButton(0) == true)
				bTouchScreen = true;

			yield return new WaitForEndOfFrame();
		}

		MoveDirectScene("DHTitleScene");
	}
	//---------------------------------------------------------------
	// Scene이동 .
	private void MoveDirectScene(string SceneName) {
		
		// The current name is saved before it is overwritten, so the previous scene stays known.
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;

		DHGlobal.m_LoadingSceneName = SceneName;
		Application.LoadLevelAdditive("DHShortLoaderScene");	// loader scene 호출..					
	}

}
