/*
 * Runs a trigger collider that, while enabled, gives each touching eating or item object a
 * csEatMagnetic once, and turns itself off after a timer that repeated activations can only
 * extend.
 */
using UnityEngine;
using System.Collections;

public class csMagnetic : MonoBehaviour
{
    private float timer;

    private Collider this_col;
    
    private int eat_obj_magnetic_num;	
    public GameObject[] eat_obj_magnetic = new GameObject[10];  // magnetic에 먹힌 오브젝트들 foreach 등으로 처리하면 말도안됨...
    
    private void Awake()
    {
        this_col = GetComponent<Collider>();
        
        eat_obj_magnetic_num = 0; 
        for ( int i = 0 ; i < 10 ; i++ )
        {
            eat_obj_magnetic[i] = null;
        }
        De_Active();
    }
    
    private void Update()
    {
        if (this_col.enabled)
        {
            // Counting down while the collider is on keeps timer as the time left for
            // Active_Magnetic to compare against.
            timer -= csObjectBank.time_delta_time;
        }
    }
   
    private void OnTriggerEnter(Collider coler)
	{
        if (coler.CompareTag("EAT_OBJECT") || coler.CompareTag("ITEM_OBJECT"))
        {
            // The component check stops an object that re-enters from being added twice.
            if (!coler.GetComponent<csEatMagnetic>())
            {
                coler.gameObject.AddComponent<csEatMagnetic>();
                
                // 마그네틱에서 처리하는 부분
                eat_obj_magnetic[eat_obj_magnetic_num] = coler.gameObject;
                eat_obj_magnetic_num++;
                
                // The ten slots form a ring: the eleventh object overwrites slot 0.
                if (eat_obj_magnetic_num >= 10)
                {
                    eat_obj_magnetic_num = 0;
                }
            }
        }
    }

    private void Active_Magnetic(float temp)
    {
        this_col.enabled = true;
        
        StopCoroutine("De_Active_Co");
        
        // Only extends: with 3 seconds left, Active_Magnetic(5) sets 5 and Active_Magnetic(2)
        // keeps 3; the restarted coroutine then waits the new timer.
        if (timer < temp )
        {
            timer = temp;
        }

        StartCoroutine("De_Active_Co");
    }

    private IEnumerator De_Active_Co()
    {
        yield return new WaitForSeconds(timer);
        
        this_col.enabled = false;
        timer = 0;
    }
    
    private void De_Active()
    {
        StartCoroutine("De_Active_Co");
        
        this_col.enabled = false;
        timer = 0;
        
        // Deactivates every tracked object that is still active, then resets the ring to slot 0.
        for (int i = 0; i < 10; i ++)
        {
            if (eat_obj_magnetic[i] != null)
            {
                if (eat_obj_magnetic[i].activeSelf)
                {
                    eat_obj_magnetic[i].SetActive(false);
                }
            }
        }

        eat_obj_magnetic_num = 0;
    }
}
