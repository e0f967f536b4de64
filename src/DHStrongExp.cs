/*
 * Looks up an enhancement experience value in the shared StrongLevelTable. The item class picks a
 * base row, the level is added to it, and the part picks which column of that row is returned,
 * with -1 for any part without a case.
 */
using UnityEngine;

public class DHStrongExp
{
	public static float GetStringNeedExp(int ItemlV, eParts InParts, eItemClass InClss)
	{
				// Each class covers five rows for levels 0 to 4: C uses rows 1 to 5, B 6 to 10, A
				// 11 to 15 and S 16 to 20; unknown classes fall back to C's rows.
				int nplusLv = 1;
				switch(InClss)
				{
				case eItemClass.C:
					nplusLv = 1;
					break;
					
				case eItemClass.B:
					nplusLv = 6;
					break;
					
				case eItemClass.A:
					nplusLv = 11;
					break;
					
				case eItemClass.S:
					nplusLv = 16;
					break;
					
				default:
					nplusLv = 1;
					break;
				}
		
		// Levels of 5 or more are clamped to 4, so a level-7 A item reads row 4 + 11 = 15.
		// Negative levels are not clamped.
		if(ItemlV >= 5)
		{
			ItemlV = 4;
			Debug.Log("최종 단계에서 5로 나와서 배열 넘어 서서 잡아 주었다.");
		}
				switch(InParts)
				{
					case eParts.HELMET:
						return DHGlobal.s_ScriptCSVPool.StrongLevelTable[ItemlV + nplusLv].HM_fEnd;
						
					case eParts.SHOULDER:
						return DHGlobal.s_ScriptCSVPool.StrongLevelTable[ItemlV + nplusLv].SH_fEnd;
						
					case eParts.ARMOR:
						return DHGlobal.s_ScriptCSVPool.StrongLevelTable[ItemlV + nplusLv].Body_fEnd;
						
					case eParts.WEAPON:
						return DHGlobal.s_ScriptCSVPool.StrongLevelTable[ItemlV + nplusLv].WP_fEnd;
						
					case eParts.SHIELD:
						return DHGlobal.s_ScriptCSVPool.StrongLevelTable[ItemlV + nplusLv].SH_fEnd;
						
					case eParts.FOOT:
						return DHGlobal.s_ScriptCSVPool.StrongLevelTable[ItemlV + nplusLv].Foot_fEnd;
						
						case eParts.WING:
							return DHGlobal.s_ScriptCSVPool.StrongLevelTable[ItemlV + nplusLv].Wing_fEnd;
						
						default:
							return -1f;
				}
		              
		
	}
}
