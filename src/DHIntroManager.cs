/*
 * Plays a three-stage intro as coroutines that each start the next by name when they finish. Stage
 * A shows three rounds of three side-by-side panels with captions fading in. Stage B fades in a
 * centred text, then crossfades it into a full-screen image. Stage C steps through eleven dialogue
 * lines with a speaker portrait. Taps in Update and the "OnSkip" event set m_bSkip, which most
 * wait loops check, and m_eSinario tells both handlers which stage is running. Once the dialogue
 * ends, a tap marks the intro as seen and loads the loader scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHIntroManager : MonoBehaviour
{
	/// <summary>
	/// Source of the localized intro strings, taken in Start from the same GameObject; if the
	/// component is absent, every GetList call throws NullReferenceException.
	/// </summary>
	private DHIntroLoadText m_DHIntroLoadText;

	/// <summary>
	/// Current stage. Update and OnSkip branch on it, so each coroutine sets it before it starts
	/// waiting for taps.
	/// </summary>
	private eSinario m_eSinario;

	/// <summary>
	/// Indices 0–8 are the three panel sets used by UpdateUITexture, and index 9 is the full-screen
	/// image of stage B, so the array needs at least ten entries.
	/// </summary>
	public Texture[] ntextureSinario;

	public UILabel[] m_uilabel;

	public UISprite m_sprTouchScreen;

	public UILabel m_uiSkip;

	public UILabel m_uiCenterTxt;

	public UITexture m_LeftTexture;

	public UITexture m_CenterTexture;

	public UITexture m_RightTexture;

	public UILabel m_uilabel_left;

	public UILabel m_uilabel_center;

	public UILabel m_uilabel_right;

	private int nTextSinarioCount;

	private int TotlaLength;

	/// <summary>
	/// True while stage C is still stepping through lines; stage C taps call OnGotoTown only once
	/// it is false.
	/// </summary>
	private bool bSinarioMode;

	public UILabel m_PubTalk;

	public UISprite m_sprWarrior;

	public UISprite m_sprSara;

	public UILabel m_uiTouchToScreen;

	/// <summary>
	/// Raised by taps and OnSkip, and cleared by the coroutines once a wait has consumed it, so one
	/// tap does not skip the next step too.
	/// </summary>
	public bool m_bSkip;

	/// <summary>
	/// Direction of the stage A prompt's blink: true fades out, false fades in.
	/// </summary>
	private bool bInOrder_SinarioB;

	/// <summary>
	/// Counts finished stage A rounds; the third one ends stage A.
	/// </summary>
	private int nCutSinario;

	/// <summary>
	/// fTime_* fields hold absolute deadlines in Time.time, f*Alpha the current alpha, and f*Time
	/// the accumulated Lerp parameter of each panel's fade.
	/// </summary>
	private float fTime_left;

	private float fLeftAlpha;

	private float fLeftTime;

	private bool m_bSinaroA;

	private float fTime_Center;

	private float fCenterAlpha;

	private float fCenterTime;

	private float fTime_Right;

	private float fRightAlpha;

	private float fRightTime;

	/// <summary>
	/// Caption set for the current stage A round; the right-panel switch advances it SINARIO1 →
	/// SINARIO2 → SINARIO3, where it stays.
	/// </summary>
	private eIntroSinario m_inSinarioAText;

	private float fDelayTime;

	/// <summary>
	/// Stage B's prompt loop runs while this is true; a tap in Update clears it.
	/// </summary>
	private bool m_bSinarioA_NextStep;

	/// <summary>
	/// Ping-pong state used only by Fade.
	/// </summary>
	private float fAlpha;

	private bool bOrder;

	private float ft;

	private void Start()
	{
		m_DHIntroLoadText = GetComponent<DHIntroLoadText>();
		// Paired with RemoveListener in OnDestroy, so the registration does not outlive this
		// object.
		LVEventListener.AddListener("OnSkip", this);
		// Everything starts hidden, so only what each stage enables and fades in appears on
		// screen.
		m_bSinaroA = false;
		m_PubTalk.enabled = false;
		m_sprWarrior.enabled = false;
		m_sprSara.enabled = false;
		m_LeftTexture.enabled = false;
		m_CenterTexture.enabled = false;
		m_RightTexture.enabled = false;
		m_uiCenterTxt.enabled = false;
		m_uilabel_left.enabled = false;
		m_uilabel_center.enabled = false;
		m_uilabel_right.enabled = false;
		m_uiTouchToScreen.enabled = false;
		StartCoroutine("SinarioAStart");
		// Any language without its own branch falls back to the English labels.
		if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.ENGLISH)
		{
			m_uiSkip.text = "NEXT";
			m_uiTouchToScreen.text = "Press to Continue";
		}
		else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.KOREAN)
		{
			m_uiSkip.text = "다음보기";
			m_uiTouchToScreen.text = "화면을 터치해주세요";
		}
		else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN)
		{
			m_uiSkip.text = "Дальше";
			m_uiTouchToScreen.text = "Нажмите, чтобы продолжить";
		}
		else if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE)
		{
			m_uiSkip.text = "NEXT";
			m_uiTouchToScreen.text = "Press to Continue";
		}
		else
		{
			m_uiSkip.text = "NEXT";
			m_uiTouchToScreen.text = "Press to Continue";
		}
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
		// Repeats the banner hiding after one second, so banners shown during that second end up
		// hidden too.
		StartCoroutine("IEnDelay");
	}

	private IEnumerator IEnDelay()
	{
		yield return new WaitForSeconds(1f);
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
	}

	private void OnDestroy()
	{
		LVEventListener.RemoveListener("OnSkip", this);
	}

	/// <summary>
	/// Each round fades in the left, centre and right panels one after another. It then blinks the
	/// prompt until a tap, fades all six elements out over one second, and loads the next texture
	/// set.
	/// </summary>
	private IEnumerator SinarioAStart()
	{
		m_sprTouchScreen.enabled = false;
		m_eSinario = eSinario.A;
		m_inSinarioAText = eIntroSinario.SINARIO1;
		m_LeftTexture.color = new Color(1f, 1f, 1f, 0f);
		// Loads set 0 and disables all three panels; each panel is enabled only when its fade
		// begins.
		UpdateUITexture(0);
		fTime_left = Time.time + 1f;
		fLeftAlpha = 0f;
		fLeftTime = 0f;
		fTime_Center = Time.time + 1f;
		fCenterAlpha = 0f;
		fCenterTime = 0f;
		fTime_Right = Time.time + 1f;
		fRightAlpha = 0f;
		fRightTime = 0f;
		m_bSinaroA = true;
		bSinarioMode = false;
		while (m_bSinaroA)
		{
			m_bSinarioA_NextStep = false;
			m_sprTouchScreen.enabled = false;
			m_LeftTexture.enabled = true;
			fTime_left = Time.time + 3f;
			// Round SINARIO1 captions with texts SINARIO1–3, round SINARIO2 has no captions, and
			// round SINARIO3 uses texts SINARIO4–6.
			switch (m_inSinarioAText)
			{
			case eIntroSinario.SINARIO1:
				m_uilabel_left.enabled = true;
				m_uilabel_left.color = new Color(0.32f, 0f, 0f, 0f);
				m_uilabel_left.text = m_DHIntroLoadText.GetList(eIntroSinario.SINARIO1).Replace("\\n", "\n");
				m_uilabel_left.transform.localPosition = new Vector3(4f, 125f, 0f);
				m_uilabel_left.width = 96;
				m_uilabel_left.height = 82;
				break;
			case eIntroSinario.SINARIO2:
				m_uilabel_left.enabled = false;
				break;
			case eIntroSinario.SINARIO3:
				m_uilabel_left.enabled = true;
				m_uilabel_left.color = new Color(0.32f, 0f, 0f, 0f);
				m_uilabel_left.text = m_DHIntroLoadText.GetList(eIntroSinario.SINARIO4).Replace("\\n", "\n");
				m_uilabel_left.transform.localPosition = new Vector3(-107f, -68f, 0f);
				m_uilabel_left.width = 118;
				m_uilabel_left.height = 116;
				break;
			}
			// Lerp clamps its parameter, so alpha reaches 1 after one second of accumulated
			// deltaTime and holds for the rest of the three seconds. m_bSkip stays set until the
			// prompt, so a tap during any of the three fades also ends the remaining fades of the
			// round.
			while (!m_bSkip && fTime_left - Time.time > 0f)
			{
				fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime);
				yield return new WaitForEndOfFrame();
				m_LeftTexture.color = new Color(1f, 1f, 1f, fLeftAlpha);
				m_uilabel_left.color = new Color(0.32f, 0f, 0f, fLeftAlpha);
			}
			fLeftAlpha = 1f;
			m_CenterTexture.enabled = true;
			fTime_Center = Time.time + 3f;
			switch (m_inSinarioAText)
			{
			case eIntroSinario.SINARIO1:
				m_uilabel_center.enabled = true;
				m_uilabel_center.color = new Color(0.32f, 0f, 0f, 0f);
				m_uilabel_center.text = m_DHIntroLoadText.GetList(eIntroSinario.SINARIO2).Replace("\\n", "\n");
				m_uilabel_center.transform.localPosition = new Vector3(-80f, -144f, 0f);
				m_uilabel_center.width = 180;
				m_uilabel_center.height = 82;
				break;
			case eIntroSinario.SINARIO2:
				m_uilabel_center.enabled = false;
				break;
			case eIntroSinario.SINARIO3:
				m_uilabel_center.enabled = true;
				m_uilabel_center.color = new Color(0.32f, 0f, 0f, 0f);
				m_uilabel_center.text = m_DHIntroLoadText.GetList(eIntroSinario.SINARIO5).Replace("\\n", "\n");
				m_uilabel_center.transform.localPosition = new Vector3(-98f, 172f, 0f);
				m_uilabel_center.width = 110;
				m_uilabel_center.height = 102;
				break;
			}
			while (!m_bSkip && fTime_Center - Time.time > 0f)
			{
				fCenterAlpha = Mathf.Lerp(0f, 1f, fCenterTime += Time.deltaTime);
				m_CenterTexture.color = new Color(1f, 1f, 1f, fCenterAlpha);
				m_uilabel_center.color = new Color(0.32f, 0f, 0f, fCenterAlpha);
				yield return new WaitForEndOfFrame();
			}
			fCenterAlpha = 1f;
			m_RightTexture.enabled = true;
			fTime_Right = Time.time + 3f;
			switch (m_inSinarioAText)
			{
			case eIntroSinario.SINARIO1:
				m_uilabel_right.enabled = true;
				m_uilabel_right.color = new Color(0.32f, 0f, 0f, 0f);
				m_uilabel_right.text = m_DHIntroLoadText.GetList(eIntroSinario.SINARIO3).Replace("\\n", "\n");
				// The caption set advances here, at the last panel, so the next round reads the
				// next set; this case keeps the label's scene position.
				m_inSinarioAText = eIntroSinario.SINARIO2;
				m_uilabel_right.width = 123;
				m_uilabel_right.height = 76;
				break;
			case eIntroSinario.SINARIO2:
				m_uilabel_right.enabled = false;
				m_inSinarioAText = eIntroSinario.SINARIO3;
				break;
			case eIntroSinario.SINARIO3:
				m_uilabel_right.enabled = true;
				m_uilabel_right.color = new Color(0.32f, 0f, 0f, 0f);
				m_uilabel_right.text = m_DHIntroLoadText.GetList(eIntroSinario.SINARIO6).Replace("\\n", "\n");
				m_uilabel_right.transform.localPosition = new Vector3(-88f, 170f, 0f);
				m_uilabel_right.width = 195;
				m_uilabel_right.height = 88;
				break;
			}
			while (!m_bSkip && fTime_Right - Time.time > 0f)
			{
				fRightAlpha = Mathf.Lerp(0f, 1f, fRightTime += Time.deltaTime);
				m_RightTexture.color = new Color(1f, 1f, 1f, fRightAlpha);
				m_uilabel_right.color = new Color(0.32f, 0f, 0f, fRightAlpha);
				yield return new WaitForEndOfFrame();
			}
			fRightAlpha = 1f;
			m_sprTouchScreen.enabled = true;
			m_bSinarioA_NextStep = true;
			// Waiting a frame and then clearing m_bSkip discards taps made during the fades, so
			// the prompt needs a fresh tap.
			yield return new WaitForEndOfFrame();
			bInOrder_SinarioB = false;
			m_uiTouchToScreen.enabled = true;
			m_bSkip = false;
			// The prompt's alpha rises 0→1 over one second, falls back over the next, and repeats,
			// with fRightTime reset at each turn. For example, at fRightTime 0.5 while rising,
			// alpha is 0.5.
			while (!m_bSkip)
			{
				m_uiTouchToScreen.color = new Color(1f, 1f, 1f, fRightAlpha);
				if (bInOrder_SinarioB)
				{
					fRightAlpha = Mathf.Lerp(1f, 0f, fRightTime += Time.deltaTime);
					if (fRightTime >= 1f)
					{
						fRightTime = 0f;
						bInOrder_SinarioB = false;
					}
				}
				else
				{
					fRightAlpha = Mathf.Lerp(0f, 1f, fRightTime += Time.deltaTime);
					if (fRightTime >= 1f)
					{
						fRightTime = 0f;
						bInOrder_SinarioB = true;
					}
				}
				yield return new WaitForEndOfFrame();
			}
			m_uiTouchToScreen.enabled = false;
			fTime_left = 0f;
			fLeftAlpha = 0f;
			fLeftTime = 0f;
			fTime_Center = 0f;
			fCenterAlpha = 0f;
			fCenterTime = 0f;
			fTime_Right = 0f;
			fRightAlpha = 0f;
			fRightTime = 0f;
			// The fade-out ignores m_bSkip and always runs its full second, taking all three
			// panels and captions from alpha 1 to 0 together.
			fRightAlpha = 1f;
			fTime_Right = Time.time + 1f;
			while (fTime_Right - Time.time > 0f)
			{
				fRightAlpha = Mathf.Lerp(1f, 0f, fRightTime += Time.deltaTime);
				m_LeftTexture.color = new Color(1f, 1f, 1f, fRightAlpha);
				m_CenterTexture.color = new Color(1f, 1f, 1f, fRightAlpha);
				m_RightTexture.color = new Color(1f, 1f, 1f, fRightAlpha);
				m_uilabel_left.color = new Color(0.32f, 0f, 0f, fRightAlpha);
				m_uilabel_center.color = new Color(0.32f, 0f, 0f, fRightAlpha);
				m_uilabel_right.color = new Color(0.32f, 0f, 0f, fRightAlpha);
				yield return new WaitForEndOfFrame();
			}
			// Clears any tap made during the fade-out so it does not skip the next round's fades.
			m_bSkip = false;
			fRightAlpha = 0f;
			fTime_Right = 0f;
			fRightTime = 0f;
			// Values 1 and 2 load the next panel sets; reaching 3 ends the loop and hands over to
			// stage B.
			nCutSinario++;
			if (nCutSinario < 3)
			{
				UpdateUITexture(nCutSinario);
			}
			else
			{
				m_bSinaroA = false;
			}
		}
		StartCoroutine("SinarioBStart");
	}

	/// <summary>
	/// Hides the stage A elements and switches m_eSinario to B before any waiting, so taps are
	/// routed to this stage.
	/// </summary>
	private IEnumerator SinarioBStart()
	{
		m_LeftTexture.color = new Color(1f, 1f, 1f, 0f);
		m_CenterTexture.color = new Color(1f, 1f, 1f, 0f);
		m_RightTexture.color = new Color(1f, 1f, 1f, 0f);
		m_uilabel_left.color = new Color(0.32f, 0f, 0f, 0f);
		m_uilabel_center.color = new Color(0.32f, 0f, 0f, 0f);
		m_uilabel_right.color = new Color(0.32f, 0f, 0f, 0f);
		m_uilabel_left.enabled = false;
		m_uilabel_center.enabled = false;
		m_uilabel_right.enabled = false;
		m_LeftTexture.enabled = false;
		m_CenterTexture.enabled = false;
		m_RightTexture.enabled = false;
		m_bSkip = false;
		m_eSinario = eSinario.B;
		m_uiCenterTxt.enabled = true;
		string strText = m_DHIntroLoadText.GetList(eIntroSinario.SARA_TALK).Replace("\\n", "\n");
		TotlaLength = strText.Length;
		m_uiCenterTxt.color = new Color(1f, 1f, 1f, 0f);
		// After a half-second pause the text fades in over up to three seconds; this loop ignores
		// taps.
		yield return new WaitForSeconds(0.5f);
		fLeftAlpha = 0f;
		fLeftTime = 0f;
		fTime_Right = Time.time + 3f;
		while (fTime_Right - Time.time > 0f)
		{
			m_uiCenterTxt.text = strText;
			fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime);
			m_uiCenterTxt.color = new Color(1f, 1f, 1f, fLeftAlpha);
			yield return new WaitForEndOfFrame();
		}
		m_uiTouchToScreen.enabled = true;
		m_bSinarioA_NextStep = true;
		bool bInOrder = false;
		// Exits on either m_bSkip (tap or OnSkip) or m_bSinarioA_NextStep being cleared (tap
		// only).
		while (!m_bSkip && m_bSinarioA_NextStep)
		{
			m_uiTouchToScreen.color = new Color(1f, 1f, 1f, fRightAlpha);
			if (bInOrder)
			{
				fRightAlpha = Mathf.Lerp(1f, 0f, fRightTime += Time.deltaTime);
				if (fRightTime >= 1f)
				{
					fRightTime = 0f;
					bInOrder = false;
				}
			}
			else
			{
				fRightAlpha = Mathf.Lerp(0f, 1f, fRightTime += Time.deltaTime);
				if (fRightTime >= 1f)
				{
					fRightTime = 0f;
					bInOrder = true;
				}
			}
			yield return new WaitForEndOfFrame();
		}
		m_bSkip = false;
		m_uiTouchToScreen.enabled = false;
		fRightTime = 0f;
		fRightAlpha = 1f;
		// Text alpha falls while image alpha rises, both at half speed, so each transition takes
		// two seconds; at one second elapsed both are 0.5. fTime_left serves as the image's Lerp
		// parameter and starts from the zero left by stage A and the tap handler.
		fTime_Right = Time.time + 4f;
		m_CenterTexture.enabled = true;
		m_CenterTexture.mainTexture = ntextureSinario[9];
		m_CenterTexture.color = new Color(1f, 1f, 1f, 0f);
		m_CenterTexture.width = 1280;
		m_CenterTexture.height = 720;
		while (!m_bSkip && fTime_Right - Time.time > 0f)
		{
			fRightAlpha = Mathf.Lerp(1f, 0f, fRightTime += Time.deltaTime * 0.5f);
			fLeftAlpha = Mathf.Lerp(0f, 1f, fTime_left += Time.deltaTime * 0.5f);
			m_uiCenterTxt.color = new Color(1f, 1f, 1f, fRightAlpha);
			m_CenterTexture.color = new Color(1f, 1f, 1f, fLeftAlpha);
			yield return new WaitForEndOfFrame();
		}
		m_uiCenterTxt.enabled = false;
		StartCoroutine("SinarioCStart");
	}

	private IEnumerator SinarioCStart()
	{
		// Forces the image fully visible, since a tap could have cut stage B's crossfade short.
		m_CenterTexture.color = new Color(1f, 1f, 1f, 1f);
		m_eSinario = eSinario.C;
		m_PubTalk.enabled = true;
		m_sprTouchScreen.enabled = false;
		// Slots 0–10 take enum values 7–17 with every "@" replaced by the stored player name, or
		// by an empty string when none is stored; slot 11 stays null.
		string[] strTalk = new string[12];
		string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		for (int i = 1; i < 12; i++)
		{
			strTalk[i - 1] = m_DHIntroLoadText.GetList((eIntroSinario)(6 + i)).Replace("\\n", "\n");
			strTalk[i - 1] = strTalk[i - 1].Replace("@", name);
		}
		nTextSinarioCount = 0;
		TotlaLength = strTalk[0].Length - 1;
		int nIndexNext = 0;
		bool bSinarioTalk = true;
		string strpPerson = null;
		bSinarioMode = true;
		while (bSinarioMode)
		{
			m_sprTouchScreen.enabled = false;
			// The speaker is read from the first 14 characters, so every line must be at least
			// that long or Substring throws ArgumentOutOfRangeException.
			strpPerson = strTalk[nIndexNext].Substring(0, 14);
			// Speaker names are matched in Korean, English and Russian; a line naming neither
			// speaker shows Sara's portrait.
			if (strpPerson.Contains("사라") || strpPerson.Contains("Sara") || strpPerson.Contains("Сара"))
			{
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = true;
				m_PubTalk.transform.localPosition = new Vector3(0f, -250f, 0f);
			}
			else if (strpPerson.Contains("전사") || strpPerson.Contains("Warr") || strpPerson.Contains("Воин"))
			{
				m_sprWarrior.enabled = true;
				m_sprSara.enabled = false;
				m_PubTalk.transform.localPosition = new Vector3(0f, -250f, 0f);
			}
			else
			{
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = true;
				m_PubTalk.transform.localPosition = new Vector3(0f, -250f, 0f);
			}
			m_sprWarrior.color = new Color(1f, 1f, 1f, 0f);
			m_sprSara.color = new Color(1f, 1f, 1f, 0f);
			m_PubTalk.text = strTalk[nIndexNext];
			bSinarioTalk = false;
			fLeftAlpha = 0f;
			fLeftTime = 0f;
			fTime_Right = Time.time + 5f;
			m_PubTalk.text = strTalk[nIndexNext];
			// Text and portrait fade in within one second and the line holds for up to five. The
			// portrait's colour is applied after the yield, so it trails the text by a frame.
			while (!m_bSkip && fTime_Right - Time.time > 0f)
			{
				fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime);
				m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha);
				yield return new WaitForEndOfFrame();
				if (m_sprWarrior.enabled)
				{
					m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
				else if (m_sprSara.enabled)
				{
					m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
			}
			fLeftAlpha = 1f;
			if (m_sprWarrior.enabled)
			{
				m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
			}
			else if (m_sprSara.enabled)
			{
				m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
			}
			// At 2.2× speed alpha reaches 0 after about 0.45 s (1 / 2.2), inside the half-second
			// window. A tap during fade-in is still set here, so it also skips this fade-out.
			fTime_Right = Time.time + 0.5f;
			fLeftTime = 0f;
			while (!m_bSkip && fTime_Right - Time.time > 0f)
			{
				fLeftAlpha = Mathf.Lerp(1f, 0f, fLeftTime += Time.deltaTime * 2.2f);
				m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha);
				yield return new WaitForEndOfFrame();
				if (m_sprWarrior.enabled)
				{
					m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
				else if (m_sprSara.enabled)
				{
					m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
				}
			}
			fLeftAlpha = 0f;
			if (m_sprWarrior.enabled)
			{
				m_sprWarrior.color = new Color(1f, 1f, 1f, fLeftAlpha);
			}
			else if (m_sprSara.enabled)
			{
				m_sprSara.color = new Color(1f, 1f, 1f, fLeftAlpha);
			}
			m_bSkip = false;
			bSinarioTalk = true;
			nTextSinarioCount = 0;
			nIndexNext++;
			// After the eleventh line the index lands on null slot 11, hence the null check below.
			// bSinarioMode is already false during the final 1.25 s gap, so a tap there already
			// leaves the scene.
			if (nIndexNext >= 11)
			{
				bSinarioMode = false;
				nIndexNext = 11;
			}
			if (strTalk[nIndexNext] != null)
			{
				TotlaLength = strTalk[nIndexNext].Length - 1;
			}
			else
			{
				TotlaLength = 0;
			}
			// Pause of 1.25 s between lines; a tap cuts it short.
			fTime_Right = Time.time + 1.25f;
			while (!m_bSkip && fTime_Right - Time.time > 0f)
			{
				yield return new WaitForEndOfFrame();
			}
		}
		m_bSkip = false;
		if (!bSinarioMode)
		{
			if (!m_bSkip && SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.KOREAN)
			{
				m_PubTalk.text = "\n화면을 터치해주세요";
			}
			else if (!m_bSkip && SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN)
			{
				m_PubTalk.text = "\nПожалуйста, коснитесь экрана";
			}
			else
			{
				m_PubTalk.text = "\nTouch to Screen";
			}
		}
		// The prompt fades in over about 0.45 s; from here on, a tap or OnSkip calls OnGotoTown
		// because bSinarioMode is false.
		fTime_Right = Time.time + 0.5f;
		fLeftTime = 0f;
		while (fTime_Right - Time.time > 0f)
		{
			fLeftAlpha = Mathf.Lerp(0f, 1f, fLeftTime += Time.deltaTime * 2.2f);
			m_PubTalk.color = new Color(1f, 1f, 1f, fLeftAlpha);
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Ping-pong fader, one call per frame: it applies the previous alpha to the sprite, then
	/// advances ft at double speed, flipping direction every half second. After 0.25 s rising, ft
	/// is 0.5 and alpha is 0.5.
	/// </summary>
	private void Fade(UISprite m_InSprite)
	{
		m_InSprite.alpha = fAlpha;
		if (bOrder)
		{
			fAlpha = Mathf.Lerp(1f, 0f, ft += Time.deltaTime * 2f);
			if (ft >= 1f)
			{
				ft = 0f;
				bOrder = false;
			}
		}
		else
		{
			fAlpha = Mathf.Lerp(0f, 1f, ft += Time.deltaTime * 2f);
			if (ft >= 1f)
			{
				ft = 0f;
				bOrder = true;
			}
		}
	}

	/// <summary>
	/// Round n maps to textures 3n..3n+2. Any other index leaves the textures unchanged but still
	/// hides and resizes the panels to 300×512.
	/// </summary>
	private void UpdateUITexture(int InSinarioIndex)
	{
		m_LeftTexture.enabled = false;
		m_CenterTexture.enabled = false;
		m_RightTexture.enabled = false;
		switch (InSinarioIndex)
		{
		case 0:
			m_LeftTexture.mainTexture = ntextureSinario[0];
			m_CenterTexture.mainTexture = ntextureSinario[1];
			m_RightTexture.mainTexture = ntextureSinario[2];
			break;
		case 1:
			m_LeftTexture.mainTexture = ntextureSinario[3];
			m_CenterTexture.mainTexture = ntextureSinario[4];
			m_RightTexture.mainTexture = ntextureSinario[5];
			break;
		case 2:
			m_LeftTexture.mainTexture = ntextureSinario[6];
			m_CenterTexture.mainTexture = ntextureSinario[7];
			m_RightTexture.mainTexture = ntextureSinario[8];
			break;
		}
		m_LeftTexture.width = 300;
		m_LeftTexture.height = 512;
		m_CenterTexture.width = 300;
		m_CenterTexture.height = 512;
		m_RightTexture.width = 300;
		m_RightTexture.height = 512;
	}

	/// <summary>
	/// A left-button release skips the current wait. Zeroing the deadlines ends timed loops at
	/// their next check, and the alphas are set to 1. In stage C, once the dialogue is over, it
	/// also leaves the scene.
	/// </summary>
	private void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			if (m_eSinario == eSinario.A)
			{
				m_bSkip = true;
				m_bSinarioA_NextStep = false;
				m_uiTouchToScreen.enabled = false;
				fTime_left = 0f;
				fLeftAlpha = 1f;
				fTime_Center = 0f;
				fCenterAlpha = 1f;
				fTime_Right = 0f;
				fRightAlpha = 1f;
				m_LeftTexture.enabled = true;
				m_CenterTexture.enabled = true;
				m_RightTexture.enabled = true;
			}
			else if (m_eSinario == eSinario.B)
			{
				m_bSkip = true;
				m_bSinarioA_NextStep = false;
				m_uiTouchToScreen.enabled = false;
				fTime_left = 0f;
				fLeftAlpha = 1f;
				fTime_Center = 0f;
				fCenterAlpha = 1f;
				fTime_Right = 0f;
				fRightAlpha = 1f;
				m_LeftTexture.enabled = true;
				m_CenterTexture.enabled = true;
				m_RightTexture.enabled = true;
			}
			if (m_eSinario == eSinario.C)
			{
				m_bSkip = true;
				m_bSinarioA_NextStep = false;
				m_uiTouchToScreen.enabled = false;
				fTime_left = 0f;
				fLeftAlpha = 1f;
				fTime_Center = 0f;
				fCenterAlpha = 1f;
				fTime_Right = 0f;
				fRightAlpha = 1f;
				m_LeftTexture.enabled = true;
				m_CenterTexture.enabled = true;
				m_RightTexture.enabled = true;
				if (!bSinarioMode)
				{
					OnGotoTown();
				}
			}
		}
	}

	/// <summary>
	/// Event-driven skip. Unlike a tap, it does not zero the deadlines or clear
	/// m_bSinarioA_NextStep, so stage B's prompt loop ends through m_bSkip alone.
	/// </summary>
	private void OnSkip()
	{
		if (m_eSinario == eSinario.A)
		{
			m_bSkip = true;
		}
		else if (m_eSinario == eSinario.B)
		{
			bInOrder_SinarioB = true;
			m_bSkip = true;
		}
		else if (m_eSinario == eSinario.C)
		{
			m_bSkip = true;
			if (!bSinarioMode)
			{
				OnGotoTown();
			}
		}
	}

	/// <summary>
	/// Records the intro as seen under "tutor_Intro", keeps the previous target scene name, sets
	/// "DHTown_" as the new target and loads "DHLoaderScene". That single-scene load destroys this
	/// object, which runs OnDestroy.
	/// </summary>
	private void OnGotoTown()
	{
		TPlayerPrefs.SetBool("tutor_Intro", true);
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = "DHTown_";
		Application.LoadLevel("DHLoaderScene");
	}

	/// <summary>
	/// Saves global data only on pause, while the stamina and mission timers receive the pause flag
	/// in both directions.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			SingltonBase<DHGlobal>.Instance.SaveDataAll();
		}
		DHStaminaTimer.OnPauseTimer(pauseStatus);
		DHMissionManager.OnMissionPauseTimer(pauseStatus);
	}

	/// <summary>
	/// Pauses both timers before the final save.
	/// </summary>
	private void OnApplicationQuit()
	{
		Debug.Log(" OnApplicationQuit ");
		DHStaminaTimer.OnPauseTimer(true);
		DHMissionManager.OnMissionPauseTimer(true);
		SingltonBase<DHGlobal>.Instance.SaveDataAll();
	}
}
