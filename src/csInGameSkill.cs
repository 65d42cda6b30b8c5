/*
 * Shows a floating label for 1.5 seconds naming a skill or item effect, with text from
 * csMainGameLocal and a two-color gradient. Start_Game caches the renderer and text mesh, hides
 * the label and fills the color table. When csMaster.CB_size_bonus is set, it also sends
 * Active_Skill with 34 to the sub UI object. Active picks the text and colors by effect code and
 * restarts the hide timer. Unlike csInGameIcon, this label stays where it is and does not follow
 * the player.
 */
using UnityEngine;
using System.Collections;

public class csInGameSkill : MonoBehaviour
{
	private Renderer this_ren;
	
	private EasyFontTextMesh icon_text;
	
	/// <summary>
	/// The table layout matches csInGameIcon: each row is an effect group, column 0 the top color
	/// and column 1 the bottom color.
	/// </summary>
	private Color[,] icon_color = new Color[6, 2];
	
	
	void Start_Game()
	{
		this_ren = renderer;
		icon_text = GetComponent<EasyFontTextMesh>();
		
		this_ren.enabled = false;
		
		icon_color[0, 0] = new Color(1f, 0.8f, 0.35f, 1); //Magnetic
		icon_color[0, 1] = new Color(0.89f, 0.47f, 0.9f, 1);
		
		icon_color[1, 0] = new Color(0.96f, 1f, 0.77f, 1); //Size
		icon_color[1, 1] = new Color(1f, 0.78f, 0f, 1);
		
		icon_color[2, 0] = new Color(1f, 0f, 0f, 1); //Life
		icon_color[2, 1] = new Color(1f, 1f, 1f, 1);
		
		icon_color[3, 0] = new Color(0f, 1f, 0.96f, 1); //Stop_Timer
		icon_color[3, 1] = new Color(1f, 1f, 0f, 1);
		
		icon_color[4, 0] = new Color(1f, 0.17f, 0.6f, 1); //Bomb
		icon_color[4, 1] = new Color(0.06f, 0f, 0.36f, 1);
		
		icon_color[5, 0] = new Color(1f, 0.94f, 0.95f, 1); //Change
		icon_color[5, 1] = new Color(0.20f, 0.83f, 1f, 1);
		
		if (csMaster.CB_size_bonus)
		{
			// SendMessage uses its default receiver option, so some script on sub_ui_pos needs an
			// Active_Skill method, or Unity logs an error.
			csObjectBank.sub_ui_pos.SendMessage("Active_Skill", 34);
		}
	} //開始
	
	
	/// <summary>
	/// Start_Game must have run first, because this_ren and icon_text are only assigned there.
	/// </summary>
	void Active(int temp)
	{
		this_ren.enabled = true;
		StopCoroutine("Timer_0");
		// Restarting the coroutine by name means each new effect resets the 1.5 second countdown,
		// so the previous timer cannot hide the label early.
		StartCoroutine("Timer_0");
		
		// Codes map to color rows as follows: 1 and 2 use row 0, 3 and 4 row 1, 5 row 2, 6 row 3
		// and 7 row 4. Codes 11 to 15, 21 to 23 and 31 to 38 all use row 5. Any other code changes
		// nothing, but the label is still shown with its old text.
		switch (temp)
		{
			case 1:
				// skill_eff_text is a Dictionary, so csMainGameLocal.Awake must have filled it
				// first; otherwise the lookup throws KeyNotFoundException.
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[0, 0];
				icon_text.FontColorBottom = icon_color[0, 1];
				break;
			case 2:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[0, 0];
				icon_text.FontColorBottom = icon_color[0, 1];
				break;
			case 3:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[1, 0];
				icon_text.FontColorBottom = icon_color[1, 1];
				break;
			case 4:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[1, 0];
				icon_text.FontColorBottom = icon_color[1, 1];
				break;
			case 5:
				// Key 5 holds an empty string, so this shows a blank label in the row 2 colors.
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[2, 0];
				icon_text.FontColorBottom = icon_color[2, 1];
				break;
			case 6:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[3, 0];
				icon_text.FontColorBottom = icon_color[3, 1];
				break;
			case 7:
				// skill_eff_text has no key 7, so this case takes its text from bomb_item_text.
				icon_text.Text = csMainGameLocal.bomb_item_text;
				icon_text.FontColorTop = icon_color[4, 0];
				icon_text.FontColorBottom = icon_color[4, 1];
				break;
			case 11:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 12:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 13:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 14:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 15:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 21:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 22:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			// Key 23 is an empty string in csMainGameLocal, so the label appears with no text.
			case 23:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 31:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 32:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 33:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 34:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 35:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 36:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 37:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
			case 38:
				icon_text.Text = csMainGameLocal.skill_eff_text[temp];
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
		}
	} //啟用
	
	IEnumerator Timer_0()
	{
		// WaitForSeconds counts scaled time, so a label shown while paused stays up until time
		// resumes.
		yield return new WaitForSeconds(1.5f);
		
		this_ren.enabled = false;
	} //計時器
}
