using UnityEngine;

/// <summary>
/// Inventory text, one line per eTXT value. The base class does the work: OnLoad reads
/// CSV/InventoryText (one file for every language) and GetList(eTXT) returns line (int)eTXT.
/// </summary>
public class DHLoadInventroyText : DHLoadTextBase {
}
