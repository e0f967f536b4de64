// Stand-in for NGUI: UIWidgetContainer (base of the interactive NGUI components).
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
