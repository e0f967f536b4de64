/*
 * Makes a barrel breakable: a collider tagged "sword" entering its trigger posts the broken-box
 * sound and starts the break coroutine. That coroutine swaps in a debris effect, may drop a coin
 * and then destroys the barrel. Leaving the trigger does nothing.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHBrockenBarrel : DHOpenBoxBase
{
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "sword")
        {
            MoveScene(true);
        }
    }

    void OnTriggerStay(Collider other)
    {
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "sword")
        {
            MoveScene(false);
        }
    }

    public override void MoveScene(bool InbEnter)
    {
        if (InbEnter)
        {
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SND_BROKEN_BOX);
            // The coroutine is started by name, so renaming OnBreakBarrel breaks this call without
            // a compile error.
            StartCoroutine("OnBreakBarrel");
        }

        else
        {
        }
    }


    IEnumerator OnBreakBarrel()
    {
        GameObject m_borkenjug = (GameObject) Instantiate(PNGResourceLoader.GetPrefab("FX/broken_barrel"), Vector3.zero, Quaternion.identity);
        m_borkenjug.transform.parent = transform.parent;
        m_borkenjug.transform.position = transform.position;
        transform.GetComponent<BoxCollider>().enabled = false;
        m_borkenjug.SetActive(true);

        yield return new WaitForEndOfFrame();
        // Range(0, 100) gives 0..99, and only 41..99 pass, so a coin drops 59 times in 100.
        int rnd = UnityEngine.Random.Range(0, 100);
        if (rnd > 40)
        {
            CreateCoin();
        }

        Destroy(transform.gameObject);
    }

    void OnDrawGizmos()
    {
        DrawArrow.ForDebug(transform.position, transform.forward, Color.green, 0.25f, 20);
    }
}
