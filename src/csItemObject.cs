/*
 * Pulls eaten objects toward csObjectBank.player_boss_pos, makes items bob, and sends items back
 * to their pools. csEatBomb and csEatMagnetic remove themselves on DeActiveObject or ReturnObject;
 * csItemObject queues its object by exact name.
 */
using UnityEngine;

/// <summary>
/// - 아이템 오브젝트에 대한 것들, Player가 먹으면 리턴시켜주는 것까지 (폭탄, 변신은 해당 스크립트가 없음)
/// </summary>
    
public class csEatBomb : MonoBehaviour
{
    private Transform this_pos;

    private void Awake()
    {
        this_pos = transform;
    }
    
    private void Update()
    {
        Vector3 direction = (csObjectBank.player_boss_pos.position - this_pos.position).normalized;
        // The direction is normalized, so each frame steps one unit regardless of frame time.
        this_pos.position += direction;
    }

    // Eaten food is parked in the bank (DeActiveObject): stop pulling it, as csEatMagnetic does.
    private void DeActiveObject() { Destroy(this_pos.GetComponent<csEatBomb>()); }

    private void ReturnObject()
    {
        Destroy(this_pos.GetComponent<csEatBomb>());
    }
}

public class csEatMagnetic : MonoBehaviour
{
    private Transform this_pos;
    private float speed;

    private void Awake()
    {
        this_pos = transform;
    }
    
    private void Update()
    {
        Vector3 direction = (csObjectBank.player_boss_pos.position - this_pos.position).normalized;
        // speed is a per-frame step that grows by 8 per unit of time_delta_time: after ten frames
        // of 0.02 it is 1.6 units per frame, so the pull accelerates.
        speed += (csObjectBank.time_delta_time * 8f);
        this_pos.position += (direction * speed);
    }

    private void DeActiveObject()
    {
        Destroy(this_pos.GetComponent<csEatMagnetic>());
    }

    private void ReturnObject()
    {
        Destroy(this_pos.GetComponent<csEatMagnetic>());
    }
}

public class csItemObject : MonoBehaviour
{
    private Transform this_pos;
    
    private void Awake()
    {
        this_pos = transform;
    }
   
    private void Update()
    {
        float temp;
        // sin(π·t) swings between -0.3 and 0.3 with a two-second period; y is set outright, not
        // offset from the placed height.
        temp = Mathf.Sin(Time.time * Mathf.PI) * 0.3f;
        this_pos.position = new Vector3(this_pos.position.x, temp, this_pos.position.z);
    }
    
    private void ReturnObject()
    {
        string temp = this_pos.name;

        // Names must match exactly; any other name queues nothing, though the object is still
        // deactivated.
        if (temp == "1Magnetic_S")
        {
            csObjectBank.Base_Obj.magnetic_s.Enqueue(this_pos.gameObject);
        }
        else if (temp == "2Magnetic_L")
        {
            csObjectBank.Base_Obj.magnetic_l.Enqueue(this_pos.gameObject);
        }
        else if (temp == "3TimeBonus_S")
        {
            csObjectBank.Base_Obj.timebonus_s.Enqueue(this_pos.gameObject);
        }
        else if (temp == "4TimeBonus_L")
        {
            csObjectBank.Base_Obj.timebonus_l.Enqueue(this_pos.gameObject);
        }
        else if (temp == "7Bomb")
        {
            csObjectBank.Base_Obj.bomb.Enqueue(this_pos.gameObject);
        }
        else if (temp == "8Change")
        {
            csObjectBank.Base_Obj.change.Enqueue(this_pos.gameObject);
        }

        this_pos.gameObject.SetActive(false);
    }
}
