/*
 * Builds object pools and shared lookup tables when the scene starts, then tells the scene's main
 * objects to begin. Awake first fills the stage level table, then finds scene objects by name and
 * instantiates fixed numbers of prefab copies into queues, parenting them under the bank
 * transforms. Queues are grouped into bar, base, per-world and per-world map sets, and the world
 * sets are stored under the current world number. Everything lives in static fields so other
 * scripts can read pools, materials, positions and the scaled frame time without a reference to
 * this component. The Start_Game and Start_Player messages go out only after all of this is
 * filled.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// All state is static, so a second instance running Awake would rebuild the same pools and
/// overwrite these fields.
/// </summary>
public class csObjectBank : MonoBehaviour
{
    /// <summary>
    /// Queues for the left and right bar copies; Awake clears and refills both with thirty copies
    /// each.
    /// </summary>
    public class Bar_Object
    {
        public Queue<GameObject> left_bar = new Queue<GameObject>();
        public Queue<GameObject> right_bar = new Queue<GameObject>();
    }

    /// <summary>
    /// One queue per base prefab kind shared by every world; a queue stays empty unless Awake calls
    /// Queue_Object for it.
    /// </summary>
    public class Base_Object
    {
        public Queue<GameObject> accelerator = new Queue<GameObject>();
        public Queue<GameObject> reducer = new Queue<GameObject>();
        public Queue<GameObject> pointhole = new Queue<GameObject>();
        public Queue<GameObject> target = new Queue<GameObject>();
        public Queue<GameObject> blind = new Queue<GameObject>();
        public Queue<GameObject> button_single = new Queue<GameObject>();
        public Queue<GameObject> button_set = new Queue<GameObject>();
        public Queue<GameObject> button_hide = new Queue<GameObject>();
        public Queue<GameObject> blackhole = new Queue<GameObject>();
        public Queue<GameObject> whitehole = new Queue<GameObject>();
        public Queue<GameObject> timehole = new Queue<GameObject>();
        public Queue<GameObject> cannon_0 = new Queue<GameObject>();
        public Queue<GameObject> cannon_1 = new Queue<GameObject>();
        public Queue<GameObject> hide_teleport = new Queue<GameObject>();
        public Queue<GameObject> block = new Queue<GameObject>();
        public Queue<GameObject> accel_left = new Queue<GameObject>();
        public Queue<GameObject> accel_right = new Queue<GameObject>();
        public Queue<GameObject> goal = new Queue<GameObject>();
        public Queue<GameObject> plane_block = new Queue<GameObject>();
        public Queue<GameObject> cannon = new Queue<GameObject>();
        public Queue<GameObject> amaba_0 = new Queue<GameObject>();
        public Queue<GameObject> amaba_1 = new Queue<GameObject>();
        public Queue<GameObject> amaba_2 = new Queue<GameObject>();
        public Queue<GameObject> amaba_3 = new Queue<GameObject>();
        public Queue<GameObject> amaba_4 = new Queue<GameObject>();
        public Queue<GameObject> box_b = new Queue<GameObject>();
        public Queue<GameObject> box_s = new Queue<GameObject>();
        public Queue<GameObject> box_g = new Queue<GameObject>();
        public Queue<GameObject> magnetic_s = new Queue<GameObject>();
        public Queue<GameObject> magnetic_l = new Queue<GameObject>();
        public Queue<GameObject> timebonus_s = new Queue<GameObject>();
        public Queue<GameObject> timebonus_l = new Queue<GameObject>();
        public Queue<GameObject> bomb = new Queue<GameObject>();
        public Queue<GameObject> change = new Queue<GameObject>();
        public Queue<GameObject> eat_10 = new Queue<GameObject>();
    }

    /// <summary>
    /// Queues for the prefabs that depend on the world number; Awake builds one instance per run
    /// and stores it in World_Obj under that world.
    /// </summary>
    public class World_Object
    {
        public Queue<GameObject> recube = new Queue<GameObject>();
        public Queue<GameObject> redisc = new Queue<GameObject>();
        public Queue<GameObject> summons = new Queue<GameObject>();
        public Queue<GameObject> respawn = new Queue<GameObject>();
        public Queue<GameObject> eat_1 = new Queue<GameObject>();
        public Queue<GameObject> eat_2 = new Queue<GameObject>();
        public Queue<GameObject> eat_3 = new Queue<GameObject>();
        public Queue<GameObject> eat_4 = new Queue<GameObject>();
        public Queue<GameObject> eat_5 = new Queue<GameObject>();
        public Queue<GameObject> eat_6 = new Queue<GameObject>();
    }
    /// <summary>
    /// Map pools for one world; each queue is filled only when the matching map key exists for that
    /// world, so others can stay empty.
    /// </summary>
    public class Map_Object
    {
        public Queue<GameObject> map_down = new Queue<GameObject>();
        public Queue<GameObject> map_101 = new Queue<GameObject>();
        public Queue<GameObject> map_102 = new Queue<GameObject>();
        public Queue<GameObject> map_103 = new Queue<GameObject>();
        public Queue<GameObject> map_104 = new Queue<GameObject>();
        public Queue<GameObject> map_201 = new Queue<GameObject>();
        public Queue<GameObject> map_202 = new Queue<GameObject>();
        public Queue<GameObject> map_203 = new Queue<GameObject>();
        public Queue<GameObject> map_204 = new Queue<GameObject>();
        public Queue<GameObject> map_301 = new Queue<GameObject>();
        public Queue<GameObject> map_302 = new Queue<GameObject>();
        public Queue<GameObject> map_303 = new Queue<GameObject>();
        public Queue<GameObject> map_304 = new Queue<GameObject>();
        public Queue<GameObject> map_305 = new Queue<GameObject>();
    }

    /// <summary>
    /// Set to this component's own transform in Awake.
    /// </summary>
    public static Transform this_pos;

    /// <summary>
    /// Parents for pooled copies: base, bar and world copies go under object_bank, map copies under
    /// map_bank.
    /// </summary>
    public static Transform object_bank;
    public static Transform map_bank;

    /// <summary>
    /// Scene transforms looked up by exact object name in Awake; Find returns null for a missing or
    /// inactive object, and the following .transform then throws.
    /// </summary>
    public static Transform manager_pos;
    public static Transform player_boss_pos;
    public static Transform main_ui_pos;
    public static Transform sub_ui_pos;
    public static Transform main_camera_pos;
    public static Transform event_player_boss_pos;
    public static Transform event_camera_pos;
    public static Transform result_player_boss_pos;

    /// <summary>
    /// Also found by name in Awake and only stored here for other scripts.
    /// </summary>
    public static Transform trash;
    public static Transform obj_re;

    /// <summary>
    /// Created once per static lifetime; Queue_Object clears each queue before refilling, so a
    /// later Awake replaces the old references instead of appending to them.
    /// </summary>
    public static Bar_Object Bar_Obj = new Bar_Object();
    public static Base_Object Base_Obj = new Base_Object();
    /// <summary>
    /// Keyed by world number; Awake overwrites only the entry for the current world, so entries for
    /// other worlds stay from earlier runs.
    /// </summary>
    public static Dictionary<ushort, World_Object> World_Obj = new Dictionary<ushort, World_Object>();
    public static Dictionary<ushort, Map_Object> World_Map = new Dictionary<ushort, Map_Object>();

    /// <summary>
    /// Index 0 is the centre and 1 to 12 form a ring, filled by Box_Object_Pos_Loading.
    /// </summary>
    public static Vector3[] box_object_pos = new Vector3[13];

    /// <summary>
    /// Only slots 0 to 5 are assigned in Icon_Material_Loading; slots 6 to 9 stay null.
    /// </summary>
    public static Material[] icon_mat = new Material[10];
    public static Material[] button_mat = new Material[4];
    public static Material[] block_mat = new Material[6];

    /// <summary>
    /// Multiplier for time_delta_time: 1 lets time run and 0 makes the value 0 regardless of
    /// Time.timeScale.
    /// </summary>
    public static ushort time_active;
    /// <summary>
    /// Recomputed every frame in Update and read by other scripts through this static field.
    /// </summary>
    public static float time_delta_time;

    /// <summary>
    /// Loaded from Resources in Awake; the as cast leaves these null if the asset is missing or not
    /// a GameObject.
    /// </summary>
    public static GameObject in_game_gizmos;
    public static GameObject in_ameba_gizmos;

    /// <summary>
    /// Collider of the NoClick child under the main UI camera anchor, looked up once in Awake.
    /// </summary>
    public static Collider no_click_col;

    private bool loading_obj;
    private bool loading_level;

    /// <summary>
    /// Order matters: csMaster.Start_Game and Stage_Loading run before the lookups, and the pools,
    /// materials and positions are all ready before any Start_Game or Start_Player message is sent.
    /// </summary>
    void Awake()
    {
        // Resolution and full-screen flag come from csMaster values.
        Screen.SetResolution(csMaster.resolution_width, csMaster.resolution_height,
                                csMaster.full_screen);

        // The frame rate target is taken from csMaster.v_sync.
        Application.targetFrameRate = csMaster.v_sync;

        // The screen stays on during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        csMaster.Start_Game();

        // Set before the first Update so time_delta_time starts from an unpaused multiplier.
        time_active = 1;

        // Fills csBundleDate.Stage_Level for the current world and stage before any object is
        // pooled.
        Stage_Loading();

        this_pos = transform;

        object_bank = GameObject.Find("Object_Bank").transform;
        map_bank = GameObject.Find("Map_Bank").transform;

        manager_pos = GameObject.Find("Manager").transform;
        player_boss_pos = GameObject.Find("Player_Boss").transform;
        main_ui_pos = GameObject.Find("Main_UI").transform;
        sub_ui_pos = GameObject.Find("Sub_UI").transform;
        main_camera_pos = GameObject.Find("Main_Camera").transform;
        event_player_boss_pos = GameObject.Find("Event_Player_Boss").transform;
        event_camera_pos = GameObject.Find("Event_Camera").transform;
        result_player_boss_pos = GameObject.Find("Result_Player_Boss").transform;

        trash = GameObject.Find("Trash").transform;
        obj_re = GameObject.Find("Object_ReCycle").transform;

        // Path is relative to the main UI transform; FindChild returns null when the path is
        // wrong, and .collider then throws.
        no_click_col = main_ui_pos.FindChild("Camera/Fixed_Anchor/NoClick").collider;

        // 바
        Queue_Object(30, csBundleDate.In_Stick_Left[1], Bar_Obj.left_bar, "Left_Bar", object_bank, false);
        // Bars and base objects go under object_bank and start inactive, waiting to be dequeued.
        Queue_Object(30, csBundleDate.In_Stick_Right[1], Bar_Obj.right_bar, "Right_Bar", object_bank, false);

        // 베이스 추가
        Queue_Object(150, csBundleDate.Base_Obj[7], Base_Obj.accelerator, "Accelerator", object_bank, false);
        Queue_Object(40, csBundleDate.Base_Obj[8], Base_Obj.reducer, "Reducer", object_bank, false);
        Queue_Object(50, csBundleDate.Base_Obj[5], Base_Obj.pointhole, "PointHole", object_bank, false);
        Queue_Object(60, csBundleDate.Base_Obj[19], Base_Obj.target, "Target", object_bank, false);
        Queue_Object(50, csBundleDate.Base_Obj[29], Base_Obj.blind, "Blind", object_bank, false);
        Queue_Object(50, csBundleDate.Base_Obj[13], Base_Obj.button_single, "Button_Single", object_bank, false);
        Queue_Object(50, csBundleDate.Base_Obj[15], Base_Obj.button_set, "Button_Set", object_bank, false);
        Queue_Object(50, csBundleDate.Base_Obj[17], Base_Obj.button_hide, "Button_Hide", object_bank, false);
        Queue_Object(30, csBundleDate.Base_Obj[11], Base_Obj.blackhole, "BlackHole", object_bank, false);
        Queue_Object(30, csBundleDate.Base_Obj[12], Base_Obj.whitehole, "WhiteHole", object_bank, false);
        // The two cannon pools hold a single copy each and are created active.
        Queue_Object(1, csBundleDate.Base_Obj[9], Base_Obj.cannon_0, "Cannon_0", object_bank, true);
        Queue_Object(1, csBundleDate.Base_Obj[18], Base_Obj.cannon_1, "Cannon_1", object_bank, true);
        // This pool's copies share the name "Button_Hide" with the button_hide pool, so name
        // lookups cannot tell them apart.
        Queue_Object(50, csBundleDate.Base_Obj[20], Base_Obj.hide_teleport, "Button_Hide", object_bank, false);

        //stage 1
        Queue_Object(200, csBundleDate.Base_Obj[01], Base_Obj.eat_10, "Eat_10", object_bank, false);

        //stage 2
        Queue_Object(30, csBundleDate.Base_Obj[02], Base_Obj.box_b, "Box_B0", object_bank, false);
        Queue_Object(200, csBundleDate.Base_Obj[30], Base_Obj.block, "Block", object_bank, false);

        //stage 3
        Queue_Object(100, csBundleDate.Base_Obj[31], Base_Obj.accel_left, "Accel_Left", object_bank, false);
        Queue_Object(100, csBundleDate.Base_Obj[32], Base_Obj.accel_right, "Accel_Right", object_bank, false);
        Queue_Object(5, csBundleDate.Base_Obj[33], Base_Obj.goal, "Goal", object_bank, false);

        //stage 4
        Queue_Object(100, csBundleDate.Base_Obj[34], Base_Obj.plane_block, "Plane_Block", object_bank, false);

        //stage 5
        Queue_Object(100, csBundleDate.Base_Obj[39], Base_Obj.cannon, "Cannon", object_bank, false);
        Queue_Object(30, csBundleDate.Base_Obj[40], Base_Obj.amaba_0, "Amaba_0", object_bank, false);
        Queue_Object(60, csBundleDate.Base_Obj[41], Base_Obj.amaba_1, "Amaba_1", object_bank, false);
        Queue_Object(120, csBundleDate.Base_Obj[42], Base_Obj.amaba_2, "Amaba_2", object_bank, false);
        Queue_Object(150, csBundleDate.Base_Obj[43], Base_Obj.amaba_3, "Amaba_3", object_bank, false);
        Queue_Object(200, csBundleDate.Base_Obj[44], Base_Obj.amaba_4, "Eat_06_Ameba", object_bank, false);

        // 아이템
        Queue_Object(20, csBundleDate.Base_Obj[103], Base_Obj.magnetic_s, "1Magnetic_S", object_bank, false);
        Queue_Object(20, csBundleDate.Base_Obj[104], Base_Obj.magnetic_l, "2Magnetic_L", object_bank, false);

        Queue_Object(20, csBundleDate.Base_Obj[107], Base_Obj.bomb, "7Bomb", object_bank, false);
        Queue_Object(20, csBundleDate.Base_Obj[108], Base_Obj.change, "8Change", object_bank, false);


        // Fresh containers for this world; they replace any earlier entry for the same world
        // number at the end of Awake.
        World_Object _w = new World_Object();
        Map_Object _m = new Map_Object();

        // Keys join "WO_", the world number and a three-digit code, for example world 2 gives
        // "WO_2010"; no ContainsKey check is done here, unlike the map keys below.
        Queue_Object(100, csBundleDate.World_Obj["WO_" + csMaster.world_num + "010"], _w.recube, "ReCube", object_bank, false);
        Queue_Object(100, csBundleDate.World_Obj["WO_" + csMaster.world_num + "009"], _w.redisc, "ReDisc", object_bank, false);
        Queue_Object(40, csBundleDate.World_Obj["WO_" + csMaster.world_num + "007"], _w.summons, "Summons", object_bank, false);
        Queue_Object(40, csBundleDate.World_Obj["WO_" + csMaster.world_num + "008"], _w.respawn, "Respawn", object_bank, false);
        Queue_Object(200, csBundleDate.World_Obj["WO_" + csMaster.world_num + "001"], _w.eat_1, "Eat_01", object_bank, false);
        Queue_Object(200, csBundleDate.World_Obj["WO_" + csMaster.world_num + "002"], _w.eat_2, "Eat_02", object_bank, false);
        Queue_Object(200, csBundleDate.World_Obj["WO_" + csMaster.world_num + "003"], _w.eat_3, "Eat_03", object_bank, false);
        Queue_Object(200, csBundleDate.World_Obj["WO_" + csMaster.world_num + "004"], _w.eat_4, "Eat_04", object_bank, false);
        Queue_Object(200, csBundleDate.World_Obj["WO_" + csMaster.world_num + "005"], _w.eat_5, "Eat_05", object_bank, false);
        Queue_Object(200, csBundleDate.World_Obj["WO_" + csMaster.world_num + "006"], _w.eat_6, "Eat_06", object_bank, false);


        // Map keys follow the same pattern, for example world 2 gives "Map_2001"; a missing key
        // skips that pool and leaves its queue empty.
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "001"))
            Queue_Object(1, csBundleDate.World_Map["Map_" + csMaster.world_num + "001"], _m.map_down, "DownMap", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "101"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "101"], _m.map_101, "Map_101", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "102"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "102"], _m.map_102, "Map_102", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "103"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "103"], _m.map_103, "Map_103", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "104"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "104"], _m.map_104, "Map_104", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "201"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "201"], _m.map_201, "Map_201", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "202"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "202"], _m.map_202, "Map_202", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "203"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "203"], _m.map_203, "Map_203", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "204"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "204"], _m.map_204, "Map_204", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "301"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "301"], _m.map_301, "Map_301", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "302"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "302"], _m.map_302, "Map_302", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "303"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "303"], _m.map_303, "Map_303", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "304"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "304"], _m.map_304, "Map_304", map_bank, true);
        if (csBundleDate.World_Map.ContainsKey("Map_" + csMaster.world_num + "305"))
            Queue_Object(3, csBundleDate.World_Map["Map_" + csMaster.world_num + "305"], _m.map_305, "Map_305", map_bank, true);


        // Stored only after every queue for this world is filled, so a reader never sees a partly
        // built entry.
        World_Obj[csMaster.world_num] = _w;
        World_Map[csMaster.world_num] = _m;

        // Button and block materials are copied from csBundleDate here, so it must already hold
        // them.
        Icon_Material_Loading();

        Box_Object_Pos_Loading();

        in_game_gizmos = Resources.Load("Prefabs/Temp/InGameGizmos") as GameObject;
        in_ameba_gizmos = Resources.Load("Prefabs/Temp/InAmebaGizmos") as GameObject;

        // SendMessage calls the method synchronously on the components of that one object;
        // BroadcastMessage on Sub_UI also reaches its children. With default options a missing
        // receiver is logged as an error.
        manager_pos.SendMessage("Start_Game");
        player_boss_pos.SendMessage("Start_Game");
        sub_ui_pos.BroadcastMessage("Start_Game");
        main_ui_pos.SendMessage("Start_Game");

        // Start_Player goes out after every Start_Game, so those handlers have already run.
        player_boss_pos.SendMessage("Start_Player");
        main_camera_pos.SendMessage("Start_Player");
    }

    /// <summary>
    /// Replaces the queue's contents with count new copies of prefab; a count of 0 leaves the queue
    /// empty and a null prefab makes Instantiate throw.
    /// </summary>
    private void Queue_Object(ushort count, GameObject prefab, Queue<GameObject> queue,
                              string obj_name, Transform stack_pos, bool active)
    {
        // Clearing drops references from a previous fill but does not destroy those GameObjects.
        queue.Clear();

        GameObject temp_obj = null;

        // The counter runs from 1 to count inclusive, so count 30 makes exactly thirty copies.
        for (ushort cou = 1; cou <= count; ++cou)
        {
            // Each copy is created at stack_pos's world position and rotation, so once it is
            // parented its local position is zero.
            temp_obj = Instantiate(prefab, stack_pos.position, stack_pos.rotation) as GameObject;
            // Every copy in a pool gets the same name, so a name lookup cannot tell copies apart.
            temp_obj.name = obj_name;
            temp_obj.transform.parent = stack_pos;
            // The active flag is applied after parenting; false keeps pooled copies hidden until a
            // user dequeues and enables them.
            temp_obj.SetActive(active);
            queue.Enqueue(temp_obj);
        }
    }

    /// <summary>
    /// Loads icon materials from Resources and copies button and block material references out of
    /// csBundleDate into the static arrays.
    /// </summary>
    private void Icon_Material_Loading()
    {
        // A wrong path or non-material asset leaves the slot null through the as cast instead of
        // throwing.
        icon_mat[0] = Resources.Load("Materials/Main/Sub_UI_Mat/Sub_UI/sub_ui_item_magnetic") as Material;
        icon_mat[1] = Resources.Load("Materials/Main/Sub_UI_Mat/Sub_UI/sub_ui_item_timebonus") as Material;
        icon_mat[2] = Resources.Load("Materials/Main/Sub_UI_Mat/Sub_UI/sub_ui_item_feverbonus") as Material;
        icon_mat[3] = Resources.Load("Materials/Main/Sub_UI_Mat/Sub_UI/sub_ui_item_bomb") as Material;
        icon_mat[4] = Resources.Load("Materials/Main/Sub_UI_Mat/Sub_UI/sub_ui_item_change") as Material;
        icon_mat[5] = Resources.Load("Materials/Main/Sub_UI_Mat/Sub_UI/sub_ui_item_movestage") as Material;

        // Only references are copied; the arrays share the same material instances as
        // csBundleDate.
        button_mat[0] = csBundleDate.Button_Mat[0];
        button_mat[1] = csBundleDate.Button_Mat[1];
        button_mat[2] = csBundleDate.Button_Mat[2];
        button_mat[3] = csBundleDate.Button_Mat[3];

        block_mat[0] = csBundleDate.Block_Mat[0];
        block_mat[1] = csBundleDate.Block_Mat[1];
        block_mat[2] = csBundleDate.Block_Mat[2];
        block_mat[3] = csBundleDate.Block_Mat[3];
        block_mat[4] = csBundleDate.Block_Mat[4];
        block_mat[5] = csBundleDate.Block_Mat[5];
    }

    /// <summary>
    /// Fills the centre point and a ring of twelve points about 4 units from it on the XZ plane, y
    /// always 0.
    /// </summary>
    private void Box_Object_Pos_Loading()
    {
        box_object_pos[0] = new Vector3(0f, 0f, 0f);
        // The ring starts at +Z (index 1), reaches +X at index 4, -Z at index 7 and -X at index
        // 10, about thirty degrees per step; for example (2, 0, 3.5) lies about 4.03 from the
        // centre.
        box_object_pos[1] = new Vector3(0f, 0f, 4f);
        box_object_pos[2] = new Vector3(2f, 0, 3.5f);
        box_object_pos[3] = new Vector3(3.5f, 0, 2f);
        box_object_pos[4] = new Vector3(4f, 0, 0f);
        box_object_pos[5] = new Vector3(3.5f, 0, -2f);
        box_object_pos[6] = new Vector3(2f, 0, -3.5f);
        box_object_pos[7] = new Vector3(0f, 0, -4f);
        box_object_pos[8] = new Vector3(-2f, 0, -3.5f);
        box_object_pos[9] = new Vector3(-3.5f, 0, -2f);
        box_object_pos[10] = new Vector3(-4f, 0, 0f);
        box_object_pos[11] = new Vector3(-3.5f, 0, 2f);
        box_object_pos[12] = new Vector3(-2f, 0, 3.5f);
    }

    /// <summary>
    /// Rebuilds csBundleDate.Stage_Level for the current world and stage, keyed from 1, with each
    /// entry pairing a map number with a level prefab.
    /// </summary>
    private void Stage_Loading()
    {
        List<ushort> _stage_map_num_list = new List<ushort>();

        // The leading 0 makes the list 1-based, so list index i matches the suffix _i of the level
        // asset name.
        _stage_map_num_list.Add(0);

        for (ushort ck = 0; ck < csMaster.SMI[csMaster.stage_num].stage_map_num.Length; ++ck)
            _stage_map_num_list.Add(csMaster.SMI[csMaster.stage_num].stage_map_num[ck]);

        // Cleared first so keys from a previous stage cannot remain; with a stage_type other than
        // 1 or 2 the table stays empty.
        csBundleDate.Stage_Level.Clear();

        ushort _index_num = 1;

        // Type 1 lists each map once, for example map numbers {4, 7} give the list {0, 4, 7}, keys
        // 1 and 2 with levels _1 and _2, then key 3 as a repeat of key 2.
        if (csMaster.SI[csMaster.stage_num].stage_type == 1)
        {
            for (ushort i = 1; i < _stage_map_num_list.Count; ++i)
            {
                csBundleDate.Map_Level_Num_C _m1 = new csBundleDate.Map_Level_Num_C();

                _m1.map_num = _stage_map_num_list[i];

                string _name = "Stage_" + csMaster.world_num + "_" + csMaster.stage_num + "_" + (i);

                // Stage_Level_All caches loaded prefabs by name, so each level asset is loaded
                // from Resources once and reused after that.
                if (csBundleDate.Stage_Level_All.ContainsKey(_name) == false)
                    csBundleDate.Stage_Level_All[_name] = Resources.Load("Models/Stage_" + csMaster.world_num + "/Stage_" + csMaster.stage_num + "/Stage_" + csMaster.world_num + "_" + 
                                                                                       csMaster.stage_num + "_" + (i)) as GameObject;   

                _m1.level = csBundleDate.Stage_Level_All[_name];

                csBundleDate.Stage_Level[_index_num] = _m1;

                ++_index_num;
            }

            // Adds one extra key holding the same entry object as the last one; with no map
            // numbers _index_num is still 1 and this looks up key 0.
            csBundleDate.Stage_Level[_index_num] = csBundleDate.Stage_Level[(ushort)(_index_num - 1)];
        }
        else if (csMaster.SI[csMaster.stage_num].stage_type == 2)
        {
            // Type 2 lists the whole map sequence five times in a row, for example two maps give
            // keys 1 to 10, with keys 1, 3, 5, 7 and 9 all using level _1.
            for (ushort j = 1; j <= 5; ++j)
            {
                for (ushort i = 1; i < _stage_map_num_list.Count; ++i)
                {
                    csBundleDate.Map_Level_Num_C _m1 = new csBundleDate.Map_Level_Num_C();

                    _m1.map_num = _stage_map_num_list[i];

                    string _name = "Stage_" + csMaster.world_num + "_" + csMaster.stage_num + "_" + (i);

                    if (csBundleDate.Stage_Level_All.ContainsKey(_name) == false)
                        csBundleDate.Stage_Level_All[_name] = Resources.Load("Models/Stage_" + csMaster.world_num + "/Stage_" + csMaster.stage_num + "/Stage_" + csMaster.world_num + "_" + 
                                                                                           csMaster.stage_num + "_" + (i)) as GameObject;  

                    _m1.level = csBundleDate.Stage_Level_All[_name];

                    csBundleDate.Stage_Level[_index_num] = _m1;

                    ++_index_num;
                }
            }
        }
    }

    void Update()
    {
        // For example deltaTime 0.016 with timeScale 1 gives 0.016 when time_active is 1 and 0
        // when it is 0.
        time_delta_time = Time.deltaTime * Time.timeScale * time_active;
    }
}
