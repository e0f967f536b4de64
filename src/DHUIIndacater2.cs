/*
 * Keeps this UI marker above its target in LateUpdate, after objects have moved, by mapping the
 * target's position from its world camera through the viewport into the UI camera's world space.
 */
using UnityEngine;

public class DHUIIndacater2 : DHIndicaterBase
{
	/// <summary>
	/// Upward offset in UI world units, set per instance.
	/// </summary>
	public float m_fHeight = 0.45f;
	public override void SetAddPosition(Transform InTarget)
	{
		this.worldCam = NGUITools.FindCameraForLayer(InTarget.gameObject.layer);
		this.guiCam = NGUITools.FindCameraForLayer(base.gameObject.layer);
		this.m_Transform = base.transform;
		this.m_Transform.localScale = Vector3.one;
		this.m_Transform.localPosition = Vector3.zero;
	}
	protected override void UpdateCame()
	{
		if (this.m_target == null)
		{
			return;
		}
		Vector3 vector = this.guiCam.ViewportToWorldPoint(this.worldCam.WorldToViewportPoint(this.m_target.transform.position));
		vector.z = 0f;
		this.m_Transform.position = vector + new Vector3(0f, this.m_fHeight, 0f);
	}
	private void LateUpdate()
	{
		this.UpdateCame();
	}
}
