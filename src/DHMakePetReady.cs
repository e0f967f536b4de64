using UnityEngine;

/// <summary>
/// The "making a pet" popup; m_animation is the object whose animation plays when the pet is made.
/// </summary>
public class DHMakePetReady : MonoBehaviour
{
	public GameObject m_animation;
}
