/*
 * Plays a boss-stage dialogue line by line from m_BossStageLoadText. OnInGameTalk starts the
 * opening or the ending coroutine. Each coroutine picks a portrait from the start of a line, fades
 * it in, then sets m_bTalkFinish and waits. OnUpdate clears that flag on a mouse release and
 * advances nIndexNext, and the coroutine fades the line out and shows the next one. When
 * nIndexNext reaches m_End_Page, OnUpdate ends the talk and posts a notification: the opening goes
 * to the UI manager, the ending to the player.
 */
using UnityEngine;
using System.Collections;

public class DHInGameTalkCH1_6_Manager : DHBossStageTalkBase 
{
	protected override void OnInGameTalk(object Inobjec)
	{
		// The cast throws if the argument is not an InGameTalk; states other than the two below
		// are only stored.
		InGameTalk talkState = (InGameTalk)Inobjec;
		m_TalkSate = talkState;
		
		switch(m_TalkSate)
		{
		case InGameTalk.STAGE_BOSS_CHAP_BEGIN :
			StartCoroutine("OnStartStageBoss_CH_Begin");
			break;
			
		case InGameTalk.STAGE_BOSS_CHAP_END_TALK_START :
			StartCoroutine("OnStartStageBoss_CH_GameEnd");
			break;
		}
	}
	
	protected override void OnUpdate()
	{
		if(m_TalkSate == InGameTalk.STAGE_BOSS_CHAP_BEGIN)
		{
			// Clicks are ignored until the current line has faded in and set m_bTalkFinish.
			if(m_bTalkFinish == true && Input.GetMouseButtonUp(0))
			{
				m_bTalkFinish = false;
				nIndexNext++;
				
				if(nIndexNext >= m_End_Page)
				{
					OnBossTalkEnd();
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BOSS_STAGE_TALK_BEGIN_END);
				}
			}
			return;
		}
		
