/*
 * Inherits all behavior from DHSwordBase unchanged and declares nothing of its own.
 */
using UnityEngine;

public class DHSubWarriorSword : DHSwordBase
{

}
