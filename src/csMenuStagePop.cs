/*
 * Shows, on its Get_Button label, the open_cost of the stage whose index Active receives, looked
 * up in csMaster.SI.
 */
using UnityEngine;

public class csMenuStagePop : MonoBehaviour
{
    private UILabel text;

    private Transform this_pos;

    private void Awake()
    {
        this_pos = transform;

        text = this_pos.FindChild("Get_Button/Text_0").GetComponent<UILabel>();
    }

    private void Active(int temp)
    {
        text.text = csMaster.SI[(ushort)temp].open_cost.ToString();
    }
}
