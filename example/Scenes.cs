// The host's scenes: one builder per scene the scripts load, placing the game's scripts and their inspector values.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("Title", Title);
		Host.RegisterScene("Main_Menu", Main_Menu);
		Host.RegisterScene("Main_Game", Main_Game);
	}

	// Title: csStartManager's fades and start button, the drifting clouds, the kept asset tables (csBundleDate) and the log window.
	static void Title()
	{
		const string T = "Title/Camera/Fixed_Anchor/Main_Panel/";
		GameObject title = Obj("Title");
		Click(T + "Start_Button", title, "Main_Menu");
		Click(T + "Exit_Button", title, "Game_Exit");
		Add<csStartBackMove>("Title/Camera/Fixed_Anchor/Back_Panel");
		title.AddComponent<csStartManager>();

		csBundleDate bundle = Add<csBundleDate>("BundleDate");
		bundle.world_num = 1;
		// Map_001..Map_305 and World_Obj_01..10 point at blank prefabs: inactive children of the kept object.
		foreach (FieldInfo f in typeof(csBundleDate).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(bundle, Off("BundleDate/" + f.Name));

		Add<csConsole>("Console");
	}

	// Main_Menu: menu bar (csMenuBase), main screen with stage select and stage info, character picker and pop-ups, csMenuManager on the root.
	static void Main_Menu()
	{
		const string M = "Menu/Main_Camera/Fixed_Anchor/Main_Panel/", S = M + "Main/Stage_Boss/Stage/", C = M + "Character/";
		const string P = "Menu/Pop_Camera/Fixed_Anchor/Pop_Panel/";
		GameObject menu = Obj("Menu"), main = Obj(M + "Main"), stage = Obj(S), chara = Off(C);

		Click(M + "Base/Water_Timer/Get_Button", menu, "Water_Get_Pop");
		Click(M + "Base/Coin_Count/Get_Button", menu, "Pop_Coin");
		Click(M + "Base/Sound_Button", menu, "Sound_Mute");

		for (int i = 1; i <= 3; i++) Click(M + "Main/Premium_Button_" + i, menu, "Premium_Shortage_Pop", i);
		Click(M + "Main/Character_Button", menu, "Menu_Choice", 2);
		Click(M + "Main/Character_Boss/Character_Boss", main, "Character_Choice");
		Click(M + "Main/About_Button", menu, "About_Me");
		Click(M + "Main/More_Button", menu, "More_Game");
		Click(M + "Main/Share_Button", menu, "Screen_Shot");
		Click(M + "Main/Exit_Button", menu, "Exit");

		// World tabs and stage buttons: csMenuStage sets their function and num (tab 4's target too).
		for (int i = 1; i <= 4; i++) Click(S + "Stage_Button_" + i, stage, "Stage_Boss_Choice");
		for (int i = 1; i <= 15; i++) Click(S + "Stage_" + i, stage, "Stage_Choice");
		for (int i = 1; i <= 3; i++)
		{
			Click(S + "Stage_Info/Item_" + i, menu, "Item", i);
			Click(S + "Stage_Info/Item_" + i + "/Info_Button", menu, "ReActive", i);
		}
		Click(S + "Stage_Info/Close_Button", stage, "Close_Info");
		Click(S + "Stage_Info/Start_Button", menu, "Game_Start");
		Add<csMenuStageInfo>(S + "Stage_Info");
		stage.AddComponent<csMenuStage>();
		main.AddComponent<csMenuMain>();

		// Character pages: csMenuCharacter sets the num of each character and buy button.
		Click(C + "Next_Button", chara, "Next");
		Click(C + "Before_Button", chara, "Before");
		Click(C + "Back_Button", menu, "Menu_Choice", 1);
		for (int i = 1; i <= 3; i++)
		{
			Click(C + "Character_" + i, chara, "Character_Choice");
			Click(C + "Character_" + i + "/Get_Button", menu, "Character_Get_Pop");
		}
		chara.AddComponent<csMenuCharacter>();

		// Pop-ups start hidden; each closes by Pop_Choice(100). A paid offer's buy button sends its bill number through Send_Bill.
		foreach (string pop in new[] { "Coin_1000_Get", "Coin_5000_Get", "Coin_10000_Get", "Coin_Shortage_1000", "Coin_Shortage_5000",
			"Water_Get", "Water_Shortage", "Premium_Get", "Character_Get", "Stage_Get", "World_Get", "Water_Free",
			"Water_30_Get", "Water_60_Get", "Water_Premium", "Quit_Pop" })
		{
			Off(P + pop);
			Click(P + pop + "/Close_Button", menu, "Pop_Choice", 100);
		}
		Click(P + "Coin_Shortage_1000/Get_Button", menu, "Pop_Coin");
		Click(P + "Coin_Shortage_5000/Get_Button", menu, "Pop_Coin");
		Click(P + "Water_Shortage/Get_Button", menu, "Water_Get_Pop");
		Click(P + "Water_Free/Get_Button", menu, "Water_Free");
		Click(P + "Coin_1000_Get/Get_Button", menu, "Send_Bill", 1);
		Click(P + "Coin_5000_Get/Get_Button", menu, "Send_Bill", 2);
		Click(P + "Coin_10000_Get/Get_Button", menu, "Send_Bill", 3);
		Click(P + "Water_Get/Get_Button", menu, "Send_Bill", 4);
		Click(P + "Water_30_Get/Get_Button", menu, "Send_Bill", 5);
		Click(P + "Water_60_Get/Get_Button", menu, "Send_Bill", 7);
		Click(P + "Stage_Get/Get_Button", menu, "Stage_Get");
		Click(P + "World_Get/Get_Button", menu, "World_Get", 1);
		Click(P + "Quit_Pop/Get_Button", menu, "Quit_Active");
		Click(P + "Premium_Get/Get_Button", menu, "Send_Bill");
		Add<csMenuPremiumPop>(P + "Premium_Get");
		Add<csMenuStagePop>(P + "Stage_Get");
		Add<csMenuCharacterPop>(P + "Character_Get");

		// After its children: csMenuManager's Awake loads the save and sends Active to Main and Stage.
		menu.AddComponent<csMenuManager>();
		// After csMenuManager: csMenuBase's Awake shows the coins and water of the loaded save.
		Add<csMenuBase>(M + "Base");
		Add<csBillingSystem>("BillingSystem");
	}

	// Main_Game: the roots csObjectBank finds by name, the player and its event/result doubles, cameras, Main_UI and Sub_UI.
	static void Main_Game()
	{
		const string U = "Main_UI/Camera/Fixed_Anchor/", S = "Sub_UI/Camera/";
		Add<csMainGameLocal>("Main_Game_Local");
		Obj("Map_Bank");
		Obj("Object_ReCycle");
		Add<csTrashManager>("Trash");

		GameObject manager = Obj("Manager");
		manager.AddComponent<csManager>();
		manager.AddComponent<csTouch>();

		// Player: Player_Sub (child 0) is shown by csEventManager.Start_Game.
		GameObject player = Obj("Player_Boss");
		player.tag = "PLAYER";
		Off("Player_Boss/Player_Sub");
		Add<csPlayerEatOk>("Player_Boss/Player_Sub/Eat_Ok");
		Add<csMagnetic>("Player_Boss/Magnetic");
		player.AddComponent<csPlayerBoss>();
		player.AddComponent<csPlayerEat>();
		player.AddComponent<csPlayerSize>();
		player.AddComponent<csPlayerEffect>();
		player.AddComponent<csPlayerStart>();
		player.AddComponent<csTestMove>();
		Off("Event_Player_Boss/Player_Sub");
		Add<csPlayerDummy>("Event_Player_Boss");
		Add<csCamera>("Main_Camera");
		Obj("Event_Camera");

		// Main_UI: pause menu, continue offer, result panels (Result_Player_Boss inside) and the flipper touch areas.
		GameObject ui = Obj("Main_UI");
		Add<csPlayerResult>(U + "Result_Panel_0/Result/Result_Player_Boss");
		MainClick(U + "Panel/Pause_Button", ui, "Resume");
		MainClick(U + "Panel/Resume/Button_Set/Replay_Button", ui, "Replay");
		MainClick(U + "Panel/Resume/Button_Set/Menu_Button", ui, "RePlayLapiki");
		MainClick(U + "Panel/Resume/Button_Set/Exit_Button", ui, "Exit");
		MainClick(U + "Panel/Resume/Button_Set/Escape_Button", ui, "Emergency_Escape");
		MainClick(U + "Panel/Relay/Relay_Button", ui, "Relay_Active");
		MainClick(U + "Panel/Relay/Cancel_Button", ui, "Relay_Cancle");
		MainClick(U + "Result_Panel_1/Result/Menu_Button", ui, "RePlayLapiki");
		Touch(U + "Panel/Touch/Main_Left", manager, "Left_Up", "Left_Down");
		Touch(U + "Panel/Touch/Main_Right", manager, "Right_Up", "Right_Down");
		Touch(U + "Panel/Touch/Fever_Left", manager, "Left_Up", "Left_Down");
		Touch(U + "Panel/Touch/Fever_Right", manager, "Right_Up", "Right_Down");
		ui.AddComponent<csEventManager>();
		ui.AddComponent<csResult>();

		// Sub_UI: edge glow, item/skill texts, score-bonus label, point/time pop-ups and glow particles (5 of each pool).
		Add<csEdgeColorBoss>(S + "Edge_Color");
		Add<csInGameIcon>(S + "Icon_Boss/Icon_Text");
		Add<csInGameSkill>(S + "Icon_Boss/Skill_Text");
		Add<csScoreBonusMove>(S + "Score_Bonus_Boss/Bonus_Message");
		for (int i = 0; i < 5; i++)
		{
			Add<csNumberMove>(S + "Point_Boss/Number_Point_" + i);
			Add<csNumberMove>(S + "Time_Boss/Number_Time_" + i);
			Add<csGlowIconMove>(S + "Particle_Boss/Particle_Move/Particle_" + i);
		}
		Add<csNumberMove>(S + "Size_Icon_Boss/Size_Icon");
		GameObject sub = Obj("Sub_UI");
		sub.AddComponent<csTimerManager>();
		sub.AddComponent<csMoveIconManager>();
		sub.AddComponent<csButtonBoss>();
		sub.AddComponent<csBlindBoss>();

		Add<csFPS>("FPS");
		Add<csBillingSystem>("BillingSystem");
		// Last: csObjectBank's Awake builds the pools and sends Start_Game / Start_Player to the others.
		Add<csObjectBank>("Object_Bank");
	}

	// "Root/child/..." in the scene being built: the root is made if missing, the rest by Transform.Find.
	static GameObject Obj(string path)
	{
		string[] parts = path.TrimEnd('/').Split(new[] { '/' }, 2);
		GameObject root = Host.FindPath(parts[0]) ?? new GameObject(parts[0]);
		return parts.Length == 1 ? root : root.transform.Find(parts[1]).gameObject;
	}

	static T Add<T>(string path) where T : Component { return Obj(path).AddComponent<T>(); }

	static GameObject Off(string path)
	{
		GameObject g = Obj(path);
		g.SetActive(false);
		return g;
	}

	// A menu button: csOnClick sends function (with num unless 0) to target.
	static void Click(string path, GameObject target, string function, int num = 0)
	{
		csOnClick c = Add<csOnClick>(path);
		c.target = target;
		c.function = function;
		c.num = num;
	}

	// A game-scene button: csMainOnClick, which also holds the NoClick cover during its bounce.
	static void MainClick(string path, GameObject target, string function)
	{
		csMainOnClick c = Add<csMainOnClick>(path);
		c.target = target;
		c.function = function;
	}

	// A touch area: pressing sends down_function to target, releasing sends up_function.
	static void Touch(string path, GameObject target, string down_function, string up_function)
	{
		csButtonMessage press = Add<csButtonMessage>(path);
		press.target = target;
		press.functionName = down_function;
		press.trigger = csButtonMessage.Trigger.OnPress;
		csButtonMessage release = Add<csButtonMessage>(path);
		release.target = target;
		release.functionName = up_function;
		release.trigger = csButtonMessage.Trigger.OnRelease;
	}
}
