/*
 * Breaks a jug when a collider tagged "sword" enters its trigger: the sound notification is
 * posted, and a debris effect takes the jug's place under the same parent. A coin may drop, and
 * the jug destroys itself one frame later. Unlike the barrel, the coin roll happens before the
 * effect is activated and before the wait.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHBrockenJug : DHOpenBoxBase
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
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SND_BROKEN_JUG);
            StartCoroutine("OnBreakJug");
        }
        else
        {
        }
    }

    IEnumerator OnBreakJug()
    {

        GameObject m_borkenjug = (GameObject) Instantiate(PNGResourceLoader.GetPrefab("FX/broken_jug"), Vector3.zero, Quaternion.identity);
        m_borkenjug.transform.parent = transform.parent;
        m_borkenjug.transform.position = transform.position;
        transform.GetComponent<BoxCollider>().enabled = false;
        // Values 41..99 out of 0..99 pass, giving a 59 in 100 chance of CreateCoin.
        int rnd = UnityEngine.Random.Range(0, 100);
        if (rnd > 40)
        {
            CreateCoin();
        }

        m_borkenjug.SetActive(true);
        yield return new WaitForEndOfFrame();



        Destroy(transform.gameObject);
    }

    void OnDrawGizmos()
    {
        DrawArrow.ForDebug(transform.position, transform.forward, Color.green, 0.25f, 20);
    }
}
