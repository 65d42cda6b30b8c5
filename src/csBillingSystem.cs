using UnityEngine;

/// <summary>
/// Script on the object BillingSystem: Billing asks the billing SDK to charge bill_num and grants
/// it only when paid. 1 to 3 are the coin packs (1000, 5000 and the doubled offer), 4 the water
/// refill, 5 and 7 the 30 and 60 minute water windows, 6 the paid continue, 8 to 10 the premium
/// tiers 1 to 3.
/// </summary>
public class csBillingSystem : MonoBehaviour {
	
	private void Billing (int bill_num) {
		if (MiguSDKBilling.instance.Pay(bill_num)) {
			switch (bill_num) {
			case 1:
				csMenuManager.this_pos.SendMessage("Coin_Get", 1);
				break;
			case 2:
			case 3:
				// Coin_Buy gives 10000 instead of 5000 while coin_double_get is set.
				csMenuManager.this_pos.SendMessage("Coin_Get", 2);
				break;
			case 4:
				csMenuManager.this_pos.SendMessage("Water_Get");
				break;
			case 5:
				csMenuManager.this_pos.SendMessage("Water_Min_Get", 1);
				break;
			case 7:
				csMenuManager.this_pos.SendMessage("Water_Min_Get", 2);
				break;
			case 6:
				csResult.this_pos.SendMessage("Relay_Active_Buy");
				break;
			case 8:
			case 9:
			case 10:
				// Premium_Get grants the tier that Premium_Shortage_Pop set.
				csMenuManager.this_pos.SendMessage("Premium_Get");
				break;
			}
		} else if (bill_num == 6) {
			// Not paid: the continue countdown goes on.
			csResult.this_pos.SendMessage("Relay_Active_Cancle");
		}
	}
}
