/*
 * Runs a scripted inventory tutorial. A notification starts a coroutine that loads the dialogue
 * lines, fades each line in, runs that step's setup and waits for a tap, then fades the line out
 * and shows the next. The step counter nIndexNext is shared by the coroutine, Update, OnNextEvent
 * and the notification handler. At gated steps taps are ignored, and only an inventory
 * notification moves the counter on; it also sets m_bProcees so the following tap does not add one
 * more. Reaching step 27 saves a completion flag and loads the short loader scene toward the world
 * map.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using DungeonDLL;

/// <summary>
/// Needs a DHTutorialInventoryLoadText component on the same GameObject, because Start fetches it
/// with GetComponent and the coroutine reads every dialogue line from it.
/// </summary>
public class DHTutorial_Inventory : MonoBehaviour
{

    public GameObject m_objDetail;


    //==========
    //button Collider
    public Transform[] m_AllSlotButton_Collider;
    /// <summary>
    /// Every entry is read with GetComponent&lt;BoxCollider&gt;() in Start, so each one needs a
    /// BoxCollider.
    /// </summary>
    public Transform[] m_AllExit_Collider;
    public Transform m_SpecailStrong_Collider;
    public Transform m_UIGridInfo_Sell_Collider;
    public Transform m_UIGridStrongBtn_Collider;
    public Transform m_Slot_InfoRemove_Collider;
    public Transform m_Slot_Strong_Collider;
    public Transform m_Reinforce_Collider;

    //==========
    public GameObject m_ExitCollider;
    public GameObject m_GotoItemshopColider;
    public GameObject m_GotoSkillColider;
    /// <summary>
    /// The left and right side objects are switched back on at the start of every line, and some
    /// steps then switch one side off.
    /// </summary>
    public GameObject m_objCollider_Left;
    public GameObject m_objCollider_Right;
    public Transform m_transformOffset;

    public UISprite m_sprSara;
    public UISprite m_BG;
    public UILabel m_PubTalk;

    /// <summary>
    /// Set true once a line has finished fading in. Clearing it in Tutorial1 is what releases the
    /// coroutine's wait loop.
    /// </summary>
    bool m_bTalkFinish;
    public UILabel m_sprPressAniKey;


    protected float m_touchlength;

    string[] strTalk;


    bool isWating;

    /// <summary>
    /// Index of the dialogue line shown and of the tutorial step. Tutorial1 advances it by one per
    /// tap, and OnInGameTalk jumps it to fixed values.
    /// </summary>
    int nIndexNext = 0;

    /// <summary>
    /// Index of the last loaded line containing "GAME_BEGIN", or 0 if no line contains it;
    /// nIndexNext is set to it when the tutorial ends.
    /// </summary>
    int m_End_Page = 0;
    int m_StartPage = 0;
    bool m_bTutorialBegin;

    DHTutorialInventoryLoadText m_TutorialLoadTxt;

    public GameObject m_Manager;


    /// <summary>
    /// Each flag records that OnNextEvent has run the setup for that step, so the coroutine's wait
    /// loop calls OnNextEvent at most once more per step.
    /// </summary>
    bool m_bCheckt_21 = false;
    bool m_bCheckt_19 = false;
    bool m_bCheckt_17 = false;
    bool m_bCheckt_15 = false;
    bool m_bCheckt_14 = false;
    bool m_bCheckt_13 = false;
    bool m_bCheckt_9 = false;
    bool m_bCheckt_6 = false;
    bool m_bCheckt_5 = false;
    bool m_bCheckt_3 = false;


    /// <summary>
    /// Set when a notification has already jumped nIndexNext; the next tap consumes it instead of
    /// incrementing, so the jumped-to line is the one shown.
    /// </summary>
    bool m_bProcees = false;


    Vector3 curStartPoint = Vector3.zero;

    void Awake()
    {
        // Removed again in OnDestroy under the same name, so a destroyed instance stops receiving
        // calls from the notification centre.
        DHNotificationCenter.instance.AddObserver(this, OnInGameTalk, "OnInGameTalk");
    }

    // Use this for initialization
    void Start()
    {
        m_TutorialLoadTxt = this.GetComponent<DHTutorialInventoryLoadText>();

        // Hides every dialogue element until the tutorial starts and disables the target controls'
        // colliders; OnNextEvent enables single colliders again at the steps that use them.
        m_sprSara.enabled = false;
        m_BG.gameObject.SetActive(false);
        m_PubTalk.enabled = false;

        m_bTalkFinish = false;
        m_sprPressAniKey.enabled = false;

        int i = 0;

        m_objCollider_Left.SetActive(true);
        m_objCollider_Right.SetActive(true);

        m_ExitCollider.GetComponent<BoxCollider>().enabled = false;
        m_GotoItemshopColider.GetComponent<BoxCollider>().enabled = false;
        m_GotoSkillColider.GetComponent<BoxCollider>().enabled = false;
        m_UIGridInfo_Sell_Collider.GetComponent<BoxCollider>().enabled = false;
        m_UIGridInfo_Sell_Collider.GetComponent<BoxCollider>().enabled = false;
        m_UIGridStrongBtn_Collider.GetComponent<BoxCollider>().enabled = false;
        m_Slot_InfoRemove_Collider.GetComponent<BoxCollider>().enabled = false;
        m_Slot_Strong_Collider.GetComponent<BoxCollider>().enabled = false;
        m_SpecailStrong_Collider.GetComponent<BoxCollider>().enabled = false;
        m_Reinforce_Collider.GetComponent<BoxCollider>().enabled = false;


        int nCount = m_AllExit_Collider.Length;

        for (i = 0; i < nCount; i++)
        {
            m_AllExit_Collider[i].GetComponent<BoxCollider>().enabled = false;
        }

        nCount = m_AllSlotButton_Collider.Length;

        for (i = 0; i < nCount; i++)
        {
            m_AllSlotButton_Collider[i].GetComponent<BoxCollider>().enabled = false;
        }

        m_bCheckt_21 = false;
        m_bCheckt_19 = false;
        m_bCheckt_17 = false;
        m_bCheckt_15 = false;
        m_bCheckt_14 = false;
        m_bCheckt_13 = false;
        m_bCheckt_9 = false;
        m_bCheckt_6 = false;
        m_bCheckt_5 = false;
        m_bCheckt_3 = false;
    }

    public void SetPressAnyKey(string strPress)
    {
        m_sprPressAniKey.text = strPress;
    }

    void OnDestroy()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnInGameTalk");
    }

    /// <summary>
    /// Turns inventory notifications into tutorial jumps. The payload must be a boxed int, since
    /// unboxing any other type throws InvalidCastException.
    /// </summary>
    void OnInGameTalk(object Inobjec)
    {

        InGameTalk inType = (InGameTalk)(int)Inobjec;


        switch (inType)
        {

            case InGameTalk.STAGE_BOSS_CHAP_BEGIN:
                StartCoroutine("OnStartTutotial_Stage1");
                break;


            // This notification comes after step 3 and after step 19. The current index tells them
            // apart: at 3 or below it jumps to 4, otherwise to 20.
            case InGameTalk.INVEN_TOUCH_GUILIST_END:

                if (nIndexNext <= 3)
                {
                    nIndexNext = 4;
                    m_bProcees = true;
                    m_objCollider_Left.SetActive(true);
                    m_objCollider_Right.SetActive(true);
                }
                else
                {
                    nIndexNext = 20;
                    m_bProcees = true;
                    m_objCollider_Left.SetActive(true);
                    m_objCollider_Right.SetActive(true);
                }


                break;



            case InGameTalk.INVEN_TOUCH_ATTACH_BTN_END:

                m_objCollider_Left.SetActive(true);
                m_objCollider_Right.SetActive(true);

                nIndexNext = 6;
                m_bProcees = true;

                break;


            case InGameTalk.INVE_TOUCH_DETAIL_END:

                nIndexNext = 10;

                m_bProcees = true;

                break;


            case InGameTalk.INVE_TOUCH_WP_SLOT_END:

                // Switches the slot collider off again; step 13 switched it on for this single
                // tap.
                m_AllSlotButton_Collider[0].GetComponent<Collider>().enabled = false;

                nIndexNext = 14;

                m_bProcees = true;

                break;

            case InGameTalk.INVEN_TOUCH_WP_SLOT_STRONG_END:

                // Switches the strong collider off again; step 15 switched it on.
                m_Slot_Strong_Collider.GetComponent<Collider>().enabled = false;
                nIndexNext = 16;

                m_bProcees = true;

                break;
            case InGameTalk.INVENT_TOUCH_ALL_BUTTON:
                nIndexNext = 18;
                m_bProcees = true;
                break;



            case InGameTalk.INVENT_TOUCH_STRONG_BUTTON_END:
                {

                    nIndexNext = 22;

                    m_bProcees = true;

                    // Moves the offset for the step-22 line before the coroutine shows it.
                    m_transformOffset.localPosition = new Vector3(0, 100, 0);

                }
                break;


        }

    }


    // Update is called once per frame
    void Update()
    {

        // At these gated steps Tutorial1 is skipped, so taps cannot advance; only an OnInGameTalk
        // notification moves nIndexNext past them. At step 3 before the line finishes, Tutorial1
        // runs but does nothing, because it needs m_bTalkFinish.
        if (nIndexNext == 3 && m_bTalkFinish)
        {

        }
        else if (nIndexNext == 5)
        {

        }
        else if (nIndexNext == 9)
        {

        }
        else if (nIndexNext == 13)
        {

        }
        else if (nIndexNext == 15)
        {

        }
        else if (nIndexNext == 17)
        {

        }
        else if (nIndexNext == 19)
        {

        }
        else if (nIndexNext == 21)
        {

        }
        else
        {
            Tutorial1();
        }
    }

    /// <summary>
    /// Handles the tap that ends the current line: it releases the coroutine's wait, picks the next
    /// index and calls the manager at a few steps. From index 27 onward it closes the tutorial and
    /// leaves the scene.
    /// </summary>
    void Tutorial1()
    {


        if (m_bTalkFinish && Input.GetMouseButtonUp(0))
        {

            m_bTalkFinish = false;

            if (m_bProcees)
            {
                m_bProcees = false;
            }
            else
            {
                nIndexNext++;
            }


            // DHInventory_Manager gets TutorCollider_Down at steps 2, 3 and 19 and
            // TutoeColldier_Up at steps 4 and 5; no other step calls either method here.
            if (nIndexNext == 2)
            {
                m_Manager.GetComponent<DHInventory_Manager>().TutorCollider_Down();
            }
            else if (nIndexNext == 3)
            {
                m_Manager.GetComponent<DHInventory_Manager>().TutorCollider_Down();
            }
            else if (nIndexNext == 4)
            {
                m_Manager.GetComponent<DHInventory_Manager>().TutoeColldier_Up();
            }
            else if (nIndexNext == 5)
            {
                m_Manager.GetComponent<DHInventory_Manager>().TutoeColldier_Up();
            }
            else if (nIndexNext == 19)
            {
                m_Manager.GetComponent<DHInventory_Manager>().TutorCollider_Down();
            }


            // The comparison is >= so that a jump past 27 also ends the tutorial. Clearing
            // m_bTutorialBegin lets the coroutine leave its outer loop after its current fade-out.
            if (nIndexNext >= 27)
            {


                m_bTutorialBegin = false;

                nIndexNext = m_End_Page;

                m_sprSara.enabled = false;
                m_BG.gameObject.SetActive(false);
                m_sprPressAniKey.enabled = false;
                m_PubTalk.enabled = false;



                // Saves the "Inventory_tutor" preference as true, marking the tutorial done.
                TPlayerPrefs.SetBool("Inventory_tutor", true);

                // The loader scene reads these two globals to learn which scene it came from and
                // which to load next; they must be set before it is loaded.
                DHGlobal.m_PrevLoadingSceneName = "DHInventoryScene";
                DHGlobal.m_LoadingSceneName = "DHWorldMap";

                // Loaded additively, so the inventory scene stays loaded while the loader runs.
                Application.LoadLevelAdditive("DHShortLoaderScene");

            }


        }
    }


    /// <summary>
    /// Per-step setup, called when a line appears and possibly once more from the wait loop. It can
    /// set the step's done flag, choose which side object is active, reposition m_transformOffset
    /// and call the matching DHInventory_Manager method.
    /// </summary>
    void OnNextEvent()
    {


        if (nIndexNext == 1)
        {
            m_Manager.GetComponent<DHInventory_Manager>().OnTouchAllButton();
        }
        else if (nIndexNext == 3)
        {
            m_bCheckt_3 = true;
            m_objCollider_Left.SetActive(true);
            m_objCollider_Right.SetActive(false);
            m_Manager.GetComponent<DHInventory_Manager>().OnTouchGUIList();
        }
        else if (nIndexNext == 5)
        {
            m_bCheckt_5 = true;
            m_objCollider_Left.SetActive(true);
            m_objCollider_Right.SetActive(true);


            // Steps 5, 6, 9, 13, 15 and 21 each set their own y offset (545, 300, 630, 100, 93.42,
            // 95.8); the coroutine starts it at 125.
            m_transformOffset.localPosition = new Vector3(0, 545, 0);


            m_Manager.GetComponent<DHInventory_Manager>().OnTouchAttackButton();

        }
        else if (nIndexNext == 6)
        {
            m_bCheckt_6 = true;
            m_transformOffset.localPosition = new Vector3(0, 300, 0);

        }
        else if (nIndexNext == 9)
        {

            m_bCheckt_9 = true;
            m_objCollider_Left.SetActive(false);
            m_objCollider_Right.SetActive(true);

            m_transformOffset.localPosition = new Vector3(0, 630, 0);
            m_objCollider_Right.transform.localPosition = new Vector3(1940.25f, -450, 0);

            m_Manager.GetComponent<DHInventory_Manager>().OnTouchDetailButton();
        }
        else if (nIndexNext == 13)
        {

            m_bCheckt_13 = true;
            // The ring effect is switched on at steps 13 and 15 and off at steps 10 and 14.
            m_Manager.GetComponent<DHInventory_Manager>().OnFXRingCondition(true);
            // Enables only the first slot button's collider; the WP slot notification disables it
            // again.
            m_AllSlotButton_Collider[0].GetComponent<Collider>().enabled = true;
            m_objCollider_Left.SetActive(false);
            m_objCollider_Right.SetActive(true);


            m_transformOffset.localPosition = new Vector3(0, 100, 0);
            m_objCollider_Right.transform.localPosition = new Vector3(1940.25f, 0, 0);


            m_Manager.GetComponent<DHInventory_Manager>().OnTouchAttachedMyWPBtn();

        }
        else if (nIndexNext == 14)
        {

            m_bCheckt_14 = true;
            m_Manager.GetComponent<DHInventory_Manager>().OnFXRingCondition(false);

        }
        else if (nIndexNext == 15)
        {
            m_bCheckt_15 = true;
            m_Manager.GetComponent<DHInventory_Manager>().OnFXRingCondition(true);
            m_Slot_Strong_Collider.GetComponent<Collider>().enabled = true;

            m_transformOffset.localPosition = new Vector3(0, 93.42f, 0);
            m_objCollider_Left.SetActive(false);
            m_objCollider_Right.SetActive(true);


            m_Manager.GetComponent<DHInventory_Manager>().OnTouchStrongBtn();
        }
        else if (nIndexNext == 17)
        {
            m_bCheckt_17 = true;
            m_objCollider_Left.SetActive(true);
            m_objCollider_Right.SetActive(false);

            m_Manager.GetComponent<DHInventory_Manager>().OnTouchAllButton();
        }
        else if (nIndexNext == 19)
        {

            m_bCheckt_19 = true;
            m_objCollider_Left.SetActive(true);
            m_objCollider_Right.SetActive(false);

            m_Manager.GetComponent<DHInventory_Manager>().OnTouchGUIList();

        }
        else if (nIndexNext == 21)
        {

            m_bCheckt_21 = true;
            m_Reinforce_Collider.GetComponent<BoxCollider>().enabled = true;
            m_objCollider_Left.SetActive(false);
            m_objCollider_Right.SetActive(true);


            m_transformOffset.localPosition = new Vector3(0, 95.8f, 0);

            m_Manager.GetComponent<DHInventory_Manager>().OnTouchStrongFinalButton();
        }

        // Kept outside the else-if chain, so step 10 gets only this call.
        if (nIndexNext == 10)
        {
            m_Manager.GetComponent<DHInventory_Manager>().OnFXRingCondition(false);
        }


    }



    /// <summary>
    /// Coroutine that drives the whole dialogue. For each line it fades in for 0.2 s, waits until
    /// Tutorial1 clears m_bTalkFinish, then fades out for 0.2 s and loops until m_bTutorialBegin is
    /// false.
    /// </summary>
    protected IEnumerator OnStartTutotial_Stage1()
    {

        m_transformOffset.localPosition = new Vector3(0, 125, 0);

        // Waits one frame before reading the loader's length.
        yield return new WaitForEndOfFrame();

        int nCountLg = m_TutorialLoadTxt.GetLength();

        m_bTalkFinish = false;
        m_sprPressAniKey.enabled = false;

        Debug.Log("nCountLg:" + nCountLg);
        // Sized one larger than the line count, so the last slot stays null. The loaded text needs
        // at least 27 lines (indices 0 to 26), since every step below 27 is displayed.
        strTalk = new string[nCountLg + 1];

        string strpPerson;
        m_StartPage = 0;

        for (int i = 0; i < nCountLg; i++)
        {
            // Turns the literal two-character sequence backslash-n into a real line break.
            strTalk[i] = m_TutorialLoadTxt.GetList(i).Replace("\\n", "\n");

            if (strTalk[i].Contains("GAME_BEGIN"))
            {
                m_End_Page = i;
            }

        }

        nIndexNext = 0;

        m_BG.gameObject.SetActive(true);
        m_PubTalk.enabled = true;

        m_bTutorialBegin = true;


        while (m_bTutorialBegin)
        {
            // Each displayed line must be at least ten characters long, since Substring(0, 10)
            // throws on shorter strings.
            strpPerson = strTalk[nIndexNext].Substring(0, 10);

            m_sprSara.enabled = true;

            m_sprSara.color = new Color(1, 1, 1, 0);
            m_PubTalk.text = strTalk[nIndexNext];

            float fLeftAlpha = 0.0f;
            float fLeftTime = 0.0f;

            float fTime_Right = Time.time + 0.2f;

            m_PubTalk.text = strTalk[nIndexNext];

            // Both side objects are switched on before the step setup, so a step that needs one
            // side off must switch it off in OnNextEvent.
            m_objCollider_Left.SetActive(true);
            m_objCollider_Right.SetActive(true);

            OnNextEvent();
            while (fTime_Right - Time.time > 0)
            {
                // The fade is timed by Time.time over 0.2 s, while the lerp advances by five times
                // deltaTime per pass; each pass yields twice, so the alpha can fall short of 1.
                fLeftAlpha = Mathf.Lerp(0.0f, 1.0f, fLeftTime += Time.deltaTime * 5);
                m_PubTalk.color = new Color(1, 1, 1, fLeftAlpha);

                yield return new WaitForEndOfFrame();


                {
                    m_sprSara.color = new Color(1, 1, 1, fLeftAlpha);
                }

                yield return new WaitForEndOfFrame();
            }

            // Snaps both elements to full opacity whatever value the timed fade reached.
            m_sprSara.color = new Color(1, 1, 1, 1);
            m_PubTalk.color = new Color(1, 1, 1, 1);

            while (fTime_Right - Time.time > 0)
            {
                fLeftAlpha = Mathf.Lerp(0.0f, 1.0f, fLeftTime += Time.deltaTime * 5);
                m_PubTalk.color = new Color(1, 1, 1, fLeftAlpha);

                yield return new WaitForEndOfFrame();

                if (m_sprSara.enabled)
                {
                    m_sprSara.color = new Color(1, 1, 1, fLeftAlpha);
                }
            }

            m_bTalkFinish = true;
            m_sprPressAniKey.enabled = true;
            m_sprSara.color = new Color(1, 1, 1, 1);
            m_PubTalk.color = new Color(1, 1, 1, 1);

            while (m_bTalkFinish)
            {

                // A notification can jump nIndexNext while this loop waits (for example 5 to 6).
                // These checks run the new step's setup at once, before any tap, and the done
                // flags stop them repeating.
                if (nIndexNext == 3 && m_bCheckt_3 == false)
                {
                    OnNextEvent();
                    Debug.Log("==============" + m_bCheckt_3 + "nIndexNext:" + nIndexNext);
                }
                else if (nIndexNext == 5 && m_bCheckt_5 == false)
                {
                    OnNextEvent();
                    Debug.Log("==============" + m_bCheckt_5 + "nIndexNext:" + nIndexNext);
                }
                else if (nIndexNext == 6 && m_bCheckt_6 == false)
                {
                    OnNextEvent();
                    Debug.Log("==============" + m_bCheckt_6 + "nIndexNext:" + nIndexNext);
                }
                else if (nIndexNext == 9 && m_bCheckt_9 == false)
                {
                    OnNextEvent();
                    Debug.Log("==============" + m_bCheckt_9 + "nIndexNext:" + nIndexNext);
                }
                else if (nIndexNext == 13 && m_bCheckt_13 == false)
                {
                    OnNextEvent();
                    Debug.Log("==============" + m_bCheckt_13 + "nIndexNext:" + nIndexNext);
                }
                else if (nIndexNext == 14 && m_bCheckt_14 == false)
                {
                    OnNextEvent();
                    Debug.Log("==============" + m_bCheckt_14 + "nIndexNext:" + nIndexNext);
                }
                else if (nIndexNext == 15 && m_bCheckt_15 == false)
                {
                    OnNextEvent();
                    Debug.Log("==============" + m_bCheckt_15 + "nIndexNext:" + nIndexNext);
                }
                else if (nIndexNext == 17 && m_bCheckt_17 == false)
                {
                    OnNextEvent();
                    Debug.Log("==============" + m_bCheckt_17 + "nIndexNext:" + nIndexNext);
                }
                else if (nIndexNext == 19 && m_bCheckt_19 == false)
                {
                    OnNextEvent();
                    Debug.Log("==============" + m_bCheckt_19 + "nIndexNext:" + nIndexNext);
                }
                else if (nIndexNext == 21 && m_bCheckt_21 == false)
                {
                    OnNextEvent();
                    Debug.Log("==============" + m_bCheckt_21 + "nIndexNext:" + nIndexNext);
                }



                // Pulses the "press any key" label on every physics step while waiting for a tap.
                Fade(m_sprPressAniKey);
                yield return new WaitForFixedUpdate();
            }


            fTime_Right = Time.time + 0.2f;
            fLeftTime = 0;

            while (fTime_Right - Time.time > 0)
            {
                // Example: with fLeftTime reset to 0 and a factor of 5, the alpha drops from 1 to
                // 0 after 0.2 s of accumulated deltaTime, one yield per pass.
                fLeftAlpha = Mathf.Lerp(1.0f, 0.0f, fLeftTime += Time.deltaTime * 5);

                m_PubTalk.color = new Color(1, 1, 1, fLeftAlpha);
                m_sprPressAniKey.color = new Color(1, 1, 1, fLeftAlpha);



                yield return new WaitForEndOfFrame();

                if (m_sprSara.enabled)
                {
                    m_sprSara.color = new Color(1, 1, 1, fLeftAlpha);
                }
            }

            m_sprPressAniKey.enabled = false;

        }
    }


    /// <summary>
    /// Ping-pongs a label's alpha between 0 and 1, taking 0.5 s each way because ft grows by twice
    /// deltaTime. The alpha applied is the one from the previous call, and the cycle state lives in
    /// the three fields below, shared across calls.
    /// </summary>
    protected void Fade(UILabel m_InSprite)
    { // 색상이 서서히 변하는 효과

        m_InSprite.alpha = fAlpha;


        if (bOrder)
        {
            fAlpha = Mathf.Lerp(1.0f, 0.0f, ft += Time.deltaTime * 2);
            if (ft >= 1.0f)
            {
                ft = 0.0f;
                bOrder = false;
            }
        }
        else
        {
            fAlpha = Mathf.Lerp(0.0f, 1.0f, ft += Time.deltaTime * 2);
            if (ft >= 1.0f)
            {
                ft = 0.0f;
                bOrder = true;
            }
        }
    }
    /// <summary>
    /// Start at 0 and false, so the first pulse fades in from fully transparent.
    /// </summary>
    float fAlpha;
    bool bOrder;
    float ft;

}
