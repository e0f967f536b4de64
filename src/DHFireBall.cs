/*
 * Component whose Start and Update do nothing.
 */
using UnityEngine;

public class DHFireBall : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{

	}
}
