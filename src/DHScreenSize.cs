using UnityEngine;

public class DHScreenSize : MonoBehaviour {
	
	public GameObject m_MainCam;
	// Use this for initialization
	void Start () {
	
		float goalRate = 1280.0f / 720.0f;//목표 비율
		// Ratios narrower than 16:9 are fitted; wider screens are left alone.
		float nowRate = (float)Screen.width / (float)Screen.height; //현재 비율
		float scaleRate = nowRate / goalRate;

		if(scaleRate < 1){   
		    // For a 4:3 screen, scaleRate is 0.75, giving size 1.25 and a main camera shift of
		    // 0.25 along X.
		    camera.orthographicSize = 2.0f - scaleRate;
 
			float newOrthoSize = 1.0f - scaleRate;
			if (m_MainCam != null)
			{
				m_MainCam.transform.position = m_MainCam.transform.position + new Vector3(newOrthoSize, 0f, 0f);
				
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
