/*
 * Runs a dropped gold coin. After a 1.5 second start delay it settles the parent near the ground,
 * turns its collider on and tags itself "Item". A player entering or staying in the trigger then
 * gets one payout: an amount is picked, posted as "OnPlayerGoldCoin" and handed to a floating
 * GoldCoinUp label, and the coin is deactivated a frame later.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHGoldCoin : MonoBehaviour
{
    public GameObject objAnim;

    /// <summary>
    /// Set on the first payout and cleared only in OnStartCollider; a trigger exit does not reset
    /// it.
    /// </summary>
    private bool m_InbEnter = false;

    void Start()
    {
        StartCoroutine("OnStartCollider");
    }
    IEnumerator OnStartCollider()
    {
        m_InbEnter = false;
        animation.Play("coin");
        yield return new WaitForSeconds(0.8f);

        if (transform.parent.transform.position.y >= 1.0f)
        {
            // The coin's own x and z are used, not the parent's, so the parent is pulled under the
            // coin at y 0.2.
            Vector3 vec = transform.position;
            transform.parent.transform.position = new Vector3(vec.x, 0.2f, vec.z);

        }

        yield return new WaitForSeconds(0.7f);
        transform.GetComponent<BoxCollider>().enabled = true;
        gameObject.tag = "Item";
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            MoveScene(true);
        }
    }

    /// <summary>
    /// Only the player staying in the trigger counts; m_InbEnter keeps it to one
    /// payout.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            MoveScene(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            MoveScene(false);
        }
    }


    void MoveScene(bool InbEnter)
    {
        if (InbEnter)
        {
            if (m_InbEnter)
                return;

            m_InbEnter = InbEnter;
            StartCoroutine("OnGoldUp");
        }
        else
        {
        }
    }

    IEnumerator OnGoldUp()
    {
        SNDCoin();
        // Untagged first, so the coin no longer carries the "Item" tag during its last frame.
        gameObject.tag = "Untagged";
        GameObject m_GoldPoint = (GameObject) Instantiate(PNGResourceLoader.GetPrefab("FX/GoldCoinUp"), Vector3.zero, Quaternion.identity);
        m_GoldPoint.transform.parent = gameObject.transform.parent.transform.parent;
        m_GoldPoint.SetActive(true);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // The normal amount is 20..99; in EXPLORE_FOR_PET mode with a positive g_CrackOfDiamond
        // count it becomes 100..999 instead.
        int rnd = Random.Range(20, 100);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            if (SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond > 0)
            {
                rnd = Random.Range(100, 1000);
            }
        }

        DHNotificationCenter.instance.PostNotification("OnPlayerGoldCoin", rnd);
            m_GoldPoint.GetComponent<DHGoldCoinup>().SetAddPosition(transform, rnd);

        yield return new WaitForEndOfFrame();
        gameObject.SetActive(false);
    }

    void SNDCoin()
    {
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SND_SHOW_GOLD);
    }
}
