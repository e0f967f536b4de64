/*
 * Runs a scripted tutorial: dialogue lines from DHInGameTutorialTxt are shown one at a time, mixed
 * with UI steps that DHUITutorialManger opens (joystick drag, base attack, tremor skill,
 * unlimited-mode touch). OnInGameTalk notifications jump nIndexNext or set m_bTalkFinish. Two
 * coroutines show the line at nIndexNext with 0.2 s fades and then wait on m_bTalkFinish, while
 * OnUpdate polls mouse input to clear it and advance the index. nIndexNext and m_bTalkFinish form
 * the shared handshake: the coroutine sets the flag when a line is shown, and a click or an event
 * clears it to release the next line. Initialize must run before any notification, and Stage1 must
 * run before Stage2 because it allocates strTalk.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHTutorial_Stage1 : DHBossStageTalkBase
{
	public GameObject m_TutorialWallCollider;
	/// <summary>
	/// Only its local y is changed here, switched between 240 and 450 depending on the current line
	/// index.
	/// </summary>
	public Transform m_Offset;
    public GameObject m_ObjTutorialManger;
    private DHUITutorialManger m_dhUITutorialManger;

    /// <summary>
    /// Source of the dialogue lines; GetLength and GetList(i) fill strTalk.
    /// </summary>
    protected DHInGameTutorialTxt m_TutorialTxt;
    protected float m_touchlength;
	/// <summary>
	/// Dialogue lines with literal "\n" sequences turned into real newlines; sized one larger than
	/// the line count, so the last slot stays null. Allocated only in OnStartTutotial_Stage1 and
	/// refilled in place by Stage2.
	/// </summary>
	private string[] strTalk;
    private bool isWating;
    private bool m_bPass3;

    /// <summary>
    /// Screen position of the latest press during the joystick step; drag length is measured from
    /// it.
    /// </summary>
    private Vector3 curStartPoint = Vector3.zero;

	/// <summary>
	/// The payload must be a boxed int matching an InGameTalk value, or the unboxing cast throws.
	/// Each case either starts a coroutine or writes nIndexNext and m_bTalkFinish, which the
	/// running dialogue coroutine and OnUpdate read on their next frame.
	/// </summary>
	protected override void OnInGameTalk(object Inobjec)
    {
		InGameTalk talk = (InGameTalk)(int)Inobjec;
		m_TalkSate = talk;

		switch(m_TalkSate)
		{
		case InGameTalk.STAGE_BOSS_CHAP_BEGIN:
            {
                StartCoroutine("OnStartTutotial_Stage1");
            }
            break;

        case InGameTalk.CAMERA_FX_MOVE_END:
            {
                isWating = false;
            }
            break;

        case InGameTalk.PRESS_BASE_ATTACK_BUTTON:
            {
                m_bTalkFinish = true;
            }
            break;

        case InGameTalk.OPEN_TREMOR_SKILL_BUTTON:
            {
                nIndexNext = 8;
                m_bTalkFinish = true;
            }
            break;

        case InGameTalk.PRESS_TREMOR_SKILL_BUTTON:
            {
                nIndexNext = 9;
                m_bTalkFinish = true;
            }
            break;

        case InGameTalk.EXPLAIN_UNLIMIT_START_MODE:
            {
                nIndexNext = 13;
                m_bTalkFinish = true;
                isWating = true;
                StartCoroutine("OnStartTutotial_Stage2");
                StartCoroutine("OnWaitSeondForTalk");          
            }
            break;

        case InGameTalk.EXPLAIN_UNLIMIT_TOUCH_END_MODE:
            {
                nIndexNext = 20;
                m_bTalkFinish = false;
            }
            break;
   
		}
	}

	protected override void OnUpdate()
	{
        // Lines up to 12 belong to the first pass; from 13 on, input goes through Tutorial2.
        if (nIndexNext <= 12)
        {
            Tutorial1();
        }

        else
        {
            Tutorial2();
        }
  
	}

    #region 튜토리얼 1 스테이지 입장부터 조이스틱
    void Tutorial1()
    {

  
        if (isWating && nIndexNext == 1)
        {
            return;
        }


        if (nIndexNext == 5)
        {
            if (!m_dhUITutorialManger.SkillActive())
            {
                if (Input.GetMouseButtonUp(0))
                {
                    Debug.LogError("버 그 수정 했다");
                    m_dhUITutorialManger.OnOpenBasicSkill();
                }          
            }
            return;
        }

        else if (nIndexNext == 8)
        {
            if (Input.GetMouseButtonUp(0))
            {
                m_bTalkFinish = false;
                if (m_dhUITutorialManger.m_bBugFixSkillUseTutorial == false)
                {
                    Debug.LogError("버 그 수정 했다2222222222222222222222222");
                    m_Offset.localPosition = new Vector3(0, 450, 0);
                    m_dhUITutorialManger.OnTremorSkillButtonOpen();
                }

            }
        }

        else if (nIndexNext == 3)
        {
            // Drag length is the squared pixel distance from the press point. Example: a drag of
            // 60 by 50 pixels gives 3600 + 2500 = 6100, which is above 6000 and passes.
            if (Input.GetMouseButtonDown(0))
            {
                curStartPoint = Input.mousePosition;
            }
            else if (m_bPass3 && Input.GetMouseButton(0))
            {
                Vector3 touchPos = Input.mousePosition;
                m_touchlength = (touchPos - curStartPoint).sqrMagnitude;
                if (m_touchlength > 6000f)
                {
                    nIndexNext = 4;
                    m_bTalkFinish = true;
                    m_dhUITutorialManger.OnOpenJoystice(false);
                }
                else
                {
                    // Too short a drag: the joystick is repositioned and the length reset, so the
                    // next attempt starts fresh.
                    m_dhUITutorialManger.OnSetJoysticPosition();
                    m_touchlength = 0f;
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {

                Vector3 touchpos = Input.mousePosition;
                m_touchlength = (touchpos - curStartPoint).sqrMagnitude;
                float distance = Vector3.Distance(curStartPoint, touchpos);

                if (m_touchlength > 6000f)
                {
                    nIndexNext = 4;
                    m_bTalkFinish = true;
                    m_dhUITutorialManger.OnOpenJoystice(false);
                }
                else
                {
                    // The first short release turns on the held-drag check above.
                    m_bPass3 = true;
                    m_dhUITutorialManger.OnSetJoysticPosition();
                    m_touchlength = 0f;
                }
            }
        }

        else if (m_bTalkFinish && Input.GetMouseButtonUp(0))
		{


            m_bTalkFinish = false;
            // Reaching 13 ends the first pass: with m_bChapter_Begin false, the coroutine loop
            // exits after its current line, and nIndexNext is left at m_End_Page.
            nIndexNext++;
            if (nIndexNext >= 13)
            {
                m_bChapter_Begin = false;
                nIndexNext = m_End_Page;
                m_sprWarrior.enabled = false;
                m_sprSara.enabled = false;
                m_objBG.SetActive(false);
                m_uiPressAniKey.enabled = false;
                m_PubTalk.enabled = false;
    
                m_dhUITutorialManger.OpenJoysticAndBaseAttack();             
            }
      
		}

	}
    IEnumerator OnWaitSeondForTalk()
    {
        isWating = true;
        yield return new WaitForSeconds(1f);
        isWating = false;
    }
#endregion

    #region 튜토리얼 2  무제한 영역까지
    void Tutorial2()
    {
        if (nIndexNext == 18)
        {
            return;
        }
        if (nIndexNext == 13 && isWating)
        {
            return;
        }
        if (m_bTalkFinish && Input.GetMouseButtonUp(0))
        {


            m_bTalkFinish = false;
            nIndexNext++;
            // Past the GAME_BEGIN line the dialogue closes, the joystick and base attack open, and
            // all tutorial UI is closed.
            if (nIndexNext >= m_End_Page)
            {
                m_bChapter_Begin = false;
                nIndexNext = m_End_Page;
                m_sprWarrior.enabled = false;
                m_sprSara.enabled = false;
                m_objBG.SetActive(false);
                m_uiPressAniKey.enabled = false;
                m_PubTalk.enabled = false;


                m_dhUITutorialManger.OpenJoysticAndBaseAttack();
                m_dhUITutorialManger.CloseTutorialAll();
            }

        }

    }
    #endregion

    #region 초기화 및 대화 진행
    /// <summary>
    /// Registers for OnInGameTalk before any notification can arrive. Looks up the camera by the
    /// "Boss_TalkCam" tag when none is set, and hides the dialogue visuals until Stage1 starts.
    /// m_ObjTutorialManger must be assigned, or the final GetComponent call throws.
    /// </summary>
    protected override void Initialize ()
	{
		m_TutorialTxt = GetComponent<DHInGameTutorialTxt>();
		DHNotificationCenter.instance.AddObserver(this,OnInGameTalk, "OnInGameTalk");

		if(MonsterCamera == null)
		{
			MonsterCamera = GameObject.FindGameObjectWithTag("Boss_TalkCam");
		}
		if(MonsterCamera != null)
		{
			MonsterCamera.SetActive(false);
		}		

		m_sprWarrior.enabled = false;
		m_sprSara.enabled = false;
		m_objBG.SetActive (false);
		m_PubTalk.enabled = false;
	
		m_bTalkFinish = false;
		m_uiPressAniKey.enabled = false;
        m_touchlength = 0f;
        m_dhUITutorialManger = m_ObjTutorialManger.GetComponent<DHUITutorialManger>();
    }
	#endregion

		protected override void ExitGame ()
		{
			// Unregisters, so notifications no longer reach this object after exit.
			DHNotificationCenter.instance.RemoveObserver(this, "OnInGameTalk");
		}

    /// <summary>
    /// Loads all lines and records m_End_Page as the index of the last line containing GAME_BEGIN.
    /// For each line it picks the portrait from the line's first 14 characters, runs setup for that
    /// index and fades in over 0.2 s. It then sets m_bTalkFinish, waits until a click or an event
    /// clears it, and fades out.
    /// </summary>
    protected IEnumerator OnStartTutotial_Stage1()
    {
        // MonsterCamera must have been found in Initialize, or this throws.
        MonsterCamera.SetActive (true);

        yield return new WaitForEndOfFrame ();

		int nCountLg = m_TutorialTxt.GetLength();
		
		m_bTalkFinish = false;
		
		m_uiPressAniKey.enabled = false;

		strTalk = new string[nCountLg + 1];
		string strpPerson = null;
		
		m_StartPage = 0;
		for(int i=0;i<nCountLg;i++)
		{
			strTalk[i] = m_TutorialTxt.GetList(i).Replace("\\n", "\n");
					
			// A later match overwrites an earlier one, so the last GAME_BEGIN line wins.
			if(strTalk[i].Contains("GAME_BEGIN"))
			{
				m_End_Page = i;
			}
		}

		nIndexNext = 0;
		
		m_objBG.SetActive (true);
		m_PubTalk.enabled = true;
		
		m_bChapter_Begin = true;
		m_TutorialWallCollider.SetActive(true);
		
		while(m_bChapter_Begin)
		{
			// Every line must have at least 14 characters, or Substring throws. The speaker is
			// matched in Korean, English and Russian.
			strpPerson = strTalk[nIndexNext].Substring(0, 14);
			if(strpPerson.Contains("사라") || strpPerson.Contains("Sara") || strpPerson.Contains("Сара"))
			{
				m_sprWarrior.enabled = false;
                m_sprSara.enabled = true;
			}
			else if(strpPerson.Contains("보스") || strpPerson.Contains("Boss") || strpPerson.Contains("Босс"))
			{
                MonsterCamera.GetComponent<DHBossCameraSetup>().SetOnOff(true);
                m_sprWarrior.enabled = false;
				m_sprSara.enabled = false;
			}
			else if(strpPerson.Contains("전사") || strpPerson.Contains("Warr") || strpPerson.Contains("Воин"))
			{
				m_sprWarrior.enabled = true;
                m_sprSara.enabled = false;
			}
			
			// Both portraits start transparent on each line; the fade loops raise only the enabled
			// one.
			m_sprWarrior.color = new Color(1f,1f,1f,0f);
			m_sprSara.color = new Color(1f,1f,1f,0f);
			
			m_PubTalk.text = strTalk[nIndexNext];
			
			float fLeftAlpha = 0f;
			float fLeftTime = 0f;
			float fTime_Right = Time.time + 0.2f;
			
			m_PubTalk.text = strTalk[nIndexNext];

            if(nIndexNext == 5 || nIndexNext == 3 || nIndexNext == 7)
            {
                if (nIndexNext == 5)
                {          
                    m_dhUITutorialManger.OnOpenBasicSkill();
                }
                if(nIndexNext == 3)
                {
                 
                    m_Offset.localPosition = new Vector3(0, 240, 0);
                    m_dhUITutorialManger.OnOpenJoystice(true);
                  
                    MonsterCamera.GetComponent<DHBossCameraSetup>().SetOnOff(false);

                    yield return new WaitForEndOfFrame();

                }
                if(nIndexNext == 7)
                {             
                    m_TutorialWallCollider.SetActive(false);
                    if(MonsterCamera.GetComponent<DHBossCameraSetup>().GetMonsterCam())
                    {
                        Debug.LogError("this is Bug=============");
                        MonsterCamera.GetComponent<DHBossCameraSetup>().SetOnOff(false);
                    }
                  m_dhUITutorialManger.OpenJoystic();
                    m_dhUITutorialManger.OnCheckEnemys();
                    DHNotificationCenter.instance.PostNotification("OnWorkingArrow", true);
                 
                }
                while (fTime_Right - Time.time > 0)
                {
				// fLeftTime grows by 5 per second, so the Lerp reaches 1 after about 0.2 s; at 60
				// fps each frame adds about 0.083, roughly 12 frames. Alpha is forced to 1
				// afterwards in case the timer ends first.
				m_PubTalk.color = new Color(1f,1f,1f,fLeftAlpha = Mathf.Lerp(0, 1, fLeftTime = fLeftTime + Time.deltaTime * 5) );
				
				yield return new WaitForEndOfFrame ();
				
					if(m_sprWarrior.enabled == true)
					{
						m_sprWarrior.color = new Color(1f,1f,1f,fLeftAlpha);
						
					}
					else if(m_sprSara.enabled == true)
					{
						m_sprSara.color = new Color(1f,1f,1f,fLeftAlpha);
					}
				}

            m_PubTalk.color = new Color(1f, 1f, 1f, 1f);
     
            if (m_sprWarrior.enabled == true)
            {
                m_sprWarrior.color = new Color(1f, 1f, 1f, 1f);

            }
            else if (m_sprSara.enabled == true)
            {
                m_sprSara.color = new Color(1f, 1f, 1f, 1f);
            }
            while(!m_bTalkFinish)
                {
                    yield return new WaitForEndOfFrame();
                }
            }

            else
            {
                if (nIndexNext == 1)
                {
                    m_Offset.localPosition = new Vector3(0, 240, 0);
                    MonsterCamera.GetComponent<DHBossCameraSetup>().SetOnOff(true);
                    isWating = true;
                }
                if (nIndexNext == 6)
                {                    
                    m_TutorialWallCollider.SetActive(false);
                }

                if (nIndexNext == 8)
                {
                    if (!m_dhUITutorialManger.SkillActive())
                    {
                        m_dhUITutorialManger.OnOpenBasicSkill();
                    }
                    m_Offset.localPosition = new Vector3(0, 450, 0);

                }
                if(nIndexNext == 9)
                {
                    m_Offset.localPosition = new Vector3(0, 240, 0);
                }



                while (fTime_Right - Time.time > 0)
                {
                    m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha = Mathf.Lerp(0, 1, fLeftTime = fLeftTime + Time.deltaTime * 5));

                    yield return new WaitForEndOfFrame();

                    if (m_sprWarrior.enabled == true)
                    {
                        m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);

                    }
                    else if (m_sprSara.enabled == true)
                    {
                        m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
                    }
                }

                m_PubTalk.color = new Color(1f, 1f, 1f, 1f);

                if (m_sprWarrior.enabled == true)
                {
                    m_sprWarrior.color = new Color(1f, 1f, 1f, 1f);
                }
                else if (m_sprSara.enabled == true)
                {
                    m_sprSara.color = new Color(1f, 1f, 1f, 1f);
                }


            }
			
			
			m_bTalkFinish = true;
			
			m_uiPressAniKey.enabled = true;
			
			while(m_bTalkFinish == true)
			{
				if(nIndexNext == 1 && isWating)
                {
                    yield return new WaitForEndOfFrame();
                }
                else
                {
                    Fade(m_uiPressAniKey);
                }


				if(m_bTalkFinish && nIndexNext == 5)
				{
               
                    nIndexNext = 6;
                    m_bTalkFinish = false;

        
                }
				yield return new WaitForEndOfFrame();
				
			}
			
			fTime_Right = Time.time + 0.2f;
			fLeftTime = 0f;
			
			// The fade-out mirrors the fade-in and also fades the prompt.
			while(fTime_Right - Time.time > 0)
			{
				m_PubTalk.color = new Color(1f,1f,1f,fLeftAlpha = Mathf.Lerp(1, 0, fLeftTime = fLeftTime + Time.deltaTime * 5) );
				m_uiPressAniKey.color = new Color(1f,1f,1f,fLeftAlpha);
				
				yield return new WaitForEndOfFrame ();
				if(m_sprWarrior.enabled == true)
					{
						m_sprWarrior.color = new Color(1f,1f,1f,fLeftAlpha);
						
					}
					else if(m_sprSara.enabled == true)
					{
						m_sprSara.color = new Color(1f,1f,1f,fLeftAlpha);
					}
			}
		
			// Text and the enabled portrait are made opaque again before the next line's setup.
			m_PubTalk.color = new Color(1f, 1f, 1f, 1f);
			
        if (m_sprWarrior.enabled == true)
        {
            m_sprWarrior.color = new Color(1f, 1f, 1f, 1f);

        }
        else if (m_sprSara.enabled == true)
        {
            m_sprSara.color = new Color(1f, 1f, 1f, 1f);
        }
        m_uiPressAniKey.enabled = false;


        }

    }

		protected IEnumerator OnStartTutotial_Stage2()
		{

		yield return new WaitForEndOfFrame ();
		
		int nCountLg = m_TutorialTxt.GetLength();
		
		m_bTalkFinish = false;
		
		m_uiPressAniKey.enabled = false;
		
		string strpPerson = null;
		
		m_StartPage = 0;
		for(int i=0;i<nCountLg;i++)
		{
				strTalk[i] = m_TutorialTxt.GetList(i).Replace("\\n", "\n");
					
			if(strTalk[i].Contains("GAME_BEGIN"))
			{
				m_End_Page = i;
			}
		}
		m_objBG.SetActive (true);
		m_PubTalk.enabled = true;
		
		m_bChapter_Begin = true;
		
		while(m_bChapter_Begin)
		{
			strpPerson = strTalk[nIndexNext].Substring(0, 12);
			if(strpPerson.Contains("사라") || strpPerson.Contains("Sara") || strpPerson.Contains("Сара"))
			{
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = true;
			}
			else if(strpPerson.Contains("보스") || strpPerson.Contains("Boss") || strpPerson.Contains("Босс"))
				{	
			MonsterCamera.GetComponent<DHBossCameraSetup>().SetOnOff(true);
			m_sprWarrior.enabled = false;
			m_sprSara.enabled = false;
			}
			else if(strpPerson.Contains("전사") || strpPerson.Contains("Warr") || strpPerson.Contains("Воин"))
			{
				m_sprWarrior.enabled = true;
				m_sprSara.enabled = false;
			}
			
			m_sprWarrior.color = new Color(1f,1f,1f,0f);
			m_sprSara.color = new Color(1f,1f,1f,0f);
			
			m_PubTalk.text = strTalk[nIndexNext];
			
			float fLeftAlpha = 0f;
			float fLeftTime = 0f;
			float fTime_Right = Time.time + 0.2f;


            if (nIndexNext == 18)
            {

                m_dhUITutorialManger.UnLimitTouchFX();
            }



			m_PubTalk.text = strTalk[nIndexNext];
			
			while(fTime_Right - Time.time > 0)
			{
				m_PubTalk.color = new Color(1f,1f,1f,fLeftAlpha = Mathf.Lerp(0, 1, fLeftTime = fLeftTime + Time.deltaTime * 5) );
				
				yield return new WaitForEndOfFrame ();
				
					if(m_sprWarrior.enabled == true)
					{
						m_sprWarrior.color = new Color(1f,1f,1f,fLeftAlpha);
						
					}
					else if(m_sprSara.enabled == true)
					{
						m_sprSara.color = new Color(1f,1f,1f,fLeftAlpha);
					}
			}
			
        if (m_sprWarrior.enabled == true)
        {
            m_sprWarrior.color = new Color(1f, 1f, 1f, 1f);

        }
        else if (m_sprSara.enabled == true)
        {
            m_sprSara.color = new Color(1f, 1f, 1f, 1f);
        }
        m_PubTalk.color = new Color(1f, 1f, 1f, 1f);



        m_bTalkFinish = true;
			
			m_uiPressAniKey.enabled = true;
			
			while(m_bTalkFinish == true)
			{
				Fade(m_uiPressAniKey);
				
				if(m_bTalkFinish && nIndexNext == 5)
				{
					nIndexNext = 6;
					m_bTalkFinish = false;
				}
				yield return new WaitForEndOfFrame();
				
			}
			
			fTime_Right = Time.time + 0.2f;
			fLeftTime = 0f;
			
			while(fTime_Right - Time.time > 0)
			{
				m_PubTalk.color = new Color(1f,1f,1f,fLeftAlpha = Mathf.Lerp(1, 0, fLeftTime = fLeftTime + Time.deltaTime * 5) );
				m_uiPressAniKey.color = new Color(1f,1f,1f,fLeftAlpha);
				
				yield return new WaitForEndOfFrame ();
				if(m_sprWarrior.enabled == true)
					{
						m_sprWarrior.color = new Color(1f,1f,1f,fLeftAlpha);
						
					}
					else if(m_sprSara.enabled == true)
					{
						m_sprSara.color = new Color(1f,1f,1f,fLeftAlpha);
					}
			}
			
			// Text alpha is left at its faded value; the next line's fade-in raises it again.
			m_uiPressAniKey.enabled = false;
			
		}
	}
}
