// Stand-in for NGUI: UIInput (a text field: keeps its value and selection and shows them on its label —
// the value, or the label's starting text while the value is empty and the field is not selected).
using System;
using UnityEngine;

public class UIInput : UIWidgetContainer
{
	public UILabel label;

	[SerializeField] string mValue = "";
	[NonSerialized] string mDefaultText = "";
	[NonSerialized] bool mDoInit = true;
	[NonSerialized] bool mSelected = false;

	void Init()
	{
		if (mDoInit && label != null)
		{
			mDoInit = false;
			mDefaultText = label.text;
		}
	}

	protected virtual void Start()
	{
		Init();
	}

	public string value
	{
		get
		{
			Init();
			return mValue;
		}
		set
		{
			Init();
			mValue = value ?? "";
			UpdateLabel();
		}
	}

	public string text
	{
		get { return value; }
		set { this.value = value; }
	}

	public bool isSelected
	{
		get { return mSelected; }
		set
		{
			Init();
			mSelected = value;
			UpdateLabel();
		}
	}

	void UpdateLabel()
	{
		if (label != null)
			label.text = (mValue.Length == 0 && !mSelected) ? mDefaultText : mValue;
	}
}