		if(m_bTalkFinish == true && Input.GetMouseButtonUp(0))
		{
			m_bTalkFinish = false;
			nIndexNext++;
			
			if(nIndexNext >= m_End_Page)
			{
				OnBossTalkEnd();
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSS_STAGE_TALK_LAST_END);
			}
		}
	}
	
	public override void OnBossTalkEnd()
	{
		m_bChapter_Begin = false;
		// Pins the index at the end page so no later click advances past the last line.
		nIndexNext = m_End_Page;
		
		MonsterCamera.GetComponent<DHBossCameraSetup>().SetOnOff(false);
		m_PubTalk.enabled = false;
		m_sprWarrior.enabled = false;
		m_sprSara.enabled = false;
		m_objBG.SetActive(false);
		
		m_bChapter_Begin = false;
		m_bTalkFinish = false;
		m_uiPressAniKey.enabled = false;
		
		StartCoroutine("OnEndOnfPressContinu");
	}
	
	IEnumerator OnEndOnfPressContinu()
	{
		// Hides the talk panel again every 0.25 s for 1.2 s, about five passes, so it stays hidden
		// while the talk coroutine plays its last fade-out.
		float ftime = Time.time + 1.2f;
		while( ftime - Time.time > 0.0f )
		{
			m_PubTalk.enabled = false;
			m_sprWarrior.enabled = false;
			m_sprSara.enabled = false;
			m_objBG.SetActive(false);
			
			m_bChapter_Begin = false;
			m_bTalkFinish = false;
			m_uiPressAniKey.enabled = false;
			yield return new WaitForSeconds( 0.25f );
		}
	}
	
	protected override IEnumerator OnStartStageBoss_CH_GameEnd()
	{
		yield return new WaitForEndOfFrame();
		
		m_bTalkFinish = false;
		m_uiPressAniKey.enabled = false;
		int nCountLg = m_BossStageLoadText.GetLength();
		string[] strTalk = new string[nCountLg+1];
		string strpPerson = null;
		
		
		m_StartPage = 0;
		// The first line to show is the one after the last "GAME_BEGIN" marker, and the end is the
		// last "GAME_END" marker; for lines A, GAME_BEGIN, B, C, GAME_END, B and C are shown.
		for(int i = 0;i< nCountLg;i++ )
		{
			strTalk[i] = m_BossStageLoadText.GetList(i);
			strTalk[i] = strTalk[i].Replace( "\\n", "\n" );
			if(strTalk[i].Contains("GAME_BEGIN"))
			{
				m_StartPage = i + 1;
			}

			if(strTalk[i].Contains("GAME_END"))
			{
				m_End_Page = i;
			}
		}
		
		nIndexNext = m_StartPage;
		
		m_objBG.SetActive(true);
		m_PubTalk.enabled = true;
		
		m_bChapter_Begin = true;
		
		while( m_bChapter_Begin )
		{
			// Each shown line must be at least 14 characters, or Substring throws. The speaker
			// name is looked for in Korean, English or Russian; if none matches, the previous
			// portrait stays enabled.
			strpPerson = strTalk[nIndexNext].Substring(0, 14);
			
			if(strpPerson.Contains("사라") || strpPerson.Contains("Sara") || strpPerson.Contains("Сара"))
			{
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = true;
			}
			else if(strpPerson.Contains("보스") || strpPerson.Contains("Boss") || strpPerson.Contains("Босс"))
			{
				// Boss lines turn on the monster camera and hide both portraits.
				MonsterCamera.GetComponent<DHBossCameraSetup>().SetOnOff(true);
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = false;
			}
			else if(strpPerson.Contains("전사") || strpPerson.Contains("Warr") || strpPerson.Contains("Воин"))
			{
				m_sprWarrior.enabled = true;
				m_sprSara.enabled = false;
			}
			
			m_sprWarrior.color = new Color(1,1,1,0);
			m_sprSara.color = new Color(1,1,1,0);
			
			m_PubTalk.text = strTalk[nIndexNext];
			
			float fLeftAlpha = 0.0f;
			float fLeftTime = 0.0f;
			float fTime_Right = Time.time + 1.0f;
			m_PubTalk.text = strTalk[nIndexNext];
			
			while( fTime_Right - Time.time > 0.0f )
			{
				// Alpha grows with elapsed time, reaching 1 after about one second.
				fLeftAlpha = Mathf.Lerp(0.0f, 1.0f, fLeftTime += Time.deltaTime);
				m_PubTalk.color = new Color(1,1,1,fLeftAlpha);
				yield return new WaitForEndOfFrame();
				
				if(m_sprWarrior.enabled)
				{
					m_sprWarrior.color = new Color(1,1,1,fLeftAlpha);
				}
				else if(m_sprSara.enabled)
				{
					m_sprSara.color = new Color(1,1,1,fLeftAlpha);
				}
			}
			
			// Hands control to OnUpdate; this loop spins until a click clears the flag.
			m_bTalkFinish = true;
			m_uiPressAniKey.enabled = true;
			while( m_bTalkFinish )
			{ 
				Fade(m_uiPressAniKey);
				yield return new WaitForEndOfFrame();
			}
			
			fTime_Right = Time.time + 0.5f;
			fLeftTime = 0.0f;
			
			while( fTime_Right - Time.time > 0.0f )
			{
				// The 2.2 factor brings alpha to 0 after about 0.45 s, inside the 0.5 s window.
				fLeftAlpha = Mathf.Lerp(1.0f, 0, fLeftTime += Time.deltaTime * 2.2f);
				m_PubTalk.color 	= new Color(1,1,1,fLeftAlpha);
				m_uiPressAniKey.color 	= new Color(1,1,1,fLeftAlpha);
				yield return new WaitForEndOfFrame();
				
				if(m_sprWarrior.enabled)
				{
					m_sprWarrior.color = new Color(1,1,1,fLeftAlpha);
				}
				else if(m_sprSara.enabled)
				{
					m_sprSara.color = new Color(1,1,1,fLeftAlpha);
				}
			}
			m_uiPressAniKey.enabled = false;
		}
	}
	
	protected override IEnumerator OnStartStageBoss_CH_Begin()
	{
		yield return new WaitForEndOfFrame();
		int nCountLg = m_BossStageLoadText.GetLength();
		
		m_bTalkFinish = false;
		m_uiPressAniKey.enabled = false;
		string[] strTalk = new string[nCountLg+1];
		string strpPerson = null;
		
		
		m_StartPage = 0;
		for(int i = 0;i< nCountLg;i++ )
		{
			strTalk[i] = m_BossStageLoadText.GetList(i);
			strTalk[i] = strTalk[i].Replace( "\\n", "\n" );
			if(strTalk[i].Contains("GAME_BEGIN"))
			{
				m_End_Page = i;
			}
		}
		
		nIndexNext = 0;
		
		m_objBG.SetActive(true);
		m_PubTalk.enabled = true;
		
		m_bChapter_Begin = true;
		
		while( m_bChapter_Begin )
		{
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
			
			m_sprWarrior.color = new Color(1,1,1,0);
			m_sprSara.color = new Color(1,1,1,0);
			
			m_PubTalk.text = strTalk[nIndexNext];
			
			float fLeftAlpha = 0.0f;
			float fLeftTime = 0.0f;
			float fTime_Right = Time.time + 1.0f;
			m_PubTalk.text = strTalk[nIndexNext];
			
			while( fTime_Right - Time.time > 0.0f )
			{
				fLeftAlpha = Mathf.Lerp(0.0f, 1.0f, fLeftTime += Time.deltaTime);
				m_PubTalk.color = new Color(1,1,1,fLeftAlpha);
				yield return new WaitForEndOfFrame();
				
				if(m_sprWarrior.enabled)
				{
					m_sprWarrior.color = new Color(1,1,1,fLeftAlpha);
				}
				else if(m_sprSara.enabled)
				{
					m_sprSara.color = new Color(1,1,1,fLeftAlpha);
				}
			}
			
			m_bTalkFinish = true;
			m_uiPressAniKey.enabled = true;
			while( m_bTalkFinish )
			{ 
				Fade(m_uiPressAniKey);
				yield return new WaitForEndOfFrame();
			}
			
			fTime_Right = Time.time + 0.5f;
			fLeftTime = 0.0f;
			
			while( fTime_Right - Time.time > 0.0f )
			{
				fLeftAlpha = Mathf.Lerp(1.0f, 0, fLeftTime += Time.deltaTime * 2.2f);
				m_PubTalk.color 	= new Color(1,1,1,fLeftAlpha);
				m_uiPressAniKey.color 	= new Color(1,1,1,fLeftAlpha);
				yield return new WaitForEndOfFrame();
				
				if(m_sprWarrior.enabled)
				{
					m_sprWarrior.color = new Color(1,1,1,fLeftAlpha);
				}
				else if(m_sprSara.enabled)
				{
					m_sprSara.color = new Color(1,1,1,fLeftAlpha);
				}
			}
			m_uiPressAniKey.enabled = false;
		}
	}
}
