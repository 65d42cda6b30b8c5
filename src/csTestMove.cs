/*
 * Moves the object from the keyboard for testing. While its Rigidbody is not kinematic, held W, A,
 * S and D add to its velocity along the x and z axes, and Space stops it. The arrow keys send left
 * and right messages to the object under csObjectBank.manager_pos whatever the Rigidbody state.
 */
using UnityEngine;

public class csTestMove : MonoBehaviour
{
    private void Update()
    {
        if (GetComponent<Rigidbody>().isKinematic == false)
        {
            if (Input.GetKey(KeyCode.A))
            {
                // Adds 3 on every frame the key is held, so speed keeps building: after ten held
                // frames the x velocity is 30 lower.
                GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity + new Vector3(-3, 0, 0);
            }

            if (Input.GetKey(KeyCode.D))
            {
                GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity + new Vector3(3, 0, 0);
            }

            if (Input.GetKey(KeyCode.W))
            {
                GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity + new Vector3(0, 0, 3);
            }

            if (Input.GetKey(KeyCode.S))
            {
                GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity + new Vector3(0, 0, -3);
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
        }

        // Pressing the arrow sends Left_Up and releasing it sends Left_Down; the right arrow
        // follows the same pattern.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            csObjectBank.manager_pos.gameObject.SendMessage("Left_Up");
        }

        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            csObjectBank.manager_pos.gameObject.SendMessage("Left_Down");
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            csObjectBank.manager_pos.gameObject.SendMessage("Right_Up");
        }

        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            csObjectBank.manager_pos.gameObject.SendMessage("Right_Down");
        }
    }
}
