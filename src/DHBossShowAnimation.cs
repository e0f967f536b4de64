/*
 * When OnChangeShader is invoked, it posts OnStartShowAnimation with the string NULL to the
 * notification center. Nothing in this class calls it.
 */
using UnityEngine;
using DungeonDLL;

public class DHBossShowAnimation : MonoBehaviour
{
    private void OnChangeShader()
    {        
        DHNotificationCenter.instance.PostNotification("OnStartShowAnimation", "NULL");
    }
}
