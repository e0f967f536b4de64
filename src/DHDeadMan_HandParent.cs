/*
 * Moves this holder to the given point and starts its hand attack there for the given enemy.
 */
using UnityEngine;

public class DHDeadMan_HandParent : MonoBehaviour
{
    public Transform m_transform;

    void Start()
    {
    }

    public void OnSendMessageByUndead(Transform InEnemy, Vector3 InVec)
    {
        transform.position = InVec;

		m_transform.GetComponent<DHDeadManHand>().OnStartPosition(InEnemy, InVec);
    }
}
