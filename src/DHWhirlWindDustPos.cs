using UnityEngine;

/// <summary>
/// Whirlwind dust effect. While the whirlwind runs (SetStart until SetEnd) the dust stays at the
/// ground height it had when the spin started, however its parent moves up and down.
/// </summary>
public class DHWhirlWindDustPos : MonoBehaviour
{
	private bool m_bWorking = false;
	private float m_fGroundY = 0f;

	public void SetStart()
	{
		m_bWorking = true;
		m_fGroundY = transform.position.y;
	}

	public void SetEnd()
	{
		m_bWorking = false;
	}

	void LateUpdate()
	{
		if (!m_bWorking)
			return;
		Vector3 pos = transform.position;
		transform.position = new Vector3(pos.x, m_fGroundY, pos.z);
	}
}
