/*
 * Drives the equipment reinforce popup: it loads one item's grade, level, exp and stats, draws
 * them, and animates the exp bar as reinforce materials are added to or removed from
 * DHGlobal.fMountOfExpArr. OnSHowInfomation stores the part and slot, then OnWarriorInfo loads the
 * item either from TPlayerPrefs keys (OnSlotInfo) or from DHGlobal.g_Aquired_SlotList
 * (OnUIGridInfo), and UpdateSliderInfomation draws the bar. Each material change runs the
 * OnUpdatePrecessing coroutine, which lerps the bar and moves the previewed level up or down,
 * keeping it within 0 to 4. Most state is shared through the DHGlobal singleton:
 * CurrentSelectedLv, nCurrentExp, g_eItemClassAsReinforce, g_bKeyLock and bDelayTime are read and
 * written here. The three button handlers arrive as named events and end by handing the preview
 * back to DHGlobal, redirecting to a shop through the parent DHInventoryPopup_Manager, or closing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Keeps a preview of the item's reinforce level and exp in CurrentSelectedLv and fCurrentTempExp,
/// which can move away from the values loaded for the item until a button handler writes them back
/// into DHGlobal.
/// </summary>
public class DHPopUp_ReInfoce : DHPopUpBase, ISoundMessage {
    /// <summary>
    /// Base attack of the shown item, set by OnDrawInfo and used by OnShowAsLevelUpDown as the
    /// starting value for a weapon's previewed attack.
    /// </summary>
    public float m_fCurrentAtk;
    /// <summary>
    /// Base defense of the shown item, set by OnDrawInfo when defense is the displayed stat, and
    /// used by OnShowAsLevelUpDown for every non-weapon part.
    /// </summary>
    public float m_fCurrentDef;
    /// <summary>
    /// Exp gauge whose value is the fraction of the current level's required exp;
    /// OnShowSlideGaugeInfo is the only method in this class that writes it.
    /// </summary>
    public UISlider m_slider_CurrentStrong;
    public UILabel txtCurrentlevelLD;
    public UISprite m_sprSpecialPowerUp;//특수 강화
    public UISprite m_sprPowerUp;

    ///강화 진행바 슬라이더 바 
    public UISprite  m_ProgressbarForeground;
    /// <summary>
    /// Item class reread from DHReInforce by each handler and by UpdateSliderInfomation before it
    /// checks costs or stones.
    /// </summary>
    private eItemClass currentClass;
    /// <summary>
    /// Previewed reinforce level, copied in from DHGlobal by UpdateSliderInfomation, stepped by the
    /// animation and clamped there to 0..4, and written back to DHGlobal by the two action
    /// handlers.
    /// </summary>
    private int CurrentSelectedLv;
    
    
    public UISprite sprClassName;
    public UISprite sprArrow;
    
    /// <summary>
    /// Shows the green stone cost; it is rewritten after each bar refresh and after each animation
    /// ends.
    /// </summary>
    public UILabel txtNeedGems;
    
    /// <summary>
    /// Caption for the displayed stat, switched between the ATK and DEF texts by OnDrawInfo.
    /// </summary>
    public UILabel ItemType;

    
    /// <summary>
    /// Removes the same three event names that OnEnterance adds, so the handlers below stop
    /// receiving events once the popup is destroyed.
    /// </summary>
    protected override void OnExitDestory () {
        LVEventListener.RemoveListener("OnSP_PowerUpPopUp", this);
        LVEventListener.RemoveListener("OnMakeReInfoceItem", this);
        LVEventListener.RemoveListener("OnExit_StrongPopUp", this);
    }

    /// <summary>
    /// Registers this component for three event names that match the handler methods
    /// OnSP_PowerUpPopUp, OnMakeReInfoceItem and OnExit_StrongPopUp in this class.
    /// </summary>
    protected override void OnEnterance() {
        LVEventListener.AddListener("OnSP_PowerUpPopUp", this); 
        LVEventListener.AddListener("OnMakeReInfoceItem", this); 
        LVEventListener.AddListener("OnExit_StrongPopUp", this);
    }
   
    void OnDisable(){
    }

    //이벤트를 Process로 보내버린다.
    public void OnSendMessageToEventProcess( DHPlayerEvent.Type EventType ) {
        // Wraps this gameObject and a DHPlayerEvent of the given type in a Noti_Player and posts
        // it on the "PLAYER_NOTIFICATION" channel of DHNotificationCenter.
        Noti_Player noti_player = new Noti_Player();
        noti_player.player = gameObject;
        noti_player.playerEvent = DHPlayerEvent.Create(EventType); 
        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti_player );
    } 
    
    void Update () {
    }
 
     #region 이벤트에 대한 처리부분@@@@@@@
  
    /// <summary>
    /// 특수강화에 사용 , 파워 업 버튼 클릭 이벤트 메세지 처리부분
    /// </summary>
    void OnSP_PowerUpPopUp(){
        // With no queued materials the handler returns before any sound event, check or state
        // change, so the popup stays open as it was.
        if(SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count<=0) return ; //재료가 없으면,슬롯 선택 화면으로 
        // Hides the stat-gain arrow that OnShowAsLevelUpDown may have turned on.
        objStrongUp.SetActive (false);
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        // Level and class are read fresh from DHReInforce for the current part and slot instead of
        // using the previewed CurrentSelectedLv, so the stone check uses the item's stored level.
        var currentLevel =   DHReInforce.GetEquipmentLevel (eCurrentParts,  iCurrentSlot_Index,DHReInforce.g_bAttachEquip);
        currentClass =  DHReInforce.GetEquipmentClass (eCurrentParts,  iCurrentSlot_Index,DHReInforce.g_bAttachEquip);
        
        // If stones are short the parent manager opens the gem shop and the handler returns before
        // SetActive(false), so the popup stays active while the button sound has already been
        // posted and the arrow hidden.
        if ( DHUtility.OnStoneIsEnough(currentLevel, currentClass) == false ){
            transform.parent.GetComponent<DHInventoryPopup_Manager>().OnGotoShopPopUpForGem();
            return; 
        }
        
        // Passes the part, slot and sprNameBase, the icon name set while the item was loaded, to
        // the parent manager's special power-up warning.
        transform.parent.GetComponent<DHInventoryPopup_Manager>().OnSpeciaPowerUpWarn(eCurrentParts ,iCurrentSlot_Index,sprNameBase);
        
        // Hands the previewed level and exp back, so DHGlobal holds what the bar was last showing
        // rather than the values read when the item was opened.
        SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = CurrentSelectedLv;    
        SingltonBase<DHGlobal>.Instance.nCurrentExp = fCurrentTempExp;    
        Debug.Log (" DHGlobal.Instance.nCurrentExp:" +  SingltonBase<DHGlobal>.Instance.nCurrentExp + "DHGlobal.Instance.CurrentSelectedLv:"+ SingltonBase<DHGlobal>.Instance.CurrentSelectedLv);
        
        // The popup closes itself only after the warning is requested and DHGlobal is updated.
        gameObject.SetActive(false); 
    }
    
    /// <summary>
    /// 일반 강화 , 강화 버튼 클릭 이벤트 메세지 처리부분
    /// </summary>
    void OnMakeReInfoceItem() {
        // While the "Inventory_tutor" pref is still false, posts the tutorial talk step for the
        // reinforce button before any other check.
        if( TPlayerPrefs.GetBool("Inventory_tutor", false) == false ) {
            DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.INVENT_TOUCH_STRONG_BUTTON_END );
        }
        
        // Runs before the materials check, so it is reached even when the press does nothing else.
        DHMissionManager.OnCheckEquipStrong();
        // Same rule as the special power-up: with no materials the press ends here with no sound
        // event or cost check.
        if(SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count<=0) return ; 
        // Two events are posted: the generic button press and one specific to equipment
        // reinforcement.
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS);
        var currentLevel = DHReInforce.GetEquipmentLevel (eCurrentParts,  iCurrentSlot_Index,DHReInforce.g_bAttachEquip);
        currentClass = DHReInforce.GetEquipmentClass (eCurrentParts,  iCurrentSlot_Index,DHReInforce.g_bAttachEquip);
        Debug.Log ("currentLevel:" + currentLevel);
        Debug.Log ("currentClass:" + currentClass);
        
        // Current gold is read from ObscuredPrefs under "mygold" on each press and is not cached
        // in this class.
        int iGold = ObscuredPrefs.GetInt("mygold");
        int _NeedGold = DHReInforce.GetReinForceNeedGold();
        
        // Gold must strictly exceed the cost: with 500 gold and a cost of 500 the difference is 0,
        // so the player is sent to the gold shop and the popup stays open.
        if ( iGold  - _NeedGold  <= 0 ) {
            transform.parent.GetComponent<DHInventoryPopup_Manager>().OnGotoShopPopUp_GoldMoney();
            return;
        }
        
       
        // The parent manager receives the part, slot and icon name set when the item was loaded,
        // the same triple the special power-up path uses.
        transform.parent.GetComponent<DHInventoryPopup_Manager>().ReInforceStartFX(eCurrentParts ,iCurrentSlot_Index,sprNameBase);
 
        // Same hand-off as the special power-up path: DHGlobal gets the previewed level and exp
        // before the popup deactivates.
        SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = CurrentSelectedLv;    
        SingltonBase<DHGlobal>.Instance.nCurrentExp = fCurrentTempExp;    
        Debug.Log ("CurrentSelectedLv:"+ CurrentSelectedLv + "fCurrentTempExp:"+ fCurrentTempExp);
        
        gameObject.SetActive(false); 
    }
    
    /// <summary>
    /// 일반 강화, 종료 버튼 클릭  
    /// </summary>
    void OnExit_StrongPopUp() {
        // Releases the key lock, which the bar code sets at the level cap, so closing the popup
        // does not leave input locked.
        SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
        
        // Clears the inventory state, which OnWarriorInfo reads to choose between the prefs loader
        // and the list loader.
        SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
        transform.parent.GetComponent<DHInventoryPopup_Manager>().ResetCheckedIn();
        ReFreshSelectedUIGrid  ();
        
        // Queued materials are discarded on close, so reopening starts with an empty list and
        // greyed buttons.
        if(SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count>0) { 
            SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
        }
        // Deactivating last lets the refresh and cleanup above run while the popup is still
        // active.
        gameObject.SetActive(false); 
    }
    #endregion
    
    /// <summary>
    /// 슬롯에있는 정보를 갱신시켜준다. (WARRIOR ,ARCHER ,WARLOCK)
    /// </summary>
    protected override void ReFreshSelectedUIGrid () {
        // Only WARRIOR triggers a refresh through the parent manager; ARCHER and WARLOCK fall
        // through with no action.
        switch( DHGlobal.g_CurrentPlayerIndex ){
        case PLAYER.WARRIOR     :   transform.parent.GetComponent<DHInventoryPopup_Manager>().OnRefress_All_Warrior ();            break;
        case PLAYER.ARCHER      :                                                                                               break;
        case PLAYER.WARLOCK     :                                                                                               break; 
        }
    }
 
    /// <summary>
    /// 슬롯 or 리스트에서 나의 정보를 갱신시켜준다.(WARRIOR ,ARCHER ,WARLOCK)
    /// </summary>
    public override void OnSHowInfomation(eParts InParts, int ilv) {
        // Part and slot index are stored before dispatch because the loaders, the bar code and the
        // button handlers all read them from these fields later.
        eCurrentParts = InParts;
        iCurrentSlot_Index = ilv;
        // Only WARRIOR loads and draws anything; for ARCHER and WARLOCK the fields above are set
        // but the popup is not redrawn.
        switch( DHGlobal.g_CurrentPlayerIndex ){
        case PLAYER.WARRIOR    :    OnWarriorInfo(InParts,ilv);          break;
        case PLAYER.ARCHER      :                                       break;
        case PLAYER.WARLOCK     :                                       break; 
        }
    }
 
    /// <summary>
    /// Starts a new bar animation on each call without stopping a running one, so two quick calls
    /// can run two coroutines over the same fields.
    /// </summary>
    public void OnReinForce_PopUpInfo_Update(PartsItem InPartsItem,int  num) {
        StartCoroutine(OnUpdatePrecessing(InPartsItem,num));
    }
    /// <summary>
    /// 강화구역 갱신  
    /// </summary>
    public void UpdateSliderInfomation() {
        // The labels named for crit values are reused here to show the captions for the special
        // power-up and reinforce buttons.
        uilabel_criti_dmg.text = InvenText.GetList(eTXT.SPECIAL_POWERUP);
        uilabel_criti_ratio.text = InvenText.GetList(eTXT.REINFORCE);
        
        // Snapshots the level as the baseline; OnShowAsLevelUpDown sums stat gains from this level
        // upward, so right after opening the gain is 0 and the arrow stays hidden until the
        // preview rises.
        SingltonBase<DHGlobal>.Instance.PreviousSelectedLv = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv;
        
        // The preview restarts from the values the loader just put into DHGlobal, discarding any
        // earlier animated state.
        CurrentSelectedLv = SingltonBase<DHGlobal>.Instance.CurrentSelectedLv;
        fCurrentTempExp = SingltonBase<DHGlobal>.Instance.nCurrentExp;
        Debug.Log ("fCurrentTempExp:" +fCurrentTempExp);
        // Called before the bar drawing below, so the exp label and bar sprite follow the level
        // that was just loaded.
        OnChangeSlidebarColor( CurrentSelectedLv ); // 슬라이더의 색상을 레벨에 따라서변하게끔 한다.
        
        OnShowAsLevelUpDown( CurrentSelectedLv );       
            
        // Required exp for the current level, part and class, taken from DHStrongExp; the percent
        // is exp divided by this value.
        float _StringNeedExp = DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
        
        // Example: exp 45.6 with a requirement of 100 gives 0.456; a requirement of 0 would make
        // this division infinite or NaN.
        float fTotalMountPercent = SingltonBase<DHGlobal>.Instance.nCurrentExp / _StringNeedExp;
        
        // At level 4 with a full bar the item is at its cap: the level label is built from "LV+"
        // instead of the LV text, keys are locked, the gauge is filled, and the method returns
        // early, skipping the cost labels, the grey-out and the unlock below, so g_bKeyLock stays
        // true.
        if ( SingltonBase<DHGlobal>.Instance.CurrentSelectedLv >= 4 && fTotalMountPercent >= 1 ) {
            txtCurrentlevelLD.text =  "LV+" + SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ;
            SingltonBase<DHGlobal>.Instance.g_bKeyLock = true;
            
            uilabel_def.text = "100% Done ! No More LevelUp !";
            OnShowSlideGaugeInfo(1);
            return;
        }
        else {
            txtCurrentlevelLD.text =  InvenText.GetList(eTXT.LV)+ "+"  + SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ;
            // Format "#0.0" keeps one decimal and at least one integer digit: 0.456 becomes
            // "45.6%" and 0.004 becomes "0.4%".
            uilabel_def.text =  string.Format("{0:#0.0}" , fTotalMountPercent *100) + "%";
            OnShowSlideGaugeInfo(fTotalMountPercent);
        }



        /// 재료가 없다면 자동 강화의 프리팹 , 특수강화의 스프라이트를 검색색으로 해준다. 
        if(SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count<=0){
            // An empty material list greys both action sprites to 0.35 of full color;
            // OnUpdatePrecessing restores white once a material is present.
            m_sprSpecialPowerUp.color = new Color( 0.35f, 0.35f, 0.35f  );
            m_sprPowerUp.color = new Color( 0.35f, 0.35f, 0.35f  );
        }
        
        // 강화에 필요한 골드를 관리하는 부분..
        currentClass =  DHReInforce.GetEquipmentClass (eCurrentParts,  iCurrentSlot_Index,DHReInforce.g_bAttachEquip);
        // Stores the class in DHGlobal because the bar code and OnShowAsLevelUpDown look up exp
        // and stat tables with g_eItemClassAsReinforce.
        SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = currentClass;
        // This value is replaced two lines below by the parameterless GetReInforceNeedGreenStone
        // overload, so the later one is what the label finally shows.
        txtNeedGems.text = DHReInforce.GetReInforceNeedGreenStone( currentClass,CurrentSelectedLv).ToString(); 
        
        Debug.Log("  DHGlobal.Instance.fMountOfExpArr. xxxx:" + SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count); 

        // The gold cost label is uilabel_atk; its value comes from the parameterless
        // DHReInforce.GetReinForceNeedGold.
        uilabel_atk.text = DHReInforce.GetReinForceNeedGold().ToString();
        
        txtNeedGems.text = DHReInforce.GetReInforceNeedGreenStone().ToString();

        // Resetting the seen-count means the next coroutine run compares the material count with 0
        // and treats the first material as an addition.
        iPrveCount = 0;
        
        // Clears any lock left from an earlier item; the capped case returned above and does not
        // reach this line.
        SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
    }
    
    /// <summary>
    /// Material count seen by the last animation run; a lower count on the next run is treated as a
    /// removal.
    /// </summary>
    int iPrveCount = 0 ;
    
    /// <summary>
    /// Target exp of the last animation run, stored after each run starts.
    /// </summary>
    float prevAMount = 0;
    float prevPartsItemMount=0;
    
    /// <summary>
    /// Exp the bar is currently showing, measured within CurrentSelectedLv's requirement and
    /// changed frame by frame by OnUpdatePrecessing.
    /// </summary>
    float fCurrentTempExp = 0;
    /// <summary>
    /// Works out a target exp from the material list change, then for about 0.3 s per level lerps
    /// fCurrentTempExp toward it, carrying overflow into the next level or borrowing from the one
    /// below when the bar leaves the 0..1 range. It sets bDelayTime while running, updates the
    /// labels and gauge each frame, and refreshes costs and the key lock once it ends.
    /// </summary>
    IEnumerator OnUpdatePrecessing(PartsItem InPartsItem,int  num ) {
        Debug.Log ("InPartsItem>>>" + InPartsItem + "num:" + num);
        
        txtCurrentlevelLD.text =  InvenText.GetList(eTXT.LV)+ "+"  + CurrentSelectedLv ;
        OnChangeSlidebarColor( CurrentSelectedLv ); // 슬라이더의 색상을 레벨에 따라서변하게끔 한다.
        
        // The list in DHGlobal is the source of truth; this count decides the branch below and
        // becomes the new iPrveCount.
        int _nCount = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count;

       
       float aMount = 0f;
       
        
        // With an empty list the action sprites are greyed and the target comes from subtracting
        // DHGlobal.RemovePartItemMount from the shown exp, for example 60 - 20 = 40.
        if (_nCount <= 0 ) {
            aMount=  0.0f;
            iPrveCount =0 ;
             /// 재료가 없다면 자동 강화의 프리팹 , 특수강화의 스프라이트를 검색색으로 해준다. 
            m_sprSpecialPowerUp.color = new Color( 0.35f, 0.35f, 0.35f  );
            m_sprPowerUp.color = new Color( 0.35f, 0.35f, 0.35f  );
        
            // At level 0 with an empty bar the target stays 0, so an empty list cannot pull the
            // bar below the bottom.
            if (CurrentSelectedLv==0 &&fCurrentTempExp <=0) {
                aMount = 0;
            }
            else {
               aMount= fCurrentTempExp - SingltonBase<DHGlobal>.Instance.RemovePartItemMount;//부품아이템 갯수에 따라서 슬라이드 바 index 증감
            } 
        }
        else {
            // Any material present restores full color to both action sprites.
            m_sprSpecialPowerUp.color = new Color( 1f,1f,1f  );
            m_sprPowerUp.color = new Color( 1f,1f,1f  );
        
            // Takes the last list entry; its iNeedExp is the amount added when the list grew.
            var p =   SingltonBase<DHGlobal>.Instance.fMountOfExpArr[_nCount-1];
            
            // A count lower than the one seen last run means a material was removed; an equal or
            // higher count goes to the add branch and adds the last entry's exp.
            if (iPrveCount > _nCount ) {
               
               aMount= fCurrentTempExp - SingltonBase<DHGlobal>.Instance.RemovePartItemMount;//부품아이템 갯수에 따라서 슬라이드 바 index 증감
               SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
            }
            else
            {
 
             // Example: shown exp 80 plus a last entry with iNeedExp 50 gives a target of 130,
             // which may be above the level's requirement; the loop below carries the excess.
             aMount=fCurrentTempExp + p.iNeedExp;//재료 정보의 갯와 필요 경험치를 더한다.
            }
 
        }
  
        float fMax = 0.0f;
        float fStart = 0.0f;
        // The lerp runs from the exp currently shown toward the target; both ends are rewritten
        // when the level changes.
        fStart = fCurrentTempExp;
        fMax = aMount; // target mount
       
  
        // 0.3 s window; t grows by deltaTime*5, so the lerp reaches its target after about 0.2 s
        // and Mathf.Lerp, which clamps t to 1, holds the target for the rest of the window.
        float fTime = Time.time + 0.3f;
            
        float t = 0.0f;
        
        /// 슬라이드바만큼에 해당하는 최대값..
        float MaxTableMount = DHStrongExp.GetStringNeedExp(CurrentSelectedLv,eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
        
        float fTotalMountPercent = 0.0f;
         
        
        // Records the target and count before animating, so the next call compares against this
        // run's count.
        prevAMount =  aMount;
        iPrveCount = _nCount;
        
        // Loops once per frame until the window closes; each level change below moves the window
        // end another 0.3 s forward.
        while (fTime - Time.time > 0.0f) {
            
            // Held true on every frame of the animation and cleared after the loop.
            SingltonBase<DHGlobal>.Instance.bDelayTime = true;
            // Example: from 80 toward 130 with a 0.05 s frame, t becomes 0.25 and the shown exp
            // becomes 92.5.
            fCurrentTempExp = Mathf.Lerp(fStart,fMax,t+=Time.deltaTime*5);
      
            // Example: 92.5 over a requirement of 100 gives 0.925, drawn as "92.5%".
            fTotalMountPercent = fCurrentTempExp / MaxTableMount;
            
            uilabel_def.text = string.Format("{0:#0.0}" , fTotalMountPercent *100) + "%"; //Ratio 
            
            OnShowSlideGaugeInfo(fTotalMountPercent); 
            
            /// 레벨업이 되야하는 정보가 나올 경우
            if ( fTotalMountPercent >=  1.0f ) { 
            
                // Overflow example: requirement 100 at level 0, shown 80, material 50, target 130;
                // once the lerp passes 100 the level becomes 1, the bar restarts at 0 and the
                // target becomes 130 - 100 = 30, measured against level 1's requirement.
                CurrentSelectedLv++; // 다음 레벨로 초기화
                
                // Level 4 is the cap: the level is clamped back to 4, keys are locked and the
                // gauge pinned full; the window is not restarted here, so the loop ends within the
                // time left.
                if (CurrentSelectedLv >= 5) {
                    CurrentSelectedLv =  4;
                    txtCurrentlevelLD.text =  InvenText.GetList(eTXT.LV)+ "+"  + CurrentSelectedLv ;
                    
                    SingltonBase<DHGlobal>.Instance.g_bKeyLock = true;
                    
                    uilabel_def.text = "100% Done ! No More LevelUp !";
                    OnShowSlideGaugeInfo(1);
                   
                }
                else { 
                    
                    
                    txtCurrentlevelLD.text =  InvenText.GetList(eTXT.LV)+ "+"  + CurrentSelectedLv ;
 
                    // Below the cap the bar restarts from zero and the remainder of the target
                    // carries into the new level.
                    fStart = 0;
                    fCurrentTempExp = 0;
 
                    /// 테이블에서 읽어온 MaxMount를 제거해준다.
                    fMax -=DHStrongExp.GetStringNeedExp(CurrentSelectedLv-1,eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
                    /// 테이블에서 읽어온 Max 값중 다음 레벨의 요구값
                    MaxTableMount = DHStrongExp.GetStringNeedExp(CurrentSelectedLv,eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
                     
                    // Restarting t and the window gives each level its own 0.3 s of animation.
                    t = 0;
                    fTime = Time.time + 0.3f;
                }
                
                // Bar sprite, exp label and stat preview follow each level change inside the loop,
                // not only at the end.
                OnChangeSlidebarColor( CurrentSelectedLv ); // 슬라이더의 색상을 레벨에 따라서변하게끔 한다.
                OnShowAsLevelUpDown( CurrentSelectedLv );
                
                
            }
            //레벨 다운이 되야하는 정보가 나온다.
            else if ( fTotalMountPercent < 0 ) {
                
                // Level-down example: level 1, shown 10, a removal gives a target of -20; once the
                // lerp drops below 0 the level becomes 0, the bar starts full at level 0's
                // requirement (say 100) and the target becomes 100 + (-20) = 80.
                CurrentSelectedLv--; // 이전 레벨로 초기화
                
                // Level 0 is the floor; going below it clamps to 0 and zeroes the shown exp, the
                // percent and the gauge.
                if ( CurrentSelectedLv < 0 ) {

                    CurrentSelectedLv = 0;
                    fTotalMountPercent=0;
                    fStart = 0;
                    fCurrentTempExp = 0;
                                         uilabel_def.text = "0%";
                     OnShowSlideGaugeInfo(0 );
                    
                }
                else {
                    // Above the floor, the label shows the lower level and the animation restarts
                    // from that level's full bar.
                    txtCurrentlevelLD.text =  InvenText.GetList(eTXT.LV) + "+"  + CurrentSelectedLv ;
                    
                    fTime = Time.time + 0.3f;
                    t = 0;
                    // Start and shown exp both begin at the lower level's full requirement, so the
                    // bar reads 100% before sliding down.
                    fStart = fCurrentTempExp = DHStrongExp.GetStringNeedExp(CurrentSelectedLv,eSelected_eParts,  SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
                    
                    MaxTableMount = fCurrentTempExp;
                    
                    Debug.Log ("fCurrentTempExp:" + fCurrentTempExp);
                    
                    // fMax is negative here (the shortfall), so adding the lower level's
                    // requirement turns it into a target inside that level.
                    fMax = DHStrongExp.GetStringNeedExp(CurrentSelectedLv,eSelected_eParts,  SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) + fMax;
                    
                    fTotalMountPercent = fCurrentTempExp / MaxTableMount;
                    
                    // At this point the percent is exactly 1, since exp and denominator were just
                    // set to the same value.
                    SingltonBase<DHGlobal>.Instance.fTempMouunPercent = fTotalMountPercent;
                }
                
                // Dropping a level always leaves room below the cap, so the key lock is released.
                SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
                
                OnChangeSlidebarColor( CurrentSelectedLv ); // 슬라이더의 색상을 레벨에 따라서변하게끔 한다.
                OnShowAsLevelUpDown( CurrentSelectedLv );
            }
            // Publishes the frame's percent to DHGlobal.fTempMouunPercent on every frame, after
            // any level change above.
            SingltonBase<DHGlobal>.Instance.fTempMouunPercent = fTotalMountPercent;
            // Yields once per frame; the loop resumes after rendering.
            yield return new WaitForEndOfFrame();
        }
        // Costs are refreshed only after the animation, since the level may have changed during
        // it.
        uilabel_atk.text = DHReInforce.GetReinForceNeedGold().ToString();
        txtNeedGems.text = DHReInforce.GetReInforceNeedGreenStone().ToString();
        // Clears the flag set on every loop frame, marking the animation as finished.
        SingltonBase<DHGlobal>.Instance.bDelayTime = false;
        OnChangeSlidebarColor( CurrentSelectedLv );
        // A lock set during the animation survives only if the final percent is at least 1;
        // otherwise it is released, and a lock that was not set stays unset.
        if (SingltonBase<DHGlobal>.Instance.g_bKeyLock ==true) {
            if ( fTotalMountPercent  >= 1 ) {
                SingltonBase<DHGlobal>.Instance.g_bKeyLock = true;
            }
            else {
              SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
            }
        }
 
    }
  
    /// <summary>
    /// Single writer of the exp gauge; callers pass the fraction of the current level's
    /// requirement.
    /// </summary>
    public void OnShowSlideGaugeInfo( float InfMount) { 
        m_slider_CurrentStrong.value = InfMount;
    }

    ///  슬라이더바 레벨 변화에 따른 갭 & 수치 변화
    private void OnShowAsLevelUpDown( int InCurrentSelectedLv) {
                
        // Weapons preview attack, using the true flag and m_fCurrentAtk; every other part previews
        // defense, using the false flag and m_fCurrentDef.
        if (eSelected_eParts == eParts.WEAPON ) {
                float fGap_LevDifference_Atk = 0.0f;
                
           // Sums the per-level gain from PreviousSelectedLv up to one below the shown level: from
           // 1 to 3 adds the values at levels 1 and 2; when the shown level is not above the
           // baseline nothing is added.
           for ( int ii=SingltonBase<DHGlobal>.Instance.PreviousSelectedLv ; ii< InCurrentSelectedLv ;ii++) {   
                fGap_LevDifference_Atk += DHReInforce.GetStrongValue(eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,ii,true);
           }
            
           // The difference label shows the value at the shown level itself, not the accumulated
           // gap.
           float _fValue = DHReInforce.GetStrongValue( eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,InCurrentSelectedLv ,true);
           uilbel_LvDifference.text = _fValue.ToString();
           
           // Previewed attack is the base value plus the gap, shown with one decimal.
           uilabel_StateVale.text = string.Format("{0:#0.0}" ,  m_fCurrentAtk + fGap_LevDifference_Atk);
                
                
                // The stat-gain arrow is shown only for a positive gap.
                if ( fGap_LevDifference_Atk  > 0 ) {
                    objStrongUp.SetActive (true);
                 }
                 else {
                    objStrongUp.SetActive (false);
                 }
                 
        }
        else {
                // Same accumulation as the weapon branch, with the false flag for defense values.
                float fGap_LevDifference_Def = 0.0f;
                
           for ( int ii=SingltonBase<DHGlobal>.Instance.PreviousSelectedLv ; ii< InCurrentSelectedLv ;ii++) {   
                fGap_LevDifference_Def += DHReInforce.GetStrongValue( eSelected_eParts,SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,ii ,false);
           }
           
           // As for weapons, the arrow is visible only for a positive defense gap.
           if ( fGap_LevDifference_Def  > 0 ){
               objStrongUp.SetActive (true);
            }
            else {
                   objStrongUp.SetActive (false);
                }
           // Shows the defense value at the shown level, again not the sum.
           float _fValue = DHReInforce.GetStrongValue( eSelected_eParts, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,InCurrentSelectedLv ,false);
           uilbel_LvDifference.text = _fValue.ToString();
           // Previewed defense is m_fCurrentDef plus the gap, shown with one decimal.
           uilabel_StateVale.text = string.Format("{0:#0.0}" ,  m_fCurrentDef + fGap_LevDifference_Def);
        }
    }
    
    //슬라이드바의 진행의 따른 색상을 변화 시켜주는 부분
    private void OnChangeSlidebarColor( int InLv ) {
        // Works on a copy, so clamping for display never changes fCurrentTempExp.
        float _fMountOfExp = fCurrentTempExp;
        
        int _nLevel = InLv;
        
        // Caps the displayed exp at the requirement: with a requirement of 100 and a momentary 104
        // the label reads "100/100".
        if ( _fMountOfExp > DHStrongExp.GetStringNeedExp( _nLevel ,eSelected_eParts,  SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce)) {
            _fMountOfExp = DHStrongExp.GetStringNeedExp( _nLevel ,eSelected_eParts,  SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
        }
 

        // Exp label built from the EXP text, the capped exp, a slash and the level's requirement.
        uilabel_lv.text = InvenText.GetList(eTXT.EXP)+ _fMountOfExp.ToString() + "/" + DHStrongExp.GetStringNeedExp( _nLevel ,eSelected_eParts,  SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce).ToString();
 
        // Level label color comes from DHUtilityItem for the given level.
        txtCurrentlevelLD.color = DHUtilityItem.GetLvColor(_nLevel);
         
        // One bar sprite per level 0 to 4; any other level leaves the sprite from before
        // unchanged.
        switch(_nLevel) {
        case 0 : 
            m_ProgressbarForeground.spriteName  = "powerup_bar_blue";
            break;
        case 1 : 
            m_ProgressbarForeground.spriteName  = "powerup_bar_green";
            break;
        case 2 : 
            m_ProgressbarForeground.spriteName  = "powerup_bar_yellow";
            break;
        case 3 : 
            m_ProgressbarForeground.spriteName  = "powerup_bar_orange";
            break;
        case 4 : 
            m_ProgressbarForeground.spriteName  = "powerup_bar_purple";
            break;

        }
     }
    
    /// <summary>
    /// Draws the item header (class sprite, level background, icon, name and colored name) and
    /// chooses which stat to show.
    /// </summary>
    void OnDrawInfo( int currentPlayerOrder ,string ItemName,float InAtk, float InDef,int InCurrentSlotNum,int IncurrentLv,string InsprIconName,string strItemCalss,int InNeedGold,eParts  IneParts) {
        
        // The class string is parsed to an enum for the color lookups and also used directly as
        // the class sprite name.
        eItemClass _eItemClass = DHReInforce.GetEnumClass( strItemCalss );

        sprClassName.spriteName = strItemCalss;
        m_ColorOfLevelBG.spriteName =   strNameOfColorLevelBG(_eItemClass );
      
        //// 슬롯 관리 기본 정보
        m_MainSprite.atlas = m_InventoryMananer.GetAtals((int)IneParts);
        // The atlas is picked by the part's enum value cast to int, then the icon sprite is set by
        // name within it.
        m_MainSprite.spriteName = InsprIconName;
        uilabel_EquipName.text = ItemName;
        uilabel_EquipName.color = DHReInforce.GetLevelColor(_eItemClass);
        
        // Weapons always show attack; other parts show the larger of attack and defense, with ties
        // going to defense. Only the chosen stat's field is updated, so the other keeps its
        // earlier value.
        switch(IneParts) {
        case eParts.WEAPON:     m_fCurrentAtk = InAtk;   ItemType.text =  InvenText.GetList(eTXT.ATK); uilabel_StateVale.text = InAtk.ToString();                             break;
        default:
            if ( InAtk > InDef ) {
                m_fCurrentAtk = InAtk;
                ItemType.text =  InvenText.GetList(eTXT.ATK); 
                uilabel_StateVale.text = InAtk.ToString();                                                
            }
            else {
                ItemType.text =  InvenText.GetList(eTXT.DEF); 
                m_fCurrentDef = InDef;
                uilabel_StateVale.text = InDef.ToString();                                                
            }
            
            break;
        }
    }
    
    
    
    /// <summary>
    ///  슬롯에 있는 아이템 정보를 갱신해준다.
    /// </summary>

    protected override void OnSlotInfo(eParts InParts, int iLv, int currentPlayerOrder) {
        // Loads an item from TPlayerPrefs under keys built from a two-letter code per part with
        // suffixes _Index, _Grade, _P, _StrongLV, _Atk, _Atk_GY, _Def, _Def_GY, _CTName and
        // _ItemName, writes grade, exp and level into DHGlobal, then draws it.
        float InAtk = 0.0f;
        float InDef = 0.0f;
        
        // Runs before the switch, so it runs even when a part's _Index check below returns early;
        // it is given iCurrentSlot_Index, not iLv.
        OnSliderGaugeInfo(eUpgradeFrom.SLOT,InParts , iCurrentSlot_Index );
        switch( InParts ) {
        case eParts.HELMET:
            // An _Index of 0 or less stops loading, leaving in DHGlobal whatever grade, exp and
            // level were there before.
            if(TPlayerPrefs.GetInt ("W_HM_Index",0)<=0) return ; //아이템이 별로 없다면..안누름 
            // The stored int is cast to eItemClass; _P becomes the exp and _StrongLV the level
            // that UpdateSliderInfomation later reads.
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce =  (eItemClass)TPlayerPrefs.GetInt ("W_HM_Grade",0); 
            SingltonBase<DHGlobal>.Instance.nCurrentExp   =  TPlayerPrefs.GetFloat ("W_HM_P",0);                                   
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_HM_StrongLV",0); 
            // Displayed stats are the sum of two stored values per stat, the plain key and its _GY
            // key.
            InAtk =  TPlayerPrefs.GetFloat ("W_HM_Atk",0) +  TPlayerPrefs.GetFloat ("W_HM_Atk_GY",0);
            InDef =  TPlayerPrefs.GetFloat ("W_HM_Def",0) +  TPlayerPrefs.GetFloat ("W_HM_Def_GY",0);

            // sprNameBase is assigned inside the argument list, so the field holds the icon name
            // that the action handlers pass on later.
            OnDrawInfo(currentPlayerOrder,  TPlayerPrefs.GetString ("W_HM_CTName",string.Empty) ,InAtk,InDef,-1,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase = TPlayerPrefs.GetString("W_HM_ItemName",string.Empty), DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)   ,InParts);
            
            break;
        // Same load and draw steps as HELMET, with the shield's own key code.
        case eParts.SHIELD:  
            if(TPlayerPrefs.GetInt ("W_SD_Index",0)<=0) return ; //아이템이 별로 없다면..안누름 
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce =  (eItemClass)TPlayerPrefs.GetInt ("W_SD_Grade",0); 
            SingltonBase<DHGlobal>.Instance.nCurrentExp   =  TPlayerPrefs.GetFloat ("W_SD_P",0);                                   
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_SD_StrongLV",0); 
            InAtk =  TPlayerPrefs.GetFloat ("W_SD_Atk",0) +  TPlayerPrefs.GetFloat ("W_SD_Atk_GY",0);
            InDef =  TPlayerPrefs.GetFloat ("W_SD_Def",0) +  TPlayerPrefs.GetFloat ("W_SD_Def_GY",0);

            OnDrawInfo(currentPlayerOrder,  TPlayerPrefs.GetString ("W_SD_CTName",string.Empty) ,InAtk,InDef,-1,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase = TPlayerPrefs.GetString("W_SD_ItemName",string.Empty), DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) ,InParts);
            
            
            
            break;
        case eParts.SHOULDER:      
            if(TPlayerPrefs.GetInt ("W_SH_Index",0)<=0) return ; //아이템이 별로 없다면..안누름 
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce =  (eItemClass)TPlayerPrefs.GetInt ("W_SH_Grade",0); 
            SingltonBase<DHGlobal>.Instance.nCurrentExp   =  TPlayerPrefs.GetFloat ("W_SH_P",0);                                   
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_SH_StrongLV",0); 
            InAtk =  TPlayerPrefs.GetFloat ("W_SH_Atk",0) +  TPlayerPrefs.GetFloat ("W_SH_Atk_GY",0);
            InDef =  TPlayerPrefs.GetFloat ("W_SH_Def",0) +  TPlayerPrefs.GetFloat ("W_SH_Def_GY",0);

            OnDrawInfo(currentPlayerOrder,  TPlayerPrefs.GetString ("W_SH_CTName",string.Empty) ,InAtk,InDef,-1,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase = TPlayerPrefs.GetString("W_SH_ItemName",string.Empty) ,DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv),InParts);
            
            break;
        case eParts.ARMOR:   
            if(TPlayerPrefs.GetInt ("W_PT_Index",0)<=0) return ;//아이템이 별로 없다면..안누름 
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce =   (eItemClass)TPlayerPrefs.GetInt ("W_PT_Grade",0); 
            SingltonBase<DHGlobal>.Instance.nCurrentExp      =TPlayerPrefs.GetFloat ("W_PT_P",0);
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv =TPlayerPrefs.GetInt ("W_PT_StrongLV",0); 
            InAtk =  TPlayerPrefs.GetFloat ("W_PT_Atk",0) +  TPlayerPrefs.GetFloat ("W_PT_Atk_GY",0);
            InDef =  TPlayerPrefs.GetFloat ("W_PT_Def",0) +  TPlayerPrefs.GetFloat ("W_PT_Def_GY",0);
 
            OnDrawInfo(currentPlayerOrder,  TPlayerPrefs.GetString ("W_PT_CTName",string.Empty) ,InAtk,InDef,-1, SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ,sprNameBase = TPlayerPrefs.GetString("W_PT_ItemName",string.Empty),DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce),DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) , InParts);
            
            break;
        // Same steps for the weapon; OnDrawInfo then always shows its attack.
        case eParts.WEAPON: 
            if(TPlayerPrefs.GetInt ("W_WP_Index",0)<=0) return ; //아이템이 별로 없다면..안누름 
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce =   (eItemClass)  TPlayerPrefs.GetInt ("W_WP_Grade",0); 
            SingltonBase<DHGlobal>.Instance.nCurrentExp  = TPlayerPrefs.GetFloat ("W_WP_P",0);
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_WP_StrongLV",0); 
            InAtk =  TPlayerPrefs.GetFloat ("W_WP_Atk",0) +  TPlayerPrefs.GetFloat ("W_WP_Atk_GY",0);
            InDef =  TPlayerPrefs.GetFloat ("W_WP_Def",0) +  TPlayerPrefs.GetFloat ("W_WP_Def_GY",0);
                        
            OnDrawInfo(currentPlayerOrder ,TPlayerPrefs.GetString ("W_WP_CTName",string.Empty) ,InAtk,InDef,-1, SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase = TPlayerPrefs.GetString("W_WP_ItemName",string.Empty),DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce),DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce ,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv), InParts);
            
            
            
            
            break;
        case eParts.NECKLARE: 
            if(TPlayerPrefs.GetInt ("W_NK_Index",0)<=0) return ; //아이템이 별로 없다면..안누름 
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce =  (eItemClass)TPlayerPrefs.GetInt ("W_NK_Grade",0); 
            SingltonBase<DHGlobal>.Instance.nCurrentExp   =  TPlayerPrefs.GetFloat ("W_NK_P",0);                                   
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_NK_StrongLV",0); 
            InAtk =  TPlayerPrefs.GetFloat ("W_NK_Atk",0) +  TPlayerPrefs.GetFloat ("W_NK_Atk_GY",0);
            InDef =  TPlayerPrefs.GetFloat ("W_NK_Def",0) +  TPlayerPrefs.GetFloat ("W_NK_Def_GY",0);

            OnDrawInfo(currentPlayerOrder,  TPlayerPrefs.GetString ("W_NK_CTName",string.Empty) ,InAtk,InDef,-1,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase = TPlayerPrefs.GetString("W_NK_ItemName",string.Empty), DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce),DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) ,InParts);
            
            break;
        case eParts.RING: 
            if(TPlayerPrefs.GetInt ("W_RG_Index",0)<=0) return ; //아이템이 별로 없다면..안누름 
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce =   (eItemClass)TPlayerPrefs.GetInt ("W_RG_Grade",0); 
            SingltonBase<DHGlobal>.Instance.nCurrentExp   =  TPlayerPrefs.GetFloat ("W_RG_P",0);                                   
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_RG_StrongLV",0); 
            InAtk =  TPlayerPrefs.GetFloat ("W_RG_Atk",0) +  TPlayerPrefs.GetFloat ("W_RG_Atk_GY",0);
            InDef =  TPlayerPrefs.GetFloat ("W_RG_Def",0) +  TPlayerPrefs.GetFloat ("W_RG_Def_GY",0);
            OnDrawInfo(currentPlayerOrder,  TPlayerPrefs.GetString ("W_RG_CTName",string.Empty) ,InAtk,InDef,-1,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase = TPlayerPrefs.GetString("W_RG_ItemName",string.Empty), DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) ,InParts);

 
            
            break;
        case eParts.FOOT:   
            if(TPlayerPrefs.GetInt ("W_FT_Index",0)<=0) return ; //아이템이 별로 없다면..안누름 
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce =   (eItemClass)TPlayerPrefs.GetInt ("W_FT_Grade",0); 
            SingltonBase<DHGlobal>.Instance.nCurrentExp   =  TPlayerPrefs.GetFloat ("W_FT_P",0);                                   
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_FT_StrongLV",0); 
            InAtk =  TPlayerPrefs.GetFloat ("W_FT_Atk",0) +  TPlayerPrefs.GetFloat ("W_FT_Atk_GY",0);
            InDef =  TPlayerPrefs.GetFloat ("W_FT_Def",0) +  TPlayerPrefs.GetFloat ("W_FT_Def_GY",0);
             Debug.Log ("DHGlobal.Instance.g_eItemClassAsReinforce:" + SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
            OnDrawInfo(currentPlayerOrder,  TPlayerPrefs.GetString ("W_FT_CTName",string.Empty) ,InAtk,InDef,-1,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase = TPlayerPrefs.GetString("W_FT_ItemName",string.Empty), DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) ,InParts);
            break;
            
        // Same steps with the wing's key code; a part not listed in this switch loads nothing.
        case eParts.WING:
            if(TPlayerPrefs.GetInt ("W_WG_Index",0)<=0) return ; //아이템이 별로 없다면..안누름 
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce =  (eItemClass)TPlayerPrefs.GetInt ("W_WG_Grade",0); 
            SingltonBase<DHGlobal>.Instance.nCurrentExp   =  TPlayerPrefs.GetFloat ("W_WG_P",0);                                   
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = TPlayerPrefs.GetInt ("W_WG_StrongLV",0); 
            InAtk =  TPlayerPrefs.GetFloat ("W_WG_Atk",0) +  TPlayerPrefs.GetFloat ("W_WG_Atk_GY",0);
            InDef =  TPlayerPrefs.GetFloat ("W_WG_Def",0) +  TPlayerPrefs.GetFloat ("W_WG_Def_GY",0);

            OnDrawInfo(currentPlayerOrder,  TPlayerPrefs.GetString ("W_WG_CTName",string.Empty) ,InAtk,InDef,-1,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase = TPlayerPrefs.GetString("W_WG_ItemName",string.Empty), DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) ,InParts);
            break;
            
        }
    }
    
    
    
    /// <summary>
    ///  리스트에 있는 아이템 정보를 갱신해준다.
    /// </summary>
    protected override void OnUIGridInfo(eParts InParts, int iLv, int currentPlayerOrder) {
         
        // Loads an item from DHGlobal.g_Aquired_SlotList by player and slot, writing grade, level
        // and exp into DHGlobal and drawing it, with one case per part's array.
        string _strItemnName = string.Empty;
        
        float InAtk = 0.0f;
        float InDef = 0.0f;
        
        float _fNeedExpForFiniish = 0.0f;
        
        // Like the prefs loader it calls OnSliderGaugeInfo first, here with the UIGRID source.
        OnSliderGaugeInfo(eUpgradeFrom.UIGRID,InParts , iCurrentSlot_Index );
        switch( InParts ) {
        case eParts.HELMET:
            // Indexes the player's entry and then the part's array by iCurrentSlot_Index; an index
            // outside either throws before anything is drawn.
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Helmet[iCurrentSlot_Index].item_Grade;         
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv        = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Helmet[iCurrentSlot_Index].Item_StrongLv;         
            InDef   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Def;                                  
            InAtk   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Atk;
            sprNameBase =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Name;
            // Exp is read with (int)DHGlobal.g_CurrentPlayerIndex, which OnWarriorInfo also passes
            // as currentPlayerOrder, so on that path both index the same entry.
            SingltonBase<DHGlobal>.Instance.nCurrentExp =   SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Helmet[iCurrentSlot_Index].PowerUp;
             
            _fNeedExpForFiniish = DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.HELMET, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
            _strItemnName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Name_Content;
            
            // sprNameBase was already set from Item_Name above, so the same icon name reaches
            // OnDrawInfo and the later handlers.
            OnDrawInfo(currentPlayerOrder,_strItemnName ,InAtk,InDef,iCurrentSlot_Index,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase, DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) ,InParts);
            break;
            
        case eParts.SHOULDER: 
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Soulder[iCurrentSlot_Index].item_Grade;         
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv        = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Soulder[iCurrentSlot_Index].Item_StrongLv;  
            InDef   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Def;                                
            InAtk   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Atk;
            sprNameBase =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Name;
            SingltonBase<DHGlobal>.Instance.nCurrentExp =   SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Soulder[iCurrentSlot_Index].PowerUp;
             
            _fNeedExpForFiniish = DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.SHOULDER, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
            _strItemnName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Name_Content;
            
            OnDrawInfo(currentPlayerOrder,_strItemnName ,InAtk,InDef,iCurrentSlot_Index,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase ,DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) ,InParts);
            break;
            
        case eParts.ARMOR:  
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Pants[iCurrentSlot_Index].item_Grade;         
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv        = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Pants[iCurrentSlot_Index].Item_StrongLv;         
            
            InDef   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Pants[iCurrentSlot_Index].Item_Def;                                  
            InAtk   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Pants[iCurrentSlot_Index].Item_Atk;
            sprNameBase =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Pants[iCurrentSlot_Index].Item_Name;
            SingltonBase<DHGlobal>.Instance.nCurrentExp =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Pants[iCurrentSlot_Index].PowerUp;
            
            _fNeedExpForFiniish = DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.ARMOR, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
            _strItemnName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Pants[iCurrentSlot_Index].Item_Name_Content;
            
            OnDrawInfo(currentPlayerOrder,_strItemnName  ,InAtk,InDef,iCurrentSlot_Index,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase ,DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) ,InParts);
            break;
            
        case eParts.WEAPON:  
            
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_WP[iCurrentSlot_Index].item_Grade;         
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv        = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_WP[iCurrentSlot_Index].Item_StrongLv;         
            InDef   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_WP[iCurrentSlot_Index].Item_Def;                                 
            InAtk   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_WP[iCurrentSlot_Index].Item_Atk;
            sprNameBase =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_WP[iCurrentSlot_Index].Item_Name;
            SingltonBase<DHGlobal>.Instance.nCurrentExp =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_WP[iCurrentSlot_Index].PowerUp;
            
            _fNeedExpForFiniish = DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.WEAPON, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
            _strItemnName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_WP[iCurrentSlot_Index].Item_Name_Content;
            OnDrawInfo(currentPlayerOrder,_strItemnName ,InAtk,InDef,iCurrentSlot_Index,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase ,DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) , DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)   ,InParts);
            break;
            
        case eParts.NECKLARE:   
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Necklare[iCurrentSlot_Index].item_Grade;         
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv        = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Necklare[iCurrentSlot_Index].Item_StrongLv;         
            InDef   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Necklare[iCurrentSlot_Index].Item_Def;                             
            InAtk   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Necklare[iCurrentSlot_Index].Item_Atk;
            sprNameBase =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Necklare[iCurrentSlot_Index].Item_Name;
            SingltonBase<DHGlobal>.Instance.nCurrentExp =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare[iCurrentSlot_Index].PowerUp;
            
            
            _fNeedExpForFiniish = DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.NECKLARE, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
            _strItemnName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Necklare[iCurrentSlot_Index].Item_Name_Content;
            
            OnDrawInfo(currentPlayerOrder,_strItemnName ,InAtk,InDef,iCurrentSlot_Index,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase ,DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)    ,InParts);
            break;
            
        case eParts.RING:   
            
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Ring[iCurrentSlot_Index].item_Grade;         
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv        = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Ring[iCurrentSlot_Index].Item_StrongLv;         
            InDef   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Ring[iCurrentSlot_Index].Item_Def;                               
            InAtk   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Ring[iCurrentSlot_Index].Item_Atk;
            sprNameBase =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Ring[iCurrentSlot_Index].Item_Name;
            _strItemnName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Ring[iCurrentSlot_Index].Item_Name_Content;
            
            OnDrawInfo(currentPlayerOrder,_strItemnName,InAtk,InDef,iCurrentSlot_Index,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase , DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) ,InParts);
            // For RING, SHIELD, FOOT and WING the exp is stored after OnDrawInfo; OnDrawInfo does
            // not read nCurrentExp, so the order does not change what is drawn.
            SingltonBase<DHGlobal>.Instance.nCurrentExp =    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Ring[iCurrentSlot_Index].PowerUp;
            _fNeedExpForFiniish = DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.RING, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
            
            break;
            
        case eParts.SHIELD: 
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Shield[iCurrentSlot_Index].item_Grade;         
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv        = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Shield[iCurrentSlot_Index].Item_StrongLv;         
            InDef   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Shield[iCurrentSlot_Index].Item_Def;                                
            InAtk   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Shield[iCurrentSlot_Index].Item_Atk;
            sprNameBase =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Shield[iCurrentSlot_Index].Item_Name;
            _strItemnName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Shield[iCurrentSlot_Index].Item_Name_Content;
 
            OnDrawInfo(currentPlayerOrder,_strItemnName,InAtk,InDef,iCurrentSlot_Index,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv,sprNameBase ,DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) ,DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)      ,InParts);
            
            
            SingltonBase<DHGlobal>.Instance.nCurrentExp =    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Shield[iCurrentSlot_Index].PowerUp;
            
            _fNeedExpForFiniish = DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.SHIELD, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
            break;
        case eParts.FOOT:    
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Foot[iCurrentSlot_Index].item_Grade;         
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv        = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Foot[iCurrentSlot_Index].Item_StrongLv;         
            InDef   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Foot[iCurrentSlot_Index].Item_Def;                               
            InAtk   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Foot[iCurrentSlot_Index].Item_Atk;
            sprNameBase =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Foot[iCurrentSlot_Index].Item_Name;
            _strItemnName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Foot[iCurrentSlot_Index].Item_Name_Content;

            OnDrawInfo(currentPlayerOrder,_strItemnName,InAtk,InDef,iCurrentSlot_Index, SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ,sprNameBase  ,DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)    ,InParts);
            
            SingltonBase<DHGlobal>.Instance.nCurrentExp =   SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Foot[iCurrentSlot_Index].PowerUp;
            
            _fNeedExpForFiniish = DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.FOOT, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
            
            Debug.Log("DHGlobal.Instance.nCurrentExp :" + SingltonBase<DHGlobal>.Instance.nCurrentExp);
            
            Debug.Log("TotalLaMount :" + _fNeedExpForFiniish);
            
            break;
            
        case eParts.WING:    
            SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Wing[iCurrentSlot_Index].item_Grade;         
            SingltonBase<DHGlobal>.Instance.CurrentSelectedLv        = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Wing[iCurrentSlot_Index].Item_StrongLv;         
            InDef   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Wing[iCurrentSlot_Index].Item_Def;                               
            InAtk   = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Wing[iCurrentSlot_Index].Item_Atk;
            sprNameBase =  SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Wing[iCurrentSlot_Index].Item_Name;
            _strItemnName = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Wing[iCurrentSlot_Index].Item_Name_Content;
  
            OnDrawInfo(currentPlayerOrder,_strItemnName,InAtk,InDef,iCurrentSlot_Index ,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv ,sprNameBase ,DHReInforce.GetStrClass (SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce) , DHReInforce.GetReInforceNeedGold(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce,SingltonBase<DHGlobal>.Instance.CurrentSelectedLv) ,InParts);
            
            SingltonBase<DHGlobal>.Instance.nCurrentExp =    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Wing[iCurrentSlot_Index].PowerUp;
            
            _fNeedExpForFiniish = DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, eParts.WING, SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce);
             
            Debug.Log("DHGlobal.Instance.nCurrentExp :" + SingltonBase<DHGlobal>.Instance.nCurrentExp);
            
            Debug.Log("TotalLaMount :" + _fNeedExpForFiniish);
            
            break;
            
        }
    }
    
    /// <summary>
    /// 전직별 업데이트 .. Warrior
    /// </summary>
    protected override void OnWarriorInfo( eParts InParts, int iInSlot_Index) {
        // The player index doubles as the index into g_Aquired_SlotList for the list loader.
        int _iCurPlayerOrder = (int)DHGlobal.g_CurrentPlayerIndex;
        //*****************************
        //슬롯에서 선택한내용을 표시  
        //*****************************
        if( SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST ) {
            // Items opened from the slot list are loaded from TPlayerPrefs; any other state uses
            // the in-memory list.
            OnSlotInfo ( InParts, iInSlot_Index, _iCurPlayerOrder );
        }
        else {
            // Every state other than REINFORCE_POPUP_FROM_SLOT_LIST takes this path, including
            // NONE.
            OnUIGridInfo( InParts, iInSlot_Index, _iCurPlayerOrder );
        }
         
        // Must run after the loader, because it copies CurrentSelectedLv, nCurrentExp and
        // g_eItemClassAsReinforce from DHGlobal, which the loader just wrote.
        UpdateSliderInfomation();
    }
    
    /// <summary>
    /// 전직별 업데이트 ..Archer
    /// </summary>
    protected override void OnArcherInfo( eParts InParts, int iLv ) { }
    
    /// <summary>
    /// 전직별 업데이트 ..Warlock
    /// </summary>
    protected override void OnWarlockInfo(eParts InParts, int iLv ) {        }
    
}
