using UnityEngine;
using System.Collections;
using DungeonDLL;

/// <summary>
/// The handlers are invoked by name as animation key frame events, so their names must stay as they
/// are.
/// </summary>
public class DHTutorCameraAnim : MonoBehaviour 
{
    public GameObject m_Camera;

    /// <summary>
    /// 애니 키 프레임
    /// </summary>
    private void OnThunderSnd()
    {
        DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.SND_THUNDER);
        // Started by name. A second thunder during a flash runs two coroutines, and the earlier
        // one turns bloom off first.
        StartCoroutine("OnFXScreenFX");
    }

    /// <summary>
    /// FX - 잠시 깜빡 거리게 해준다
    /// </summary>
    /// <returns></returns>
    IEnumerator OnFXScreenFX()
    {
        // m_Camera must carry DHBloomSimple. Bloom waits two frames, holds strength 1.8 for 0.05 s
        // and 0.5 for 0.1 s, then turns off.
        m_Camera.GetComponent<DHBloomSimple>().enabled = true;
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        m_Camera.GetComponent<DHBloomSimple>().strength = 1.8f;
        yield return new WaitForSeconds(0.05f);
        m_Camera.GetComponent<DHBloomSimple>().strength = 0.5f;
        yield return new WaitForSeconds(0.05f);
        m_Camera.GetComponent<DHBloomSimple>().strength = 0.5f;
        yield return new WaitForSeconds(0.05f);
        m_Camera.GetComponent<DHBloomSimple>().enabled = false;
        yield break;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// FRMAE 
    /// </summary>
    private void OnNextFrame()
    {
        DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.CAMERA_FX_MOVE_END);
    }
}
