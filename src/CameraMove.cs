using UnityEngine;

/// <summary>
/// Orbits the "Player"-tagged object. A one-finger drag turns yaw x and pitch y, a two-finger pinch
/// changes field of view, and the scroll wheel changes orbit distance.
/// </summary>
public class CameraMove : MonoBehaviour
{

    public float distance = 1.5f;
    public Transform target;
    public int cameraSpeed = 5;
    public float xSpeed = 175.0f;
    public float ySpeed = 75.0f;
    public int yMinLimit = 10;
    public int yMaxLimit = 80;
    public float minDistance = 0.5f;
    public float maxDistance = 1.5f;

    /// <summary>
    /// These start equal to the Euler(14,183) set in Start, so the first Update does not jump. The
    /// roll of 3 is dropped on that frame.
    /// </summary>
    private float x = 183.0f;
    private float y = 14.0f;
    private Camera m_camera ;
	
	// 카메라 비율에 쓰임
    public float pinchSpeed;

	// 카메라 비율에 쓰임
    private float speed = 0.45f;

	// 카메라 비율에 쓰임
	// 현재 거리
    private float lastDist;
    private float curDist; 

    // Touch._ 사용하여 카메라 무빙
    private Touch touch;

    // 의도하는 카메라 제작 
    protected GameObject mainCamera;
    private Vector2 vecCurDist;

    /// <summary>
    /// Despite the names, these bound the field of view in degrees, from 35 to 60.
    /// </summary>
    float MINIMUM_DISTANCE = 35;
    float MAXIMUM_DISTANCE = 60.0f;

    void Start()
    {
        mainCamera = GameObject.Find("Main Camera");
        m_camera = mainCamera.GetComponent<Camera>();
        Vector3 new_position = new Vector3(515.0674f, 35.20631f,  528.7326f);
        mainCamera.transform.position = new_position;
        transform.rotation = Quaternion.Euler(14.0f, 183.0f, 3.0f);

    
        // Make the rigid body not change rotation
        if (rigidbody)
            rigidbody.freezeRotation = true;
    }
	
	void Update () {

        if (target == null)
        {
            // A Player-tagged object must exist whenever target is null, or .transform throws.
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }


        // 타겟이 있고 카메라가 있을경우 
        if (target && camera)
        {
			// 마우스 휠로 카메라 위치 조정
			distance += Input.GetAxis ("Mouse ScrollWheel") * distance;
			// The scroll step scales with the current distance: a wheel value of 0.1 at distance 1
			// adds 0.1. The result is clamped to 0.5–1.5.
			distance = Mathf.Clamp (distance, minDistance, maxDistance);

			// 터치시 각도 변화
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    touch = Input.GetTouch(0);
                    // A 10 px drag in one 1/60 s frame turns yaw by 10*175*0.2/60, about 5.8
                    // degrees. Yaw is never wrapped or clamped.
                    x += touch.deltaPosition.x * xSpeed * 0.2f * Time.deltaTime;
                    y -= touch.deltaPosition.y * ySpeed * 0.2f * Time.deltaTime;
                }
            }

			// 터치 수가 1보다 클경우 피치 조절
            if (Input.touchCount > 1)
            {
                
                if (Input.GetTouch (0).phase == TouchPhase.Moved || Input.GetTouch (1).phase == TouchPhase.Moved)
                {
                    // Store both touches.
                    Touch touchZero = Input.GetTouch (0);
                    Touch touchOne = Input.GetTouch (1);
                    vecCurDist = touchZero.position - touchOne.position;
                    // Find the position in the previous frame of each touch.
                    Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                    Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
                    
                    // Find the magnitude of the vector (the distance) between the touches in each frame.
                    float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                    // dist is the change in finger spread this frame. Pinching in is negative and
                    // widens the view.
                    float dist = vecCurDist.magnitude - prevTouchDeltaMag;
                    
                    if (dist < 0)
                    {
                          // Each pinch frame moves the field of view by a fixed 0.9 degrees,
                          // however far the fingers moved.
                          m_camera.fieldOfView =  Mathf.Clamp (m_camera.fieldOfView + 2 * speed, MINIMUM_DISTANCE, MAXIMUM_DISTANCE);
                          
                    }
                    
                    if (dist > 0)
                    {
                          m_camera.fieldOfView =  Mathf.Clamp (m_camera.fieldOfView - 2 * speed, MINIMUM_DISTANCE, MAXIMUM_DISTANCE);

                    }
                
                }
            }
            
            y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			// 그래프 계산 
			// 각도 값을 가진 벡터 생성
            Quaternion rotation = Quaternion.Euler(y, x, 0);
			// 벡터 생성시 필요한 위치값 
            Vector3 deltaPos = new Vector3(0.0f, 1, -distance);
			// position = 각도 * 거리(위치값)+ 타겟위치 
            Vector3 position = rotation * deltaPos + target.position;

            // Position eases toward the orbit point at 5*deltaTime per frame, while rotation snaps
            // at once.
            transform.position = Vector3.Lerp(transform.position, position, cameraSpeed * Time.deltaTime);
			
			//벡터를 보간함 원하는 목적지 * 시간
            transform.rotation = rotation;
        }
    }

    /// <summary>
    /// Wraps only one turn before clamping. With limits 10–80, -370 becomes -10 and then 10.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
