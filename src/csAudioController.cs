/*
 * Plays looping background and alarm music and one-shot voice, character-voice and effect sounds,
 * each by instantiating one loaded audio prefab under a shared parent transform. Init must run
 * first, because it loads that prefab and stores the parent that every later Instantiate uses.
 * Game music and alarm music each keep a single reused instance. The three sound methods cache one
 * AudioSource per clip name in static dictionaries, creating it on first request and replaying it
 * afterwards. The PlayerPrefs flags "Bgm_On" and "Eff_On" gate music and sounds, with 1 meaning
 * enabled, and clips are looked up in tables on csBundleDate.
 */
using System.Collections.Generic;
using UnityEngine;

// □ Audio 컨트롤러

public class csAudioController : MonoBehaviour
{
    public static float volume;
    public static Transform this_pos;
    public static GameObject Bgm_Object;

    public static GameObject Game_Bgm;
    public static GameObject Alarm_Bgm;

    /// <summary>
    /// One cached source per voice clip name, filled by Voice_Control. The next two dictionaries do
    /// the same for CVoice_Control and Effect_Control, and all three are static, so their entries
    /// survive later Init calls.
    /// </summary>
    public static Dictionary<string, AudioSource> VC_D = new Dictionary<string, AudioSource>();
    public static Dictionary<string, AudioSource> CVC_D = new Dictionary<string, AudioSource>();
    public static Dictionary<string, AudioSource> EA_D = new Dictionary<string, AudioSource>();

    public static void Init(Transform audio_gen_pos)
    {
        // Every music and sound object is a copy of this prefab, and its AudioSource component is
        // what gets played.
        csAudioController.Bgm_Object = Resources.Load("Prefabs/Common/BGM_Pre") as GameObject;
        csAudioController.this_pos = audio_gen_pos;

        // Clearing both references makes the next Music_Control or Alarm_Control create fresh
        // instances rather than reuse earlier ones.
        csAudioController.Game_Bgm = null;
        csAudioController.Alarm_Bgm = null;

        csAudioController.Volume_Control(1);
    }

    public static void Music_Control(int bgm_num)
    {
        // Only the value 1 enables music, and a missing key reads as 0, so music stays off until
        // the flag is stored.
        if (PlayerPrefs.GetInt("Bgm_On") == 1)
        {
            // An existing instance is stopped here and played again below, so a repeated call
            // restarts the track from the beginning.
            if (csAudioController.Game_Bgm != null)
            {
                csAudioController.Game_Bgm.audio.Stop();
            }

            if (csAudioController.Game_Bgm == null)
            {
                csAudioController.Game_Bgm = Instantiate(Bgm_Object, this_pos.position, this_pos.rotation) as GameObject;
                csAudioController.Game_Bgm.transform.parent = this_pos;

                // The key pads the world number to three digits, so world_num 7 gives
                // "hellolapiki_bgm_gamebgm007". A key absent from the table throws
                // KeyNotFoundException.
                Game_Bgm.audio.clip = csBundleDate.BGM_Clip["hellolapiki_bgm_gamebgm" + csMaster.world_num.ToString("000")];
                Game_Bgm.audio.loop = true;
                Game_Bgm.audio.Play();
            }
            else
            {
                // The current clip is kept if it already matches this world, and swapped only if
                // it differs.
                if (Game_Bgm.audio.clip == csBundleDate.BGM_Clip["hellolapiki_bgm_gamebgm" + csMaster.world_num.ToString("000")])
                {

                    Game_Bgm.audio.Play();
                }
                else
                {
                    Game_Bgm.audio.clip = csBundleDate.BGM_Clip["hellolapiki_bgm_gamebgm" + csMaster.world_num.ToString("000")];
                    Game_Bgm.audio.Play();
                }
            }
        }
        else
        {
            if (csAudioController.Game_Bgm != null)
            {
                // Pausing instead of destroying keeps the instance, so the next enabled call
                // reuses it.
                csAudioController.Game_Bgm.audio.Pause();
            }
        }
    }

