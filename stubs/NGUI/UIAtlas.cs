// Stand-in for NGUI: UIAtlas (a sprite atlas; the art is not part of this build, so it holds nothing).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
