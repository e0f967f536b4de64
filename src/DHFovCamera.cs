/*
 * Runs a chase camera that follows the object tagged "Player" from behind and above. Start places
 * the camera once. FixedUpdate then recomputes the offset point each physics step, smooths its
 * height and depth in the target's local space, aims at the target plus any shake offset and eases
 * the field of view. The shake methods and LockSideDash change the same state through string-named
 * coroutines, so a new call can stop the one already running. ForceUpdate and MoveToCamera let
 * other code move the camera outside the physics step.
 */
using UnityEngine;
using System.Collections;

public class DHFovCamera : MonoBehaviour {
	
	/// <summary>
	/// Only read by OnGUI, which returns whether or not it is set.
	/// </summary>
	public bool m_SwitchCamera = false;
	public float m_SpringPositionTarget;
	public float m_SpringPostionStart;
	public Animation m_FinishAnimation;
	public Camera m_FinishCamera;
	
	
	//추적될 타겟 카메라
	private Transform m_TargetObject = null;
	
	//현재 타겟의 정보를 받아서 흔들기 위한 벡터
	private Vector3 m_TargetAddPosition;
	
	//이전 카메라 위치
	private Vector3	m_PrevPos = Vector3.zero;
	
	//이전 Z OFFSET
	private float m_PrevZOffset = 0.0f;
	
	//이전 FOV 값
	private float m_PrevFOV;
	
	//비비탄의 최대 스피드
	private float m_BoostMaxSpeed;
	
	// 카메라 
	private Camera m_Camera;
	
	[HideInInspector]
	public bool m_OnDragon = false;
	
	// enemy를 따라가는 speed
	public float m_DefaultMaxSpeed = 150.0f;
	public float m_BoostMaxSpeedRatio = 0.3f;
	
	// 카메라 offset
	public float m_OffsetHorizonDefault = 3.7f;
	public float m_OffsetHorizonMax = 4.0f;
	// Add Value
	public float m_OffsetHorizonBoost = 7.0f;
	
	// 카메라 offset 수직
	public float m_OffsetHeightDefault = 0.9f;
	public float m_OffsetHeightMax = 1.3f;
	// Add Value
	public float m_OffsetHeightBoost = 1.1f;
	
	// 카메라 FOV
	public float m_FOVDefault = 60.0f;
	public float m_FOVMax = 70.0f;
	// Add Value
	public float m_FOVBoost = 70.0f;

#region follow camera parameter
	// follow ratio X (side)
	public float m_RatioFollowNormalX = 0.05f;
	/// <summary>
	/// Current Y follow ratio; starts at m_RatioFollowNormalY in Start and eases back toward it
	/// each step.
	/// </summary>
	private float m_CurrentFollowY;
	public float m_RatioFollowNormalY = 0.1f;
	public float m_RatioFollowNormalZ = 1.0f;
	public float m_RatioFollowDriftX = 0.13f;
	public float m_RatioFollowDriftY = 0.1f;
	public float m_RatioFollowDriftZ = 1.0f;
	public float m_RatioFollowFlyX = 0.10f;
	public float m_RatioFollowFlyY = 0.5f;
	public float m_RatioFollowFlyZ = 1.0f;
#endregion follow camera parameter

	public float m_RatioZOffset = 1.5f;
	
	// 드래곤 탑승 시 카메라 값
	public float m_OffsetHorizonDragon = 7.0f;
	public float m_OffsetHeightDragon = 1.1f;
	public float m_FOVDragon = 70.0f;
	
	// follow로 대략 3 frame 이동 거리 / 100
	
	public float m_SpringK = 2000.0f;
	public float m_DampingK = 7.0f;
	public float m_SpringVelocity = 250.0f;
	
	//타입 벡터를 타겟으로한다.
	private Vector3 m_CurrentUp = Vector3.up;
	
	public float m_MaxShakeTime = 2.5f;
	/// <summary>
	/// Shake direction scaled by strength; CoroutineShake copies it into m_TargetAddPosition.
	/// </summary>
	private Vector3 m_RandomOffset = Vector3.zero;
	
	private bool m_IsReverseCamera = false;
	
