/*
 * Loads game assets from Resources and from inspector-assigned fields into static dictionaries, so
 * other scripts can look them up by key without holding a reference to this component. Awake does
 * all of the work in one synchronous pass. It first marks the object to survive scene loads,
 * starts the audio controller, and copies the inspector world number into csMaster.world_num.
 * After that it fills the maps, some with fixed keys and some with string keys built from that
 * world number. Each entry is written with the indexer, so running Awake again on another instance
 * overwrites matching keys instead of throwing.
 */
using UnityEngine;
using System.Collections.Generic;

public class csBundleDate : MonoBehaviour 
{
	/// <summary>
	/// Pairs a ushort map number with a level object and is the value type of Stage_Level.
	/// </summary>
	public class Map_Level_Num_C
	{
		public ushort map_num;
		public GameObject level;
	}

	/// <summary>
	/// Scene references set in the inspector. Awake registers each Map_ field in World_Map only
	/// when it is assigned. It stores each World_Obj_ field in World_Obj whether or not it is
	/// assigned.
	/// </summary>
	public GameObject Map_001, Map_101, Map_102, Map_103, Map_104, Map_201, Map_202, Map_203, Map_204, Map_301, Map_302, Map_303, Map_304, Map_305, World_Obj_01, World_Obj_02, World_Obj_03, World_Obj_04, World_Obj_05;
	public GameObject World_Obj_06, World_Obj_07, World_Obj_08, World_Obj_09, World_Obj_10;
	/// <summary>
	/// Per-scene world number from the inspector. Awake narrows it to ushort with the default
	/// unchecked conversion, so a value such as 70000 would become 4464. Every world-based string
	/// key depends on this value.
	/// </summary>
	public int world_num;
	/// <summary>
	/// Audio maps keyed by the clip's file name. Resources.Load returns null for a missing asset,
	/// and so does the `as` cast for an asset of the wrong type, so a key can be present and still
	/// hold null.
	/// </summary>
	public static Dictionary<string, AudioClip> BGM_Clip = new Dictionary<string, AudioClip>();
	public static Dictionary<string, AudioClip> Voice_Clip = new Dictionary<string, AudioClip>();
	public static Dictionary<string, AudioClip> CVoice_Clip = new Dictionary<string, AudioClip>();
	public static Dictionary<string, AudioClip> Effect_Clip = new Dictionary<string, AudioClip>();

	/// <summary>
	/// Character part prefabs keyed 1 to 7, one entry per character index loaded in Awake.
	/// </summary>
	public static Dictionary<uint, GameObject> CB_Body = new Dictionary<uint, GameObject>();
	public static Dictionary<uint, GameObject> CB_Head = new Dictionary<uint, GameObject>();
	public static Dictionary<uint, GameObject> CB_Rear = new Dictionary<uint, GameObject>();
	public static Dictionary<uint, GameObject> CE_Rear = new Dictionary<uint, GameObject>();

	/// <summary>
	/// Stick prefabs, of which Awake loads only key 1 on each side. World_Map and World_Obj use
	/// world-prefixed string keys built in Awake.
	/// </summary>
	public static Dictionary<uint, GameObject> In_Stick_Left = new Dictionary<uint, GameObject>();
	public static Dictionary<uint, GameObject> In_Stick_Right = new Dictionary<uint, GameObject>();
	public static Dictionary<string, GameObject> World_Map = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> World_Obj = new Dictionary<string, GameObject>();

	/// <summary>
	/// Holds two key ranges: 1 to 44 (26 and 27 are absent) from Base_Obj/BO_n, and 103, 104, 107
	/// and 108, where key 100 + n holds In_Game_Item_n.
	/// </summary>
	public static Dictionary<uint, GameObject> Base_Obj = new Dictionary<uint, GameObject>();
	/// <summary>
	/// Button_Mat is keyed 0 to 3 and Block_Mat 0 to 5, both starting at zero, unlike the character
	/// maps.
	/// </summary>
	public static Dictionary<uint, Material> Button_Mat = new Dictionary<uint, Material>();
	public static Dictionary<uint, Material> Block_Mat = new Dictionary<uint, Material>();

