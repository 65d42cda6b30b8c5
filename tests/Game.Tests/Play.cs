using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on a fresh data folder with example/'s scenes, and plays taps the way example/ does.</summary>
static class Play
{
	public const string Stage_Path = "Menu/Main_Camera/Fixed_Anchor/Main_Panel/Main/Stage_Boss/Stage/";
	public const string Pop_Path = "Menu/Pop_Camera/Fixed_Anchor/Pop_Panel/";

	public static void Fresh() {
		Scenes.Register();
		Host.Reset(Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		csBundleDate.Stage_Level_All.Clear();	// a new process: no level cached from an earlier test's objects
	}

	/// <summary>The tables csStartManager loads, a new save, and a started stage, as csMaster.Start_Game leaves them.</summary>
	public static void Stage(ushort stage) {
		Fresh();
		csMaster.Stage_Info_Loading();
		csMaster.Character_Info_Loading();
		csMaster.Stage_Map_Loading();
		csMaster.Base_Info_Loading();
		csMaster.Key_Gen();
		csMaster.Player_Load();
		csMaster.stage_num = stage;
		csMaster.Start_Game();
	}

	/// <summary>The title scene, settled.</summary>
	public static void Title() {
		Fresh();
		Host.LoadScene("Title");
		Host.Frames(100);
	}
	/// <summary>The main menu, reached by the title's start button.</summary>
	public static void Menu() {
		Title();
		Click("Title/Camera/Fixed_Anchor/Main_Panel/Start_Button");
		Host.Frames(100);
	}
	/// <summary>The game scene of stage 1, reached by its info's start button, up to Go.</summary>
	public static void Game() {
		Menu();
		Click(Stage_Path + "Stage_1");
		Host.Frames(30);
		Click(Stage_Path + "Stage_Info/Start_Button");
		Host.Frames(120);
	}

	public static GameObject Find(string path) {
		GameObject g = Host.FindPath(path);
		if (g == null) throw new InvalidOperationException("no object " + path);
		return g;
	}
	public static void Click(string path) { Find(path).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); }
	public static void Press(string path, bool down) { Find(path).SendMessage("OnPress", down, SendMessageOptions.DontRequireReceiver); }
	public static void Key(KeyCode key) {
		Host.PressKey(key);
		Host.Step();
		Host.ReleaseKey(key);
		Host.Step();
	}
	public static bool Shown(string path) { GameObject g = Host.FindPath(path); return g != null && g.activeInHierarchy; }
	public static string Text(string path) {
		GameObject g = Find(path);
		return g.GetComponents<UILabel>().Select(l => l.text).Concat(g.GetComponents<EasyFontTextMesh>().Select(t => t.Text)).FirstOrDefault();
	}
	public static bool Logged(string part) { return Host.Log.Any(l => l.Contains(part)); }
}
