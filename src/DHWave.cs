/*
 * Animates a wave effect. On Start it shows the renderer and grows the object's uniform scale from
 * 1 toward a size chosen by m_eid over a short window. It then snaps the scale to zero and hides
 * the renderer.
 */
using UnityEngine;
using System.Collections;

public class DHWave : MonoBehaviour {

    public eID m_eid;

    private Transform m_transoform;

    // Use this for initialization
    void Start()
    {
        m_transoform = transform;
        StartCoroutine("OnIEStartHalfHeat");
    }

    private IEnumerator OnIEStartHalfHeat()
    {
        m_transoform.localScale = Vector3.zero;
        float ft = 0.0f;
        float fLerpScale = 0.0f;
        float fTime = Time.time + 1.0f;
        transform.renderer.enabled = true;

        float fMaxScale = 2.5f;
        float fAddMulti = 1f;
        // Every branch overrides the defaults above. HALF_HEAT_WAVE runs 0.25 s at rate 4, so t
        // reaches 1 as time runs out and the scale tops out at 3.5. HEAT_WAVE_TREMOR reaches 8 in
        // 0.5 s.
        switch (m_eid)
        {
            case eID.HEAT_WAVE_TREMOR:
                fMaxScale = 8f;
                fTime = Time.time + 0.5f;
                fAddMulti = 2f;
                break;
            case eID.HALF_HEAT_WAVE:
                fMaxScale = 3.5f;
                fTime = Time.time + 0.25f;
                fAddMulti = 4f;
                break;
            default:
                fMaxScale = 5f;
                fTime = Time.time + 0.5f;
                fAddMulti = 2f;
                break;
        }


        while (fTime - Time.time > 0f)
        {
            // Lerp clamps t at 1, so a slow frame cannot push the scale past fMaxScale.
            fLerpScale = Mathf.Lerp(1f, fMaxScale, ft += Time.deltaTime * fAddMulti);
            m_transoform.localScale = new Vector3(fLerpScale, fLerpScale, fLerpScale);
            yield return new WaitForEndOfFrame();
        }
        m_transoform.localScale = Vector3.zero;
        transform.renderer.enabled = false;
    }
    
}
