/*
 * A general-purpose button. On a click it plays a sound and, if enabled, runs a short
 * frame-by-frame squash animation, then sends a configured message to target. After a press it
 * ignores further clicks until that message has been sent. no_click_col stays enabled while the
 * animation plays.
 */
using UnityEngine;

public class csMainOnClick : MonoBehaviour
{
	public GameObject target;
	public string function;
	public int num;
	
	public bool button_ani_ok = true; //是否啟用按鈕動畫
	
	private bool button_ani_active; //動畫啟動
	private Transform this_obj;
	/// <summary>
	/// Cleared on click and set again only in Button_Message, which blocks repeat clicks while the
	/// animation plays.
	/// </summary>
	private bool button_action = true; //按鈕動作
	
	private int button_ani_state = 100; //按鈕動畫階段
	private float scale_x = 1.0f;
	private float scale_y = 1.0f;
	
	
	void Awake()
	{
		this_obj = transform;
	}
	
	void OnClick()
	{
		if (button_action)
		{
			button_action = false; //暫停按鈕動作
			
			csAudioController.Effect_Control("hellolapiki_eff_button001"); //按下特效
			
			if (button_ani_ok)
			{
				csObjectBank.no_click_col.enabled = true;
				
				button_ani_active = true;
				button_ani_state = 1;
			} //啟動按鈕動畫
			else if (!button_ani_ok)
			{
				Button_Message();
			} //跳過按鈕動畫
		}
	} //檢查按鈕狀態
	
	void Button_Message()
	{
		button_action = true;
		
		csObjectBank.no_click_col.enabled = false;
		
		if (num != 0)
		{
			// num 0 means "no argument", so a message can never be sent with 0 as its parameter.
			target.SendMessage(function, num);
		} //若有參數則帶入
		else if (num == 0)
		{
			target.SendMessage(function);
		} //若無參數則不帶
	}
	
	void Update()
	{
		if (button_ani_active) //伸縮動畫
		{
			// Each state changes scale_x by a fixed step per frame until it passes a bound.
			// Example: state 2 starting at 1.0 goes to 1.08, then 1.16, then switches to state 3;
			// scale_y stays 1. Update still runs when Time.timeScale is 0, so the animation also
			// plays while paused.
			switch (button_ani_state)
			{
				case 1:
					scale_x = 1.0f;
					scale_y = 1.0f;
					
					button_ani_state = 2;
					break;
					
				case 2:
					scale_x += 0.08f;
					
					if (scale_x >= 1.15f)
					{
						button_ani_state = 3;
					}
					
					break;
					
				case 3:
					scale_x -= 0.06f;
					
					if (scale_x <= 0.9f)
					{
						button_ani_state = 4;
					}
					
					break;
					
				case 4:
					scale_x += 0.05f;
					
					if (scale_x >= 1.1f)
					{
						button_ani_state = 5;
					}
					
					break;
					
				case 5:
					scale_x -= 0.04f;
					
					if (scale_x <= 0.95f)
					{
						button_ani_state = 6;
					}
					
					break;
					
				case 6:
					scale_x += 0.05f;
					
					if (scale_x >= 1.02f)
					{
						button_ani_state = 7;
					}
					
					break;
					
				case 7:
					scale_x = 1.0f;
					scale_y = 1.0f;
					
					button_ani_state = 100;
					button_ani_active = false;
					
					// Called only after the scale is reset, so target gets the message once the
					// animation has ended.
					Button_Message();
					
					break;
			}
			
			this_obj.localScale = new Vector3(scale_x, scale_y, 1.0f);
		}
	}
}
