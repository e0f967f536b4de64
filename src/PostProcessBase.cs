using UnityEngine;

[AddComponentMenu("")]
public class PostProcessBase : MonoBehaviour {

	/// Provides a shader property that is set in the inspector
	/// and a material instantiated from the shader
	protected Shader shader;
	private Material m_Material;

	protected Material material {
		get {
			if (m_Material == null) {
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}

	/// <summary>
	/// This check runs on every enable, not only once, so re-enabling the effect on unsupported
	/// hardware switches it off again.
	/// </summary>
	protected void OnEnable() {
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}

		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (!shader || !shader.isSupported) {
			enabled = false;
			return;
		}
	}

	protected void OnDisable() {
		if (m_Material) {
			DestroyImmediate(m_Material);
		}
	}
}
