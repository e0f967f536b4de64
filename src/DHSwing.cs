using UnityEngine;

public class DHSwing : MonoBehaviour {

    public Transform m_TranSwing;
    /// <summary>
    /// Degrees turned around m_TranSwing's up axis on every frame, so the turning speed depends on
    /// the frame rate.
    /// </summary>
    public float    fangle;
    private Transform m_transform=null;
    private float fTime=0;

    void Start() 
    {
        m_transform = transform;
        fTime = Time.time + 0.5f;
    }

    void Update() 
    {
        if ((fTime - Time.time) > 0)
        {
            if (m_TranSwing != null)
                m_transform.RotateAround(m_TranSwing.transform.position, m_TranSwing.up, fangle);
        }
        else 
        if (m_TranSwing != null)
            m_transform.RotateAround(m_TranSwing.transform.position, m_TranSwing.up, fangle);
    }

    public void SetPostion(Transform InParent, Transform InVec,float InSpeed, eHAND Inhand)
    {
        m_TranSwing = InParent;
        fangle = InSpeed;
        // SetPostion can run before Start has cached the transform, so it is fetched here while
        // still null.
        if (m_transform == null)
            m_transform = transform;
        // Places the object one world unit above InVec (InVec at (2,0,5) gives (2,1,5)) and then
        // copies its rotation.
        m_transform.position = InVec.position+new Vector3(0,1,0);
        m_transform.rotation = InVec.rotation;
    }
}
