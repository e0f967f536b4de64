/*
 * Plays four named clips on this object's legacy Animation component in a fixed cycle, 3 seconds
 * each. The cycle repeats until the coroutine is stopped. m_animation must hold at least four
 * names, or indexing throws.
 */
using UnityEngine;
using System.Collections;

public class DHPetSingleAnimatoin : MonoBehaviour
{
    private Transform m_transform;

    public string[] m_animation;
    
    // Use this for initialization
    void Start()
    {
        m_transform = transform;
        StartCoroutine("AnimationPlay");
    }
    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator AnimationPlay()
    {
        // One cycle takes 12 seconds. Play switches clips without waiting for the previous clip to
        // end.
        while (true)
        {
            m_transform.animation.Play(m_animation[0]);
            yield return new WaitForSeconds(3);
            m_transform.animation.Play(m_animation[1]);
            yield return new WaitForSeconds(3);
            m_transform.animation.Play(m_animation[2]);
            yield return new WaitForSeconds(3);
            m_transform.animation.Play(m_animation[3]);

            yield return new WaitForSeconds(3);

        }
    }
}
