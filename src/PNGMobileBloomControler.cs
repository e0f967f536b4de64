/*
 * Plays a thunder flash in a coroutine. It raises a sound event with FX_THUNDER_SND through the
 * dungeon sound manager's handler, then briefly enables DHBloomSimple, raises its strength to 1.5
 * and back to 0.5, and disables it. OnEnable runs this only when m_bDirectStartThunter is set.
 * Otherwise it just sets the flag, so with the flag cleared the first enable is silent and later
 * ones play.
 */
using UnityEngine;
using System.Collections;

public class PNGMobileBloomControler : MonoBehaviour
{
    public delegate void eIDDelegate(GameObject go, eID IneID);
    public eIDDelegate OnEventSound;
    private void OnDestroy()
    {
        if(DHUIScene.DungeonManager != null)
            OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
    }
    
    public DHBloomSimple m_DHBloomSimple;
    public bool m_bDirectStartThunter = false;

    private void OnEnable()
    {
        if (m_bDirectStartThunter)
        {
            if (DHUIScene.DungeonManager != null && DHUIScene.DungeonManager.m_SoundManager != null)
            {
                // Subscribing only when the delegate is empty keeps repeated enables from adding
                // the handler twice.
                if (OnEventSound == null)
                    OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;

                PlayThunderSnd();
            }
            
        }
        else
        {
            m_bDirectStartThunter = true;
        }
    }

    private void Start()
    {

    }
    private void Update()
    {

    }

    public void PlayThunderSnd()
    {
        StartCoroutine("OnThunder");
    }

    private IEnumerator OnThunder()
    {

        if (DHUIScene.DungeonManager != null && DHUIScene.DungeonManager.m_SoundManager != null)
        {
            if (OnEventSound == null)
                OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        }

        if (OnEventSound != null)
            OnEventSound(gameObject, eID.FX_THUNDER_SND);

        yield return new WaitForSeconds(0.023f);
        m_DHBloomSimple.enabled = true;
        yield return new WaitForEndOfFrame();
        // The flash stays at 1.5 for 0.05 s, then at 0.5 for another 0.05 s, before the effect is
        // turned off.
        m_DHBloomSimple.strength = 1.5f;
        yield return new WaitForSeconds(0.05f);
        m_DHBloomSimple.strength = 0.5f;
        yield return new WaitForSeconds(0.05f);
        m_DHBloomSimple.enabled = false;


    }
}
