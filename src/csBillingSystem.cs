using UnityEngine;

/// <summary>
/// Script on the object BillingSystem: Billing asks the billing SDK to charge bill_num and grants
/// it only when paid. 6 is the paid continue, 8 to 10 the premium tiers 1 to 3.
/// </summary>
public class csBillingSystem : MonoBehaviour {
	
	private void Billing (int bill_num) {
		if (MiguSDKBilling.instance.Pay(bill_num)) {
			switch (bill_num) {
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
