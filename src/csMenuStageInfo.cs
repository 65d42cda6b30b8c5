/*
 * Fills a stage-info panel from csMaster data. Awake caches the child labels and sprites for the
 * stage number, three pearls, the goal line, three item slots and the item description, and writes
 * the item names once. Active then refreshes the panel for csMaster.stage_num. Pearls up to the
 * stage's pearl_count use one sprite and the rest another, the goal sentence comes from a format
 * template, and each item's cost and purchase marker are updated. The arrays are sized 4 but
 * indexed 1 to 3, matching item_num, where 0 means no item.
 */
using UnityEngine;

public class csMenuStageInfo : MonoBehaviour
{
    private Transform this_pos;

    private UILabel stage_num;

    private UISprite[] pearl_image = new UISprite[4];

    private UILabel goal_text;

    private UILabel item_description;

    private UILabel[] item_name = new UILabel[4];

    private UILabel[] item_cost = new UILabel[4];

    private UISprite[] item_use = new UISprite[4];

    /// <summary>
    /// Selected item, 1 to 3; 0 blanks the description. It keeps its value between Active calls.
    /// </summary>
    private ushort item_num;



    private void Awake()
    {
        this_pos = transform;

        {
            stage_num = this_pos.FindChild("Text_0").GetComponent<UILabel>();
        }

        for (ushort num = 1; num <= 3; num++)
        {
            pearl_image[num] = this_pos.FindChild("Pearl_Image_" + num).GetComponent<UISprite>();
            pearl_image[num].spriteName = "image_pearl_2";
        }

        {
            goal_text = this_pos.FindChild("Text_2").GetComponent<UILabel>();
        }

        for (ushort i = 1; i <= 3; i++)
        {
            item_name[i] = this_pos.FindChild("Item_" + i + "/Text_0").GetComponent<UILabel>();
            item_cost[i] = this_pos.FindChild("Item_" + i + "/Text_1").GetComponent<UILabel>();
            item_use[i] = this_pos.FindChild("Item_" + i + "/Image_2").GetComponent<UISprite>();

            item_name[i].text = csMaster.II[i].name;
        }

        {
            item_description = this_pos.FindChild("Text_4").GetComponent<UILabel>();
        }

        item_num = 0;
    }



    private void Active(int temp)
    {
        stage_num.text = "第" + csMaster.stage_num.ToString() + "关";

        for (ushort i = 1; i <= csMaster.SI[csMaster.stage_num].pearl_count; i++)
        {
            pearl_image[i].spriteName = "image_pearl_2";
        }

        // Example: with pearl_count 1, pearl 1 gets image_pearl_2 above, and pearls 2 and 3 get
        // image_pearl_1 here; with pearl_count 3 this loop does not run.
        for (ushort i = (ushort)(csMaster.SI[csMaster.stage_num].pearl_count + 1); i <= 3; i++)
        {
            pearl_image[i].spriteName = "image_pearl_1";
        }

        // The template chosen by goal_type receives the goal item's name as {0} and goal_count as
        // {1}.
        goal_text.text = string.Format(csMaster.SIT[csMaster.SI[csMaster.stage_num].goal_type],
                                       csMaster.EN[csMaster.SI[csMaster.stage_num].item],
                                       csMaster.SI[csMaster.stage_num].goal_count);

        for (ushort i = 1; i <= 3; i++)
        {
            // Looks the item widgets up again on each call, replacing the references cached in
            // Awake.
            item_name[i] = this_pos.FindChild("Item_" + i + "/Text_0").GetComponent<UILabel>();
            item_cost[i] = this_pos.FindChild("Item_" + i + "/Text_1").GetComponent<UILabel>();
            item_use[i] = this_pos.FindChild("Item_" + i + "/Image_2").GetComponent<UISprite>();
        }


        for (ushort i = 1; i <= 3; i++)
        {
            // A buy_ok value other than 0 or 1 leaves the marker as it was.
            if (csMaster.II[i].buy_ok == 1)
            {
                item_use[i].enabled = true;
            }

            else if (csMaster.II[i].buy_ok == 0)
            {
                item_use[i].enabled = false;
            }

            item_cost[i].text = csMaster.II[i].cost.ToString();
        }

        // A zero argument keeps the previously selected item instead of clearing it.
        if (temp != 0)
        {
            item_num = (ushort)temp;
        }

        if (item_num == 0)
        {
            item_description.text = string.Empty;
        }

        else
        {
            item_description.text = csMaster.II[item_num].descrip;
        }
    }
}
