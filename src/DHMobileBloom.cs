/*
 * Screen-space flash effect for thunder. OnRenderImage blits each frame through pass 1 of the
 * MobileBloom shader, binding the source as _Bloom and sending LightStrong minus the sum of
 * m_Intensity and m_TintValue as the fourth _Parameter component. OnThunders enables the component
 * and starts the OnThunder coroutine. That coroutine randomizes LightStrong, ramps m_Intensity
 * over two half-second stages, zeroes the offsets and disables the component again. Setup, run
 * from Start, builds the material from the shader found by name.
 */
using UnityEngine;
using System.Collections;

public class DHMobileBloom : MonoBehaviour
{   
    public float m_Intensity = 0;
    public Color m_ColorMix = Color.white;
    public float m_ColorMixBlend = 0.25f;
    public float m_TintValue = 0.01f;

    public RenderTextureFormat m_Render = RenderTextureFormat.Default;

    private Shader m_BloomShader;
    public Material m_Apply;

    private RenderTexture tempRTLowA;
    private RenderTexture tempRTLowB;

    /// <summary>
    /// Downscaled size of one eighth of the screen, computed again in Setup.
    /// </summary>
    private int Width  = Screen.width / 8;
    private int Height = Screen.height / 8;

    private bool ispc = true;

    //Light strong
    private float LightStrong = 1.5f;
    

    public float fTempBlur = 1.0f;


    private float fDelay = 1.75f;
    private void Start()
    {
        Setup();
    }

    private void Thunder()
    {
        Debug.Log("Thunder Working");
        m_TintValue = 1f;
    }

    private void Setup()
    {
        Width = Screen.width / 8;
        Height = Screen.height / 8;

        if (!m_BloomShader)
        {
            m_BloomShader = Shader.Find("Hidden/MobileBloom");
        }
        if (!m_Apply)
        {
            m_Apply = new Material(m_BloomShader);
            m_Apply.hideFlags = HideFlags.DontSave;
        }
        Supported();
    }
    private void OnDisable()
    {
        if (tempRTLowA)
        {
            DestroyImmediate(tempRTLowA);
            tempRTLowA = null;
        }
        if (tempRTLowA)
        {
            DestroyImmediate(tempRTLowA);
            tempRTLowA = null;
        }
    }
    private bool Supported()
    {
        return SystemInfo.supportsImageEffects && SystemInfo.supportsRenderTextures && m_BloomShader.isSupported;
    }

    private bool CheckedSupport()
    {
        if (!Supported())
            return false;

        // Switches to RGB565 when the device supports it, otherwise keeps the default format.
        m_Render = SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565) ? RenderTextureFormat.RGB565 : RenderTextureFormat.Default;

        return true;
    }

    private void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        m_Apply.SetColor("_ColorMix", m_ColorMix);
        // Example: LightStrong 1.5, tint 0.7 and intensity -1 give 1.5 - (0.7 - 1) = 1.8.
        m_Apply.SetVector("_Parameter", new Vector4(0.0f, 0.0f, 0.0f, LightStrong - (m_Intensity + m_TintValue)));
        m_Apply.SetTexture("_Bloom", src);
        Graphics.Blit(src, dest, m_Apply, 1);
    }



    public void OnThunders()
    {
        enabled = true;
        StartCoroutine("OnThunder");
    }
    private IEnumerator OnThunder()
    {
        LightStrong = Random.Range(1.5f, 2f);
        // The tint stays at 0.7 through both ramps, darkening the fourth parameter by that amount
        // until it is cleared at the end.
        m_TintValue = 0.7f;
        m_Intensity = -1f;
        fDelay = 1.7f;

        yield return new WaitForSeconds(0.2f);
        fDelay = 2.7f;
        
        float t = 0.0f;
        float fTime = Time.time + 0.5f;
        while (fTime - Time.time > 0f)
        {
            // t grows by twice the frame time, so Lerp reaches -1 after half a second, the same
            // span as the loop.
            m_Intensity = Mathf.Lerp(-2.0f, -1f, t += Time.deltaTime*2f);
            yield return new WaitForEndOfFrame();   
        }

        fTime = Time.time + 0.5f;
        t = 0.0f;
        while (fTime - Time.time > 0f)
        {
            // The second stage restarts from -2 and climbs to -0.6, giving a brief dip followed by
            // a longer rise.
            m_Intensity = Mathf.Lerp(-2.0f, -0.6f, t += Time.deltaTime * 2f);
            yield return new WaitForEndOfFrame();
        }
        



        // Zeroing both offsets leaves the fourth parameter equal to the last random LightStrong.
        m_Intensity = 0f;
        m_TintValue = 0f;
        yield return new WaitForSeconds(0.1f);
        enabled = false;
    }


}
