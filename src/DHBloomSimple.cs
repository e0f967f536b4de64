/*
 * Full-screen image effect that blits each rendered frame through the BloomSimple shader, sending
 * strength as _Strength. Other scripts can enable it and change strength at run time.
 */
using UnityEngine;
 
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/PnG/BloomSimple")]
public class DHBloomSimple : MonoBehaviour
{	
	public Shader shader;
	public float r, g, b;
	public float strength = 0.5f;
	private Material m_Material;	
	
	protected Material material 
	{
		get
		{
			// The material is built on first access, finding the shader by name if none is
			// assigned. It is hidden from the scene and never saved.
			if (m_Material == null)
			{
				if (shader == null)
				{
					shader = Shader.Find("Hidden/PnG/BloomSimple");
				}
				

				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}	
			return m_Material;
		}
	}
 
	
	protected void Start ()
	{
		if (!SystemInfo.supportsImageEffects) 
		{
			enabled = false;
			return;			
		}
		
		if (!shader || !shader.isSupported)
			enabled = false;		
	}
	
	protected void OnDisable ()
	{
	}

    private void Update()
    {
    }
    
	void Awake()
	{
		material.SetFloat("_Strength", strength);
	}

    void OnEnable()
    {
        shader = Shader.Find("Hidden/PnG/BloomSimple");

    }
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) 
	{	
		// Strength is pushed every frame, so a change made between frames shows on the next
		// render.
		material.SetFloat ("_Strength", strength);
		Graphics.Blit (source, destination, material);
	}
}
