/*
 * Unity component whose public label, sprite and texture fields can be assigned in the Inspector;
 * its Start and Update callbacks are empty, so it runs no logic.
 */
using UnityEngine;

public class DHElelementGPG : MonoBehaviour
{
    private float fLoadingCircle;

    public UILabel m_uiRank;

    public UILabel m_uiName;

    public UILabel m_uiScore;

    public UISprite m_sprFace;

    public UITexture m_imgPhoto;

    private float fr;

    private float fg;

    private float fb;

    private float fT;

    private void Start()
    {
    }

    private void Update()
    {
    }
}
