/*
 * Writes seven price labels at Start, in won from price for Korean and in dollars from priceAos
 * for every other language.
 */
using UnityEngine;

public class DHUIGrid_Event : MonoBehaviour {
	public UILabel[] uiPrice;
	int[] price = {2900, 5500, 55000, 1000, 5500, 33000, 1000};
	string[] priceIos = {"2.8", "5.3", "53.0", "0.99", "5.49", "36.29", "0.99"};
	string[] priceAos = {"2.6", "4.95", "49.5", "0.99", "4.74", "28.42", "0.99"};

	// Use this for initialization
	void Start () {
		// uiPrice needs at least seven labels; e.g. index 0 shows "₩2900" in Korean and "$2.6"
		// otherwise.
		for(int i = 0; i < 7; i++) {
			if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE) {
				uiPrice[i].text = "₩" + price[i];
			} else {
				uiPrice[i].text = "$" + priceAos[i];
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
