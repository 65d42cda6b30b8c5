/*
 * Keeps an on-screen log that survives scene loads. While the component is enabled, a Unity log
 * callback appends each message to a growing array. OnGUI draws a 20-line window ending at the
 * write position when debug_check is set. Text writes the stored entries to logdata.txt.
 */
using System.IO;
using UnityEngine;

public class csConsole : MonoBehaviour
{
    public GUIStyle guistyle_0;

    public bool debug_check = false;
    /// <summary>
    /// Next write index. It starts at 20 so that log_num - 19 in OnGUI never goes below 1, which
    /// leaves slots 0 to 19 empty.
    /// </summary>
    private int log_num = 20;
    private string[] log = new string[10000];

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        // Register the callback to receive log events
        Application.RegisterLogCallback(new Application.LogCallback(HandleLog));
    }

    void OnDisable()
    {
        // Remove callback when object goes out of scope
        Application.RegisterLogCallback(null);
    }

    void OnGUI()
    {
        if (debug_check == true)
        {

            int y_offset = 0;
            int data_count = 0;

            for (; data_count < 20; data_count++)
            {
                // Example: after three messages log_num is 23, so the rows read indices 4 through
                // 23.
                GUI.Label(new Rect(50, 50 + y_offset, Screen.width, 25), log[log_num - 19 + data_count], guistyle_0);

                y_offset += 20;
            }

            data_count = 0;
        }
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
        // The array doubles when full, so every message is kept.
        if (log_num == log.Length)
        {
            System.Array.Resize(ref log, log.Length * 2);
        }
        log[log_num] = logString;
        log_num++;
    }



    void Text()
    {
        StreamWriter Text_data = new StreamWriter(new FileStream("logdata.txt", FileMode.Create));

        // Starts at 20 to skip the empty padding slots; WriteLine plus the added "\n" leaves a
        // blank line after each entry.
        for (int i = 20; i < log_num; i++)
        {
            Text_data.WriteLine(log[i] + "\n");
        }

        Text_data.Close();
    }

}
