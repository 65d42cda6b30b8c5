/*
 * Fills static display strings for the main game when this component wakes, so anything that reads
 * them must run after this Awake. The item and label strings are plain static fields.
 * skill_eff_text maps effect codes to labels in groups 1 to 5, 11 to 15, 21 to 23 and 31 to 38.
 */
using UnityEngine;
using System.Collections.Generic;

public class csMainGameLocal : MonoBehaviour
{
	public static string touch_text;
	public static string score_text;
	public static string heart_text;
	public static string black_text;
	
	public static string magnetic_item_text;
	public static string heart_item_text;
	public static string fever_item_text;
	public static string rocket_item_text;
	public static string bomb_item_text;
	public static string change_item_text;
	
	/// <summary>
	/// Entries are set by index, so running Awake a second time overwrites the same keys instead of
	/// throwing as Add would.
	/// </summary>
	public static Dictionary<int, string> skill_eff_text = new Dictionary<int, string>();
	
	public static string runmod_score_text;
	public static string stagemod_score_text;
	
	
	
	void Awake()
	{
		//碰撞文字
		touch_text = "点击！";
		score_text = "得分地带";
		black_text = "黑洞";
		magnetic_item_text = "磁吸效应！";
		bomb_item_text = "炸弹的影响！";
		change_item_text = "珠宝效果！";
		
		//能力效果
		//外掛
		skill_eff_text[1] = "Coin Up!";
		skill_eff_text[2] = "Exp Up!";
		skill_eff_text[3] = "Score Up!";
		skill_eff_text[4] = "Score Up!";
		skill_eff_text[5] = string.Empty;
		//主動
		skill_eff_text[11] = "Magnetic!";
		skill_eff_text[12] = "Magnetic!";
		skill_eff_text[13] = "Life_Up!";
		skill_eff_text[14] = "Life_Up!";
		skill_eff_text[15] = "Life_Up!";
		//被動
		skill_eff_text[21] = "Defence!";
		skill_eff_text[22] = "Damage!";
		skill_eff_text[23] = string.Empty;
		//天賦
		skill_eff_text[31] = "Open!";
		skill_eff_text[32] = "Defence!";
		skill_eff_text[33] = "Change!";
		skill_eff_text[34] = "Size Up!";
		skill_eff_text[35] = "Stop Time!";
		skill_eff_text[36] = "Score Up!";
		skill_eff_text[37] = "Score Up!";
		skill_eff_text[38] = "Life_Up!";
		
		//Run_Mod
		runmod_score_text = "得分";
		//StageMod
		stagemod_score_text = "得分";
	} //切換中文
}
