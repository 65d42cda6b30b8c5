/*
 * Fills the premium-tier popup. Sent Active with a tier of 1, 2 or 3, it shows only that tier's
 * image, sets the description and price labels, and points the Get button's csOnClick at Send_Bill
 * with the tier's bill number.
 */
using UnityEngine;

public class csMenuPremiumPop : MonoBehaviour {
	
	private UILabel text, state_text;
	private Transform this_pos;
	private csOnClick this_click;
	private UILabel cost_label;
	/// <summary>
	/// Indexed by tier 1 to 3; slot 0 is never filled.
	/// </summary>
	private GameObject[] premium_obj = new GameObject[4];


	void Awake () {

		this_pos = transform;

		premium_obj[1] = this_pos.FindChild(@"Bronze").gameObject;
		premium_obj[2] = this_pos.FindChild(@"Silver").gameObject;
		premium_obj[3] = this_pos.FindChild(@"Gold").gameObject;
		
		text = this_pos.FindChild(@"Text_0").GetComponent<UILabel>();
		state_text = this_pos.FindChild(@"Text_1").GetComponent<UILabel>();
		
		this_click = this_pos.FindChild(@"Get_Button").GetComponent<csOnClick>();

		cost_label = this_pos.FindChild(@"Get_Button/Text_0").GetComponent<UILabel>();
	}

	void Active (int temp) {

		for (ushort i=1; i<=3; i++)
		{
			premium_obj[i].SetActive(false);
		}
		// Every tier image is hidden first, so the given tier's image is the only one visible.
		premium_obj[temp].SetActive(true);
		switch (temp)
		{
		case 1:
			this_click.num = 8;
			this_click.function = "Send_Bill";
			text.text = "请购买VIP青龙来进行游戏!";
			state_text.text = "每日30分钟自动充值5个水珠!";
			cost_label.text = "6元";
			break;
		case 2:
			this_click.num = 9;
			this_click.function = "Send_Bill";
			text.text = "请购买VIP黄龙来进行游戏!";
			state_text.text = "自动充值水珠+解锁下一关";
			cost_label.text = "9元";
			break;
		case 3:
			this_click.num = 10;
			this_click.function = "Send_Bill";
			text.text = "请购买VIP金龙来进行游戏!";
			state_text.text = "自动充值水珠+解锁下一关+可使用全部形象";
			cost_label.text = "15元";
			break;
		}
	}
}
