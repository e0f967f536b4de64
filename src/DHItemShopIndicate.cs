/*
 * Shows a marker over the item shop when any free reward delay has run out, and moves it onto the
 * target every frame. SetAddPosition finds the cameras that draw the target's layer and this
 * object's layer. LateUpdate then calls UpdateCame, which offsets the marker by m_fHeight.
 */
using UnityEngine;

public class DHItemShopIndicate : DHIndicaterBase 
{
	public UISprite 		m_UIMenuItem;
	public UISprite 		m_uiItemShopOnPerson;
	public float			m_fHeight = 0.45f;
	
	protected override void Initialize ()
	{		
		// A missing key reads as 0, so on a fresh save the marker shows. It is hidden only when
		// all three delays are positive.
		if(TPlayerPrefs.GetInt("Free_Key_DelayTime", 0) <= 0 || TPlayerPrefs.GetInt("Free_Gold_DelayTime", 0) <= 0 || TPlayerPrefs.GetInt("Free_Gem_DelayTime", 0) <= 0)
		{
			m_uiItemShopOnPerson.enabled = true;
			m_UIMenuItem.enabled  = true;
		}
		else
		{
			m_uiItemShopOnPerson.enabled = false;
			m_UIMenuItem.enabled  = false;
		}
	}
	
	public override void SetAddPosition(Transform InTarget)
	{
		worldCam = NGUITools.FindCameraForLayer(InTarget.gameObject.layer);
		guiCam = NGUITools.FindCameraForLayer(this.gameObject.layer);
		
		m_Transform = this.transform;			
		m_Transform.localScale = Vector3.one;
		m_Transform.localPosition = Vector3.zero;
	}
	
	protected override void UpdateCame()
	{
		if(m_target == null) return;
		Vector3 pos = guiCam.ViewportToWorldPoint( worldCam.WorldToViewportPoint(  m_target.transform.position));
		pos.z = 0;
		m_Transform.position = pos + new Vector3(0, m_fHeight, 0);
	}
	
	/// <summary>
	/// Runs after every Update, so the marker follows where the target has already moved this
	/// frame.
	/// </summary>
	void LateUpdate()
	{
		UpdateCame();
	}
}