	// 카메라가 업데이트되는지 체크.
	[HideInInspector]
	public bool m_IsUpdate = true;
	
#region LockSideDash API
	/// <summary>
	/// Starts the lock by name so UnlockSideDash can stop it; a second call does not stop the
	/// first, so whichever coroutine finishes first clears the lock.
	/// </summary>
	public void LockSideDash(float InDuration)
	{
		StartCoroutine("CoroutineLockSideDash", InDuration);
	}
	public void UnlockSideDash()
	{
		StopCoroutine("CoroutineLockSideDash");
		m_LockSideDash = false;
	}
	
	IEnumerator CoroutineLockSideDash(float InDuration)
	{
		m_LockSideDash = true;
		yield return new WaitForSeconds(InDuration);
		m_LockSideDash = false;
		yield return 0;
	}
	
	/// <summary>
	/// Held at 1 while side dash is locked, otherwise eased toward m_RatioFollowNormalX at about 5
	/// per second.
	/// </summary>
	float m_RatioFollowXCurrent = 0.0f;
	bool m_LockSideDash = false;
	
#endregion
	
	/// <summary>
	/// Ignored while the component is disabled; only BOSSBATTLE_TO_UI is handled, as a strength-5
	/// shake after 0.25 s with a zero direction, which stays zero after normalizing.
	/// </summary>
	void ProcessVehicleEvent(eID InEvent)
	{
		if(!enabled)
			return;
		
		switch(InEvent)
		{
			case eID.BOSSBATTLE_TO_UI:
				StartCoroutine(CoroutineDelayedShake(5.0f, 0.25f, Vector3.zero));
			break;
		}
	}
	
	void Awake()
	{
	}
	
	void Start ()
	{
		m_TargetObject = GameObject.FindGameObjectWithTag("Player").transform;
		
		//--------------------------------------------
		//초기 카메라의 뷰 위치를 세팅한다.
		//--------------------------------------------
		Vector3	InitPosOffset = m_OffsetHorizonDefault * -m_TargetObject.forward + m_OffsetHeightDefault * m_TargetObject.up;
		// The cross product of the target's right axis and the offset direction is perpendicular
		// to both, so it is used as the up vector for the first LookAt.
		Vector3 InitUpVel	  = Vector3.Cross (m_TargetObject.right, InitPosOffset.normalized);
		
		transform.position	  = m_TargetObject.position + InitPosOffset;
		transform.LookAt(m_TargetObject.position, InitUpVel);	
		
		//이전위치 초기화.
		m_PrevPos = transform.position;
		// Seeds the previous local depth with the default back offset, so the first depth blend in
		// FixedUpdate starts near the real camera depth.
		m_PrevZOffset = -m_OffsetHorizonDefault;
		
		m_Camera = GetComponent<Camera>();
		
		m_PrevFOV = m_FOVDefault;
		
		m_TargetAddPosition = Vector3.zero;
				
		if(m_TargetObject == null)
		{
			Debug.LogError("Assign camera target.", gameObject);
		}
		
		// With defaults this is 150 + 150 × 0.3 = 195.
		m_BoostMaxSpeed = m_DefaultMaxSpeed + (m_DefaultMaxSpeed * m_BoostMaxSpeedRatio);
		
		//Type Setting = Up.
		m_CurrentUp = Vector3.up;
		m_CurrentFollowY = m_RatioFollowNormalY;
	}
	
	void OnEnable()
	{
	}
	
