/*
 * Declares a middle-boss enemy AI type that adds nothing to EnemyAIBase.
 */
using UnityEngine;
using DungeonDLL;

public class DHMiddleBossAI : EnemyAIBase
{
}
