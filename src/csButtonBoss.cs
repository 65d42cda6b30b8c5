/*
 * Switches the boss button overlay between display modes and enables the matching touch colliders
 * on the main UI. Button_Active is the single entry point: it stops any blinking, clears both
 * texts and disables all four colliders, then places the sprites for the requested mode. Modes 2
 * and 4 run Touch_Active, which blinks a touch prompt between two sprites and ends by calling
 * Button_Active(1), handing over to the mode that enables the main colliders. Start_Game caches
 * the transforms, text meshes and colliders and then hides everything, so it must run before any
 * other call.
 */
using UnityEngine;
using System.Collections;

public class csButtonBoss : MonoBehaviour
{
	Collider main_left_col;
	Collider main_right_col;
	Collider fever_left_col;
	Collider fever_right_col;

	Transform button_back;
	Transform button_back_left;
	Transform button_back_right;
	Transform button_nomal;
	Transform button_touch_0;
	Transform button_touch_1;

	EasyFontTextMesh left_text;
	EasyFontTextMesh right_text;

	/// <summary>
	/// Hides a sprite by moving it off view instead of disabling it.
	/// </summary>
	Vector3 noview_vec_pos = new Vector3(0,20,0);
	
	void Start_Game ()
	{
		Transform this_pos = transform;

		/// Button_Boss
		button_back = this_pos.FindChild("Camera/Button_Boss/Button_Back").transform;
		button_back_left = this_pos.FindChild("Camera/Button_Boss/Button_Back/Left_Button_Back").transform;
		button_back_right = this_pos.FindChild("Camera/Button_Boss/Button_Back/Right_Button_Back").transform;
		button_nomal = this_pos.FindChild("Camera/Button_Boss/Button_Nomal").transform;
		button_touch_0 = this_pos.FindChild("Camera/Button_Boss/Button_Touch_0").transform;
		button_touch_1 = this_pos.FindChild("Camera/Button_Boss/Button_Touch_1").transform;

		// left_text sits under Button_Touch_1 and right_text under Button_Touch_0, so each text is
		// seen only while its parent sprite is in view.
		left_text = this_pos.FindChild("Camera/Button_Boss/Button_Touch_1/Touch_Text").GetComponent<EasyFontTextMesh>();
		right_text = this_pos.FindChild("Camera/Button_Boss/Button_Touch_0/Touch_Text").GetComponent<EasyFontTextMesh>();

		main_left_col = csObjectBank.main_ui_pos.FindChild("Camera/Fixed_Anchor/Panel/Touch/Main_Left").collider;
		main_right_col = csObjectBank.main_ui_pos.FindChild("Camera/Fixed_Anchor/Panel/Touch/Main_Right").collider;
		fever_left_col = csObjectBank.main_ui_pos.FindChild("Camera/Fixed_Anchor/Panel/Touch/Fever_Left").collider;
		fever_right_col = csObjectBank.main_ui_pos.FindChild("Camera/Fixed_Anchor/Panel/Touch/Fever_Right").collider;

		// 10 has no case of its own, so it falls to the default branch and hides every sprite.
		Button_Active(10);
	}
	