	void OnGUI()
	{
		if(m_SwitchCamera == false)
			return;
	}
	

#region Update Camera position
	void FixedUpdate()
	{
		//자동 카메라 업데이트 플래그가 true이면 자동 카메라 함수 호출.
		if(!m_IsUpdate)
			return;
		
		if(m_TargetObject == null)
		{
			m_TargetObject = GameObject.FindGameObjectWithTag("Player").transform;
		}
		
		if(m_TargetObject == null)
		{
			Debug.LogError("Assign camera target.", gameObject);
		}
			
		//--------------------------------------------------------------
		// Get Offset Object
		//--------------------------------------------------------------
		float fOffsetVertical = Mathf.Lerp(m_OffsetHeightDefault, m_OffsetHeightMax, 100f / m_DefaultMaxSpeed);
		float fOffsetHorizon = Mathf.Lerp(m_OffsetHorizonDefault, m_OffsetHorizonMax, 100f / m_DefaultMaxSpeed);
		
		// In reverse mode the camera sits in front of the target instead of behind it.
		Vector3 relativeOffset 	= ((m_IsReverseCamera == false) ? (-fOffsetHorizon  * m_TargetObject.forward) : (fOffsetHorizon * m_TargetObject.forward)) + (fOffsetVertical * m_TargetObject.up);		
		Vector3 vecObjectOffset = relativeOffset + m_TargetObject.position;
		
		//--------------------------------------------------------------
		//기초 계산.
		//--------------------------------------------------------------
		Vector3 vecTarPos  = vecObjectOffset;
		
		// The new offset point and the last camera position are both taken into target local
		// space, so smoothing acts along the target's own axes.
		Vector3 PlayerLocalPos = m_TargetObject.transform.InverseTransformPoint( vecTarPos );
		
		// Y top drag
		Vector3 PlayerLocalPosPre = m_TargetObject.transform.InverseTransformPoint(m_PrevPos);
		
		Vector3 vecTarget;
		
		if(m_LockSideDash)
		{
			m_RatioFollowXCurrent = 1.0f;
		}
		else
		{
			// 좌우로 살짝씩 떨리는 현상 방지.
			m_RatioFollowXCurrent = Mathf.Lerp(m_RatioFollowXCurrent, m_RatioFollowNormalX, Time.fixedDeltaTime * 5.0f);
		}
		
		//------------------
		// Y 축 방향으로 높이 변화.
		//------------------
		m_CurrentFollowY = Mathf.Lerp(m_CurrentFollowY, m_RatioFollowNormalY, Time.fixedDeltaTime);
		
		// With t = 1 the side axis takes the new value directly.
		PlayerLocalPos.x = Mathf.Lerp(PlayerLocalPosPre.x, PlayerLocalPos.x, 1.0f);
		// Height moves only a fraction m_CurrentFollowY of the way each step, so the camera lags
		// on vertical motion; at 0.1 it covers a tenth of the gap per step.
		PlayerLocalPos.y = Mathf.Lerp(PlayerLocalPosPre.y, PlayerLocalPos.y, m_CurrentFollowY);
		PlayerLocalPos.z = Mathf.Lerp(PlayerLocalPosPre.z, PlayerLocalPos.z, m_RatioFollowNormalZ);
		
		// Depth is then blended from the depth stored last step at fixedDeltaTime × 1.5; with a
		// 0.02 s step that is 3% of the gap per step.
		PlayerLocalPos.z = Mathf.Lerp( m_PrevZOffset, PlayerLocalPos.z, Time.fixedDeltaTime * 1.5f);
		vecTarget = m_TargetObject.transform.TransformPoint( PlayerLocalPos );
		
		// With interpolation off, for example through ForceUpdate(false), the camera snaps to the
		// exact offset point.
		transform.position = (m_UpdateInterpolate) ? vecTarget : vecObjectOffset;
		
		//-----------------
		//upVector를 처리 해야 함.
		//-----------------
		m_CurrentUp = Vector3.Slerp (m_CurrentUp, Vector3.up, Time.fixedDeltaTime);
			
		// Shake adds to the aim point, not to the camera position, so shaking turns the view
		// without moving the camera.
		transform.LookAt(m_TargetObject.position + m_TargetAddPosition, m_CurrentUp);
		
		//--------------------
		// 이전 위치 저장.
		//--------------------
		m_PrevPos = transform.position;
		// Stores the smoothed local depth, not the raw one, so the depth easing carries on across
		// steps.
		m_PrevZOffset = PlayerLocalPos.z;
		
		//---------------------------
		// FOV 카메라 조정.
		
		if(m_Camera != null)
		{
			float fFOV;
			
			if(m_OnDragon)
			{
				fFOV = m_FOVDragon;
			}
			else
			{
				// With defaults this is 60 + 10 × 0.667 ≈ 66.7 degrees; riding the dragon uses
				// m_FOVDragon instead.
				fFOV = Mathf.Lerp(m_FOVDefault, m_FOVMax, 100.0f / m_DefaultMaxSpeed);
			}
			
			// Eases the field of view toward the goal by fixedDeltaTime of the gap per step.
			m_Camera.fieldOfView = Mathf.Lerp(m_PrevFOV, fFOV, Time.fixedDeltaTime * 1.0f);
			m_PrevFOV = m_Camera.fieldOfView;
		}
	}
#endregion Update Camera position
	
#region Shake Camera
	/// <summary>
	/// Picks each axis of the direction separately in its min–max range, then follows the
	/// fixed-direction overload.
	/// </summary>
	public void Shake(float InStrength, Vector3 InRandomOffsetMin, Vector3 InRandomOffsetMax)
	{
		Vector3 RandomOffset = new Vector3();
		
		RandomOffset.x = Random.Range(InRandomOffsetMin.x, InRandomOffsetMax.x);
		RandomOffset.y = Random.Range(InRandomOffsetMin.y, InRandomOffsetMax.y);
		RandomOffset.z = Random.Range(InRandomOffsetMin.z, InRandomOffsetMax.z);
		
		Shake(InStrength, RandomOffset);
	}
	
