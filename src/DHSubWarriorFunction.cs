/*
 * Posts OnSubWarriorSwing as true for any positive argument and false for zero or negative.
 */
using UnityEngine;

public class DHSubWarriorFunction : MonoBehaviour 
{
	private void OnSubWarriorAttackOnOff(int iOn)
	{
		if(iOn > 0)
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSubWarriorSwing",true);
		else
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSubWarriorSwing",false);
	}
}
