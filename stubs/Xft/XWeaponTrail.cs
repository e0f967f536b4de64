// Stand-in for the Xft XWeaponTrail asset: Xft.XWeaponTrail (a weapon swing trail; nothing is drawn, it only
// keeps its on/off state and colour).
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
		public Color MyColor = Color.white;

		bool mActive = false;
		bool mRender = true;

		public void InitTest(string caller)
		{
		}

		public void Activate()
		{
			mActive = true;
		}

		public void Deactivate()
		{
			mActive = false;
		}

		public void OnRenderOnOff(bool on)
		{
			mRender = on;
		}
	}
}
