/*
 * Shows an in-game message in a title line, label and background that fade in, stay, then fade
 * out, after which the object deactivates itself. OnMessageToPlayer starts the coroutine by name,
 * and Fade is a separate per-call alpha step that uses the same fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHNotiToPlayerInGame : MonoBehaviour
{
	private bool bOrder;
	private float fAlpha;
	private float ft;
	public UILabel m_uiMessage;
	public UISprite m_TitleLine;
	public UISprite m_BG;
	private void Start()
	{
	}
	private void Update()
	{
	}
	public void OnMessageToPlayer(string msg)
	{
		base.StartCoroutine("IEMessageToPlayer", msg);
	}
	private IEnumerator IEMessageToPlayer(string msg)
	{
		// Each fade runs 0.5 s; ft grows by twice the frame time, so the lerp reaches its end at
		// about the moment the phase ends.
		float fTime = Time.time + 0.5f;
		this.fAlpha = 0f;
		this.m_uiMessage.text = msg;
		this.ft = 0f;
		while (fTime - Time.time > 0f)
		{
			this.m_TitleLine.color = new Color(1f, 1f, 1f, this.fAlpha);
			this.m_uiMessage.color = new Color(1f, 0.35f, 0f, this.fAlpha);
			this.m_BG.color = new Color(1f, 1f, 1f, this.fAlpha);
			this.fAlpha = Mathf.Lerp(0f, 1f, this.ft += Time.deltaTime * 2f);
			if (this.ft >= 1f)
			{
				this.ft = 0f;
				this.bOrder = true;
			}
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(1f);
		fTime = Time.time + 0.5f;
		this.fAlpha = 1f;
		this.ft = 0f;
		while (fTime - Time.time > 0f)
		{
			this.m_uiMessage.color = new Color(1f, 0.35f, 0f, this.fAlpha);
			this.m_TitleLine.color = new Color(1f, 1f, 1f, this.fAlpha);
			this.m_BG.color = new Color(1f, 1f, 1f, this.fAlpha);
			this.fAlpha = Mathf.Lerp(1f, 0f, this.ft += Time.deltaTime * 2f);
			if (this.ft >= 1f)
			{
				this.ft = 0f;
				this.bOrder = true;
			}
			yield return new WaitForEndOfFrame();
		}
		// Deactivated here, so the object must be active again before another message can start
		// its coroutine.
		base.gameObject.SetActive(false);
	}
	protected void Fade(UILabel m_uiLabel)
	{
		m_uiLabel.alpha = this.fAlpha;
		this.ft = 0f;
		if (this.bOrder)
		{
			this.fAlpha = Mathf.Lerp(1f, 0f, this.ft += Time.deltaTime * 2f);
			if (this.ft >= 1f)
			{
				this.ft = 0f;
				this.bOrder = false;
				return;
			}
		}
		else
		{
			this.fAlpha = Mathf.Lerp(0f, 1f, this.ft += Time.deltaTime * 2f);
			if (this.ft >= 1f)
			{
				this.ft = 0f;
				this.bOrder = true;
			}
		}
	}
}
