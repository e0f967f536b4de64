// Stand-in for the Xft XWeaponTrail asset: Xft.XWeaponTrail (a weapon swing trail; nothing is drawn, so switching
// it on and off does nothing; it keeps its colour).
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
		public Color MyColor = Color.white;

		public void InitTest(string caller)
		{
		}

		public void Activate()
		{
		}

		public void Deactivate()
		{
		}

		public void OnRenderOnOff(bool on)
		{
		}
	}
}
