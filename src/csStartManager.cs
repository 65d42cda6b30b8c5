/*
 * Runs the title scene. Awake fixes the display settings, loads csMaster's character, map, stage
 * and base data, caches the title panels and writes first-run sound defaults. Update then steps a
 * timer-driven state machine in title_state. It fades a black overlay in and out around the
 * splash, plays voices, reveals the start button and starts music. Start enters that machine at
 * state 3. Main_Menu fades to black and, after one second, loads the Main_Menu scene
 * asynchronously; Game_Exit quits the application.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Carrier identifiers; -1 marks a value not yet set.
/// </summary>
public enum ChinaMobileType
{
    NOTYET_INIT = -1,
    CHINAMOBILE_GD = 0,
    CHINAUNICOM = 1,
    CHINATELECOM = 2,
    CHINAMOBILE_MM = 3
}


public class csStartManager : MonoBehaviour
{
    private ushort title_state = 0;

    private float Action_timer = 0f;

    private GameObject start_button;

    private UIPanel black_pade_panel;

    private UIPanel splash_panel;

    private UIPanel kakao_panel;

    private Collider no_click;



    private void Awake()
    {
        // Re-applies the current screen size in full screen and caps the frame rate at 30;
        // NeverSleep keeps the display from dimming.
        csMaster.resolution_height = Screen.height;
        csMaster.resolution_width = Screen.width;
        csMaster.v_sync = 30;
        csMaster.full_screen = true;

        Screen.SetResolution(csMaster.resolution_width, csMaster.resolution_height, csMaster.full_screen);
        Application.targetFrameRate = csMaster.v_sync;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        csMaster.Character_Info_Loading();
        csMaster.Stage_Map_Loading();
        csMaster.Stage_Info_Loading();
        csMaster.Base_Info_Loading();

        Transform temp = this.transform;

        no_click = temp.FindChild("Camera/Fixed_Anchor/Main_Panel/No_Click").collider;
        no_click.enabled = false;

        start_button = temp.transform.FindChild("Camera/Fixed_Anchor/Main_Panel/Start_Button").gameObject;
        start_button.SetActive(false);

        splash_panel = temp.FindChild("Camera/Fixed_Anchor/Splash_Panel").GetComponent<UIPanel>();
        kakao_panel = temp.FindChild("Camera/Fixed_Anchor/Kakao_Panel").GetComponent<UIPanel>();

        black_pade_panel = temp.FindChild("Camera/Fixed_Anchor/PadeOut_Panel").GetComponent<UIPanel>();

        // Writing the stored value back (0 if absent) makes the key exist. A 0 marks the first
        // launch, which turns both sound settings on.
        PlayerPrefs.SetInt("Player_SetUp", PlayerPrefs.GetInt("Player_SetUp", 0));
        if (PlayerPrefs.GetInt("Player_SetUp") == 0)
        {
            PlayerPrefs.SetInt("Player_SetUp", 1);
            PlayerPrefs.SetInt("Bgm_On", 1);
            PlayerPrefs.SetInt("Eff_On", 1);
        }

        // Starts fully black over the splash so that state 3 can fade the overlay out.
        splash_panel.alpha = 1f;
        kakao_panel.alpha = 0f;
        black_pade_panel.alpha = 1f;
        Country_Load();

        // Sets the UI's virtual height to 850 times height over width. Example: 1080 wide by 1920
        // high gives 1511.1, rounded up to 1512.
        int manualHeight = Mathf.CeilToInt((float)csMaster.resolution_height / (float)csMaster.resolution_width * 850);
        temp.GetComponent<UIRoot>().manualHeight = manualHeight;

        csMaster.stage_result_info.clear_ok = 1;
        csMaster.first_start = false;
        csMaster.new_open = true;
    }



    private void Start()
    {
        // Starting at -0.5 keeps the overlay at or above full opacity for the first sixth of a
        // second of state 3, then fades it out over the next third.
        Action_timer = -0.5f;
        title_state = 3;
    }


    void Country_Load()
    {
        // Only a Korean system language sets country_num, to 47; any other language leaves the
        // value csMaster already holds.
        switch (Application.systemLanguage.ToString())
        {
            case "Korean":
                csMaster.country_num = 47;
                break;
        }
    }

    private void Update()
    {
        // Action_timer is reset to 0 at each state change, so each state times its own phase; the
        // multiplier sets the pace, for example x3 runs from 0 to 1 in a third of a second.
        switch (title_state)
        {
            case 1:
                Action_timer += Time.deltaTime * 3f;
                black_pade_panel.alpha = 1 - Action_timer;

                if (Action_timer > 1f)
                {
                    Action_timer = 0f;
                    title_state = 2;
                }
                break;

            case 2:
                Action_timer += Time.deltaTime * 3f;
                black_pade_panel.alpha = -5 + Action_timer;

                if (Action_timer > 6f)
                {
                    kakao_panel.alpha = 0;
                    splash_panel.alpha = 1;
                    Action_timer = 0f;
                    title_state = 3;
                }
                break;

            case 3:
                Action_timer += Time.deltaTime * 3f;
                black_pade_panel.alpha = 1 - Action_timer;

                if (Action_timer > 1f)
                {
                    Action_timer = 0f;
                    title_state = 4;
                    if (PlayerPrefs.GetInt("Eff_On") == 1)
                    {
                        csAudioController.Voice_Control("hellolapiki_voc_companyvoice001");
                    }
                }
                break;

            case 4:
                Action_timer += Time.deltaTime * 3f;
                // Alpha stays below zero until the timer reaches 5. The splash therefore holds for
                // about 1.7 seconds, and the overlay fades to black over the last third of a
                // second before the timer passes 6.
                black_pade_panel.alpha = -5 + Action_timer;

                if (Action_timer > 6f)
                {
                    splash_panel.alpha = 0;
                    Action_timer = 0f;
                    title_state = 5;
                    if (PlayerPrefs.GetInt("Eff_On") == 1)
                    {
                        csAudioController.Voice_Control("hellolapiki_voc_titlevoice001");
                    }
                    start_button.SetActive(true);
                }
                break;

            case 5:
                Action_timer += Time.deltaTime * 2f;
                // At twice real time the overlay clears in half a second, and the state lasts two
                // seconds until the timer passes 4.
                black_pade_panel.alpha = 1 - Action_timer;

                if (Action_timer > 4f)
                {
                    Action_timer = 0f;
                    title_state = 8;
                    csAudioController.Music_Control(1);
                }
                break;

            // Entered from Main_Menu. The overlay fades to black over one second while
            // Game_Loading waits, then the state rests at 100, which no case handles.
            case 7:
                Action_timer += Time.deltaTime;
                black_pade_panel.alpha = Action_timer;
                if (Action_timer > 1f)
                {
                    title_state = 100;
                }
                break;
            // Last title state: only the timer keeps counting.
            case 8:
                Action_timer += Time.deltaTime;
                break;
        }

    }

    void Main_Menu()
    {
        start_button.SetActive(false);
        csAudioController.Music_Control(100);
        // Random.Range with ints excludes the upper bound, so this picks voice 001 or 002.
        csAudioController.Voice_Control("hellolapiki_voc_mainmenu00" + Random.Range(1, 3));

        Action_timer = 0f;
        title_state = 7;
        StartCoroutine("Game_Loading");
    }

    void Game_Exit()
    {
        Application.Quit();
    }

    IEnumerator Game_Loading()
    {

        // The one-second wait matches the state 7 fade to black before the scene load begins.
        yield return new WaitForSeconds(1f);


        AsyncOperation async = Application.LoadLevelAsync("Main_Menu");

        // Yields once per frame until the asynchronous load finishes.
        while (async.isDone == false)
        {
            yield return true;
        }
    }
}
