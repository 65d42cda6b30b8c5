/*
 * Over several frames, finds eating objects within 150 units on layer 11 whose grandparent is
 * named This and orders them nearest first. It then replaces each one still active with an object
 * from Base_Obj.eat_10 at the same spot, one per frame, before removing itself.
 */
using UnityEngine;
using System.Collections;

public class csChangeField : MonoBehaviour
{
    private IEnumerator Start()
    {
        int i = 0;
        int j = 0;

        Transform this_pos = transform;
        Collider[] col = Physics.OverlapSphere(this_pos.position, 150f, 1 << 11);
        
        Vector3[] temp_vec_pos = new Vector3[col.Length];
        GameObject[] temp_obj = new GameObject[col.Length];

        for (i = 0; i < col.Length; i++)
        {
            if (col[i].CompareTag("EAT_OBJECT") && col[i].gameObject.transform.parent.parent.name == "This")
            {
                temp_obj[j] = col[i].gameObject;
                temp_vec_pos[j] = temp_obj[j].transform.position; 
                j++;
            }
        }

        // With no match the component removes itself at once.
        if (j == 0)
        {
            Destroy(this_pos.GetComponent<csChangeField>());
            yield break;
        }
        yield return null;
        
        int[] near_order = new int[j];
        float[] temp_dis = new float[j];

        for (i = 0; i < j; i++)
        {
            temp_dis[i] = Vector3.Distance(temp_vec_pos[i], this_pos.position);
        }
        yield return null;
        
        j = 0;
        // Repeated minimum: each pass picks the smallest remaining distance and sets it to 1000 so
        // later passes skip it; distances [5, 2, 9] give the order [1, 0, 2].
        while (true)
        {
            float distance_temp = 1000f;

            for (i = 0; i < near_order.Length; i++)
            {
                if (distance_temp > temp_dis[i])
                {
                    distance_temp = temp_dis[i];
                    near_order[j] = i;
                }
            }
            temp_dis[near_order[j]] = 1000f;
            j++;
            
            if (j == near_order.Length)
            {
                break;
            }
        }
        yield return null;
        
        // Every replacement takes the parent of the first match found, not of the nearest one.
        Transform parent_obj = temp_obj[0].transform.parent.transform;
        GameObject swap_obj = null;
        
        for (i = 0; i < near_order.Length; i++)
        {
            if (temp_obj[near_order[i]].activeSelf)
            {
                // Reaches every component holding ReturnObject, so the old object's eating and
                // movement components pool it and remove themselves.
                temp_obj[near_order[i]].SendMessage("ReturnObject");

                swap_obj = csObjectBank.Base_Obj.eat_10.Dequeue();
                swap_obj.AddComponent<csEatObject>();
                swap_obj.transform.parent = parent_obj;
                swap_obj.transform.position = temp_vec_pos[near_order[i]];
                swap_obj.transform.eulerAngles = Vector3.zero;
                swap_obj.SetActive(true);
            }
            // Yielding here spreads the swaps outward one object per frame.
            yield return null;
        }
        
        Destroy(this_pos.GetComponent<csChangeField>());
    }
}