	void Button_Active (int temp)
	{
		// Stopping first keeps an earlier blink loop from calling Button_Active(1) later and
		// overwriting the mode chosen now; the string form matches the string-based StartCoroutine
		// used below.
		StopCoroutine("Touch_Active");
	
		left_text.Text = string.Empty;
		right_text.Text = string.Empty;
	
		// Every mode starts with all colliders off; only modes 1 and 3 turn a pair back on.
		main_left_col.enabled = false;
		main_right_col.enabled = false;
		fever_left_col.enabled = false;
		fever_right_col.enabled = false;
	
		switch(temp)
		{
		/// 全部が画面外へ
		default:

			button_back.localPosition = noview_vec_pos;
			button_nomal.localPosition = noview_vec_pos;
			button_touch_0.localPosition = noview_vec_pos;
			button_touch_1.localPosition = noview_vec_pos;

			break;
			
		/// ボタンエリアの点滅のみ
		case 1:

			button_back.localPosition = Vector3.zero;
			button_nomal.localPosition = Vector3.zero;
			button_touch_0.localPosition = noview_vec_pos;
			button_touch_1.localPosition = noview_vec_pos;
			
			Button_Small_Normal(true);
			
			main_left_col.enabled = true;
			main_right_col.enabled = true;
		
			break;
			
		/// ボタンエリアの点滅とタッチ文字中
		case 2:

			button_back.localPosition = Vector3.zero;
			button_nomal.localPosition = noview_vec_pos;
			button_touch_0.localPosition = noview_vec_pos;
			button_touch_1.localPosition = noview_vec_pos;
			
			Button_Small_Normal(false);

			// Four blinks: a 0.5 s opening hold plus 4 × 0.3 s, about 1.7 s before mode 1 takes
			// over.
			StartCoroutine("Touch_Active",4);
		
			break;
			
		/// ボタンエリアの点滅の停止
		case 3:

			button_back.localPosition = Vector3.zero;
			button_nomal.localPosition = noview_vec_pos;
			button_touch_0.localPosition = noview_vec_pos;
			button_touch_1.localPosition = noview_vec_pos;
			
			Button_Small_Normal(true);
			
			fever_left_col.enabled = true;
			fever_right_col.enabled = true;
		
			break;
			
		/// ボタンエリアの点滅とタッチ文字中
		case 4:

			button_back.localPosition = Vector3.zero;
			button_nomal.localPosition = noview_vec_pos;
			button_touch_0.localPosition = noview_vec_pos;
			button_touch_1.localPosition = noview_vec_pos;
			
			Button_Small_Normal(false);

			// Thirteen blinks: 0.5 + 13 × 0.3 = 4.4 s before mode 1.
			StartCoroutine("Touch_Active",13);
		
			break;
		}
	}
	
	IEnumerator Touch_Active (int blink_count)
	{
		/// タッチ！
		button_touch_0.localPosition = Vector3.zero;
		button_touch_1.localPosition = noview_vec_pos;
		left_text.Text = string.Empty;
		right_text.Text = csMainGameLocal.touch_text;
		yield return new WaitForSeconds(0.5f);
		
		ushort count = 0;
		
		// Each pass shows Button_Touch_0 with right_text for 0.15 s, then Button_Touch_1 with
		// left_text for 0.15 s.
		while(count < blink_count)
		{
			button_touch_0.localPosition = Vector3.zero;
			button_touch_1.localPosition = noview_vec_pos;
			left_text.Text = string.Empty;
			right_text.Text = csMainGameLocal.touch_text;
			yield return new WaitForSeconds(0.15f);
			
			button_touch_0.localPosition = noview_vec_pos;
			button_touch_1.localPosition = Vector3.zero;
			left_text.Text = csMainGameLocal.touch_text;
			right_text.Text = string.Empty;
			yield return new WaitForSeconds(0.15f);
			
			++count;
		}

		// Ending in mode 1 enables the main left and right colliders, so those touches register
		// only after the prompt finishes.
		Button_Active(1);
	}
	
	/// <summary>
	/// true gives the small layout (scale 4 at x ±8.25, y -3.5) used by modes 1 and 3; false gives
	/// the larger one (scale 6 at x ±7.75, y -3) used while the prompt blinks.
	/// </summary>
	void Button_Small_Normal (bool temp_bool)
	{
		if(temp_bool)
		{
			button_back_left.localScale = new Vector3(4,4,1);
			button_back_right.localScale = new Vector3(4,4,1);

			button_back_left.localPosition = new Vector3(-8.25f,-3.5f,0);
			button_back_right.localPosition = new Vector3(8.25f,-3.5f,0);
		}
		else
		{
			button_back_left.localScale = new Vector3(6,6,1);
			button_back_right.localScale = new Vector3(6,6,1);
			
			button_back_left.localPosition = new Vector3(-7.75f,-3,0);
			button_back_right.localPosition = new Vector3(7.75f,-3,0);
		}
	}
}
