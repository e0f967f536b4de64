using UnityEngine;
using System.Collections;

public class DHBirdFallDown : MonoBehaviour
{    
    Transform m_transform = null;
	Transform m_AnimTrans = null;
	// Use this for initialization
	void Start () 
    {
        m_transform = transform;
		
		OnBirdDieAnimatoinStart();
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
	
	/// <summary>
	/// 보스 주인 사망애니메션 시작 
	/// </summary>
	public void OnBirdDieAnimatoinStart()
	{
		// Started by name, so StopCoroutine("OnFallDown") can stop it.
		StartCoroutine("OnFallDown");
	}
	
	/// <summary>
	/// Sets the animatoin transform.
	/// </summary>
	/// <param name='InAnimTrans'>
	/// In animatoin transform.
	/// </param>
	public void SetAnimTrans(Transform InAnimTrans)
	{
		m_AnimTrans = InAnimTrans;
	}
	
	/// <summary>
	/// Drops the bird from its starting height to y = -2 while spinning it 5 degrees per frame. ft
	/// gains 0.5 per second, so the lerp reaches 1 after the same 2 seconds the loop runs.
	/// </summary>
	IEnumerator OnFallDown()
	{
		float fTime = Time.time + 2.0f;
		float ft = 0.0f;
		float fHieght = 0.0f;
		float fCurrentHieght = m_transform.position.y;

		float fRot = 0.0f;
		while(fTime - Time.time> 0.0f)
		{
			fHieght = Mathf.Lerp( fCurrentHieght, - 2.0f, ft += Time.deltaTime * 0.5f);
			m_transform.position = new Vector3(m_transform.position.x, fHieght ,m_transform.position.z);
			// The first step runs inside Start, so SetAnimTrans has to be called before then.
			m_AnimTrans.rotation = Quaternion.Euler( 90.0f, fRot, 0.0f );
			
			fRot += 5.0f;
			if( fRot > 360.0f)
				fRot = 0.0f;

			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForEndOfFrame();
	}
}
