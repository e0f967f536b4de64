using UnityEngine;

/// <summary>
/// Plays the barricade's animation on request.
/// </summary>
public class DHBaricateAnim : MonoBehaviour
{
	public	GameObject	m_objAnim;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void	SetPlayAnim()
	{
		// m_objAnim needs an Animation component holding the clip "bshoutdownAnim".
		m_objAnim.animation.Play("bshoutdownAnim");
	}
}
