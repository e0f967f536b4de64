// Stand-in for NGUI: UIToggledObjects (shows its target object while the toggle on the same object is on,
// hides it while off; the target field, as NGUI's older single-object form).
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
	[SerializeField] GameObject target;

	void Awake()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		toggle.m_OnChange += Toggle;
	}

	void Toggle()
	{
		if (enabled && target != null)
			target.SetActive(GetComponent<UIToggle>().value);
	}
}
