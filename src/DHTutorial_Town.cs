/*
 * Runs the town tutorial as a paged dialogue between Sara and the warrior. A SARA_TOWN_TALK_START
 * notification starts the OnStartTutotial_Town coroutine. The coroutine loads the localized lines
 * and then loops page by page: it picks a portrait, fades the text in, calls the town UI manager
 * on pages that demonstrate a feature, shows a blinking prompt and waits. Update passes mouse taps
 * to Tutorial1 only while m_bTalkPermit is set, and Tutorial1 advances nIndexNext. The coroutine,
 * the tap handler and later notifications coordinate through the shared nIndexNext, m_bTalkFinish
 * and m_bTownTutorial_Begin fields, so a change on one side must keep the others' expectations.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DungeonDLL;

public class DHTutorial_Town : MonoBehaviour 
{
	public GameObject			m_ObjTutorialManger;
	/// <summary>
	/// Looked up from m_ObjTutorialManger in Start; it turns icon colliders off and runs feature
	/// demos on specific pages.
	/// </summary>
	private DHTownUIManager		m_DhuiTutorialManger;
	
	/// <summary>
	/// Source of the localized lines. Start fetches it with GetComponent, so that component must
	/// sit on this same GameObject.
	/// </summary>
	protected DTutorialTownLoadText m_dTutorialTownLoadText;
	
	public UISprite			m_sprWarrior;       // 전사 기본 이미지
	public UISprite			m_sprSara;			// 여신의 기본 이미지
	
    public GameObject		m_BG;				// 배경 이미지
	public UILabel			m_sprPressAniKey;	// 엔터키가 있는 이미지 
		
	protected InTownTalk	m_TalkSate;
	/// <summary>
	/// Two-way handshake. While the coroutine waits for a feature action, it loops until this is
	/// true. While it shows the tap prompt, it loops until this is false. Tutorial1 and
	/// OnTownTutorialTalk flip it to release whichever wait is active.
	/// </summary>
	protected bool			m_bTalkFinish = false;
	/// <summary>
	/// Holds one slot per loaded line plus one extra slot, which stays null.
	/// </summary>
	private string[]		strTalk;
	
	public UILabel			m_PubTalk; 
	/// <summary>
	/// Index of the last line containing GAME_BEGIN, or 0 if no line does; assigned to nIndexNext
	/// when the tutorial ends.
	/// </summary>
	private int				m_End_Page;
	private int				m_StartPage;
	/// <summary>
	/// Current page index into strTalk. It is read at the top of each loop pass, so setting it from
	/// a notification makes the dialogue jump to that page.
	/// </summary>
	private int				nIndexNext;
	bool					m_bTownTutorial_Begin 	= false;
	private string			strpPerson;		

	public GameObject		m_AnimOffset;
	
	/// <summary>
	/// Gates Update, so taps are read only while the tap prompt is up.
	/// </summary>
	public bool				m_bTalkPermit;
	/// <summary>
	/// fAlpha, bOrder and ft keep Fade's blink state between frames and across pages.
	/// </summary>
	float					fAlpha;
	bool					bOrder;
	float					ft;

	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnTownTutorialTalk");
	}

	void Start ()
	{
	
		DHNotificationCenter.instance.AddObserver(this, OnTownTutorialTalk, "OnTownTutorialTalk");
		m_dTutorialTownLoadText = GetComponent<DTutorialTownLoadText>();
		m_DhuiTutorialManger = m_ObjTutorialManger.GetComponent<DHTownUIManager>();
		
		// All tutorial visuals stay hidden until the start notification arrives.
		m_sprWarrior.enabled = false;
		m_sprSara.enabled 	= false;
		m_BG.SetActive(false);
		m_sprPressAniKey.enabled = false; 
		
	}
	
	/// <summary>
	/// Unboxes the payload as InTownTalk; any other payload type throws InvalidCastException.
	/// Setting m_bTalkFinish true ends the coroutine's wait for a feature action. Setting it false
	/// together with a new nIndexNext ends the prompt wait, so the next pass shows that page.
	/// Example: page 15 ignores taps; SARA_TOUCH_MAIL_BOX releases its action wait, then
	/// SARA_ARRIVE_MAIL_BOX sets page 16 and ends the prompt.
	/// </summary>
	void OnTownTutorialTalk(object Inobjec)
	{
		InTownTalk InMessage 	= (InTownTalk)Inobjec;
		m_TalkSate				= InMessage;
		switch(m_TalkSate)
		{
		case InTownTalk.SARA_TOWN_TALK_START:
			StartCoroutine("OnStartTutotial_Town");
			break;
		case InTownTalk.SARA_TOUCH_ITEMSHOP_ICON:
			nIndexNext		= 1;
			m_bTalkFinish = true;
			break;
		case InTownTalk.SARA_TOUCH_ITEMSHOP_ICON2:
			m_bTalkFinish	= false;
			nIndexNext		= 2;
			break;
		case InTownTalk.SARA_TOUCH_PORTAL_ICON:
			m_bTalkFinish = true;
			break;
		case InTownTalk.SARA_OPEN_PORTAL_GATE:
			nIndexNext		= 4;
			m_bTalkFinish	= false;
			break;
		case InTownTalk.SARA_TOUCH_PET_SHOP:
			m_bTalkFinish = true;
			break;
		case InTownTalk.SARA_ARRIVE_PET_SHOP:
			nIndexNext		= 12;
			m_bTalkFinish	= false;
			break;
		case InTownTalk.SARA_TOUCH_MAIL_BOX:
			m_bTalkFinish = true;
			break;
		case InTownTalk.SARA_ARRIVE_MAIL_BOX:
			nIndexNext		= 16;
			m_bTalkFinish	= false;
			break;
		case InTownTalk.SARA_TOUCH_INVETORY:
			m_bTalkFinish = true;
			break;
		case InTownTalk.SARA_ARRIVE_INVETORY:
			nIndexNext		= 18;
			m_bTalkFinish	= false;
			break;
		case InTownTalk.SARA_TOUCH_MISSION:
			m_bTalkFinish = true;
			break;
		case InTownTalk.SARA_ARRIVE_MISSION:
			nIndexNext		= 21;
			m_bTalkFinish	= false;
			break;
		case InTownTalk.SARA_TOUCH_LIST:
			nIndexNext		= 22;
			m_bTalkFinish	= false;
			break;
		case InTownTalk.SARA_TOUCH_WORLMAP:
			m_bTalkFinish = true;
			break;
		case InTownTalk.SARA__ARRIVE_WORLDMAP:
			nIndexNext 		= 25;
			m_bTalkFinish	= false;
			break;
		}
	}
	/// <summary>
	/// Sets the text of the blinking continue prompt.
	/// </summary>
	public void	PreAnyKeyTxt(string strPrss)
	{
		m_sprPressAniKey.text 		= strPrss;
	}
	IEnumerator OnStartTutotial_Town()
	{
		// Defers loading to the end of the frame in which the start notification arrived.
		yield return new WaitForEndOfFrame();	
	
		int	nCountLg 				= m_dTutorialTownLoadText.GetLength();
		m_bTalkFinish 				= false;
		m_sprPressAniKey.enabled	= false;
		
		string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		
		strTalk 					= new string[nCountLg+1];
		for(int i = 0; i < nCountLg; i++)
		{
			// The text files store line breaks as a literal backslash-n pair, which becomes a real
			// newline here. Each @ is replaced with the saved player name, or removed if no name
			// was saved.
			strTalk[i] 				= m_dTutorialTownLoadText.GetList(i).Replace("\\n", "\n");
			strTalk[i]				= strTalk[i].Replace("@",name);
			
			// When several lines contain GAME_BEGIN, the last one wins.
			if(strTalk[i].Contains("GAME_BEGIN"))
			{
				m_End_Page 			= i; 
			}
			
		} 
		nIndexNext					= 0;
		m_BG.SetActive(true);
		m_bTownTutorial_Begin 		= true;
	

		while( m_bTownTutorial_Begin )
		{ 
			// Each line shown must be at least 14 characters long, or Substring throws. The
			// speaker is matched from this prefix in Korean, English or Russian. A line that
			// matches neither keeps the previous portrait.
			strpPerson					= strTalk[nIndexNext].Substring(0,14);
			if(strpPerson.Contains("사라") || strpPerson.Contains("Sara") || strpPerson.Contains("Сара") )
			{
				m_sprWarrior.enabled 		= false;
				m_sprSara.enabled = true;
			}
			else if(strpPerson.Contains("전사") || strpPerson.Contains("Warr") || strpPerson.Contains("Воин") )
			{
				m_sprWarrior.enabled 		= true;	
				m_sprSara.enabled 			= false;
			}
			
			// Both portraits start transparent; the fade loops raise only the enabled one.
			m_sprWarrior.color 			= new Color(1.0f, 1.0f, 1.0f, 0.0f);
			m_sprSara.color				= new Color(1.0f, 1.0f, 1.0f, 0.0f);
			m_PubTalk.text 				= strTalk[nIndexNext];
			
			float fLeftAlpha 			= 0.0f;
			float fLeftTime = 0.0f;
			// The fade-in lasts 0.2 s. fLeftTime grows by 5 per second, so it reaches 1 right at
			// the end. At 60 fps each frame adds about 0.083, which takes about 12 frames.
			float fTime_Right 			= Time.time + 0.2f;
			m_PubTalk.text 				= strTalk[nIndexNext];
				
			// On these pages the UI manager switches off the collider of the matching icon.
			if(nIndexNext == 2)
			{
				m_DhuiTutorialManger.OffColliderItemShopIcon();
			}
			else if(nIndexNext == 12)
			{
				m_DhuiTutorialManger.OffColliderPetIcon();
			}
			else if( nIndexNext == 16)
			{
				m_DhuiTutorialManger.OffColliderMailBoxIcon(); 
			}
			else if(nIndexNext == 18)
			{
				m_DhuiTutorialManger.OffCollideInventoryIcon(); 
			}
			else if(nIndexNext == 21)
			{
				m_DhuiTutorialManger.OffCollideMissioIcon();
			}

			// Action pages: the UI manager runs a feature demo, and the prompt is held back until
			// m_bTalkFinish turns true.
			if(nIndexNext == 1 || nIndexNext == 3 || nIndexNext == 6 || nIndexNext == 7 ||
				nIndexNext == 9 || nIndexNext == 11 || nIndexNext == 15 || nIndexNext == 17 || nIndexNext == 20 || nIndexNext == 22 || nIndexNext == 23)
			{
				if(nIndexNext == 1)
				{
					m_DhuiTutorialManger.Tutorial_OnItemShop();
				}
				if(nIndexNext == 3)
				{
					m_DhuiTutorialManger.Tutorial_OnPortalEnter();
				}
				if(nIndexNext == 6)
				{
					m_DhuiTutorialManger.Tutorial_OntimeAttackMode();
				}
				if(nIndexNext == 7)
				{
					m_DhuiTutorialManger.Tutorial_OnExploreMode();
				}
				if(nIndexNext == 9)
				{
					m_DhuiTutorialManger.Tutorial_OnBossRaidMode();
				}
				if(nIndexNext == 11)
				{
					m_DhuiTutorialManger.Tutorial_OnPetShopEnter();
				}
				if(nIndexNext == 15)
				{
					m_DhuiTutorialManger.Tutorial_OnMailBox();
				}
				
				if(nIndexNext == 17)
				{
					m_DhuiTutorialManger.Tutorial_Inventory();
				}
				
				if(nIndexNext == 20)
				{
					m_DhuiTutorialManger.Tutorial_MissionList();
				}
				
				if(nIndexNext == 22)
				{
					m_DhuiTutorialManger.Tutorial_MissionListMove();
				}
				
				if(nIndexNext == 23)
				{
					m_DhuiTutorialManger.Tutorial_GotoWorlMode();
				}
				
				// The portrait alpha is set after the yield, so it trails the text by one frame.
				while( fTime_Right - Time.time > 0.0f )
				{
					
					fLeftTime				+= Time.deltaTime*5.0f ;
					fLeftAlpha 				= Mathf.Lerp(0.0f, 1.0f, fLeftTime);
					m_PubTalk.color 		= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
	
					yield return new WaitForEndOfFrame();
					if(m_sprWarrior.enabled == true)
					{
						m_sprWarrior.color 	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
					}
					else if(m_sprSara.enabled == true)
					{
						m_sprSara.color 	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
					}
					
				}
				
				// Pages 6, 7, 9 and 22 release themselves after one frame. The other action pages
				// wait for a notification that sets m_bTalkFinish.
				while(!m_bTalkFinish)
				{
					if(nIndexNext == 6)
					{
						m_bTalkFinish 				= true;
					}
					else if(nIndexNext == 7)
					{
						m_bTalkFinish 				= true;
					}
					else if(nIndexNext == 9)
					{
						m_bTalkFinish 				= true;
					}
					else if(nIndexNext == 21)
					{
						m_bTalkFinish 				= true;
					}
					else if(nIndexNext == 22)
					{
						m_bTalkFinish 				= true;
					}
					else if(nIndexNext == 25)
					{
						m_bTalkFinish 				= true;
					}
					
					if(nIndexNext == 4)
					{
						m_bTalkFinish 				= true;
					}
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
					if(m_sprWarrior.enabled == true)
					{
						m_sprWarrior.color 	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
					}
					else if(m_sprSara.enabled == true)
					{
						m_sprSara.color 	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
					}
				}
	
			}
			
			// Setting this true arms the prompt wait below; a tap in Tutorial1 clears it.
			m_bTalkFinish 				= true;
			
			m_sprPressAniKey.enabled = true;
			m_bTalkPermit			 = true;
				
			// Held until a tap or a notification sets m_bTalkFinish to false.
			while(m_bTalkFinish)
			{
				Fade(m_sprPressAniKey);
				yield return new WaitForEndOfFrame();
			}	
			
			
			// From here Update stops reading taps until the next prompt appears.
			m_bTalkPermit			 = false;
			fTime_Right 			 = Time.time + 0.2f;
			fLeftTime 				 = 0.0f;
			// Fades the text and the prompt from 1 to 0 over the same 0.2 s window.
			while( fTime_Right - Time.time > 0.0f )
			{
				fLeftTime				+= Time.deltaTime*5.0f ;
				fLeftAlpha 				= Mathf.Lerp(1.0f, 0.0f, fLeftTime);
				m_PubTalk.color 		= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
				m_sprPressAniKey.color	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
			
				yield return new WaitForEndOfFrame();
				if(m_sprWarrior.enabled == true)
				{
					m_sprWarrior.color 	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
				}
				else if(m_sprSara.enabled == true)
				{
					m_sprSara.color 	= new Color(1.0f, 1.0f, 1.0f, fLeftAlpha);
				}
			}
			
			m_sprPressAniKey.enabled = false;
		}
	}
	/// <summary>
	/// Advances one page on each left-button release while the prompt is up. Pages 15, 17 and 20
	/// ignore taps, so only their arrive notifications move them on.
	/// </summary>
	void Tutorial1()
	{	
		if(nIndexNext == 15)
		{
			return;
		}
		if(nIndexNext == 17)
		{
			return;
		}
		
		if(nIndexNext == 20)
		{
			return;
		}
		if(m_bTalkFinish == true)
		{
			if(Input.GetMouseButtonUp(0))
			{
				m_bTalkFinish = false;				
					nIndexNext ++;
				
				
				// Example: a tap on page 25 makes 26, which ends the tutorial. The UI is hidden,
				// tutor_town is stored in TPlayerPrefs, and the UI manager opens the world map.
				// Clearing m_bTownTutorial_Begin stops the coroutine loop once its fade-out
				// finishes.
				if(nIndexNext >= 26)
				{
					m_bTownTutorial_Begin = false;
					nIndexNext		= m_End_Page;
					
					m_sprWarrior.enabled = false;
					m_sprSara.enabled 	= false;
					m_BG.SetActive(false);
					m_sprPressAniKey.enabled = false; 
					TPlayerPrefs.SetBool("tutor_town", true);
					m_DhuiTutorialManger.OnGotoWorldMap();
				}
			}	
		}
	}
	void Update()
	{
		if(m_bTalkPermit)
			Tutorial1();
		
	}
	/// <summary>
	/// Ping-pongs the label alpha between 0 and 1. Since ft grows by 2 per second, each leg takes
	/// about half a second. The label receives the alpha computed on the previous call, so it lags
	/// by one frame.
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
