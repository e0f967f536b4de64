// Stand-in for NGUI: SpringPanel (springs a panel's local position towards a target, then disables itself).
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	protected virtual void Update()
	{
		float delta = RealTime.deltaTime;
		Vector3 after = SpringLerp(transform.localPosition, target, strength, delta);
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
	}

	// As NGUI's NGUIMath.SpringLerp: one lerp by 0.001*strength per elapsed millisecond.
	static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		if (deltaTime > 1f)
			deltaTime = 1f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		float step = Mathf.Clamp01(0.001f * strength);
		float t = 1f - Mathf.Pow(1f - step, ms);
		return Vector3.Lerp(from, to, t);
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null)
			sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}
