/*
 * Floats a "+Gold" amount label upward from a coin's screen spot. Start reads target, so
 * SetAddPosition (or an inspector value) must supply it before the first frame. LateUpdate then
 * raises the label every frame.
 */
using UnityEngine;

public class DHGoldCoinup : MonoBehaviour
{
    public Transform target;
    public Vector3 m_targetPosition;
    private Vector3 mPos;

    public UILabel m_GoldPoint;
    private Transform mTrans;
    private Camera worldCam;
    private Camera guiCam;
    private Vector3 pos;

    private float fHight = 0.5f;

    void Start()
    {
        m_targetPosition = Vector3.zero;
        worldCam = NGUITools.FindCameraForLayer(target.gameObject.layer);
        guiCam = NGUITools.FindCameraForLayer(gameObject.layer);

        mTrans = transform;
    }

    void Update()
    {
    }

    public void SetAddPosition(Transform InGoldCoinPosition, int InPoint)
    {
        target = InGoldCoinPosition;
        m_targetPosition = InGoldCoinPosition.position;
        worldCam = NGUITools.FindCameraForLayer(target.gameObject.layer);
        guiCam = NGUITools.FindCameraForLayer(gameObject.layer);

        mTrans = transform;
        mTrans.parent = guiCam.transform;
        mTrans.localScale = Vector3.one;
        mTrans.localPosition = Vector3.zero;
        m_GoldPoint.text = "+Gold" + InPoint.ToString();

        // Projected once, from the world camera to the viewport and then to a point under the GUI
        // camera, so the label does not follow the coin afterwards.
        pos = guiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(target.position));
    }

    void LateUpdate()
    {
        if (mTrans == null)
        {
            return;
        }

        pos.z = 0f;
        // The rise is per frame, not per second: starting from 0.5, the offset reaches 2.0 after
        // 100 frames.
        fHight += 0.015f;
        mTrans.position = pos + new Vector3(0f, fHight, 0f);
    }
}