	public void Shake(float InStrength, Vector3 InRandomOffset)
	{
		// The shake is skipped while the GameObject is inactive.
		if(gameObject.active == false)
			return;
		
		m_RandomOffset = InRandomOffset;
		m_RandomOffset = m_RandomOffset.normalized;
		// Only the direction is kept from the input; its length becomes strength / 25, so strength
		// 5 gives a 0.2-unit offset.
		m_RandomOffset *= (InStrength / 25.0f);
		
		// Stopping by name first means a new shake restarts the timer rather than running beside
		// the old one.
		StopCoroutine("CoroutineShake");
		StartCoroutine("CoroutineShake", InStrength);
	}
	
	/// <summary>
	/// Cur Random Vector, Delay, Camera Update Delay
	/// </summary>
	public IEnumerator CoroutineDelayedShake(float InStrength, float InDelay, Vector3 InRandomOffset)
	{
		yield return new WaitForSeconds(InDelay);
		
		Shake(InStrength, InRandomOffset);
		yield return null;
	}
	
	public void Shake(float InStrength)
	{
		// Vertical spread is a quarter of the side spread, so random shakes lean horizontal.
		m_RandomOffset.x = Random.Range(-1.0f, 1.0f);
		m_RandomOffset.y = Random.Range(-0.25f, 0.25f);
		m_RandomOffset.z = Random.Range(-1.0f, 1.0f);
		
		// Normalize 후에 연산 시 사용할 상수 에셋'츠에 적용시키려면 정규화하고 계산해서는 안됨. 따라서 m_RandomOffset만으로 연산.
		m_RandomOffset = m_RandomOffset.normalized;
		m_RandomOffset *= (InStrength / 25.0f);
		
		StopCoroutine("CoroutineShake");
		StartCoroutine("CoroutineShake", InStrength);
	}
	
	// 카메라 흔들기. m_MaxShakeTime 동안 타겟 위치에 오프셋을 더함.
	IEnumerator CoroutineShake(float InStrength)
	{
		float AccumTime = 0.0f;
		float DelTime = 0.02f;
		
		// Holds one fixed offset for m_MaxShakeTime, in 0.02 s waits; with 2.5 s that is about 125
		// waits, after which the aim offset returns to zero.
		while(AccumTime <= m_MaxShakeTime)
		{
			m_TargetAddPosition = m_RandomOffset;
			
			AccumTime += DelTime;
			yield return new WaitForSeconds(DelTime);
		}
		
		m_TargetAddPosition = Vector3.zero;
		yield return 0;
	}
	
	// FixedUpdate에 불러옴.
	public void ForceUpdate(bool IsInterpolate = true)
	{
		// 기존 플래그 저장.
		bool PrevIsInterpolate = m_UpdateInterpolate;
		
		// 전달 된 Interpolate 플래그를 셋 함.
		m_UpdateInterpolate = IsInterpolate;
		
		// Update.
		FixedUpdate();
		
		// 기존 플래그 전환.
		m_UpdateInterpolate = PrevIsInterpolate;
	}
	
	// Interpolate Update
	// Follow target Interpolate.
	// Interpolate 업데이트에 대한 on/off 체크.
	// 보스캠용으로 추가하였음.
	public bool m_UpdateInterpolate = true;
	
	public void MoveToCamera(Vector3 InPos)
	{
		// Also resets the previous position, so the next step smooths from the new spot instead of
		// dragging back from the old one.
		m_PrevPos = InPos;
		transform.position = InPos;
	}

	// 씬:Intro 인트로(요약)_v2에서 사용하는 카메라 활성/비활성. 
	public void ActiveFinishCamera()
	{
		// Turns this camera off, plays the finish animation and switches rendering to
		// m_FinishCamera.
		camera.enabled = false;
		
		m_FinishAnimation.enabled = true;
		m_FinishAnimation.Play();
		
		m_FinishCamera.enabled = true;
	}
#endregion Shake Camera
}
