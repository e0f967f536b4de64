/*
 * Passes two events on to the notification center. OnLongSkill posts OnAttackPlayer with true, and
 * OnEnemyHitPlayerSkill posts it with false. Nothing in this class calls either method.
 */
using UnityEngine;
using BattleSceneLab;
using DungeonDLL;

public class DHBigBatFunction : MonoBehaviour
{
    private void OnDestroy()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnLongSkill()
    {
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnAttackPlayer", true);
    }

    private void OnEnemyHitPlayerSkill()
    {
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnAttackPlayer", false);
    }

}
