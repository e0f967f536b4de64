/*
 * Drives Sara's dialogue on the world map in two modes. In tutorial mode, the
 * STAGE_BOSS_CHAP_BEGIN notification starts OnStartTutotial_Stage1, which pages through localized
 * lines with fades while Update sends taps to Tutorial1. In helper mode, OnShowMessage picks one
 * line for an eWorldMapSara case, and OpenMessage unfolds the backdrop. Update then blinks the
 * prompt; on a tap it hides everything, posts HELPER_FINISH and may load the pet store.
 * m_bHelperTap decides which mode Update serves, and m_bTalkFinish passes control between the
 * coroutines and Tutorial1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using DungeonDLL;
public class DHTutorial_Worldmap : MonoBehaviour 
{
	
	public	UISprite			m_sprPet;
	public	UISprite			m_sprSara;
	public	GameObject			m_objBG;
	
	public	UILabel				m_PubTalk; 
	/// <summary>
	/// Handshake with Tutorial1: a coroutine sets it true when the prompt is up, and a tap clears
	/// it to release the coroutine.
	/// </summary>
	private bool				m_bTalkFinish			= false;
	public	UILabel				m_sprPressAniKey;

	private eWorldMapSara		m_eWorldMapSara;
	
	protected float m_touchlength;
	private string[]		strTalk;


	bool			isWating		= false;	// 말 이 전부 끝날때까지 대기
	/// <summary>
	/// Current page index into strTalk; Tutorial1 increments it on each tap.
	/// </summary>
	private int				nIndexNext	= 0;
	private int				m_End_Page;
	private int				m_StartPage;
	
	
	/// <summary>
	/// Keeps the active coroutine's page loop running until Tutorial1 or the loop itself clears it.
	/// </summary>
	private bool			m_bTutorialBegin	= false;
	
	private DHWorldMapTutorialLoadTxt	m_DHWorldMapTutorialLoadTxt;
	
	Vector3					curStartPoint		= Vector3.zero;

	public	GameObject		m_Manager;
	/// <summary>
	/// Once true, Update serves the single helper message instead of the paged tutorial.
	/// </summary>
	private	bool			m_bHelperTap;
	float					fAlpha;
	bool					bOrder;
	float					ft;
	// Use this for initialization
	void Start () 
	{
		DHNotificationCenter.instance.AddObserver(this, OnInGameTalk, "OnInGameTalk");
		m_DHWorldMapTutorialLoadTxt = GetComponent<DHWorldMapTutorialLoadTxt>();
		
		
		m_sprSara.enabled 			= false;
		m_objBG.SetActive(false);
		m_PubTalk.enabled 			= false;
		m_bTalkFinish 				= false;
		m_sprPressAniKey .enabled 		= false;
	
		m_sprPet.enabled = false;
		// The prompt text comes from entry 3 of the loaded list.
		m_sprPressAniKey.text		= m_DHWorldMapTutorialLoadTxt.GetList( 3 );
	}
	
	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnInGameTalk");
	}

	void OnInGameTalk(object Inobjec)
	{
		// Unboxes the payload as InGameTalk. Any message first hides the pet image.
		InGameTalk InTALK = (InGameTalk)Inobjec;
		m_sprPet.enabled  = false;
		switch(InTALK)
		{
		case InGameTalk.STAGE_BOSS_CHAP_BEGIN:
			
			StartCoroutine("OnStartTutotial_Stage1");
			break;
		case InGameTalk.CAMERA_FX_MOVE_END:
			isWating  = false;	
			break;
		}
	}
	/// <summary>
	/// Most cases use the enum value itself as the text index, so those eWorldMapSara values must
	/// line up with entries in the file. GET_HEAL_POTION uses entry 8 with @ replaced by nCount;
	/// for example, nCount 3 puts 3 in place of @. GET_FREE_ITEM uses entry 9. Any other value
	/// leaves the text null.
	/// </summary>
	public void OnShowMessage(eWorldMapSara InMessage, int nCount)
	{
		m_bHelperTap 		= true;
		m_sprPet.enabled  	= false;
		Debug.Log("InMessage:"+InMessage);
		
		m_PubTalk.text = null;
		m_eWorldMapSara = InMessage;

		
			switch(InMessage)
			{
			case eWorldMapSara.GOTO_INVENTORY:
			case eWorldMapSara.GOTO_SKILL_SHOP:
			case eWorldMapSara.GOTO_ITEMSHOP:
			case eWorldMapSara.CELEBRATE_LEVEL_UP:
			case eWorldMapSara.TAKE_HEAL_POTION:
			case eWorldMapSara.GOTO_PREVSTAGE:
				// The verbatim string @"\n" matches the two characters backslash and n, and each
				// pair becomes a real newline.
				m_PubTalk.text = m_DHWorldMapTutorialLoadTxt.GetList((int)InMessage).Replace(@"\n","\n");
				break;		
			case eWorldMapSara.GOTO_PETSHOP:
				// Only the pet shop message shows the pet image; Update loads the pet store scene
				// once it is dismissed.
				m_sprPet.enabled  	= true;
				m_PubTalk.text = m_DHWorldMapTutorialLoadTxt.GetList((int)InMessage).Replace(@"\n","\n");
				break;
			case eWorldMapSara.GET_HEAL_POTION:
				string strPotion = m_DHWorldMapTutorialLoadTxt.GetList(8).Replace("@", nCount.ToString());
				m_PubTalk.text = strPotion.Replace(@"\n","\n");
				break;
			case eWorldMapSara.GET_FREE_ITEM:
				m_PubTalk.text = m_DHWorldMapTutorialLoadTxt.GetList(9).Replace(@"\n","\n");
				break;
			}
		
		// The text is set before this starts, so it is ready when OpenMessage enables the label.
		StartCoroutine("OpenMessage");	
	}
	/// <summary>
	/// Unfolds the backdrop vertically. ft grows by 2 per second, so the Y scale goes from 0 to 1
	/// over the 0.5 s window. It is then snapped to exactly 1 in case the last frame fell short.
	/// Sara, the prompt and the text appear only after the unfold.
	/// </summary>
	IEnumerator OpenMessage()
	{
		m_objBG.SetActive(true);
		float fTime 	= 	Time.time + 0.5f;
		float fscale	= 	0.0f;
		
		// This local ft shadows the field, so Fade's blink state is left untouched.
		float ft = 0.0f;
		while(fTime - Time.time > 0.0f )
		{
			ft += Time.deltaTime*2;

			fscale = Mathf.Lerp(0.0f, 1.0f, ft);
			m_objBG.transform.localScale = new Vector3(1.0f, fscale, 1.0f);
			yield return new WaitForEndOfFrame();
		}
		
		m_objBG.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f );
		
		m_sprSara.enabled			= true;
		
		m_sprPressAniKey.enabled 	= true;
		m_PubTalk.enabled			= true;
		
	}

	// Update is called once per frame
	void Update () 
	{
		// Outside helper mode, taps go to Tutorial1. In helper mode, the prompt blinks and a
		// left-button release closes the message.
		if(!m_bHelperTap)
			Tutorial1();
		else 
		{
			Fade(m_sprPressAniKey);			
			if(Input.GetMouseButtonUp(0))
			{
				
				m_sprSara.enabled 			= false;
				m_objBG.SetActive(false);
				m_sprPressAniKey.enabled 	= false; 
				m_PubTalk.enabled			= false;
				
				// Notifies the UI manager, through the notification center, that the helper
				// message has closed.
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",eID.HELPER_FINISH);
				
				if(m_eWorldMapSara == eWorldMapSara.GOTO_PETSHOP)
				{
					MoveScene("BWPetStoreScene");
				}
						
			}
		}
	}
	
	/// <summary>
	/// Records DHWorldMap as the previous scene and SceneName as the target in DHGlobal, then loads
	/// DHShortLoaderScene additively on top of the current scene.
	/// </summary>
	void	MoveScene(string	SceneName)
	{
		if(string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName))
		{
			DHGlobal.m_LoadingSceneName 		= "DHWorldMap";
		}
											
		DHGlobal.m_PrevLoadingSceneName 		= "DHWorldMap";								
		DHGlobal.m_LoadingSceneName 			= SceneName;					
													
		Application.LoadLevelAdditive ("DHShortLoaderScene");
		
	}
	
	/// <summary>
	/// Advances one page on each left-button release, but only after a coroutine has set
	/// m_bTalkFinish. Reaching page 13 ends the tutorial and hides its UI; the coroutine then
	/// finishes its fade-out and exits its loop.
	/// </summary>
	void Tutorial1()
	{	
		if(m_bTalkFinish)
		{
			if(Input.GetMouseButtonUp(0))
			{
				m_bTalkFinish = false;				
					nIndexNext ++;
				
				if(nIndexNext >= 13)
				{
					m_bTutorialBegin 		= 	false;
					nIndexNext				= 	m_End_Page;
					
					m_sprSara.enabled 		= 	false;
					m_objBG.SetActive(false);
					m_sprPressAniKey.enabled = 	false; 
					m_PubTalk.enabled		= 	false;
				}
				
			}
		}
	}
	
	
	/// <summary>
	/// Shows entry 2 as a single page. Sara and the text fade in, the text turns orange while
	/// waiting for a tap, and then both fade out. The loop runs once because m_bTutorialBegin is
	/// cleared at its end.
	/// </summary>
	protected IEnumerator OnLimitEnter()
	{
		yield return new WaitForEndOfFrame();	
		string strTalk			= m_DHWorldMapTutorialLoadTxt.GetList( 2 ).Replace(@"\n","\n");
		
		m_objBG.SetActive(true);
		m_PubTalk.enabled		= true;
		m_bTutorialBegin 		= true;
		m_sprSara.enabled 		= true;
		m_sprSara.color			= new Color(1.0f, 1.0f, 1.0f, 0.0f);
		
		while( m_bTutorialBegin )
		{
			float fLeftAlpha 		= 0.0f;
			float fLeftTime 		= 0.0f;
			float fTime_Right 		= Time.time + 0.2f;
			m_PubTalk.text 			= strTalk;
			
			// Each pass yields twice but adds only one deltaTime. At 60 fps, about 6 passes fit in
			// 0.2 s, so the alpha ends near 0.5 before the lines below snap it to full.
			while( fTime_Right - Time.time > 0.0f )
			{
				fLeftTime				+= Time.deltaTime*5.0f ;
				fLeftAlpha 				= Mathf.Lerp(0.0f, 1.0f, fLeftTime);
				m_PubTalk.color 		= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
				
				yield return new WaitForEndOfFrame();
				m_sprSara.color			= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
				yield return new WaitForEndOfFrame();
			}
			
			m_sprSara.color			= new Color(1.0f, 1.0f, 1.0f, 1.0f);
			m_PubTalk.color 		= new Color(1.0f, 1.0f, 1.0f, 1.0f);
			m_bTalkFinish 			= true;
			
			m_sprSara.color 		= new Color(1.0f, 1.0f, 1.0f,1.0f);
			m_PubTalk.color			= new Color(1.0f, 0.6f, 0.2f,1.0f);
			
			// Released when Tutorial1 clears m_bTalkFinish on a tap, which happens only while
			// m_bHelperTap is false.
			while(m_bTalkFinish)
			{
				yield return new WaitForEndOfFrame();
			}
			
			fTime_Right 			= Time.time + 0.2f;
			fLeftTime 				= 0.0f;
			
			while( fTime_Right - Time.time > 0.0f )
			{
				fLeftTime				+= Time.deltaTime*5.0f ;
				fLeftAlpha 				= Mathf.Lerp(1.0f, 0.0f, fLeftTime);
				m_PubTalk.color 		= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
				m_sprPressAniKey.color	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
			
				yield return new WaitForEndOfFrame();
				if(m_sprSara.enabled == true)
				{
					m_sprSara.color 	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
				}

			}
			m_sprPressAniKey.enabled = false;
			m_bTutorialBegin = false;
		}
	}
	
	
	/// <summary>
	/// Loads every line and records the last GAME_BEGIN index. It then shows pages until Tutorial1
	/// clears m_bTutorialBegin on reaching page 13.
	/// </summary>
	protected IEnumerator OnStartTutotial_Stage1()
	{
		yield return new WaitForEndOfFrame();	
	
		int	nCountLg 				= m_DHWorldMapTutorialLoadTxt.GetLength();
		m_bTalkFinish 				= false; 
		m_sprPressAniKey .enabled	= false;
		
		Debug.Log("nCountLg:"+nCountLg);
		strTalk 					= new string[nCountLg+1];
		string strpPerson 			= null;
		m_StartPage 				= 0;
		
		for(int i = 0; i < nCountLg; i++)
		{
			// Turns each literal backslash-n pair into a real newline; no player-name substitution
			// happens here.
			strTalk[i] 				= m_DHWorldMapTutorialLoadTxt.GetList(i).Replace(@"\n","\n");
			
			if(strTalk[i].Contains("GAME_BEGIN"))
			{
				m_End_Page 			= i; 
			}			
		} 
		nIndexNext					= 0;
		m_objBG.SetActive(true);
		m_PubTalk.enabled			= true;
		m_bTutorialBegin 			= true;
		
	
		while( m_bTutorialBegin )
		{
			strpPerson					= strTalk[nIndexNext].Substring(0,10);
			m_sprSara.enabled 			= true;	
			m_sprSara.color				= new Color(1.0f, 1.0f, 1.0f, 0.0f);
			m_PubTalk.text 				= strTalk[nIndexNext];
			
			float fLeftAlpha 			= 0.0f;
			float fLeftTime = 0.0f;
			float fTime_Right 			= Time.time + 0.2f;
			m_PubTalk.text 				= strTalk[nIndexNext];
				
			// Page 1 asks the DHWorldMapManager on m_Manager to run its tutorial ring and fades in
			// at the two-yield pace. It does not raise the prompt until m_bTalkFinish turns true.
			if(nIndexNext == 1)
			{
				m_Manager.GetComponent<DHWorldMapManager>().OnTutorialRing();
				
				while( fTime_Right - Time.time > 0.0f )
				{
					fLeftTime				+= Time.deltaTime*5.0f ;
					fLeftAlpha 				= Mathf.Lerp(0.0f, 1.0f, fLeftTime);
					m_PubTalk.color 		= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
					
					yield return new WaitForEndOfFrame();
					m_sprSara.color		= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
					yield return new WaitForEndOfFrame();
				}
				
				m_sprSara.color		= new Color(1.0f, 1.0f, 1.0f, 1.0f);
				m_PubTalk.color 	= new Color(1.0f, 1.0f, 1.0f, 1.0f);
				
				while(!m_bTalkFinish)
				{
					yield return new WaitForEndOfFrame();
				}
			}
			else
			{
				while( fTime_Right - Time.time > 0.0f )
				{
					
					fLeftTime				+= Time.deltaTime*5.0f ;
					fLeftAlpha 				= Mathf.Lerp(0.0f, 1.0f, fLeftTime);
					m_PubTalk.color 		= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
	
					yield return new WaitForEndOfFrame();
					if(m_sprSara.enabled == true)
					{
						m_sprSara.color 	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
					}

	
					
				}
			
			}
			// Arms the prompt wait. Snapping both colors to full covers fade loops that stop short
			// of 1.
			m_bTalkFinish 				= true;
			
			m_sprPressAniKey.enabled 	= true;
			m_sprSara.color				= new Color(1.0f, 1.0f, 1.0f, 1.0f);
			m_PubTalk.color				= new Color(1.0f, 1.0f, 1.0f, 1.0f);	
			while(m_bTalkFinish)
			{
				Fade(m_sprPressAniKey);
				
				yield return new WaitForEndOfFrame();
			}			
			
			fTime_Right 			 = Time.time + 0.2f;
			fLeftTime 				 = 0.0f;
			// Fades the text, the prompt and Sara out over 0.2 s before the next page.
			while( fTime_Right - Time.time > 0.0f )
			{
				fLeftTime				+= Time.deltaTime*5.0f ;
				fLeftAlpha 				= Mathf.Lerp(1.0f, 0.0f, fLeftTime);
				m_PubTalk.color 		= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
				m_sprPressAniKey.color	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
			
				yield return new WaitForEndOfFrame();
				
			
				
				if(m_sprSara.enabled == true)
				{
					m_sprSara.color 	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
				}
			
				
			}

			m_sprPressAniKey.enabled = false;
		}
	}
	
	/// <summary>
	/// Same blink as in the town tutorial: about half a second per leg, and the label receives the
	/// alpha computed on the previous call.
	/// </summary>
	protected void Fade(UILabel m_InSprite)
	{
		m_InSprite.alpha = fAlpha;

		if(bOrder)
		{
			fAlpha = Mathf.Lerp(1.0f, 0.0f, ft += Time.deltaTime*2);
			
			if(ft >= 1.0f) 
			{
				ft = 0.0f;
				bOrder = false;
			}
			
		}	
		else
		{
			fAlpha = Mathf.Lerp(0.0f, 1.0f, ft += Time.deltaTime*2);
			if(ft >= 1.0f) 
			{
				ft = 0.0f;
				bOrder = true;
			}
		}	
	}
}