	/// <summary>
	/// Sparse map whose keys equal the file suffix. Reading a key that was never loaded (for
	/// example 8 or 30) with the indexer throws KeyNotFoundException, so callers that are unsure
	/// should use TryGetValue.
	/// </summary>
	public static Dictionary<uint, GameObject> Effect = new Dictionary<uint, GameObject>();
	/// <summary>
	/// Awake adds nothing to these three maps, so after Awake they hold only what other code has
	/// put in them.
	/// </summary>
	public static Dictionary<string, GameObject> Stage_Level_All = new Dictionary<string, GameObject>();
	public static Dictionary<ushort, GameObject> Stage_World_Pos = new Dictionary<ushort, GameObject>();
	public static Dictionary<ushort, Map_Level_Num_C> Stage_Level = new Dictionary<ushort, Map_Level_Num_C>();

	/// <summary>
	/// Runs before Start on this object and loads everything synchronously, so later code can read
	/// the static maps once this has finished.
	/// </summary>
	void Awake()
	{
		// Keeps this object alive across scene loads. The static maps persist anyway because they
		// belong to the type, not to this instance.
		DontDestroyOnLoad(gameObject);
		// Runs before any clip is loaded below, so at this point the audio maps hold only whatever
		// an earlier Awake left in them, which is nothing on the first run.
		csAudioController.Init(transform);
		// Must come before every key built below, because the BGM, World_Map and World_Obj keys
		// all read csMaster.world_num and not the local int.
		csMaster.world_num = (ushort)world_num;

		// Key and path share the world suffix: world 2 gives "hellolapiki_bgm_gamebgm002". World
		// 12 would give "...gamebgm0012", because the number is appended after a fixed "00" rather
		// than zero-padded.
		BGM_Clip["hellolapiki_bgm_gamebgm00" + csMaster.world_num] = Resources.Load("Audios/BGM/hellolapiki_bgm_gamebgm00" + csMaster.world_num) as AudioClip;
		// The alarm track has a fixed key and is loaded the same way for every world.
		BGM_Clip["hellolapiki_bgm_timealarmbgm001"] = Resources.Load("Audios/BGM/hellolapiki_bgm_timealarmbgm001") as AudioClip;
		// The ushort counter widens implicitly to the uint key. For example, i = 3 loads
		// "Models/Character/Body/3/CB_Base_3" into CB_Body[3].
		for (ushort i = 1; i <= 7; i++) { CB_Body[i] = Resources.Load("Models/Character/Body/" + i + "/CB_Base_" + i) as GameObject; }
		for (ushort i = 1; i <= 7; i++) { CB_Head[i] = Resources.Load("Models/Character/Head/" + i + "/CH_Base_" + i) as GameObject; }
		for (ushort i = 1; i <= 7; i++) { CB_Rear[i] = Resources.Load("Models/Character/Rear/" + i + "/CR_Base_" + i) as GameObject; }
		// Rear effect prefabs follow the same 1 to 7 pattern from their own folder and file
		// prefix.
		for (ushort i = 1; i <= 7; i++) { CE_Rear[i] = Resources.Load("Models/Character/Rear_Effect/" + i + "/Rear_Eff_" + i) as GameObject; }

		// Keys and file numbers match one to one. Keys 8 to 11, 23 to 27, 30 and 31 are not
		// loaded.
		Effect[1] = Resources.Load("Models/Effect/Effect_1") as GameObject;
		Effect[2] = Resources.Load("Models/Effect/Effect_2") as GameObject;
		Effect[3] = Resources.Load("Models/Effect/Effect_3") as GameObject;
		Effect[4] = Resources.Load("Models/Effect/Effect_4") as GameObject;
		Effect[5] = Resources.Load("Models/Effect/Effect_5") as GameObject;
		Effect[6] = Resources.Load("Models/Effect/Effect_6") as GameObject;
		Effect[7] = Resources.Load("Models/Effect/Effect_7") as GameObject;
		Effect[12] = Resources.Load("Models/Effect/Effect_12") as GameObject;
		Effect[13] = Resources.Load("Models/Effect/Effect_13") as GameObject;
		Effect[14] = Resources.Load("Models/Effect/Effect_14") as GameObject;
		Effect[15] = Resources.Load("Models/Effect/Effect_15") as GameObject;
		Effect[16] = Resources.Load("Models/Effect/Effect_16") as GameObject;
		Effect[17] = Resources.Load("Models/Effect/Effect_17") as GameObject;
		Effect[18] = Resources.Load("Models/Effect/Effect_18") as GameObject;
		Effect[19] = Resources.Load("Models/Effect/Effect_19") as GameObject;
		Effect[20] = Resources.Load("Models/Effect/Effect_20") as GameObject;
		Effect[21] = Resources.Load("Models/Effect/Effect_21") as GameObject;
		Effect[22] = Resources.Load("Models/Effect/Effect_22") as GameObject;
		Effect[28] = Resources.Load("Models/Effect/Effect_28") as GameObject;
		Effect[29] = Resources.Load("Models/Effect/Effect_29") as GameObject;
		Effect[32] = Resources.Load("Models/Effect/Effect_32") as GameObject;

		// These go into Base_Obj, offset by 100 so they cannot collide with the BO_ keys 1 to 44
		// loaded further down.
		Base_Obj[103] = Resources.Load ("Models/InGameItem/In_Game_Item_3") as GameObject;
		Base_Obj[104] = Resources.Load ("Models/InGameItem/In_Game_Item_4") as GameObject;
		Base_Obj[107] = Resources.Load ("Models/InGameItem/In_Game_Item_7") as GameObject;
		Base_Obj[108] = Resources.Load ("Models/InGameItem/In_Game_Item_8") as GameObject;

		// Only variant 1 is loaded, so any other stick key is missing from both maps.
		In_Stick_Left[1] = Resources.Load ("Models/Stick/1/Main_Left_Bar_1") as GameObject;
		In_Stick_Right[1] = Resources.Load ("Models/Stick/1/Main_Right_Bar_1") as GameObject;
		// Key is "Map_" + world number + fixed three-digit suffix, so world 1 with Map_101 gives
		// "Map_1101". Skipping null fields means an unassigned map adds no key, and any entry
		// already stored under that key stays in place.
		if (Map_001 != null) { World_Map["Map_" + csMaster.world_num + "001"] = (Map_001); }
		if (Map_101 != null) { World_Map["Map_" + csMaster.world_num + "101"] = (Map_101); }
		if (Map_102 != null) { World_Map["Map_" + csMaster.world_num + "102"] = (Map_102); }
		if (Map_103 != null) { World_Map["Map_" + csMaster.world_num + "103"] = (Map_103); }
		if (Map_104 != null) { World_Map["Map_" + csMaster.world_num + "104"] = (Map_104); }
		if (Map_201 != null) { World_Map["Map_" + csMaster.world_num + "201"] = (Map_201); }
		if (Map_202 != null) { World_Map["Map_" + csMaster.world_num + "202"] = (Map_202); }
		if (Map_203 != null) { World_Map["Map_" + csMaster.world_num + "203"] = (Map_203); }
		if (Map_204 != null) { World_Map["Map_" + csMaster.world_num + "204"] = (Map_204); }
		if (Map_301 != null) { World_Map["Map_" + csMaster.world_num + "301"] = (Map_301); }
		if (Map_302 != null) { World_Map["Map_" + csMaster.world_num + "302"] = (Map_302); }
		if (Map_303 != null) { World_Map["Map_" + csMaster.world_num + "303"] = (Map_303); }
		if (Map_304 != null) { World_Map["Map_" + csMaster.world_num + "304"] = (Map_304); }
		if (Map_305 != null) { World_Map["Map_" + csMaster.world_num + "305"] = (Map_305); }
		// No null check here, so for world 3 "WO_3001" to "WO_3010" always exist, but an
		// unassigned field stores null. Callers should check the value, not just the key.
		World_Obj["WO_" + csMaster.world_num + "001"] = World_Obj_01;
		World_Obj["WO_" + csMaster.world_num + "002"] = World_Obj_02;
		World_Obj["WO_" + csMaster.world_num + "003"] = World_Obj_03;
		World_Obj["WO_" + csMaster.world_num + "004"] = World_Obj_04;
		World_Obj["WO_" + csMaster.world_num + "005"] = World_Obj_05;
		World_Obj["WO_" + csMaster.world_num + "006"] = World_Obj_06;
		World_Obj["WO_" + csMaster.world_num + "007"] = World_Obj_07;
		World_Obj["WO_" + csMaster.world_num + "008"] = World_Obj_08;
		World_Obj["WO_" + csMaster.world_num + "009"] = World_Obj_09;
		World_Obj["WO_" + csMaster.world_num + "010"] = World_Obj_10;

		// Base_Obj 1 to 25 and 28 to 44. Keys 26 and 27 are not loaded and will throw if indexed
		// directly.
		Base_Obj[1] = Resources.Load ("Models/Base_Obj/BO_1") as GameObject;
		Base_Obj[2] = Resources.Load ("Models/Base_Obj/BO_2") as GameObject;
		Base_Obj[3] = Resources.Load ("Models/Base_Obj/BO_3") as GameObject;
		Base_Obj[4] = Resources.Load ("Models/Base_Obj/BO_4") as GameObject;
		Base_Obj[5] = Resources.Load ("Models/Base_Obj/BO_5") as GameObject;
		Base_Obj[6] = Resources.Load ("Models/Base_Obj/BO_6") as GameObject;
		Base_Obj[7] = Resources.Load ("Models/Base_Obj/BO_7") as GameObject;
		Base_Obj[8] = Resources.Load ("Models/Base_Obj/BO_8") as GameObject;
		Base_Obj[9] = Resources.Load ("Models/Base_Obj/BO_9") as GameObject;
		Base_Obj[10] = Resources.Load ("Models/Base_Obj/BO_10") as GameObject;
		Base_Obj[11] = Resources.Load ("Models/Base_Obj/BO_11") as GameObject;
		Base_Obj[12] = Resources.Load ("Models/Base_Obj/BO_12") as GameObject;
		Base_Obj[13] = Resources.Load ("Models/Base_Obj/BO_13") as GameObject;
		Base_Obj[14] = Resources.Load ("Models/Base_Obj/BO_14") as GameObject;
		Base_Obj[15] = Resources.Load ("Models/Base_Obj/BO_15") as GameObject;
		Base_Obj[16] = Resources.Load ("Models/Base_Obj/BO_16") as GameObject;
		Base_Obj[17] = Resources.Load ("Models/Base_Obj/BO_17") as GameObject;
		Base_Obj[18] = Resources.Load ("Models/Base_Obj/BO_18") as GameObject;
		Base_Obj[19] = Resources.Load ("Models/Base_Obj/BO_19") as GameObject;
		Base_Obj[20] = Resources.Load ("Models/Base_Obj/BO_20") as GameObject;
		Base_Obj[21] = Resources.Load ("Models/Base_Obj/BO_21") as GameObject;
		Base_Obj[22] = Resources.Load ("Models/Base_Obj/BO_22") as GameObject;
		Base_Obj[23] = Resources.Load ("Models/Base_Obj/BO_23") as GameObject;
		Base_Obj[24] = Resources.Load ("Models/Base_Obj/BO_24") as GameObject;
		Base_Obj[25] = Resources.Load ("Models/Base_Obj/BO_25") as GameObject;
		Base_Obj[28] = Resources.Load ("Models/Base_Obj/BO_28") as GameObject;
		Base_Obj[29] = Resources.Load ("Models/Base_Obj/BO_29") as GameObject;
		Base_Obj[30] = Resources.Load ("Models/Base_Obj/BO_30") as GameObject;
		Base_Obj[31] = Resources.Load ("Models/Base_Obj/BO_31") as GameObject;
		Base_Obj[32] = Resources.Load ("Models/Base_Obj/BO_32") as GameObject;
		Base_Obj[33] = Resources.Load ("Models/Base_Obj/BO_33") as GameObject;
		Base_Obj[34] = Resources.Load ("Models/Base_Obj/BO_34") as GameObject;
		Base_Obj[35] = Resources.Load ("Models/Base_Obj/BO_35") as GameObject;
		Base_Obj[36] = Resources.Load ("Models/Base_Obj/BO_36") as GameObject;
		Base_Obj[37] = Resources.Load ("Models/Base_Obj/BO_37") as GameObject;
		Base_Obj[38] = Resources.Load ("Models/Base_Obj/BO_38") as GameObject;
		Base_Obj[39] = Resources.Load ("Models/Base_Obj/BO_39") as GameObject;
		Base_Obj[40] = Resources.Load ("Models/Base_Obj/BO_40") as GameObject;
		Base_Obj[41] = Resources.Load ("Models/Base_Obj/BO_41") as GameObject;
		Base_Obj[42] = Resources.Load ("Models/Base_Obj/BO_42") as GameObject;
		Base_Obj[43] = Resources.Load ("Models/Base_Obj/BO_43") as GameObject;
		Base_Obj[44] = Resources.Load ("Models/Base_Obj/BO_44") as GameObject;

		// Inclusive bound: i runs 0 to 3, loading "tex_mob_button_0" through "tex_mob_button_3" as
		// Material; a non-Material asset casts to null.
		for (uint i = 0; i <= 3; i++) { Button_Mat[i] = Resources.Load("Models/Base_Obj/tex_mob_button_" + i) as Material; }
		// Block materials 0 to 5, where i = 2 loads "Models/Base_Obj/Block_2_Mat".
		for (uint i = 0; i <= 5; i++) { Block_Mat[i] = Resources.Load("Models/Base_Obj/Block_" + i + "_Mat") as Material; }

		// Each voice key is identical to its file name under Audios/Voice, so callers pass the
		// bare asset name.
		Voice_Clip["hellolapiki_voc_bossclear001"] = Resources.Load("Audios/Voice/hellolapiki_voc_bossclear001") as AudioClip;
		Voice_Clip["hellolapiki_voc_companyvoice001"] = Resources.Load("Audios/Voice/hellolapiki_voc_companyvoice001") as AudioClip;
		Voice_Clip["hellolapiki_voc_fire001"] = Resources.Load("Audios/Voice/hellolapiki_voc_fire001") as AudioClip;
		Voice_Clip["hellolapiki_voc_go001"] = Resources.Load("Audios/Voice/hellolapiki_voc_go001") as AudioClip;
		Voice_Clip["hellolapiki_voc_hurryup001"] = Resources.Load("Audios/Voice/hellolapiki_voc_hurryup001") as AudioClip;
		Voice_Clip["hellolapiki_voc_itembomber001"] = Resources.Load("Audios/Voice/hellolapiki_voc_itembomber001") as AudioClip;
		Voice_Clip["hellolapiki_voc_itemdiamond001"] = Resources.Load("Audios/Voice/hellolapiki_voc_itemdiamond001") as AudioClip;
		Voice_Clip["hellolapiki_voc_itemgiant001"] = Resources.Load("Audios/Voice/hellolapiki_voc_itemgiant001") as AudioClip;
		Voice_Clip["hellolapiki_voc_itemmagnetic001"] = Resources.Load("Audios/Voice/hellolapiki_voc_itemmagnetic001") as AudioClip;
		Voice_Clip["hellolapiki_voc_itempower001"] = Resources.Load("Audios/Voice/hellolapiki_voc_itempower001") as AudioClip;
		Voice_Clip["hellolapiki_voc_itemtime001"] = Resources.Load("Audios/Voice/hellolapiki_voc_itemtime001") as AudioClip;
		Voice_Clip["hellolapiki_voc_lifezone001"] = Resources.Load("Audios/Voice/hellolapiki_voc_lifezone001") as AudioClip;
		Voice_Clip["hellolapiki_voc_mainmenu001"] = Resources.Load("Audios/Voice/hellolapiki_voc_mainmenu001") as AudioClip;
		Voice_Clip["hellolapiki_voc_mainmenu002"] = Resources.Load("Audios/Voice/hellolapiki_voc_mainmenu002") as AudioClip;
		Voice_Clip["hellolapiki_voc_pang001"] = Resources.Load("Audios/Voice/hellolapiki_voc_pang001") as AudioClip;
		Voice_Clip["hellolapiki_voc_pang002"] = Resources.Load("Audios/Voice/hellolapiki_voc_pang002") as AudioClip;
		Voice_Clip["hellolapiki_voc_pang003"] = Resources.Load("Audios/Voice/hellolapiki_voc_pang003") as AudioClip;
		Voice_Clip["hellolapiki_voc_pass001"] = Resources.Load("Audios/Voice/hellolapiki_voc_pass001") as AudioClip;
		Voice_Clip["hellolapiki_voc_ready001"] = Resources.Load("Audios/Voice/hellolapiki_voc_ready001") as AudioClip;
		Voice_Clip["hellolapiki_voc_scorebonus001"] = Resources.Load("Audios/Voice/hellolapiki_voc_scorebonus001") as AudioClip;
		Voice_Clip["hellolapiki_voc_scorebonus002"] = Resources.Load("Audios/Voice/hellolapiki_voc_scorebonus002") as AudioClip;
		Voice_Clip["hellolapiki_voc_scorebonus003"] = Resources.Load("Audios/Voice/hellolapiki_voc_scorebonus003") as AudioClip;
		Voice_Clip["hellolapiki_voc_scorezone001"] = Resources.Load("Audios/Voice/hellolapiki_voc_scorezone001") as AudioClip;
		Voice_Clip["hellolapiki_voc_timeup001"] = Resources.Load("Audios/Voice/hellolapiki_voc_timeup001") as AudioClip;
		Voice_Clip["hellolapiki_voc_titlevoice001"] = Resources.Load("Audios/Voice/hellolapiki_voc_titlevoice001") as AudioClip;
		Voice_Clip["hellolapiki_voc_touch001"] = Resources.Load("Audios/Voice/hellolapiki_voc_touch001") as AudioClip;
		Voice_Clip["hellolapiki_voc_warp001"] = Resources.Load("Audios/Voice/hellolapiki_voc_warp001") as AudioClip;
		Voice_Clip["hellolapiki_voc_wormhole001"] = Resources.Load("Audios/Voice/hellolapiki_voc_wormhole001") as AudioClip;
		Voice_Clip["hellolapiki_voc_thankyou001"] = Resources.Load("Audios/Voice/hellolapiki_voc_thankyou001") as AudioClip;

		// Characters 1 to 4 each get four reaction clips (eatlevel, eatobject, falloff,
		// objecthit), loaded from their own files.
		CVoice_Clip["hellolapiki_voc_ch001_eatlevel001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch001_eatlevel001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch001_eatobject001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch001_eatobject001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch001_falloff001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch001_falloff001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch001_objecthit001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch001_objecthit001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch002_eatlevel001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch002_eatlevel001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch002_eatobject001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch002_eatobject001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch002_falloff001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch002_falloff001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch002_objecthit001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch002_objecthit001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch003_eatlevel001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch003_eatlevel001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch003_eatobject001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch003_eatobject001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch003_falloff001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch003_falloff001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch003_objecthit001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch003_objecthit001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch004_eatlevel001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch004_eatlevel001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch004_eatobject001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch004_eatobject001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch004_falloff001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch004_falloff001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch004_objecthit001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch004_objecthit001") as AudioClip;
		// Keys for characters 5 to 7 load the files of characters 2 to 4 (chN loads ch(N-3)). A
		// ch005 lookup therefore returns the ch002 clip, and every character key from 1 to 7
		// resolves.
		CVoice_Clip["hellolapiki_voc_ch005_eatlevel001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch002_eatlevel001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch005_eatobject001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch002_eatobject001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch005_falloff001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch002_falloff001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch005_objecthit001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch002_objecthit001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch006_eatlevel001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch003_eatlevel001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch006_eatobject001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch003_eatobject001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch006_falloff001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch003_falloff001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch006_objecthit001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch003_objecthit001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch007_eatlevel001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch004_eatlevel001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch007_eatobject001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch004_eatobject001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch007_falloff001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch004_falloff001") as AudioClip;
		CVoice_Clip["hellolapiki_voc_ch007_objecthit001"] = Resources.Load("Audios/CVoice/hellolapiki_voc_ch004_objecthit001") as AudioClip;

		// Keys equal file names under Audios/EffAudio. The naming is not uniform: some have no
		// number ("changejewel", "gameover") and the moai set uses two digits, so callers must
		// match each name exactly.
		Effect_Clip["hellolapiki_eff_acceleration001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_acceleration001") as AudioClip;
		Effect_Clip["hellolapiki_eff_acceleration002"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_acceleration002") as AudioClip;
		Effect_Clip["hellolapiki_eff_barhit001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_barhit001") as AudioClip;
		Effect_Clip["hellolapiki_eff_blackhole001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_blackhole001") as AudioClip;
		Effect_Clip["hellolapiki_eff_blockhit001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_blockhit001") as AudioClip;
		Effect_Clip["hellolapiki_eff_boxopen001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_boxopen001") as AudioClip;
		Effect_Clip["hellolapiki_eff_bubbleup001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_bubbleup001") as AudioClip;
		Effect_Clip["hellolapiki_eff_button001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_button001") as AudioClip;
		Effect_Clip["hellolapiki_eff_changejewel"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_changejewel") as AudioClip;
		Effect_Clip["hellolapiki_eff_eatitem001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_eatitem001") as AudioClip;
		Effect_Clip["hellolapiki_eff_eatjewel"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_eatjewel") as AudioClip;
		Effect_Clip["hellolapiki_eff_eatobject001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_eatobject001") as AudioClip;
		Effect_Clip["hellolapiki_eff_enterlapiki001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_enterlapiki001") as AudioClip;
		Effect_Clip["hellolapiki_eff_falloff001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_falloff001") as AudioClip;
		Effect_Clip["hellolapiki_eff_firelapiki001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_firelapiki001") as AudioClip;
		Effect_Clip["hellolapiki_eff_gameover"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_gameover") as AudioClip;
		Effect_Clip["hellolapiki_eff_inkbress"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_inkbress") as AudioClip;
		Effect_Clip["hellolapiki_eff_lifezone001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_lifezone001") as AudioClip;
		Effect_Clip["hellolapiki_eff_moai01"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_moai01") as AudioClip;
		Effect_Clip["hellolapiki_eff_moai02"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_moai02") as AudioClip;
		Effect_Clip["hellolapiki_eff_moai03"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_moai03") as AudioClip;
		Effect_Clip["hellolapiki_eff_moai04"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_moai04") as AudioClip;
		Effect_Clip["hellolapiki_eff_objecthit001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_objecthit001") as AudioClip;
		Effect_Clip["hellolapiki_eff_objecthit002"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_objecthit002") as AudioClip;
		Effect_Clip["hellolapiki_eff_resultbgm001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_resultbgm001") as AudioClip;
		Effect_Clip["hellolapiki_eff_scorezone001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_scorezone001") as AudioClip;
		Effect_Clip["hellolapiki_eff_scorezone002"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_scorezone002") as AudioClip;
		Effect_Clip["hellolapiki_eff_targethit001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_targethit001") as AudioClip;
		Effect_Clip["hellolapiki_eff_whitehole001"] = Resources.Load("Audios/EffAudio/hellolapiki_eff_whitehole001") as AudioClip;
	}
}
