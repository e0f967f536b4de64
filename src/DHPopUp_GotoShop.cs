using UnityEngine;

/// <summary>
/// Notice pop-up used to report a shortage of gold or cash before going to a shop.
/// </summary>
public class DHPopUp_GotoShop : DHPopUpBase //타이틀이 없슴다.!
{

	public void SetContentTxt(eTXT InTxt, Color InColor)
	{
		this.uilabel_AtkSpeed.text = this.InvenText.GetList(eTXT.NOTICS);
		this.uilabel_MoveSpeed.text =this.InvenText.GetList(eTXT.OK); // "확인" 혹은 "Do";
		
		this.uilabel_lv.color = InColor;
		// The caller picks the message and its colour; literal "\n" sequences become line breaks.
		this.uilabel_lv.text = this.InvenText.GetList(InTxt).Replace("\\n","\n");// 이곳에 Insufficient_Gold 와 Not_Enough_Cash가 들어감.
		
	}
}
