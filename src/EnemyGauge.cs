using UnityEngine;

/// <summary>
/// An enemy's HP bar (prefab Enemy/enemygauge; the UISlider on it is driven by the enemy). It
/// follows the enemy it was given and shows the last hit's damage.
/// </summary>
public class EnemyGauge : MonoBehaviour
{
	// Nothing states the bar's height; it floats 2 units above the enemy's pivot plus the extra
	// height each enemy sets.
	private const float BASE_HEIGHT = 2f;

	public UILabel m_uiDamage;

	private Transform m_Target;
	private float m_fHeight = 0f;

	public void SetAddPosition(Transform InTarget)
	{
		m_Target = InTarget;
	}

	public void SetGaugehieght(float InHeight)
	{
		m_fHeight = InHeight;
	}

	/// <summary>
	/// Shows the hit as a whole number, yellow when critical.
	/// </summary>
	public void OnShowDemageToUI(float InDamage, bool InCritical)
	{
		if (m_uiDamage == null)
			return;
		m_uiDamage.text = string.Format("{0:F0}", InDamage);
		m_uiDamage.color = InCritical ? Color.yellow : Color.white;
	}

	void LateUpdate()
	{
		if (m_Target == null)
			return;
		transform.position = m_Target.position + Vector3.up * (BASE_HEIGHT + m_fHeight);
	}
}
