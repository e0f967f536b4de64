/*
 * Turns a player object into a frozen, shader-swapped ghost and then destroys it. StartFadeInOut
 * runs a coroutine that applies the given shader and rim settings to every skinned mesh material
 * and to the mesh renderers of five equipment slots read from DHPlayerEquiptment. It then removes
 * the sword, weapon-type and animation components, freezes "atk01" on a random pose, and destroys
 * the object after 0.75 s.
 */
using UnityEngine;
using System.Collections;

public class DHPlayerFadeOut : MonoBehaviour {
	
	protected Shader Blinkshader;
	MeshRenderer[] meshrender;
	DHPlayerEquiptment m_DHPlayerEquiptment;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StartFadeInOut(Shader Blinkshader){
		
		// Started by name with the shader as its argument, so it can be cancelled with
		// StopCoroutine("OnStartFadeInOut").
		StartCoroutine("OnStartFadeInOut", Blinkshader);
		
	}
	
	IEnumerator OnStartFadeInOut(Shader Blinkshader){
		
		foreach(SkinnedMeshRenderer _render in transform.GetComponentsInChildren<SkinnedMeshRenderer>())
		{
			// Renderer.materials returns instanced copies, so the shader change affects only this
			// object's renderers.
			foreach( Material _material in _render.materials )
			{
				_material.shader = Blinkshader;
				_material.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
				_material.SetFloat("_Brightness",0.2f);
				_material.SetFloat("_RimPower",2f);
			}
		}
		// The slots must be read before the equipment component is destroyed further down.
		m_DHPlayerEquiptment = GetComponent<DHPlayerEquiptment>();
		meshrender = new MeshRenderer[5];
		meshrender[0] = m_DHPlayerEquiptment.m_Helmet.GetComponentInChildren<MeshRenderer>();
		meshrender[1] = m_DHPlayerEquiptment.m_Shoulder_Right.GetComponentInChildren<MeshRenderer>();
		meshrender[2] = m_DHPlayerEquiptment.m_Shoulder_Left.GetComponentInChildren<MeshRenderer>();
		meshrender[3] = m_DHPlayerEquiptment.m_WPGroup_Right.GetComponentInChildren<MeshRenderer>();
		meshrender[4] = m_DHPlayerEquiptment.m_Shield.GetComponentInChildren<MeshRenderer>();
		
		Destroy(m_DHPlayerEquiptment.m_WPGroup_Right.GetComponent<DHSword>());
		m_DHPlayerEquiptment.m_WPGroup_Right.GetComponent<BoxCollider>().enabled = false;
		Destroy(GetComponent<DHPlayerAnimation>());
		Destroy(GetComponent<DHWarriorAnimFunction>());
		
		foreach(Transform tr in m_DHPlayerEquiptment.m_WPGroup_Right.GetComponentsInChildren<Transform>()){
			if(tr.GetComponent<DHWeaponType>())
				Destroy(tr.GetComponent<DHWeaponType>());
		}
		
		animation["atk01"].speed = 0f;
		// A speed of 0 combined with a random start time holds a single pose from anywhere in the
		// clip.
		animation["atk01"].time = Random.Range(0f, animation["atk01"].length);
		animation.Play("atk01");
		
		
		for(int i = 0; i < 5; i++) {
			foreach( Material _material in meshrender[i].materials )
			{
				if(_material==null)
					yield return null;
				_material.shader = Blinkshader;
				_material.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
				_material.SetFloat("_RimPower",2f);
			}
		}
		Destroy(m_DHPlayerEquiptment);
		
		// The ghost stays visible for 0.75 s after the swap and is then removed along with its
		// whole object.
		yield return new WaitForSeconds(0.75f);
		Destroy(this.gameObject);
	}
}
