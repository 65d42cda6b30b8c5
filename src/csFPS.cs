/*
 * Counts frames in windows of just over one second and shows the last count as a label. A second
 * label shows the number of children under the object named Object_Bank. Both labels are placed
 * using the screen size read when the component is created.
 */
using UnityEngine;

public class csFPS : MonoBehaviour
{
    private float timeA;

    public int fps;

    public int lastFPS;

    public GUIStyle textStyle;

    private int sw = Screen.width;

    private int sh = Screen.height;

    // Use this for initialization
    void Start()
    {
        timeA = Time.timeSinceLevelLoad;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeSinceLevelLoad - timeA <= 1)
        {
            fps++;
        }

        else
        {
            // The +1 counts the frame that closed the window, which skipped the increment.
            lastFPS = fps + 1;
            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(sw * 0.7f, sh * 0.6f, 200f, 100f), "" + lastFPS, textStyle);

        int count = GameObject.Find("Object_Bank").transform.childCount;

        GUI.Label(new Rect(sw * 0.7f, sh * 0.8f, 200f, 100f), "" + count, textStyle);

    }
}
