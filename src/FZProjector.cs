/*
 * Moves the object's local position from two units below its parent's origin up to the origin,
 * through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class FZProjector : MonoBehaviour
{
	Transform m_Transform;

	void Start ()
	{
		m_Transform = transform;
	}

	void Update ()
	{

	}

	void LateUpdate ()
	{
	}

	/// <summary>
	/// With rate 1.1 the climb takes about 0.91 seconds, and Lerp clamps any i above 1 to the end
	/// position.
	/// </summary>
	IEnumerator OnShadow()
	{
		Vector3 StartPos = new Vector3( 0, -2.0f, 0 );
		Vector3 endPos = new Vector3( 0, 0, 0 );
		float rate = 1.1f;
		float i = 0f;

		while( i < 1.0 )
		{
			i += Time.deltaTime * rate;
			m_Transform.localPosition = Vector3.Lerp( StartPos, endPos, i );
			
			yield return new WaitForEndOfFrame();
		}
	}
}
