/*
 * Runs the in-game pause panel, the stage goal labels and the emergency-escape button, and scales
 * the UI to the screen. Awake looks up child widgets by path and sizes the UI root. Start_Game
 * sets up the event camera and player objects, hides the Resume panel and fills the goal text.
 * Resume and Replay pause and unpause the game by switching Time.timeScale between 0 and 1 and
 * changing music volume, and Update and OnApplicationPause call into them. Emergency_Escape spends
 * one csMaster.escape_cannon charge and sends reset messages to the player and manager objects.
 */
using UnityEngine;
using System.Collections;

public class csEventManager : MonoBehaviour
{
	private Transform this_pos;
	
	private GameObject resume;
	
	private UILabel stage_text;
	
	private GameObject escape_button_no;
	private UILabel escape_text;
	
	private GameObject stage_set_obj;
	
	private object message(params object[] args)
	{
		return args;
	}
	
	void Awake()
	{
		#region *基本宣告
		this_pos = transform;
		#endregion
		
		#region *緊急排出
		// The paths are relative to this object, so if a node in the hierarchy is renamed,
		// FindChild returns null and the chained call throws.
		escape_button_no = this_pos.FindChild("Camera/Fixed_Anchor/Panel/Resume/Button_Set/No_Escape_Button").gameObject;
		escape_text = this_pos.FindChild("Camera/Fixed_Anchor/Panel/Resume/Button_Set/Escape_Button/Text_1").GetComponent<UILabel>();
		
		Emergency_Escape_Active(false);
		#endregion
		
		#region *目标文字設定
		stage_set_obj = this_pos.FindChild("Camera/Fixed_Anchor/Panel/Resume/Stage_Set").gameObject;
		
		stage_text = stage_set_obj.transform.FindChild("Stage_Text_1").GetComponent<UILabel>();
		
		UILabel num_text = stage_set_obj.transform.FindChild("Stage_Text_0").GetComponent<UILabel>();
		// The stage number label is written once here from csMaster.stage_num, and Start_Game does
		// not refresh it.
		num_text.text = "第" + csMaster.stage_num + "关";
		#endregion
		
		#region *UI尺寸調整
		// Example: with resolution_height 1080 and resolution_width 1920 the ratio is 0.5625,
		// which gives ceil(478.125) = 479 as the root's manual height.
		int height = Mathf.CeilToInt((float)csMaster.resolution_height / (float)csMaster.resolution_width * 850); //取16:9高
		UIRoot this_UI = this_pos.GetComponent<UIRoot>();
		this_UI.manualHeight = height;
		
		GameObject sub_ui_game = GameObject.Find("Sub_UI");
		// The same ratio sets the Sub_UI scale. For 1080/1920 it is 0.5647 / 0.5625 ≈ 1.004, so a
		// larger height-to-width ratio makes Sub_UI smaller and a smaller ratio makes it larger.
		float temp_scale = 0.5647f / ((float)csMaster.resolution_height / (float)csMaster.resolution_width);
		sub_ui_game.transform.localScale = new Vector3(temp_scale, temp_scale, 1.0f);
		#endregion
	}
	
	/// <summary>
	/// resume is only assigned in this method, so Update, Resume, Replay and Emergency_Escape all
	/// depend on Start_Game having run first.
	/// </summary>
	void Start_Game()
	{
		csObjectBank.player_boss_pos.GetChild(0).gameObject.SetActive(true);
		csObjectBank.event_player_boss_pos.GetChild(0).gameObject.SetActive(true);
		
		csObjectBank.event_player_boss_pos.position = new Vector3(0.0f, 100.0f, 5.1f);
		csObjectBank.event_player_boss_pos.eulerAngles = new Vector3(90.0f, 0.0f, 0.0f);
		
		csObjectBank.event_camera_pos.position = new Vector3(0.0f, 22.0f, 5.1f);
		csObjectBank.event_camera_pos.eulerAngles = new Vector3(270.0f, 180.0f, 0.0f);
		
		// The player object is made kinematic, so physics forces do not move it until isKinematic
		// is cleared.
		csObjectBank.player_boss_pos.rigidbody.isKinematic = true;
		csObjectBank.event_camera_pos.camera.enabled = true;
		
		resume = csObjectBank.main_ui_pos.FindChild("Camera/Fixed_Anchor/Panel/Resume").gameObject;
		resume.SetActive(false);
		
		csAudioController.Music_Control(11);
		
		// Looks up the stage entry in csMaster.SI by stage_num and picks the format string for its
		// goal_type from SIT. It then fills argument 0 with the EN entry for its item and argument
		// 1 with goal_count.
		stage_text.text = string.Format(csMaster.SIT[csMaster.SI[csMaster.stage_num].goal_type], csMaster.EN[csMaster.SI[csMaster.stage_num].item], csMaster.SI[csMaster.stage_num].goal_count);
		
		csObjectBank.no_click_col.enabled = false;
		
		Emergency_Escape_Active(false);
		escape_text.text = "剩下次数:" + csMaster.escape_cannon;
	}
	
