using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on a fresh data folder, with the scenes of example/ registered.</summary>
static class Play
{
	public static void Fresh() {
		Host.Reset(Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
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
}
