/*
 * Same tracking as DHUIIndacater2, but with a fixed upward offset of 0.43 instead of a field, and
 * SetAddPosition also sets the UI camera's depth to 0.
 */
using UnityEngine;

public class DHUIIndecater : DHIndicaterBase
{
	public override void SetAddPosition(Transform InTarget)
	{
		this.worldCam = NGUITools.FindCameraForLayer(InTarget.gameObject.layer);
		this.guiCam = NGUITools.FindCameraForLayer(base.gameObject.layer);
		this.guiCam.depth = 0f;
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
		// Z is set to 0 so the marker sits on the UI plane.
		vector.z = 0f;
		this.m_Transform.position = vector + new Vector3(0f, 0.43f, 0f);
	}
	private void LateUpdate()
	{
		this.UpdateCame();
	}
}
