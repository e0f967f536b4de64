/*
 * Declares nothing, so it behaves exactly as PetAIBase.
 */
using UnityEngine;

public class DHhiredSoldierA02 : PetAIBase {
	
}
