// Stand-in for the billing SDK service: it answers unpaid unless a test sets paid; every call only logs what was asked.
using UnityEngine;

public class MiguSDKBilling
{
	public static MiguSDKBilling instance = new MiguSDKBilling();

	// Set only by a test; the game never sets it.
	public static bool paid = false;

	public bool Pay(int bill_num)
	{
		Debug.Log("MiguSDKBilling.Pay " + bill_num + (paid ? " paid" : " unpaid"));
		return paid;
	}

	public void ExitWithUI()
	{
		Debug.Log("MiguSDKBilling.ExitWithUI");
	}

	public void ShowAboutUs()
	{
		Debug.Log("MiguSDKBilling.ShowAboutUs");
	}

	public void Share_Screenshot()
	{
		Debug.Log("MiguSDKBilling.Share_Screenshot");
	}

	public void ShowMoreGames()
	{
		Debug.Log("MiguSDKBilling.ShowMoreGames");
	}
}
