/*
 * Loading screen that first restores a paused time scale, then after 0.9 seconds loads the scene
 * named in DHGlobal.m_LoadingSceneName asynchronously. DHGlobal.g_bSceneLoading stays true until
 * the load reports done. Each LateUpdate spins two sprites in opposite directions and pulses a
 * text sprite's alpha. The loading flag is also cleared on disable and destroy, so it does not
 * stay set if this object goes away before the loop ends.
 */
using UnityEngine;
using System.Collections;

//
//용도 : Loding Scene
//
public class DHShortLoaderScene : MonoBehaviour
{
    public GameObject m_sprBGLoading;
    public GameObject m_sprLoagding;

    private float fLoadingCircle;

    AsyncOperation loader;

    public UISprite m_LoadingText;

    private float ft = 0;
    private float fAlpha = 0;
    private bool bOrder = false;


    void Start()
    {
        fLoadingCircle = 0;


        OnInitialize();
        DHGlobal.g_bSceneLoading = false;

        StartCoroutine(LoadScene(DHGlobal.m_LoadingSceneName));

    }

    void OnDisable()
    {
        DHGlobal.g_bSceneLoading = false;
    }

    void OnDestroy()
    {
        DHGlobal.g_bSceneLoading = false;
    }

    void OnInitialize()
    {
        Debug.Log("Time.timeScale:" + Time.timeScale);

        // The scale must be above zero because the 0.9 second WaitForSeconds in LoadScene counts
        // scaled time; at 0 it would never finish and the scene would never load.
        if (Time.timeScale < 1.0f)
        {
            Debug.LogWarning("TimeScale Zero");
            Time.timeScale = 1;
        }
    }

    IEnumerator LoadScene(string sceneName)
    {
        DHGlobal.g_bSceneLoading = true;
        yield return new WaitForSeconds(0.9f);
        loader = Application.LoadLevelAsync(sceneName);

        while (!loader.isDone)
        {

            DHGlobal.g_bSceneLoading = true;
            yield return new WaitForSeconds(0.1f);
        }

        DHGlobal.g_bSceneLoading = false;
        yield return null;

    }


    void LateUpdate()
    {
        // The angle drops by 450 degrees per second and wraps to 360 once below zero; at 60 frames
        // per second each frame subtracts 7.5, and the background turns the other way at 0.8 times
        // that rate.
        fLoadingCircle -= 450 * Time.deltaTime;

        m_sprLoagding.transform.rotation = Quaternion.Euler(0, 0, fLoadingCircle);
        m_sprBGLoading.transform.rotation = Quaternion.Euler(0, 0, -fLoadingCircle * 0.8f);

        if (fLoadingCircle < 0)
        {
            fLoadingCircle = 360;
        }

        Fade();
    }

    void Fade()
    {

        if (m_LoadingText != null)
        {
            m_LoadingText.alpha = fAlpha;
        }



        if (bOrder)
        {

            // ft rises by twice the frame time, so each half of the pulse takes about 0.5 seconds.
            // The sprite shows the alpha computed on the previous frame, because it is assigned
            // before this recomputation.
            fAlpha = Mathf.Lerp(1.0f, 0.0f, ft += Time.deltaTime * 2.0f);

            if (ft >= 1.0f)
            {
                ft = 0;
                bOrder = false;
            }

        }
        else
        {

            fAlpha = Mathf.Lerp(0.0f, 1.0f, ft += Time.deltaTime * 2.0f);

            if (ft >= 1.0f)
            {
                ft = 0;
                bOrder = true;
            }

        }


    }


}
