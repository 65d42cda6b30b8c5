/*
 * Turns a click into a message sent to another object. A click plays a button sound. If
 * button_ani_ok is set, Update runs a frame-by-frame horizontal bounce on the button's scale and
 * sends the message when it ends; otherwise the message goes out at once. The message calls the
 * method named in function on target, passing num only when num is nonzero.
 */
using UnityEngine;

public class csOnClick : MonoBehaviour
{
    public GameObject target;

    public int num;

    public string function;

    public bool button_ani_ok = true;

    /// <summary>
    /// Cleared on click and set again only in Button_Message, so clicks during the bounce are
    /// ignored.
    /// </summary>
    private bool button_action = true;

    private bool button_ani_active = false;

    /// <summary>
    /// Current bounce step, 1 to 7; 100 is the idle value set when the bounce ends.
    /// </summary>
    private byte button_ani_state = 100;

    private float scale_x = 1.0f;

    private float scale_y = 1.0f;

    private Transform this_obj;


    private void Awake()
    {
        this_obj = transform;
    }





    private void OnClick()
    {
        if (button_action == true)
        {
            button_action = false;

            csAudioController.Effect_Control("hellolapiki_eff_button001");

            if (button_ani_ok == true)
            {
                button_ani_active = true;
                button_ani_state = 1;
            }

            else if (button_ani_ok == false)
            {
                Button_Message();
            }
        }
    }

    private void Button_Message()
    {
        button_action = true;

        // num 0 calls the target method with no argument, so a receiver is never sent 0.
        if (num != 0)
        {
            target.SendMessage(function, num);
        }

        else if (num == 0)
        {
            target.SendMessage(function);
        }
    }

    private void Update()
    {
        if (button_ani_active == true)
        {
            switch (button_ani_state)
            {
                case 1:
                    scale_x = 1.0f;
                    scale_y = 1.0f;
                    button_ani_state = 2;
                    break;

                // Steps advance once per frame, so the bounce lasts about twenty frames at any
                // frame rate. Example: from 1.0, two +0.08 steps reach 1.16 and end step 2. Only
                // scale_x moves, so the button stretches sideways.
                case 2:
                    scale_x += 0.08f;
                    if (scale_x >= 1.15f)
                    {
                        button_ani_state = 3;
                    }
                    break;

                case 3:
                    scale_x -= 0.06f;
                    if (scale_x <= 0.9f)
                    {
                        button_ani_state = 4;
                    }
                    break;

                case 4:
                    scale_x += 0.05f;
                    if (scale_x >= 1.1f)
                    {
                        button_ani_state = 5;
                    }
                    break;

                case 5:
                    scale_x -= 0.04f;
                    if (scale_x <= 0.95f)
                    {
                        button_ani_state = 6;
                    }
                    break;

                case 6:
                    scale_x += 0.05f;
                    if (scale_x >= 1.02f)
                    {
                        button_ani_state = 7;
                    }
                    break;

                case 7:
                    scale_x = 1.0f;
                    scale_y = 1.0f;
                    button_ani_state = 100;
                    button_ani_active = false;

                    // The message goes out only after the scale is back at 1.
                    Button_Message();
                    break;
            }

            this_obj.localScale = new Vector3(scale_x, scale_y, 1.0f);
        }
    }
}
