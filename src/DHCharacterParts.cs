/*
 * Holds a shared static array of five character part name strings.
 */
#region
using UnityEngine;
#endregion

public class DHCharacterParts : MonoBehaviour {
	public static string[] m_strChractorPartName = new[] { "HELMET", "SOULDER", "ARMOR", "WEAPON", "SHIELD", };
}
