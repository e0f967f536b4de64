using UnityEngine;

/// <summary>
/// Empty base whose virtual hook subclasses override to receive animation callbacks.
/// </summary>
public class DHFuncAnimationBase : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public virtual void OnPlayAttackOff(int iOn)
	{
	}
}