    public static void Alarm_Control(bool alarm_active)
    {
        // With music off, neither branch runs, so an alarm that is already sounding is left
        // untouched.
        if (PlayerPrefs.GetInt("Bgm_On") == 1)
        {
            if (alarm_active)
            {
                if (csAudioController.Alarm_Bgm == null)
                {					
                    csAudioController.Alarm_Bgm = Instantiate(Bgm_Object, this_pos.position, this_pos.rotation) as GameObject;
                    csAudioController.Alarm_Bgm.transform.parent = this_pos;


                    Alarm_Bgm.audio.clip = csBundleDate.BGM_Clip["hellolapiki_bgm_timealarmbgm001"];
                    Alarm_Bgm.audio.Play();
                    Alarm_Bgm.audio.loop = true;
                }
                else
                {
                    csAudioController.Alarm_Bgm.audio.Play();
                }
            }
            else
            {
                if (csAudioController.Alarm_Bgm != null)
                {
                    csAudioController.Alarm_Bgm.audio.Pause();
                }
            }
        }
    }

    /// <summary>
    /// Only the game music source is changed; the alarm and sound sources keep their own volume.
    /// </summary>
    public static void Volume_Control(float temp_volume)
    {
        if (PlayerPrefs.GetInt("Bgm_On") == 1)
        {
            if (csAudioController.Game_Bgm != null)
            {
                csAudioController.Game_Bgm.audio.volume = temp_volume;
            }
        }
    }


    public static void Voice_Control(string audio_name)
    {
        if (PlayerPrefs.GetInt("Eff_On") == 1)
        {
            // Because each name owns exactly one source, a repeated request plays on that same
            // source and never layers a second copy.
            if (VC_D.ContainsKey(audio_name))
            {
                VC_D[audio_name].Play();
            }
            else
            {
                GameObject tmp_obj = Instantiate(Bgm_Object, this_pos.position, this_pos.rotation) as GameObject;
                tmp_obj.transform.parent = csAudioController.this_pos;
                VC_D[audio_name] = tmp_obj.GetComponent<AudioSource>();
                // The lookup in the clip table throws if the name has no clip.
                VC_D[audio_name].clip = csBundleDate.Voice_Clip[audio_name];

                VC_D[audio_name].loop = false;
                VC_D[audio_name].Play();
            }
        }
    }

    public static void Effect_Control(string audio_name)
    {
        if (PlayerPrefs.GetInt("Eff_On") == 1)
        {
            if (EA_D.ContainsKey(audio_name))
            {
                EA_D[audio_name].Play();
            }
            else
            {
                GameObject tmp_obj = Instantiate(Bgm_Object, this_pos.position, this_pos.rotation) as GameObject;
                tmp_obj.transform.parent = csAudioController.this_pos;
                EA_D[audio_name] = tmp_obj.GetComponent<AudioSource>();
                // Effect clips come from their own table, separate from the voice tables.
                EA_D[audio_name].clip = csBundleDate.Effect_Clip[audio_name]; 

                EA_D[audio_name].loop = false;
                EA_D[audio_name].Play();
            }
        }
    }

    public static void CVoice_Control(string audio_name)
    {
        if (PlayerPrefs.GetInt("Eff_On") == 1)
        {
            if (CVC_D.ContainsKey(audio_name))
            {
                CVC_D[audio_name].Play();
            }
            else
            {
                GameObject tmp_obj = Instantiate(Bgm_Object, this_pos.position, this_pos.rotation) as GameObject;
                tmp_obj.transform.parent = csAudioController.this_pos;

                CVC_D[audio_name] = tmp_obj.GetComponent<AudioSource>();
                // Character voices use the CVoice table and their own cache, so a name shared with
                // Voice_Control gets a separate source.
                CVC_D[audio_name].clip = csBundleDate.CVoice_Clip[audio_name];

                CVC_D[audio_name].loop = false;
                CVC_D[audio_name].Play();
            }
        }
    }
}
