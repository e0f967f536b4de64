/*
 * Fills a pet equipment popup with text and sprite names, and responds to two named events while
 * it is open. Entering registers this component for "OnAttackPetEquipment" and "OnExitPopUp", and
 * leaving removes both. Each handler posts a button-press player notification, then either hides
 * the parent manager's right-attached panel or opens its final warning.
 */
using DungeonDLL;
public class DHPopUp_UIGrid_SubChr : DHPopUpPetBase, ISoundMessage
{
    public void OnShowInfomationAttachPet(eParts InParts, string strItemName, string strTitle, string ContentMsg, string LV, string strAtk, string strDef, string OkBtn,string ItemGrade)
    {
        // Stored so OnAttackPetEquipment can later hand this part to the final warning, so fill
        // the popup before that event fires.
        eCurrentParts = InParts;
        uilabel_life.text = strTitle;
        m_Sprite.spriteName = strItemName;
        uilabel_EquipName.text = ContentMsg;
        uilabel_lv.text = LV;
        uilabel_def.text = strDef;
        uilabel_atk.text = strAtk;
        // The OkBtn text is shown in the state label.
        uilabel_StateVale.text = OkBtn;
		m_ColorOfLevelBG.spriteName=ItemGrade;
    }
    protected override void OnExitDestory()
    {
        LVEventListener.RemoveListener("OnAttackPetEquipment", this);
        LVEventListener.RemoveListener("OnExitPopUp", this);
    }
    protected override void OnEnterance()
    {
        LVEventListener.AddListener("OnAttackPetEquipment", this);
        LVEventListener.AddListener("OnExitPopUp", this);
    }
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player obj = new Noti_Player();
        obj.player = gameObject;
        obj.playerEvent = DHPlayerEvent.Create(EventType);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", obj);
    }
    private void OnExitPopUp()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().m_RIghtAttachedInfo.SetActive(false);
    }
    private void OnAttackPetEquipment()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().FinalWarningInfo.SetActive(true);
        // The warning receives whichever part the last OnShowInfomationAttachPet call stored.
        transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().FinalWarningInfo.GetComponent<DHPopUp_FinalWarning>().SetItemState(eCurrentParts);
    }
}