	void Exit()
	{
		Time.timeScale = 1.0f;
		
		Application.Quit();
	}
	
	
	void RePlayLapiki()
	{
		csAudioController.Volume_Control(1.0f);
		csAudioController.Alarm_Control(false);
		
		// Time.timeScale is global and persists across scene loads. If this ran from the paused
		// panel without the reset, the menu would load with time stopped.
		Time.timeScale = 1.0f;
		
		StartCoroutine("Go_Menu");
	}
	
	/// <summary>
	/// Saves preferences, blocks input through no_click_col and hides the player, then waits one
	/// frame. It then loads Main_Menu asynchronously and yields each frame until loading finishes.
	/// </summary>
	IEnumerator Go_Menu()
	{
		PlayerPrefs.Save();
		
		csObjectBank.no_click_col.enabled = true;
		csObjectBank.player_boss_pos.gameObject.SetActive(false);
		
		yield return true;
	
		AsyncOperation async = Application.LoadLevelAsync("Main_Menu");
		
		while (!async.isDone)
		{
			yield return true;
		}
	} //重新擲出
	
	/// <summary>
	/// Opens the pause panel, lowers music to 0.2 and stops scaled time. Replay undoes all three.
	/// </summary>
	void Resume()
	{
		resume.SetActive(true);
		
		csAudioController.Volume_Control(0.2f);
		
		Time.timeScale = 0.0f;
	}
	
	void Replay()
	{
		resume.SetActive (false);
		
		csAudioController.Volume_Control(1.0f);
		
		Time.timeScale = 1.0f;
	}
	
	void Game_End()
	{
		csMaster.timer_switch(true);
		Time.timeScale = 1.0f;
	}

	//===================================================
	
	void Emergency_Escape_Active(bool temp)
	{
		// No_Escape_Button is hidden only when at least one charge remains and temp is true. With
		// zero charges it stays visible whatever temp is; for example, escape_cannon 0 with temp
		// true leaves it shown.
		if (csMaster.escape_cannon > 0)
		{
			if (temp)
			{
				escape_button_no.SetActive(false);
			}
			else
			{
				escape_button_no.SetActive(true);
			}
		}
		else
		{
			escape_button_no.SetActive(true);
		}
		
		escape_text.text = "剩下次数:" + csMaster.escape_cannon;
	} //緊急排出啟動
	
	void Emergency_Escape()
	{
		// Replay runs first so the round is unpaused and the panel closed before the reset
		// messages go out.
		Replay();
		
		csMaster.escape_cannon--;
		
		csObjectBank.player_boss_pos.SendMessage("ReSet_Obj");
		csObjectBank.player_boss_pos.SendMessage("Other_Hole", 1);
		csObjectBank.manager_pos.SendMessage("Active_Cannon");
		// Passing false shows No_Escape_Button again after a use and refreshes the count label
		// with the decremented value.
		Emergency_Escape_Active(false);
		
		Debug.Log(csMaster.escape_cannon);
	} //緊急排出
	
	//===================================================
	
	void Update()
	{
		// Escape opens the panel only while the game is not over and csMaster.timer is above zero,
		// but it can close the panel at any time.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!resume.activeSelf)
			{
				if (!csMaster.game_over && csMaster.timer > 0)
				{
					Resume();
				}
			}
			else
			{
				Replay();
			}
		}
	}
	
	void OnApplicationPause()
	{
		// Sending the app to the background during a live round opens the pause panel, so play
		// does not continue until the panel is closed.
		if (!csMaster.game_over && csMaster.timer > 0)
		{
			Resume();
		}
	}
}
