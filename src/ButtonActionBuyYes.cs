/*
 * Asks the static IAPinstance manager to buy the extra pictures.
 */
using UnityEngine;

public class ButtonActionBuyYes : MonoBehaviour {

	public void BuyPics()
	{
		
		MyGoogleIAPManager.IAPinstance.BuyExtraPics();
		
	}

}
