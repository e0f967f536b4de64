/*
 * Runs a two-phase throw begun by StartThrow: for 1.2 s the object moves along its forward
 * direction with a decaying speed, playing walk and facing the given transform, then for 2 s
 * travels toward where that transform was when the phase began. It then spawns m_objSpider at its
 * own position, adds it to the global spider list if that list exists, and destroys itself a frame
 * later.
 */
using UnityEngine;
using System.Collections;

public class DHJumpToFront : MonoBehaviour {

	public GameObject m_objSpider = null;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartThrow( Transform TrnBoss )
	{
		StartCoroutine("OnThrow", TrnBoss);
	}

	void OnEnable()
	{
	}

	IEnumerator OnThrow( Transform InPlayer  )
	{
		Transform m_trans = transform;
		Vector3 dir = m_trans.forward;

        dir = dir.normalized * Random.Range(2.5f, 3.5f);
		rigidbody.velocity = Vector3.zero;
        float fTime = Time.time + 1.2f;
     
		float fSpeed = 6.0f;
		float ft = 0.0f;
		while(fTime - Time.time > 0.0f)
		{
            fSpeed = Mathf.Lerp(fSpeed, 0.0f, ft + Time.deltaTime * 0.8f);
			rigidbody.velocity = dir * fSpeed;
            
			if(!animation.IsPlaying("walk"))
			{
				animation.Play("walk");
			}

			m_trans.LookAt(InPlayer);

			yield return new WaitForFixedUpdate();
		}



        fTime = Time.time + 2.0f;
		dir = InPlayer.position - m_trans.position;
		dir = dir.normalized;

		while(fTime - Time.time > 0.0f)
		{			
			rigidbody.velocity = dir * 150.0f * Time.deltaTime;	

			yield return new WaitForFixedUpdate();
		}

		GameObject spider = (GameObject)Instantiate(m_objSpider, Vector3.zero, Quaternion.identity);
		// Parenting to this object and zeroing localPosition puts the spider here; reparenting
		// then keeps that world position.
		spider.transform.parent = this.transform;
		spider.transform.localPosition = Vector3.zero;
		spider.transform.parent = transform.parent;
		spider.SetActive(true);
		

		if(SingltonBase<DHGlobal>.Instance.SpiderEnemyList != null)
			SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Add(spider);
		
		yield return new WaitForEndOfFrame();
		Destroy( gameObject );
        
    }
}
