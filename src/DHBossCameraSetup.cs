/*
 * Shows or hides a camera animation object, which starts hidden, and reports whether it is active.
 */
using UnityEngine;

public class DHBossCameraSetup : MonoBehaviour 
{

	public GameObject m_CameAnim;
	// Use this for initialization
	void Start () 
	{
		m_CameAnim.SetActive(false);
	}
	
	public void SetOnOff(bool Inbloon)
	{
		m_CameAnim.SetActive(Inbloon);
	}

	public bool GetMonsterCam()
	{
		return m_CameAnim.activeInHierarchy;
	}
	
}
