/*
 * Holds the game's global state in static members. This covers stage, character and item tables
 * loaded from XML resources and hard-coded text, the player's progress record PI, and the state of
 * a single run. Progress is kept as one underscore-delimited text file in
 * Application.temporaryCachePath. Player_Load parses that file by finding field labels with
 * IndexOf and reading fixed offsets after them, and Time_Save and Free_Save rebuild the same
 * layout, so the writers and the reader must change together. Each purchase or reward method
 * copies PI or a dictionary entry, edits the copy, writes it back, and usually calls Free_Save.
 * Stage_Info_Loading, Character_Info_Loading and Base_Info_Loading must fill SI, CI and II before
 * Player_Load indexes them. A run then goes through Start_Game, the timer, score and size helpers,
 * and finally Stage_Result_Get.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.Collections.Generic;

/// <summary>
/// Every member shown is static, so the class works as one shared store reached by type name, not
/// through a component instance.
/// </summary>
public class csMaster : MonoBehaviour {
    /// <summary>
    /// Stage table keyed by stage number starting at 1. XML fills the design values and Player_Load
    /// fills open_ok, clear_ok and pearl_count; the save and load loops read keys 1 to 60, so those
    /// 60 keys must exist.
    /// </summary>
    public static Dictionary<ushort, Stage_Info> SI = new Dictionary<ushort, Stage_Info>();
    /// <summary>
    /// Character table keyed from 1. The save and load loops touch keys 1 to 7 and read or write
    /// only buy_ok.
    /// </summary>
    public static Dictionary<ushort, Character_Info> CI = new Dictionary<ushort, Character_Info>();
    /// <summary>
    /// Each key holds the map numbers grouped under one stage in the Stage_Map resource, in the
    /// order the groups appear.
    /// </summary>
    public static Dictionary<ushort, Stage_Map_info> SMI = new Dictionary<ushort, Stage_Map_info>();
    /// <summary>
    /// Item table with keys 1 to 3, created in Base_Info_Loading. cost is then replaced from the
    /// save file and buy_ok marks an item chosen for the next run.
    /// </summary>
    public static Dictionary<ushort, Item_Info> II = new Dictionary<ushort, Item_Info>();
    /// <summary>
    /// CST, SIT and EN are text tables filled in Base_Info_Loading. Some entries carry {0} and {1}
    /// composite-format placeholders, and the keys are sparse, so reading a key that was never set
    /// throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<ushort, String> CST = new Dictionary<ushort, String>();
    public static Dictionary<ushort, String> SIT = new Dictionary<ushort, String>();
    public static Dictionary<ushort, String> EN = new Dictionary<ushort, String>();

    /// <summary>
    /// Persistent player record. Most flags are ushort 0 or 1 values, and last_play_time is a
    /// ten-digit count of seconds since the fixed epoch used by Player_Load, Time_Save and
    /// Water_Get.
    /// </summary>
    public struct Player_Info {
        public ushort premium_bronze;
        public ushort premium_bronze_get;

        public ushort premium_bronze_day;
        public ushort premium_bronze_hour;

        public ushort premium_silver;
        public ushort premium_gold;

        public ushort water_count;
        public ushort character_num;
        public String last_play_time;

        /// <summary>
        /// water_timer is not written to the save file; Player_Load recomputes it from the elapsed
        /// time each time it runs.
        /// </summary>
        public ushort water_timer;
        /// <summary>
        /// Saved as exactly ten digits, so the uint range always fits the field.
        /// </summary>
        public uint coin_count;

        public ushort water_free;
        public ushort water_first;

        public ushort coin_double;

        public ushort water_30_free;
        /// <summary>
        /// The _5sec counters are raised by Water_Free_Time and saved as three digits. Start_Game
        /// compares them with 360 and 720.
        /// </summary>
        public ushort water_30_free_5sec;
        public ushort water_60_free;
        public ushort water_60_free_5sec;
        /// <summary>
        /// Holds a day of the month, not a full date. Water_Free_Reset compares it with
        /// DateTime.Now.Day.
        /// </summary>
        public ushort water_free_day;
        public ushort water_freetime_first;

        public ushort coin_buy_ok;
        public ushort water_buy_ok;

        public ushort world_4_open;

        public ushort relay_free;
    }
    /// <summary>
    /// PI is a struct, so methods take a local copy, change fields and assign the copy back in one
    /// step.
    /// </summary>
    public static Player_Info PI = new Player_Info();

    /// <summary>
    /// Dictionary values of struct type cannot be edited in place, so every update reads the entry,
    /// changes the copy and stores it again. time_1 to time_4 add up to the starting timer, and the
    /// running sums of the first three set the pearl thresholds.
    /// </summary>
    public struct Stage_Info {
        public ushort open_ok;
        public ushort clear_ok;
        public ushort pearl_count;

        public ushort time_1;
        public ushort time_2;
        public ushort time_3;
        public ushort time_4;

        public ushort stage_type;
        /// <summary>
        /// goal_type, item and goal_count are the win condition checked by Stage_Manager.
        /// </summary>
        public ushort goal_type;
        public uint goal_count;

        public ushort item;
        
        /// <summary>
        /// open_cost is charged by Stage_Get. clear_reward is paid by Stage_Result_Get only on a
        /// stage's first clear.
        /// </summary>
        public ushort open_cost;
        public ushort clear_reward;
    }

    public struct Stage_Map_info {
        public ushort[] stage_map_num;
    }

    /// <summary>
    /// buy_ok flags an item as selected for the next run. cost goes up while it is selected and
    /// back down on release or reset.
    /// </summary>
    public struct Item_Info {
        public ushort buy_ok;
        public ushort cost;
        public String name;
        public String descrip;
    }

    /// <summary>
    /// skill_type selects a case in Start_Game and skill_eff sets its size. life adds 0.3 per point
    /// to the starting timer.
    /// </summary>
    public struct Character_Info {
        public ushort buy_ok;
        public uint buy_cost;
        public String name;
        public ushort grade;
        public ushort life;
        public ushort max_size;
        public ushort skill_type;
        public ushort skill_eff;
    }

    public static int resolution_height;
    public static int resolution_width;
    public static int v_sync;
    public static bool full_screen;

    public static ushort country_num {
        get;
        set;
    }
    /// <summary>
    /// The selected character. Player_Load copies it from PI, and Character_Change copies it back
    /// into PI.
    /// </summary>
    public static ushort character_num {
        get;
        set;
    }
    /// <summary>
    /// Current stage, used as the key into SI by Start_Game, Stage_Result_Get, Stage_Manager and
    /// Relay_Active.
    /// </summary>
    public static ushort stage_num {
        get;
        set;
    }
    /// <summary>
    /// One-shot flag. Coin_Buy case 2 consumes it to double the coin grant.
    /// </summary>
    public static bool coin_double_get {
        get;
        set;
    }
    public static bool first_start {
        get;
        set;
    }
    /// <summary>
    /// Set by Stage_Result_Get when a clear opens a stage that was closed.
    /// </summary>
    public static bool new_open {
        get;
        set;
    }
    /// <summary>
    /// Pairs the i-th element of each tag list into one stage, so every tag must appear exactly
    /// once per stage and in the same order; a shorter list throws on indexing. If Resources.Load
    /// finds no TextAsset, data is null and data.text throws. Malformed or oversized numbers make
    /// Parse throw.
    /// </summary>
    public static void Stage_Info_Loading() {
        TextAsset data = Resources.Load("Xml/Stage_Info") as TextAsset;
        var document = new XmlDocument();
        document.Load(new StringReader(data.text));
        XmlNodeList Stage_Type = document.GetElementsByTagName("Stage_Type");
        XmlNodeList Goal_Type = document.GetElementsByTagName("Goal_Type");
        XmlNodeList Item = document.GetElementsByTagName("Item");
        XmlNodeList Goal = document.GetElementsByTagName("Goal");
        XmlNodeList Time_Point_1 = document.GetElementsByTagName("Pearl_Get_1");
        XmlNodeList Time_Point_2 = document.GetElementsByTagName("Pearl_Get_2");
        XmlNodeList Time_Point_3 = document.GetElementsByTagName("Pearl_Get_3");
        XmlNodeList Time_Point_4 = document.GetElementsByTagName("Pearl_Get_4");
        XmlNodeList Open_Cost = document.GetElementsByTagName("Open_Cost");
        XmlNodeList Clear_Reward = document.GetElementsByTagName("Clear_Reward");

        // Keys start at 1, so the first XML stage becomes SI[1].
        ushort count = 1;
        for (ushort i = 0; i < Stage_Type.Count; i++) {
            Stage_Info temp = new Stage_Info();
            // open_ok is left at its default 0 here. Player_Load sets it, together with clear_ok
            // and pearl_count, from the save file.
            temp.clear_ok = 0;
            temp.pearl_count = 0;
            temp.stage_type = ushort.Parse(Stage_Type[i].InnerText);
            temp.goal_type = ushort.Parse(Goal_Type[i].InnerText);
            temp.item = ushort.Parse(Item[i].InnerText);
            temp.goal_count = uint.Parse(Goal[i].InnerText);
            temp.time_1 = ushort.Parse(Time_Point_1[i].InnerText);
            temp.time_2 = ushort.Parse(Time_Point_2[i].InnerText);
            temp.time_3 = ushort.Parse(Time_Point_3[i].InnerText);
            temp.time_4 = ushort.Parse(Time_Point_4[i].InnerText);
            temp.open_cost = ushort.Parse(Open_Cost[i].InnerText);
            temp.clear_reward = ushort.Parse(Clear_Reward[i].InnerText);
            SI[count] = temp;
            count++;
        }
    }
    /// <summary>
    /// Uses the same parallel-list pattern as Stage_Info_Loading, with the Buy_Cost count setting
    /// the number of characters and keys starting at 1. buy_ok is left at 0 until Player_Load reads
    /// ownership.
    /// </summary>
    public static void Character_Info_Loading() {
        TextAsset data = Resources.Load("Xml/Character_Info") as TextAsset;
        var document = new XmlDocument();
        document.Load(new StringReader(data.text));
        XmlNodeList Buy_Cost = document.GetElementsByTagName("Buy_Cost");
        XmlNodeList Name = document.GetElementsByTagName("Name");
        XmlNodeList Grade = document.GetElementsByTagName("Grade");
        XmlNodeList Life = document.GetElementsByTagName("Life");
        XmlNodeList Max_Size = document.GetElementsByTagName("Max_Size");
        XmlNodeList Skill_Type = document.GetElementsByTagName("Skill_Type");
        XmlNodeList Skill_Eff = document.GetElementsByTagName("Skill_Eff");

        ushort count = 1;
        for (ushort i = 0; i < Buy_Cost.Count; i++) {
            Character_Info temp = new Character_Info();
            // Parsed as ushort and then widened to uint, so a cost above 65535 throws
            // OverflowException.
            temp.buy_cost = ushort.Parse(Buy_Cost[i].InnerText);
            temp.name = Name[i].InnerText;
            temp.grade = ushort.Parse(Grade[i].InnerText);
            temp.life = ushort.Parse(Life[i].InnerText);
            temp.max_size = ushort.Parse(Max_Size[i].InnerText);
            temp.skill_type = ushort.Parse(Skill_Type[i].InnerText);
            temp.skill_eff = ushort.Parse(Skill_Eff[i].InnerText);
            CI[count] = temp;
            count++;
        }
    }
    /// <summary>
    /// Groups consecutive rows by Stage_Num and stores one array per group under keys numbered 1,
    /// 2, 3 in order of appearance. Example: Stage_Num 1,1,2 with Map_Num 3,4,5 gives SMI[1] =
    /// {3,4} and SMI[2] = {5}.
    /// </summary>
    public static void Stage_Map_Loading() {
        TextAsset data = Resources.Load("Xml/Stage_Map") as TextAsset;
        var document = new XmlDocument();
        document.Load(new StringReader(data.text));
        XmlNodeList Stage_Num = document.GetElementsByTagName("Stage_Num");
        XmlNodeList Map_Num = document.GetElementsByTagName("Map_Num");

        ushort count = 1;
        ushort map_stage = 1;
        ushort row_stage = 1;
        List<ushort> map = new List<ushort>();
        for (ushort i = 0; i < Stage_Num.Count; i++) {
            row_stage = ushort.Parse(Stage_Num[i].InnerText);
            // While the row's stage equals the current group's stage, its map number joins the
            // open group.
            if (map_stage == row_stage) {
                map.Add(ushort.Parse(Map_Num[i].InnerText));
                map_stage = row_stage;
            }
            else {
                // The stage number changed, so the collected group is flushed under the next key
                // and a new group starts with this row.
                Stage_Map_info temp = new Stage_Map_info();
                temp.stage_map_num = new ushort[map.Count];
                for (ushort j = 0; j < map.Count; j++) {
                    temp.stage_map_num[j] = map[j];
                }
                SMI[count] = temp;
                map.Clear();
                count++;
                map.Add(ushort.Parse(Map_Num[i].InnerText));
                map_stage = row_stage;
            }
        }
        // The last group is never flushed inside the loop and is stored here. If there are no
        // rows, SMI[1] gets an empty array.
        Stage_Map_info last = new Stage_Map_info();
        last.stage_map_num = map.ToArray();
        SMI[count] = last;
    }
    /// <summary>
    /// Items start with cost 0 and not selected; Player_Load later replaces cost from the save. One
    /// struct variable is reused, which works because each dictionary assignment stores a separate
    /// copy of the struct.
    /// </summary>
    public static void Base_Info_Loading() {
        Item_Info temp_item_0 = new Item_Info();
        temp_item_0.buy_ok = 0;
        temp_item_0.cost = 0;
        temp_item_0.name = "解毒剂";
        temp_item_0.descrip = "防毒云1回";
        II[1] = temp_item_0;
        temp_item_0.buy_ok = 0;
        temp_item_0.cost = 0;
        temp_item_0.name = "游泳镜";
        temp_item_0.descrip = "防墨汁";
        II[2] = temp_item_0;
        temp_item_0.buy_ok = 0;
        temp_item_0.cost = 0;
        temp_item_0.name = "生命表";
        temp_item_0.descrip = "延长生命";
        II[3] = temp_item_0;
        SIT[1] = "取得" + "{1}" +"分";
        SIT[2] = "获得" + "{1}" + "个" + "{0}";
        SIT[3] = String.Empty;
        SIT[4] = "打碎" + "{1}" + "个砖头";
        SIT[5] = "乘坐宇宙飞船";
        CST[0] = String.Empty;
        CST[21] = "防毒云" + "{0}" + "回";
        CST[32] = "防墨汁";
        CST[33] = "逃出得分地带时" + "\n" + "把食物转换宝石";
        EN[0] = String.Empty;
        EN[1] = "饺子";
        EN[2] = "虾";
        EN[3] = "乌龟";
        EN[4] = "拉面";
        EN[5] = "葫芦瓶";
        EN[6] = "小笼包";
    }
    /// <summary>
    /// eat_num thresholds for each level, indexed by level. Size_Up_Is_Ok moves from level L to L+1
    /// once eat_num reaches entry L+1; for example, level 2 rises at 90. The very large last entry
    /// works as a ceiling.
    /// </summary>
    public static int[] level_eat_step = { 0 ,20, 50, 90, 140, 200, 270, 350, 440, 550, 670, 10000000 };
    /// <summary>
    /// The three float tables share level indexing with level_eat_step and have 12 entries each. As
    /// the level rises, character size grows while the bar and magnetic values shrink.
    /// </summary>
    public static float[] level_size_step = { 1.0f, 1.2f, 1.4f, 1.6f, 1.8f, 2.0f, 2.2f, 2.4f, 2.6f, 2.8f, 3f, 3f };
    public static float[] bar_size_step = { 1.2f, 1.18f, 1.16f, 1.14f, 1.12f, 1.10f, 1.08f, 1.06f, 1.04f, 1.02f, 1f, 1 };
    public static float[] magnetic_size_step = { 7.5f, 6.25f, 5.36f, 4.69f, 4.17f, 3.75f, 3.41f, 3.125f, 2.88f, 2.68f, 2.50f, 2.50f };
    /// <summary>
    /// Indexed by the food kind passed to Score_Get_In_Eat, with 11 entries for kinds 0 to 10. The
    /// first table is growth per bite and the second is base points.
    /// </summary>
    public static int[] eat_size_step = { 0, 1, 2, 3, 4, 5, 6, 1, 1, 1, 1 };
    public static int[] eat_point_step = { 0, 100, 200, 300, 400, 500, 600, 0, 0, 500, 500 };
    /// <summary>
    /// Combo multiplier indexed by score_bonus_num (0 to 3), so it yields 1, 2, 3 or 4.
    /// </summary>
    public static int[] score_bonus_step = { 1, 2, 3, 4 };
    /// <summary>
    /// Runs only when no Key_Code preference exists, since "0" is the lookup default. It then
    /// stores 20 random bytes written as concatenated decimal numbers and deletes the save file, so
    /// the next Player_Load starts from the default progress.
    /// </summary>
    public static void Key_Gen() {
        if (PlayerPrefs.GetString("Key_Code", "0") == "0") {
            Debug.Log("Key_New");
            byte[] byte_key = new byte[20];
            RandomNumberGenerator rng2 = RandomNumberGenerator.Create();
            rng2.GetBytes(byte_key);
            StringBuilder sb = new StringBuilder();
            for (ushort i = 0; i < byte_key.Length; i++) {
                sb.Append(byte_key[i]);
            }
            PlayerPrefs.SetString("Key_Code", sb.ToString());
            File.Delete(Application.temporaryCachePath + "/Save_Date");
        }
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Requires SI keys 1 to 60, CI keys 1 to 7 and II keys 1 to 3 to exist already, otherwise the
    /// dictionary lookups throw. An empty file gets the default layout, and the method then calls
    /// itself to parse it.
    /// </summary>
    public static void Player_Load() {
        DateTime datetime = new DateTime(2014, 1, 1);
        DateTime datetime_new = DateTime.Now;
        // Whole seconds since the fixed epoch, truncated to uint. Time_Save and Water_Get compute
        // the same value so their differences line up.
        uint time_s = (uint)(new TimeSpan(datetime_new.Ticks - datetime.Ticks).TotalSeconds);

        // OpenOrCreate makes an empty file on first run, and a length of zero is what selects the
        // default branch.
        Stream stream = new FileStream(Application.temporaryCachePath + "/Save_Date", FileMode.OpenOrCreate);
        if (stream.Length == 0) {
            StringBuilder sb = new StringBuilder();
            sb.Append("Stage_01" + "_Open_" + 1 + "_Clear_" + 0 + "_Pear_" + 0);
            sb.Append("_");

            for (ushort i = 2; i <= 60; i++) {
                // The default opens only stage 1. The stage blocks are written back to back
                // without separators, which works because the parser finds each one with IndexOf
                // on "Stage_NN".
                sb.Append("Stage_" + i.ToString("00") + "_Open_" + 0 + "_Clear_" + 0 + "_Pear_" + 0);
            }
            sb.Append("_");
            // Defaults are no premium, 1000 coins, 5 water, character 1 and LastPlay set to now.
            // The widths here must match the offsets read in the else branch.
            sb.Append(("Bronze_" + 0) + "_" + 0 + "_" + "00" + "_" + "00" + "_" + "Silver_" + 0 + "_" + "Gold_" + 0 + "_" +
                ("CoinCount_" + 1000.ToString("0000000000")) + "_" + ("WaterCount_" + 5.ToString("0000")) + "_" +
                ("WaterFree_" + 0.ToString("0")) + "_" + ("WaterFirst_" + 0.ToString("0")) + "_" +
                ("MyCharacterNum_" + 1.ToString("00")) + "_" + ("LastPlay_" + time_s.ToString("0000000000")));
            sb.Append("_");
            sb.Append("Free_30" + "_" + 0 + "_" + 0.ToString("000") + "_" + "Free_60" + "_" +
                0 + "_" + 0.ToString("000") + "_" + "Freeday" + "_" + "00" + "_" + "Freefirst"
                + "_" + 0 + "_" + "Waterbuy" + "_" + 0 + "_" + "Coinbuy" + "_" + 0 + "_" + "World_4" + "_" + 0 + "_" + "Freerelay" + "_" + 0
                + "_" + "Coindouble" + "_" + 0 + "_");
            sb.Append("_");
            sb.Append("Character_1_1_Character_2_0_Character_3_0_Character_4_0_Character_5_0_Character_6_0_Character_7_0");
            sb.Append("_");
            // Default item costs are 350, 500 and 700, stored as six digits.
            sb.Append("Item_1_000350_Item_2_000500_Item_3_000700");

            byte[] data = new UTF8Encoding(true).GetBytes(sb.ToString());
            stream.Write(data, 0, data.Length);
            // The stream is closed before recursing so the nested call can reopen the file.
            // Because the file is no longer empty, the nested call takes the parsing branch.
            stream.Close(); 
            Player_Load();
        }
        else {
            StreamReader sr = new StreamReader(stream, Encoding.UTF8);
            string decordData = sr.ReadToEnd();
            string stageData = decordData;

            for (ushort i = 1; i <= 60; i++) {
                Stage_Info temp = SI[i];
                // Offsets are counted from the start of "Stage_NN". In
                // "Stage_05_Open_1_Clear_0_Pear_2", +14 is the open digit, +22 the clear digit and
                // +29 the pearl digit, so each flag must stay a single character.
                temp.open_ok = ushort.Parse(stageData.Substring(stageData.IndexOf("Stage_" + i.ToString("00")) + 14, 1));
                temp.clear_ok = ushort.Parse(stageData.Substring(stageData.IndexOf("Stage_" + i.ToString("00")) + 22, 1));
                temp.pearl_count = ushort.Parse(stageData.Substring(stageData.IndexOf("Stage_" + i.ToString("00")) + 29, 1));
                SI[i] = temp;
            }
            Player_Info temp0 = PI;
            // In "Bronze_1_0_12_07_Silver_0_Gold_0", +7 and +9 are single flags and +11 and +14
            // are two-digit fields. Silver and Gold use +7 and +5 from their own labels.
            temp0.premium_bronze = ushort.Parse(stageData.Substring(stageData.IndexOf("Bronze") + 7, 1));
            temp0.premium_bronze_get = ushort.Parse(stageData.Substring(stageData.IndexOf("Bronze") + 9, 1));
            temp0.premium_bronze_day = ushort.Parse(stageData.Substring(stageData.IndexOf("Bronze") + 11, 2));
            temp0.premium_bronze_hour = ushort.Parse(stageData.Substring(stageData.IndexOf("Bronze") + 14, 2));
            temp0.premium_silver = ushort.Parse(stageData.Substring(stageData.IndexOf("Silver") + 7, 1));
            temp0.premium_gold = ushort.Parse(stageData.Substring(stageData.IndexOf("Gold") + 5, 1));
            // CoinCount reads 10 digits at +10 and WaterCount reads 4 digits at +11; the save code
            // zero-pads both to those widths.
            temp0.coin_count = uint.Parse(stageData.Substring(stageData.IndexOf("CoinCount") + 10, 10));
            temp0.water_count = ushort.Parse(stageData.Substring(stageData.IndexOf("WaterCount") + 11, 4));
            temp0.water_free = ushort.Parse(stageData.Substring(stageData.IndexOf("WaterFree") + 10, 1));
            temp0.water_first = ushort.Parse(stageData.Substring(stageData.IndexOf("WaterFirst") + 11, 1));
            temp0.character_num = ushort.Parse(stageData.Substring(stageData.IndexOf("MyCharacterNum") + 15, 2));
            // Kept as the ten-digit string and parsed only when elapsed time is needed.
            temp0.last_play_time = stageData.Substring(stageData.IndexOf("LastPlay") + 9, 10);
            // For "Free_30_1_042", +8 is the flag and +10 the three-digit counter, and Free_60
            // follows the same pattern. Freeday reads two digits at +8 and Freefirst reads one
            // digit at +10.
            temp0.water_30_free = ushort.Parse(stageData.Substring(stageData.IndexOf("Free_30") + 8, 1));            temp0.water_30_free_5sec = ushort.Parse(stageData.Substring(stageData.IndexOf("Free_30") + 10, 3));            temp0.water_60_free = ushort.Parse(stageData.Substring(stageData.IndexOf("Free_60") + 8, 1));            temp0.water_60_free_5sec = ushort.Parse(stageData.Substring(stageData.IndexOf("Free_60") + 10, 3));            temp0.water_free_day = ushort.Parse(stageData.Substring(stageData.IndexOf("Freeday") + 8, 2));            temp0.water_freetime_first = ushort.Parse(stageData.Substring(stageData.IndexOf("Freefirst") + 10, 1));
            temp0.coin_double = ushort.Parse(stageData.Substring(stageData.IndexOf("Coindouble") + 11, 1));
            temp0.water_buy_ok = ushort.Parse(stageData.Substring(stageData.IndexOf("Waterbuy") + 9, 1));
            temp0.coin_buy_ok = ushort.Parse(stageData.Substring(stageData.IndexOf("Coinbuy") + 8, 1));
            temp0.world_4_open = ushort.Parse(stageData.Substring(stageData.IndexOf("World_4") + 8, 1));
            temp0.relay_free = ushort.Parse(stageData.Substring(stageData.IndexOf("Freerelay") + 10, 1));
            PI = temp0;

            // Syncs the static selection with the loaded record so that Start_Game reads the saved
            // character.
            character_num = PI.character_num;

            for (ushort i = 1; i <= 7; i++) {
                Character_Info temp1 = CI[i];
                // "Character_N_" is 12 characters long, so +12 is the ownership digit. With keys 1
                // to 7 only, no label is a prefix of another.
                temp1.buy_ok = ushort.Parse(stageData.Substring(stageData.IndexOf("Character_" + i) + 12, 1));
                CI[i] = temp1;
            }

            for (ushort i = 1; i <= 3; i++) {
                Item_Info temp2 = II[i];
                // Item selection is never restored: buy_ok always loads as 0 and only cost comes
                // from the file.
                temp2.buy_ok = 0;
                temp2.cost = ushort.Parse(stageData.Substring(stageData.IndexOf("Item_" + i) + 7, 6));
                II[i] = temp2;
            }

            // Elapsed seconds since the stored stamp, counted in whole half hours. For example,
            // 4000 s gives half_hour_count 2 and a remainder of 400.
            uint last_check = time_s - uint.Parse(PI.last_play_time);
            ushort half_hour_count = (ushort)(last_check / 1800);
            Player_Info temp3 = PI;
            // Water only regenerates while below the cap of 5. At 5 or more, the record is left as
            // loaded.
            if (PI.water_count < 5) {
                if (PI.premium_bronze == 1) {
                    // With bronze premium, any full half hour refills to 5. Otherwise water_timer
                    // counts down to the next boundary, for example 1800 − 400 = 1400.
                    if (half_hour_count != 0) {
                        temp3.water_count = 5;
                    }
                    else {
                        temp3.water_timer = (ushort)(1800 - last_check % 1800);
                    }
                }
                else {
                    // Without premium, one water is added per full half hour, up to 5. Example:
                    // water 1 after 4000 s becomes 3, with water_timer 1400.
                    if (half_hour_count >= 5) {
                        temp3.water_count = 5;
                    }
                    else if (half_hour_count <= 4 && half_hour_count >= 1) {
                        temp3.water_count = (ushort)(temp3.water_count + half_hour_count);
                        if (temp3.water_count >= 5) {
                            temp3.water_count = 5;
                        }
                        temp3.water_timer = (ushort)(1800 - last_check % 1800);
                        // The stamp is moved to now minus water_timer, so the next regeneration
                        // measures from this adjusted point rather than from the original stamp.
                        temp3.last_play_time = (time_s - temp3.water_timer).ToString("0000000000");
                    }
                    else if (half_hour_count == 0) {
                        temp3.water_timer = (ushort)(1800 - last_check % 1800);
                    }
                }
                PI = temp3;
            }
            
            sr.Close();
        }
        stream.Close();
    }

    /// <summary>
    /// Save Data
    /// </summary>
    public static void Stage_Save() {
        for (ushort i = 1; i <= 19; i++) {
            Stage_Info temp = SI[i];
            temp.open_ok = 1;
            temp.clear_ok = 1;
            temp.pearl_count = 1;
            SI[i] = temp;
        }
        for (ushort i = 20; i <= 60; i++) {
            Stage_Info temp = SI[i];
            temp.open_ok = 1;
            temp.clear_ok = 1;
            temp.pearl_count = 1;
            SI[i] = temp;
        }
        Stage_Info temp2 = SI[20];
        temp2.open_ok = 1;
        temp2.clear_ok = 0;
        temp2.pearl_count = 0;
        SI[20] = temp2;
        Free_Save();
    }
    /// <summary>
    /// Writes the same layout as Free_Save, except that LastPlay becomes the current time and
    /// PI.last_play_time is updated after the write. Calling it restarts the water regeneration
    /// clock.
    /// </summary>
    public static void Time_Save() {
        DateTime datetime = new DateTime(2014, 1, 1);
        DateTime datetime_new = DateTime.Now;
        uint time_s = (uint)(new TimeSpan(datetime_new.Ticks - datetime.Ticks).TotalSeconds);

        StringBuilder sb = new StringBuilder();
        for (ushort i = 1; i <= 60; i++) {
            Stage_Info temp = SI[i];
            sb.Append("Stage_" + i.ToString("00") + "_Open_" + temp.open_ok.ToString("0") + "_Clear_" +
                temp.clear_ok.ToString("0") + "_Pear_" + temp.pearl_count.ToString("0"));
            sb.Append("_");
        }
        sb.Append(("Bronze_" + PI.premium_bronze) + "_" + PI.premium_bronze_get + "_" + PI.premium_bronze_day.ToString("00") +
            "_" + PI.premium_bronze_hour.ToString("00") +
            "_Silver_" + PI.premium_silver + "_Gold_" + PI.premium_gold + "_" +
            ("CoinCount_" + PI.coin_count.ToString("0000000000")) + "_" + ("WaterCount_" + PI.water_count.ToString("0000")) + "_" +
            ("WaterFree_" + PI.water_free.ToString("0")) + "_" + ("WaterFirst_" + PI.water_first.ToString("0")) + "_" +
            ("MyCharacterNum_" + PI.character_num.ToString("00")) + "_" + ("LastPlay_" + time_s.ToString("0000000000")) + "_");
        // Between the Free_60 counter and Freeday the writer emits two underscores. The reader is
        // not affected because it finds Freeday with IndexOf.
        sb.Append("Free_30" + "_" + PI.water_30_free + "_" + PI.water_30_free_5sec.ToString("000") + "_" + "Free_60" + "_" +
                PI.water_60_free + "_" + PI.water_60_free_5sec.ToString("000") + "_" + "_" + "Freeday" + "_" + PI.water_free_day.ToString("00") + "_" + "Freefirst"
                + "_" + PI.water_freetime_first.ToString("0") + "_" + "Waterbuy" + "_" + PI.water_buy_ok + "_" + "Coinbuy" + "_" + PI.coin_buy_ok + "_" + "World_4" + "_" 
                + PI.world_4_open + "_" + "Freerelay" + "_" + PI.relay_free + "_" + "Coindouble" + "_" + PI.coin_double + "_");
        for (ushort i = 1; i <= 7; i++) {
            sb.Append("Character_" + i + "_" + CI[i].buy_ok + "_");
        }
        for (ushort i = 1; i <= 3; i++) {
            // Item costs are zero-padded to six digits to match the +7, width-6 read in
            // Player_Load.
            sb.Append("Item_" + i + "_" + II[i].cost.ToString("000000") + "_");
        }

        byte[] data_1 = new UTF8Encoding(true).GetBytes(sb.ToString());
        Stream stream_1 = new FileStream(Application.temporaryCachePath + "/Save_Date", FileMode.OpenOrCreate);
        stream_1.Write(data_1, 0, data_1.Length);
        stream_1.Close();
        Player_Info temp2 = PI;
        temp2.last_play_time = time_s.ToString("0000000000");
        PI = temp2;
    }//Time and Stage Save
    /// <summary>
    /// Keeps PI.last_play_time as it is, so time already counted toward the next water carries
    /// over. Methods that should not reset the regeneration clock save through this one.
    /// </summary>
    public static void Free_Save() {
        StringBuilder sb2 = new StringBuilder();
        for (ushort i = 1; i <= 60; i++) {
            Stage_Info temp = SI[i];
            sb2.Append("Stage_" + i.ToString("00") + "_Open_" + temp.open_ok.ToString("0") + "_Clear_" +
                temp.clear_ok.ToString("0") + "_Pear_" + temp.pearl_count.ToString("0"));
            sb2.Append("_");
        }
        sb2.Append(("Bronze_" + PI.premium_bronze) + "_" + PI.premium_bronze_get + "_" + PI.premium_bronze_day.ToString("00") +
            "_" + PI.premium_bronze_hour.ToString("00") + 
            "_Silver_" + PI.premium_silver + "_Gold_" + PI.premium_gold + "_" + 
            ("CoinCount_" + PI.coin_count.ToString("0000000000")) + "_" + ("WaterCount_" + PI.water_count.ToString("0000")) + "_" +
            ("WaterFree_" + PI.water_free.ToString("0")) + "_" + ("WaterFirst_" + PI.water_first.ToString("0")) + "_" +
            ("MyCharacterNum_" + PI.character_num.ToString("00")) + "_" + ("LastPlay_" + PI.last_play_time) + "_");
        sb2.Append("Free_30" + "_" + PI.water_30_free + "_" + PI.water_30_free_5sec.ToString("000") + "_" + "Free_60" + "_" +
                PI.water_60_free + "_" + PI.water_60_free_5sec.ToString("000") + "_" + "_" + "Freeday" + "_" + PI.water_free_day.ToString("00") + 
                "_" + "Freefirst" + "_" + PI.water_freetime_first.ToString("0") + "_" + "Waterbuy" + "_" + PI.water_buy_ok + "_" + "Coinbuy" + "_" + PI.coin_buy_ok + "_" + "World_4" + "_"
                + PI.world_4_open + "_" + "Freerelay" + "_" + PI.relay_free + "_" + "Coindouble" + "_" + PI.coin_double + "_");
        for (ushort i = 1; i <= 7; i++) {
            sb2.Append("Character_" + i + "_" + CI[i].buy_ok + "_");
        }
        for (ushort i = 1; i <= 3; i++) {
            sb2.Append("Item_" + i + "_" + II[i].cost.ToString("000000") + "_");
        }

        byte[] data_2 = new UTF8Encoding(true).GetBytes(sb2.ToString());
        Stream stream_2 = new FileStream(Application.temporaryCachePath + "/Save_Date", FileMode.OpenOrCreate);
        stream_2.Write(data_2, 0, data_2.Length);
        stream_2.Close();
    }
    /// <summary>
    /// Grants one water, capped at 5, once 1800 seconds have passed since the stored stamp.
    /// Time_Save then restamps now. Example: a stamp 2000 s old gives +1 water and a new stamp, so
    /// the leftover 200 s is discarded.
    /// </summary>
    public static void Water_Get() {
        DateTime datetime = new DateTime(2014, 1, 1);
        DateTime datetime_new = DateTime.Now;
        uint time_s = (uint)(new TimeSpan(datetime_new.Ticks - datetime.Ticks).TotalSeconds);

        uint time_sub = time_s - uint.Parse(PI.last_play_time);
        if (time_sub >= 1800) {
            Player_Info temp = PI;
            temp.water_count++;
            if (temp.water_count > 5) {
                temp.water_count = 5;
            }
            temp.water_timer = 1800;
            PI = temp;
            Time_Save();
        }
    }
    /// <summary>
    /// Copies the static selection into PI so that it is saved.
    /// </summary>
    public static void Character_Change() {
        Player_Info temp = PI;
        temp.character_num = character_num;
        PI = temp;
        Free_Save();
    }
    /// <summary>
    /// Choice 1 adds 1000 coins. Choice 2 adds 5000, or 10000 while coin_double_get is set; that
    /// flag is then cleared and coin_double recorded. Any other value changes no coins but still
    /// sets coin_buy_ok.
    /// </summary>
    public static void Coin_Buy(int temp) {
        Player_Info temp2 = PI;
        switch (temp) {
            case 1:
                temp2.coin_count += 1000;
                break;
            case 2:
                if (coin_double_get) {
                    temp2.coin_count += 10000;
                    temp2.coin_double = 1;
                    coin_double_get = false;
                }
                else {
                    temp2.coin_count += 5000;
                }
                break;
        }
        temp2.coin_buy_ok = 1;
        PI = temp2;
        Free_Save();
    }
    public static void Water_Free_First() {
        Player_Info temp = PI;
        temp.water_first = 1;
        PI = temp;
        Free_Save();
    }
    public static void Water_Buy() {
        Player_Info temp = PI;
        temp.water_count = 5;
        temp.water_buy_ok = 1;
        PI = temp;
        Free_Save();
    }
    /// <summary>
    /// Adds three water, capped at 5; for example, 4 becomes 7 and is then cut to 5. water_free
    /// records that this grant was used.
    /// </summary>
    public static void Water_Free() {
        Player_Info temp = PI;
        temp.water_count = (ushort)(temp.water_count + 3);
        if (temp.water_count >= 5) {
            temp.water_count = 5;
        }
        temp.water_free = 1;
        PI = temp;
        Free_Save();
    }
    public static void Water_Freetime_First() {
        Player_Info temp = PI;
        temp.water_freetime_first = 1;
        PI = temp;
        Free_Save();
    }
    /// <summary>
    /// Choice 1 starts the 30 pass and choice 2 the 60 pass, each with its counter reset to 0. It
    /// also records today's day of the month and sets water_buy_ok.
    /// </summary>
    public static void Water_Min_Get(int temp) {
        Player_Info temp2 = PI;
        switch (temp) {
            case 1:
                temp2.water_30_free = 1;
                temp2.water_30_free_5sec = 0;
                break;
            case 2:
                temp2.water_60_free = 1;
                temp2.water_60_free_5sec = 0;
                break;
        }
        DateTime datatime = DateTime.Now;
        temp2.water_free_day = (ushort)datatime.Day;
        temp2.water_buy_ok = 1;
        PI = temp2;
        Free_Save();
    }
    /// <summary>
    /// On the first call of a new day of the month, both pass counters reset. The record is saved
    /// on every call.
    /// </summary>
    public static void Water_Free_Reset() {
        DateTime datatime = DateTime.Now;
        Player_Info temp = PI;
        if (temp.water_free_day != datatime.Day) {
            temp.water_30_free_5sec = 0;
            temp.water_60_free_5sec = 0;
            temp.water_free_day = (ushort)datatime.Day;
        }
        PI = temp;
        Free_Save();
    }
    /// <summary>
    /// Choice 1 sets bronze and fills water, and also grants silver if stage 46 is already open.
    /// Choice 2 sets silver and opens stage 46. Choice 3 sets gold.
    /// </summary>
    public static void Premium_Buy(int temp) {
        Player_Info temp2 = PI;
        switch (temp) {
            case 1:
                temp2.premium_bronze = 1;
                temp2.water_count = 5;
                if (SI[46].open_ok == 1) {
                    temp2.premium_silver = 1;
                }
                break;
            case 2:
                temp2.premium_silver = 1;
                Stage_Info temp3 = SI[46];
                temp3.open_ok = 1;
                SI[46] = temp3;
                break;
            case 3:
                temp2.premium_gold = 1;
                break;
        }
        PI = temp2;
        Free_Save();
    }
    /// <summary>
    /// Marks the character as owned and subtracts buy_cost from coins. The subtraction is unchecked
    /// uint arithmetic, so the caller must ensure the balance covers the cost.
    /// </summary>
    public static void Character_Buy(int temp) {
        Character_Info temp0 = CI[(ushort)temp];
        temp0.buy_ok = 1;
        CI[(ushort)temp] = temp0;
        Player_Info temp2 = PI;
        temp2.coin_count = (uint)(temp2.coin_count - CI[(ushort)temp].buy_cost);
        PI = temp2;
        Free_Save();
    }
    /// <summary>
    /// Resets clear_ok on stage temp−1, opens stage temp and charges its open_cost. temp must be at
    /// least 2, since SI has no key 0.
    /// </summary>
    public static void Stage_Get(int temp) {
        Stage_Info temp0 = SI[(ushort)(temp - 1)];
        temp0.clear_ok = 0;
        SI[(ushort)(temp - 1)] = temp0;
        Stage_Info temp1 = SI[(ushort)(temp)];
        temp1.open_ok = 1;
        SI[(ushort)(temp)] = temp1;
        Player_Info temp2 = PI;
        temp2.coin_count = (uint)(temp2.coin_count - SI[(ushort)(temp)].open_cost);
        PI = temp2;
        Free_Save();
    }
    /// <summary>
    /// Choice 1 costs 8000 coins and choice 2 is free. Both open stage 46, and both grant silver if
    /// bronze is already owned.
    /// </summary>
    public static void World_Get(int temp) {
        Player_Info temp2 = PI;
        switch (temp) {
            case 1:
                temp2.coin_count = (uint)(temp2.coin_count - 8000);
                break;
            case 2:
                break;
        }
        Stage_Info temp3 = SI[(ushort)46];
        temp3.open_ok = 1;
        SI[(ushort)46] = temp3;
        if (PI.premium_bronze == 1) {
            temp2.premium_silver = 1;
        }
        PI = temp2;
        Free_Save();
    }
    /// <summary>
    /// Charges the current cost, marks the item selected and raises its cost by 15, 25 or 35.
    /// Example: cost 350 charges 350 and becomes 365. Changes stay in memory until the next save
    /// call.
    /// </summary>
    public static void Item_Get(int temp) {
        Player_Info temp2 = PI;
        temp2.coin_count -= II[(ushort)temp].cost;
        PI = temp2;
        Item_Info temp3 = II[(ushort)temp];
        temp3.buy_ok = 1;
        switch (temp) {
            case 1:
                temp3.cost += 15;
                break;
            case 2:
                temp3.cost += 25;
                break;
            case 3:
                temp3.cost += 35;
                break;
        }

        II[(ushort)temp] = temp3;
    }
    /// <summary>
    /// Reverses Item_Get: the cost drops by the same step and the lowered cost is refunded.
    /// Example: 365 becomes 350 and 350 is refunded, leaving coins where they were before the
    /// purchase.
    /// </summary>
    public static void Item_Dis(int temp) {
        Item_Info temp1 = II[(ushort)temp];
        temp1.buy_ok = 0;
        switch (temp) {
            case 1:
                temp1.cost -= 15;
                break;
            case 2:
                temp1.cost -= 25;
                break;
            case 3:
                temp1.cost -= 35;
                break;
        }
        II[(ushort)temp] = temp1;
        Player_Info temp2 = PI;
        temp2.coin_count += II[(ushort)temp].cost;
        PI = temp2;
    }
    /// <summary>
    /// Applies the Item_Dis refund to each selected item, skipping unselected ones so their costs
    /// are not lowered.
    /// </summary>
    public static void Item_Reset() {
        for (ushort i = 1; i <= 3; i++) {
            Item_Info temp2 = II[i];
            if (temp2.buy_ok == 1) {
                temp2.buy_ok = 0;
                switch (i) {
                    case 1:
                        temp2.cost -= 15;
                        break;
                    case 2:
                        temp2.cost -= 25;
                        break;
                    case 3:
                        temp2.cost -= 35;
                        break;
                }
                II[i] = temp2;
                Player_Info temp3 = PI;
                temp3.coin_count += II[i].cost;
                PI = temp3;
            }
        }
    }
    /// <summary>
    /// Fills water and restarts water_timer at 1800 without moving the saved stamp.
    /// </summary>
    public static void Premium_Bronze_Get() {
        Player_Info temp = PI;
        temp.water_count = 5;
        temp.water_timer = 1800;
        PI = temp;
        Free_Save();
    }



    /// <summary>
    /// The properties from here through game_over hold the state of one run, and Start_Game sets
    /// each of them.
    /// </summary>
    public static ushort character_state_life {
        get;
        set;
    }
    public static ushort level {
        get;
        set;
    }
    public static ushort level_min {
        get;
        set;
    }
    public static ushort level_max {
        get;
        set;
    }
    public static float character_size {
        get;
        set;
    }
    public static float bar_size {
        get;
        set;
    }
    /// <summary>
    /// Accumulated food progress, compared against level_eat_step to decide level-ups and to draw
    /// the gauge.
    /// </summary>
    public static float eat_num {
        get;
        set;
    }
    public static float eat_size {
        get;
        set;
    }
    public static uint score {
        get;
        set;
    }
    /// <summary>
    /// timer counts down the time left and timer_stage counts up the time used. Game_Timer moves
    /// both.
    /// </summary>
    public static float timer {
        get;
        set;
    }
    public static float timer_stage {
        get;
        set;
    }
    public static bool time_switch {
        get;
        set;
    }
    public static bool time_over {
        get;
        set;
    }
    public static ushort impact_point {
        get;
        set;
    }
    public static float magnetic_size {
        get;
        set;
    }
    public static float magnetic_short {
        get;
        set;
    }
    public static float magnetic_long {
        get;
        set;
    }
    public static int score_bonus {
        get;
        set;
    }
    public static ushort score_bonus_num {
        get;
        set;
    }
    /// <summary>
    /// CB_ values come from the character's skill in Start_Game. SCB_ values come from selected
    /// items.
    /// </summary>
    public static float CB_score_bonus {
        get;
        set;
    }
    public static float CB_impact_bonus {
        get;
        set;
    }
    public static ushort CB_size_up_time_bonus {
        get;
        set;
    }
    public static ushort CB_no_deadly_penalty {
        get;
        set;
    }
    public static ushort CB_box_destroyer {
        get;
        set;
    }
    public static ushort CB_no_blind {
        get;
        set;
    }
    public static ushort CB_time_hole_end_change {
        get;
        set;
    }
    public static ushort CB_reducer_time_stop {
        get;
        set;
    }
    public static ushort CB_black_hole_point_bonus {
        get;
        set;
    }
    public static ushort CB_deadly_point_bonus {
        get;
        set;
    }
    public static bool SCB_blind_imu {
        get;
        set;
    }
    public static ushort SCB_poison_defence {
        get;
        set;
    }
    public static bool CB_magnetic_bonus {
        get;
        set;
    }
    public static bool CB_size_bonus {
        get;
        set;
    }
    public static bool game_over {
        get;
        set;
    }

    public static ushort world_num {
        get;
        set;
    }
    public static ushort map_num {
        get;
        set;
    }
    public static bool stage_clear {
        get;
        set;
    }
    /// <summary>
    /// Separate from stage_num; the score formulas multiply by this value.
    /// </summary>
    public static ushort stage {
        get;
        set;
    }
    /// <summary>
    /// Event count used by Stage_Manager for goal types other than 1.
    /// </summary>
    public static uint stage_goal_count {
        get;
        set;
    }

    public static bool stage_active {
        get;
        set;
    }
    public static ushort escape_cannon {
        get;
        set;
    }

    /// <summary>
    /// Requires stage_num, character_num and PI to be loaded, because it indexes SI and CI. It also
    /// spends water unless a free-water pass is running, and it saves the record.
    /// </summary>
    public static void Start_Game() {
        character_state_life = CI[character_num].life;
        level_min = 1;
        // Life and skill use the static character_num, while max level uses PI.character_num;
        // Player_Load and Character_Change keep the two equal.
        level_max = CI[PI.character_num].max_size;
        level = level_min;
        eat_size = 0;
        character_size = 0;
        time_over = false;
        time_switch = false;
        escape_cannon = 1;
        stage_active = true;
        // Starting time is the sum of the four stage times plus 0.3 per point of life. Example:
        // 30+20+20+10 with life 50 gives 95.
        timer = SI[stage_num].time_1 + SI[stage_num].time_2 + SI[stage_num].time_3 + SI[stage_num].time_4 + character_state_life * 0.3f;
        timer_stage = 0;
        magnetic_short = 5f;
        magnetic_long = 10f;
        score = 0;
        score_bonus = 1;
        score_bonus_num = 0;
        stage_goal_count = 0;
        impact_point = 10;
        game_over = false;
        // The run starts at level 1, so eat_num begins at 20, size at 1.2, bar at 1.18 and
        // magnetic at 6.25.
        eat_num = level_eat_step[level];
        character_size = level_size_step[level];
        bar_size = bar_size_step[level];
        magnetic_size = magnetic_size_step[level];
        CB_score_bonus = 1.0f;
        CB_impact_bonus = 1f;
        CB_size_up_time_bonus = 0;
        CB_no_deadly_penalty = 0;
        CB_box_destroyer = 0;
        CB_no_blind = 0;
        CB_time_hole_end_change = 0;
        CB_reducer_time_stop = 0;
        CB_black_hole_point_bonus = 0;
        CB_deadly_point_bonus = 0;
        CB_magnetic_bonus = false;
        CB_size_bonus = false;
        SCB_blind_imu = false;
        SCB_poison_defence = 0;
        // A skill type without a case, or a case with no body, leaves the defaults set above.
        // Example for type 4: skill_eff 20 gives a score factor of (20+100)×0.01 = 1.2.
        if (CI[character_num].skill_type != 0) {
            switch (CI[character_num].skill_type) {
                case 4:
                    CB_score_bonus = ((float)CI[character_num].skill_eff + 100f) * 0.01f;
                    break;
                case 5:
                    CB_impact_bonus = ((float)CI[character_num].skill_eff + 100f) * 0.01f;
                    break;
                case 6:
                    break;
                case 7:
                    break;
                case 11:
                    // Type 11 adds skill_eff to both magnetic ranges, so 3 turns 5 and 10 into 8
                    // and 13.
                    magnetic_short += (float)CI[character_num].skill_eff;
                    magnetic_long += (float)CI[character_num].skill_eff;
                    CB_magnetic_bonus = true;
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    CB_size_up_time_bonus = CI[character_num].skill_eff;
                    break;
                case 15:
                    break;
                case 21:
                    CB_no_deadly_penalty = CI[character_num].skill_eff;
                    break;
                case 22:
                    break;
                case 23:
                    break;
                case 31:
                    CB_box_destroyer = 100;
                    break;
                case 32:
                    CB_no_blind = 100;
                    break;
                case 33:
                    CB_time_hole_end_change = 100;
                    break;
                case 34:
                    // Type 34 starts at level_max with eat_num at that level's threshold. The
                    // size, bar and magnetic values keep the level-1 values set above.
                    level = level_max;
                    eat_num = level_eat_step[level];
                    break;
                case 35:
                    CB_reducer_time_stop = 100;
                    break;
                case 36:
                    CB_black_hole_point_bonus = 100;
                    CB_size_bonus = true;
                    break;
                case 37:
                    CB_deadly_point_bonus = 100;
                    break;
                case 38:
                    break;
            }
        }
        // Walks keys 1 to II.Count, so the item keys must stay contiguous from 1. Item 3 adds 15
        // to this run's timer only.
        for (ushort i = 1; i <= II.Count; i++) {
            if (II[i].buy_ok == 1) {
                switch (i) {//Skill Buy Check
                    case 1:
                        Debug.Log("Item:1");
                        SCB_poison_defence = 1;
                        break;
                    case 2:
                        Debug.Log("Item:2");
                        SCB_blind_imu = true;
                        break;
                    case 3:
                        Debug.Log("Item:3");
                        timer += 15f;
                        break;
                }
            }
        }
        // While the 60 pass counter is below 720, or the 30 pass counter is below 360 with no 60
        // pass active, the run costs no water.
        bool temp = true;
        if (PI.water_60_free == 1) {
            if (PI.water_60_free_5sec < 720) {
                temp = false;
            }
        }
        else if (PI.water_30_free == 1 && PI.water_30_free_5sec < 360) {
            temp = false;
        }
        if (temp) {
            // Taking water from a full tank starts the regeneration clock now, through Time_Save.
            // Below the cap the old stamp is kept, through Free_Save.
            if (PI.water_count >= 5) {
                Player_Info temp0 = PI;
                temp0.water_count--;
                temp0.water_timer = 1800;
                PI = temp0;
                Time_Save();
            }
            else if (PI.water_count < 5) {
                Player_Info temp1 = PI;
                temp1.water_count--;
                PI = temp1;
                Free_Save();
            }
        }
        stage_result_info.clear_ok = 0;
    }
    /// <summary>
    /// Outcome of the last run. pearl_count is 100 on failure and 0 to 3 on a clear.
    /// </summary>
    public struct Stage_Result_Info {
        public ushort clear_ok;
        public uint this_time;
        public ushort pearl_count;
        public ushort reward_count;
    }
    public static Stage_Result_Info stage_result_info = new Stage_Result_Info();
    /// <summary>
    /// A clear is a timer above 0 at the end of the stage. Pearls are based on the time left,
    /// against running sums of time_1 to time_3.
    /// </summary>
    public static void Stage_Result_Get() {
        if (timer > 0) {
            uint temp_time_1 = (uint)SI[stage_num].time_1;
            uint temp_time_2 = temp_time_1 + SI[stage_num].time_2;
            uint temp_time_3 = temp_time_2 + SI[stage_num].time_3;
            ushort this_pearl = 0;
            // Example with time_1 to time_3 all 10: a timer of 25 lies above 20 and at or below
            // 30, so it earns 2 pearls. A timer exactly equal to time_1 matches no branch and
            // stays at 0.
            if (timer < temp_time_1) {
                this_pearl = 0;
            }
            else if (timer > temp_time_1 && timer <= temp_time_2) {
                this_pearl = 1;
            }
            else if (timer > temp_time_2 && timer <= temp_time_3) {
                this_pearl = 2;
            }
            else if (timer > temp_time_3) {
                this_pearl = 3;
            }

            Stage_Result_Info temp_result = new Stage_Result_Info();
            temp_result.clear_ok = 1;
            temp_result.this_time = (uint)(timer_stage * 10);
            temp_result.pearl_count = this_pearl;
            // Replays pay a flat 30 coins, and only the first clear pays clear_reward.
            if (SI[stage_num].clear_ok == 1) {
                temp_result.reward_count = 30;
            }
            else {
                temp_result.reward_count = SI[stage_num].clear_reward;
            }
            // The result is stored before the best-score merge, so it shows this run's pearls
            // while SI keeps the best.
            stage_result_info = temp_result;

            if (SI[stage_num].pearl_count <= this_pearl) {
                temp_result.pearl_count = this_pearl;
            }
            else if (SI[stage_num].pearl_count > this_pearl) {
                temp_result.pearl_count = SI[stage_num].pearl_count;
            }
            Stage_Info temp_info = SI[stage_num];
            temp_info.clear_ok = temp_result.clear_ok;
            temp_info.pearl_count = temp_result.pearl_count;
            SI[stage_num] = temp_info;

            ushort temp_stage = 0;
            // Finds the highest cleared stage. new_open is raised if the stage after it was still
            // closed.
            for (ushort i = 60; i >= 1; i--) {
                if (SI[i].clear_ok == 1) {
                    temp_stage = i;
                    break;
                }
            }
            if (SI[(ushort)(temp_stage + 1)].open_ok == 0) {
                new_open = true;
            }

            // Opens the following stage, so SI must also hold the key stage_num + 1.
            Stage_Info temp = SI[(ushort)(stage_num + 1)];
            temp.open_ok = 1;
            SI[(ushort)(stage_num + 1)] = temp;
            Player_Info temp2 = PI;
            temp2.coin_count += temp_result.reward_count;
            PI = temp2;
        }
        else {
            Stage_Result_Info temp_result = new Stage_Result_Info();
            temp_result.clear_ok = 0;
            temp_result.this_time = 0;
            temp_result.pearl_count = (ushort)100;
            temp_result.reward_count = 0;
            stage_result_info = temp_result;
        }
        // Both branches persist the record, including any coins and stages changed above.
        Free_Save();
    }
    public static void timer_switch(bool temp) {
        time_switch = temp;
        time_over = false;
    }
    /// <summary>
    /// Advances only while switched on. time_over stays true once timer drops below zero, until
    /// timer_switch clears it.
    /// </summary>
    public static bool Game_Timer(float temp) {
        if (time_switch) {
            timer -= temp;
            timer_stage += temp;
            if (timer < 0) {
                time_over = true;
            }
        }
        return time_over;
    }
    /// <summary>
    /// Adds 250 × (2 × stage + 1) × combo × skill factor, truncated to ushort. Example: stage 2
    /// with factors 1 gives 1250.
    /// </summary>
    public static ushort Score_Get_In_Start() {
        ushort temp_score = (ushort)score;
        score += (ushort)(250 * ((float)stage * 2.0f + 1.0f) * score_bonus * CB_score_bonus);
        return (ushort)(score - temp_score);
    }
    /// <summary>
    /// Adds stage × 20 × combo × skill factor, so stage 3 with factors 1 gives 60.
    /// </summary>
    public static ushort Score_Get_In_Rotate() {
        ushort temp_score = (ushort)score;
        score += (ushort)((float)stage * 20 * score_bonus * CB_score_bonus);
        return (ushort)(score - temp_score);
    }
    /// <summary>
    /// Impact points scale with level; the default 10 at level 3 gives 30.
    /// </summary>
    public static ushort Score_Get_In_Impact() {
        score += (ushort)(impact_point * score_bonus * CB_impact_bonus * level);
        return (ushort)(impact_point * score_bonus * CB_impact_bonus * level);
    }
    public static int Size_Up_Time_Bonus() {
        timer += CB_size_up_time_bonus;
        return CB_size_up_time_bonus;
    }
    /// <summary>
    /// Points are base × (1 + 0.08 × level) × combo, so kind 2 at level 5 gives 200 × 1.4 = 280.
    /// Growth adds eat_size × 1.1 until the level_max threshold, where eat_num is clamped.
    /// </summary>
    public static ushort Score_Get_In_Eat(int temp) {
        score += (ushort)(eat_point_step[temp] * (1f + level * 0.08f) * score_bonus);
        eat_size = eat_size_step[temp];
        if (eat_num + eat_size < level_eat_step[level_max]) {
            eat_num = eat_num + eat_size * 1.1f;
        }
        else if (eat_num + eat_size >= level_eat_step[level_max]){
            if (level > level_max) {
                eat_num = level_eat_step[level];
            }
            else {
                eat_num = level_eat_step[level_max];
            }
        }
        return (ushort)(eat_point_step[temp] * (1f + level * 0.08f) * score_bonus);
    }
    /// <summary>
    /// A call with 1 starts the chain, and calls with 2 or 3 advance it. The multiplier rises only
    /// if temp matches the step reached; otherwise 1 is returned and score_bonus keeps its value.
    /// Example: calls 1, 2, 3 give 2, 3, 4.
    /// </summary>
    public static int Score_Bonus(int temp) {
        if (temp == 1) {
            score_bonus_num = 1;
        }
        else if (temp == 2 || temp == 3) {
            score_bonus_num++;
        }
        if (temp == score_bonus_num) {
            score_bonus = score_bonus_step[score_bonus_num];
            return score_bonus;
        }
        else return 1;
    }
    public static void Score_Bonus_Reset() {
        score_bonus_num = 0;
        score_bonus = score_bonus_step[score_bonus_num];
    }
    /// <summary>
    /// True when the current level is at least the required level temp.
    /// </summary>
    public static bool Box_Open_Ok(int temp) {
        if (level >= temp) {
            return true;
        }
        else return false;
    }
    /// <summary>
    /// Rises at most one level per call, refreshing size, bar and magnetic from the tables.
    /// </summary>
    public static bool Size_Up_Is_Ok() {
        if (eat_num >= level_eat_step[level + 1]) {
            level++;
            character_size = level_size_step[level];
            bar_size = bar_size_step[level];
            magnetic_size = magnetic_size_step[level];
            return true;
        }
        else return false;
    }
    /// <summary>
    /// A skill shield absorbs each hit while its count lasts. Without shield or poison defence, the
    /// player drops a level (never below level_min) and loses 5 from timer, which is also added to
    /// timer_stage.
    /// </summary>
    public static void Dead_Penalty() {
        if (CB_no_deadly_penalty > 0) {
            CB_no_deadly_penalty--;
        }
        else if(CB_no_deadly_penalty <= 0 && SCB_poison_defence <= 0){
            if (level > level_min) {
                level--;
            }
            else if (level <= level_min) {
                level = level_min;
            }
            timer -= 5;
            timer_stage += 5;
        }
    }

    public static bool size_gauge_active {
        get;
        set;
    }
    public static float size_gauge {
        get;
        set;
    }
    /// <summary>
    /// Fraction of the way to the next threshold. At level 2, eat_num 70 gives (70−50)/(90−50) =
    /// 0.5.
    /// </summary>
    public static void size_gauge_UI_active() {
        size_gauge = (eat_num - level_eat_step[level]) / (level_eat_step[level + 1] - level_eat_step[level]);
        size_gauge_active = true;
    }
    public static float cs_temp_min {
        get;
        set;
    }
    public static float cs_temp_this {
        get;
        set;
    }
    /// <summary>
    /// Records the current and minimum sizes, then drops to level_min with eat_num at that
    /// threshold.
    /// </summary>
    public static void character_Size_Temp_In() {
        cs_temp_this = level_size_step[level];
        cs_temp_min = level_size_step[level_min];
        level = level_min;
        eat_num = level_eat_step[level_min];
    }
    /// <summary>
    /// Only an event whose goal type and item both match the stage counts. Type 1 compares score
    /// with goal_count; other types add one per event. Reaching the goal ends the stage and returns
    /// true.
    /// </summary>
    public static bool Stage_Manager(ushort goal_type, ushort item_num) {
        if (goal_type == SI[stage_num].goal_type) {
            if (item_num == SI[stage_num].item) {
                if (SI[stage_num].goal_type == 1) {
                    if (score >= SI[stage_num].goal_count) {
                        stage_active = false;
                        return true;
                    }
                    else return false;
                }
                else {
                    stage_goal_count += 1;
                    if (stage_goal_count >= SI[stage_num].goal_count) {
                        stage_active = false;
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Adds one tick to the counter of each active free-water pass and saves. Start_Game reads
    /// these counters.
    /// </summary>
    public static void Water_Free_Time() {
        Player_Info temp = PI;
        if (PI.water_60_free == 1) {
            temp.water_60_free_5sec += 1;
        }
        if (PI.water_30_free == 1) {
            temp.water_30_free_5sec += 1;
        }
        PI = temp;
        Free_Save();
    }
    /// <summary>
    /// Marks the relay as used and refills the timer with Start_Game's formula, without the item 3
    /// bonus. It then clears game_over and restarts the countdown.
    /// </summary>
    public static void Relay_Active() {
        Player_Info temp = PI;
        temp.relay_free = 1;
        PI = temp;
        Free_Save();
        timer = SI[stage_num].time_1 + SI[stage_num].time_2 + SI[stage_num].time_3 + SI[stage_num].time_4 + character_state_life * 0.3f;
        game_over = false;
        timer_switch(true);
    }
}
