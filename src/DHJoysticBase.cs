using UnityEngine;

/// <summary>
/// Base of the on-screen joysticks (BWJoystics, DHJoystic). Start records where the moving part
/// (colliderObject) rests and calls InitOriginValues; Update calls PerformUPdate, which the
/// subclasses use to read the touches from UnityEngine.Input (OnDevice); OnDestroy calls OnExit.
/// UpdateDelta moves the stick: the offset of the finger from where it went down (screen pixels,
/// at most m_fRadius) becomes m_vmovingPartOffset and is sent as a JOYSTIC DHControl through
/// PNGUIEventManager (m_vdelta = offset / m_fRadius, m_fdelta = its length, m_press = finger down).
/// </summary>
public class DHJoysticBase : MonoBehaviour
{
	public GameObject colliderObject;
	public Camera m_colliderCamera;
	public float m_fRadius = 60f;

	protected bool m_bLatchFinger = false;
	protected int m_iLastfingerid = -1;
	protected DHTouch m_dhTouch = new DHTouch();

	protected Vector2 m_vMousePosition;
	protected Vector2 m_vMousedeltaPosition;

	protected Vector3 m_vMovingPartOrigin;
	protected Vector2 m_vmovingPartOffset;

	protected Vector3 m_vtouchOrigin;
	protected Vector2 m_vtouchOriginScreen;

	void Start()
	{
		if (m_colliderCamera == null)
			m_colliderCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		m_vMovingPartOrigin = colliderObject.transform.localPosition;
		InitOriginValues();
	}

	void Update()
	{
		PerformUPdate();
	}

	void OnDestroy()
	{
		OnExit();
	}

	protected virtual void InitOriginValues()
	{}

	protected virtual void OnExit()
	{}

	protected virtual void ResetJoystick()
	{}

	protected virtual bool isColliding(Vector2 tw)
	{
		return AABBContains(tw);
	}

	protected virtual void ProcessTouch(Vector2 tw)
	{}

	protected virtual void SetPosition(GameObject go, Vector3 vec)
	{
		go.transform.localPosition = vec;
	}

	protected virtual void PerformUPdate()
	{
		OnDevice();
	}

	protected virtual void OnDevice()
	{}

	protected virtual void OnTestForPC()
	{}

	/// <summary>
	/// Whether the screen point lies inside the moving part's collider (x and y only).
	/// </summary>
	protected bool AABBContains(Vector2 tw)
	{
		Vector3 world = m_colliderCamera.ScreenToWorldPoint(tw);
		Bounds bounds = colliderObject.GetComponent<Collider>().bounds;
		return Mathf.Abs(world.x - bounds.center.x) <= bounds.extents.x
			&& Mathf.Abs(world.y - bounds.center.y) <= bounds.extents.y;
	}

	protected void UpdateDelta(Touch touch)
	{
		SendDelta(touch.position, touch.phase);
	}

	protected void UpdateDelta(Vector3 position, DHTouch touch)
	{
		SendDelta(new Vector2(position.x, position.y), touch.phase);
	}

	void SendDelta(Vector2 position, TouchPhase phase)
	{
		bool bDown = phase == TouchPhase.Moved || phase == TouchPhase.Stationary;
		Vector2 offset = Vector2.zero;
		if (bDown)
		{
			offset = new Vector2(position.x - m_vtouchOriginScreen.x, position.y - m_vtouchOriginScreen.y);
			if (offset.magnitude > m_fRadius)
				offset = offset * (m_fRadius / offset.magnitude);
		}
		m_vmovingPartOffset = offset;

		DHControl e = new DHControl();
		e.m_EventType = eEventType.JOYSTIC;
		e.m_eID = eID.JOYSTIC;
		e.m_press = bDown || phase == TouchPhase.Began;
		e.m_vdelta = offset / m_fRadius;
		e.m_fdelta = e.m_vdelta.magnitude;
		e.m_touch = new DHTouch();
		e.m_touch.phase = phase;
		SingltonBase<PNGUIEventManager>.Instance.SendEvent(e);
	}
}
