/*
 * Boss animation component that adds nothing and inherits all of its behaviour from
 * EnemyAnimationBase.
 */
using UnityEngine;

public class DHBossAnimation : EnemyAnimationBase
{
}
