/*
 * Components on pooled pickup and monster objects react to the messages DeActiveObject,
 * ActiveObject, ReturnObject and Move_Start. A message sent with SendMessage reaches every
 * component on the object that has that method, so one ReturnObject both pools the object through
 * its eating component and strips its movement component. The eating components park an object at
 * csObjectBank.object_bank when it is hit. On return they push it into a queue picked by a number
 * parsed from its name, remove themselves and deactivate it. The movement components walk the
 * object between its start point and a point set by its yaw and x scale, turning only child 0 so
 * the root keeps steering Translate.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// - 먹는 오브젝트에 관한 모든 것 
/// - 일단 맨 위 Eat... class를 하위에 붙이고있다가, 
/// Target에 DeActiveObject()로 강제종료. 이후 Goal에 도착하게 되면 ReturnObject()로
/// 오브젝트 풀링으로 들어감
/// </summary>

// 5개 이상 X(고전적)
public class csEatObject : MonoBehaviour
{
    private Transform this_pos;
    private int obj_num;
    
    private void Awake()
    {
        this_pos = transform;
    }
    
    private void Start()
    {
        // Characters at index 4 and 5 of the name pick the pool: a name whose fifth and sixth
        // characters are "03" gives 3, and so the eat_3 queue. A name shorter than six characters
        // makes Substring throw, and non-digit characters there make int.Parse throw.
        obj_num = int.Parse(this_pos.name.Substring(4, 2));
    }
    
    /// <summary>
    /// Only moves the object to the bank's position; it stays active and is queued only by
    /// ReturnObject.
    /// </summary>
    private void DeActiveObject()
    {
        this_pos.position = csObjectBank.object_bank.position;
    }
    
    private void ReturnObject()
    {
        // Numbers 1 to 6 go to the queues of the world given by csMaster.world_num at the time of
        // return, and 10 goes to the shared Base_Obj.eat_10 queue that csChangeField draws from.
        // Any other number queues nothing, though the object is still deactivated below.
        switch (obj_num)
        {
            case 1 : csObjectBank.World_Obj[csMaster.world_num].eat_1.Enqueue(this_pos.gameObject); break;
            case 2 : csObjectBank.World_Obj[csMaster.world_num].eat_2.Enqueue(this_pos.gameObject); break;
            case 3 : csObjectBank.World_Obj[csMaster.world_num].eat_3.Enqueue(this_pos.gameObject); break;
            case 4 : csObjectBank.World_Obj[csMaster.world_num].eat_4.Enqueue(this_pos.gameObject); break;
            case 5 : csObjectBank.World_Obj[csMaster.world_num].eat_5.Enqueue(this_pos.gameObject); break;
            case 6 : csObjectBank.World_Obj[csMaster.world_num].eat_6.Enqueue(this_pos.gameObject); break;
            case 10 :csObjectBank.Base_Obj.eat_10.Enqueue(this_pos.gameObject); break;
        }
        
        // The component removes itself so a pooled object comes back without it; csChangeField
        // adds a fresh csEatObject after dequeuing from eat_10.
        Destroy(this_pos.GetComponent<csEatObject>());
        this_pos.gameObject.SetActive(false);
    }
}

// 5초 후 재생성 (마그네틱 5, 타임보너스 5, 폭탄)
public class csGenObject : MonoBehaviour
{
    private Transform this_pos;
    private Vector3 gen_pos;
    private int obj_num;

    private void Awake()
    {
        this_pos = transform;
    }

    private void Start()
    {
        obj_num = int.Parse(this_pos.name.Substring(4, 2));
    }

    private void DeActiveObject()
    {
        // Remembers where the object stood so ReGen_Co can put it back after parking.
        gen_pos = this_pos.position;
        this_pos.position = csObjectBank.object_bank.position;
        // Started by name because only a coroutine started by string can be stopped by that
        // string, as ReturnObject does.
        StartCoroutine("ReGen_Co");
    }

    private IEnumerator ReGen_Co()
    {
        // WaitForSeconds counts Unity's scaled time, not csObjectBank.time_delta_time.
        yield return new WaitForSeconds(5f);

        this_pos.position = gen_pos;
        // Calls ActiveObject on every component of the object that has it, so a paused csMoveObj_1
        // or csMoveObj_4 resumes; this class's own ActiveObject does nothing.
        this_pos.SendMessage("ActiveObject");
    }

    private void ActiveObject()
    {

    }

    private void ReturnObject()
    {
        // Cancels a respawn still pending from DeActiveObject before the object is queued.
        StopCoroutine("ReGen_Co");
        
        switch (obj_num)
        {
            case 1 : csObjectBank.World_Obj[csMaster.world_num].eat_1.Enqueue(this_pos.gameObject); break;
            case 2 : csObjectBank.World_Obj[csMaster.world_num].eat_2.Enqueue(this_pos.gameObject); break;
            case 3 : csObjectBank.World_Obj[csMaster.world_num].eat_3.Enqueue(this_pos.gameObject); break;
            case 4 : csObjectBank.World_Obj[csMaster.world_num].eat_4.Enqueue(this_pos.gameObject); break;
            case 5 : csObjectBank.World_Obj[csMaster.world_num].eat_5.Enqueue(this_pos.gameObject); break;
            case 6 : csObjectBank.World_Obj[csMaster.world_num].eat_6.Enqueue(this_pos.gameObject); break;
            case 10 :csObjectBank.Base_Obj.eat_10.Enqueue(this_pos.gameObject); break;
        }
        
        Destroy(this_pos.GetComponent<csGenObject>());
        this_pos.gameObject.SetActive(false);
    }
}

// 평지 돌격, 전진 후진 (쥐만 고유옵션 있음)
public class csMoveObj_1 : MonoBehaviour
{
    /// <summary>
    /// Gates Update: false from Awake until Move_Start, then toggled by DeActiveObject and
    /// ActiveObject, which pause and resume without touching the targets.
    /// </summary>
    private bool active_move;
    
    /// <summary>
    /// Sign of travel along the root's local x axis: -1 heads for target_b, +1 back to target_a.
    /// </summary>
    private int direction;
    private int angle_x;
    private int angle_z;
    private float timer;
    private float random_timer;
    /// <summary>
    /// Random.Range(1, 4) is the int overload with the upper bound excluded, so speed is 1, 2 or 3.
    /// random_timer starts at 0, so the first active frame rolls a speed at once.
    /// </summary>
    private float speed;
    private float distance_temp;
    private float angle_y;

    private Vector3 target_a;
    private Vector3 target_b;
    private Vector3 target_temp;
    
    private Transform this_pos;

    private void Awake()
    {
        this_pos = transform;
        active_move = false;
    }

    /// <summary>
    /// The endpoints use the yaw at the moment the message arrives, so the object's rotation must
    /// already be set.
    /// </summary>
    private void Move_Start(int move_distance)
    {
        angle_y = this_pos.eulerAngles.y;
        float size = this_pos.localScale.x;
        // At angle_y 0 with distance 3 and scale 1, pos_x is -3 and pos_z is 0, so target_b
        // is 3 units toward -x.
        float pos_x = -Mathf.Cos(Mathf.Deg2Rad * angle_y) * move_distance * size;
        float pos_z = Mathf.Sin(Mathf.Deg2Rad * angle_y) * move_distance * size;
        target_a = this_pos.position;
        target_b = new Vector3(target_a.x + pos_x, target_a.y, target_a.z + pos_z);
       
        // eulerAngles.y reads back in [0, 360), so exactly one branch runs: a yaw within 90
        // degrees of 0 leaves the model unrolled, and any other yaw rolls it 180 on z and adds 180
        // to its yaw.
        if (angle_y >= 270f || angle_y < 90f)
        {
            angle_z = 0;
            angle_x = 0;
        }
        else if (angle_y >= 90f && angle_y < 270f)
        {
            angle_z = 180;
            angle_y += 180f;
            // Only children named m_mob_2003 or Obj also get 180 on x; other models keep angle_x,
            // which is 0 on a fresh component.
            if (this_pos.GetChild(0).name == "m_mob_2003" || this_pos.GetChild(0).name == "Obj")
            {
                angle_x = 180;
            }
        }

        target_temp = target_b;
        // Yawing the root by angle_y turns its local right axis to (cos, 0, -sin), so moving along
        // local -x heads toward (-cos, 0, sin), which is the offset of target_b.
        direction = -1;
        
        // Only child 0 is turned, so the root's rotation, which Translate uses, stays aligned with
        // the path.
        this_pos.GetChild(0).transform.eulerAngles = new Vector3(angle_x, angle_y, angle_z);
        
        active_move = true;
    }

    private void Update()
    {
        if (active_move)
        {
            timer += csObjectBank.time_delta_time;
            
            if (timer >= random_timer)
            {
                timer = 0f;
                speed = Random.Range(1, 4);
                random_timer = Random.Range(0.65f, 1.35f);
            }

            distance_temp = Vector3.Distance(this_pos.position, target_temp);
            // Within 0.2 units of the goal the walker swaps goals; target_temp only ever holds
            // target_a or target_b, so one of the two checks matches.
            if (distance_temp < 0.2f)
            {
                if (target_temp == target_b)
                {
                    target_temp = target_a;
                }
                else if (target_temp == target_a)
                {
                    target_temp = target_b;
                }

                if (this_pos.GetChild(0).name == "m_mob_2003" || this_pos.GetChild(0).name == "Obj")
                {
                    angle_x += 180;
                }

                direction *= -1;
                // angle_z grows by 180 at every turn (0, 180, 360, ...) without wrapping, which
                // the eulerAngles setter reads as the same alternating roll.
                angle_z += 180;
                this_pos.GetChild(0).transform.eulerAngles = new Vector3(angle_x, angle_y, angle_z);
            }

            this_pos.Translate(Vector3.right * direction * csObjectBank.time_delta_time * speed);
        }
    }

    private void DeActiveObject()
    {
        active_move = false;
    }

    private void ActiveObject()
    {
        active_move = true;
    }

    private void ReturnObject()
    {
        // Only the movement is removed here; pooling and deactivation come from the eating
        // component receiving the same message.
        Destroy(this_pos.GetComponent<csMoveObj_1>());
    }
}

// 평지 직진, 멈추지 않음
public class csMoveObj_2 : MonoBehaviour
{
    private int direction;
    private int angle_x;
    private int angle_z;
    private float timer;
    private float speed;
    private float distance_temp;
    private float angle_y;

    private Vector3 target_a;
    private Vector3 target_b;
    private Vector3 target_temp;
   
    private Transform this_pos;
    private void Awake()
    {
        this_pos = transform;
    }
    
    /// <summary>
    /// Sets up in Start with a fixed distance of 6 times the x scale and no active flag, so it
    /// moves from its first Update.
    /// </summary>
    private void Start()
    {
        angle_y = this_pos.eulerAngles.y;
        float size = this_pos.localScale.x;
        float pos_x = -Mathf.Cos(Mathf.Deg2Rad * angle_y) * 6 * size;
        float pos_z = Mathf.Sin(Mathf.Deg2Rad * angle_y) * 6 * size;
        target_a = this_pos.position;
        target_b = new Vector3(target_a.x + pos_x, target_a.y, target_a.z + pos_z);

        
        // Narrower bands than csMoveObj_1: a yaw strictly between 35 and 145 or between 215 and
        // 325 matches neither branch, leaving angle_x and angle_z at 0 and the yaw unchanged.
        if (angle_y >= 325f || angle_y <= 35f)
        {
            angle_z = 0;
            angle_x = 0;
        }
        else if (angle_y >= 145f && angle_y <= 215f)
        {
            angle_z = 180;
            angle_y += 180f;
            if (this_pos.GetChild(0).name == "m_mob_2003" || this_pos.GetChild(0).name == "Obj")
            {
                angle_x = 180;
            }
        }
        
        target_temp = target_b;
        direction = -1;
        
        this_pos.GetChild(0).transform.eulerAngles = new Vector3(angle_x, angle_y, angle_z);
    }

    private void Update()
    {
        timer += csObjectBank.time_delta_time;

        // Speed follows a fixed schedule: 4 for the first second, 1.3 until second 4, then 6 until
        // 4.5, after which the object is returned. With scale 1 that is 4 + 3.9 + 3 = 10.9 units,
        // so it reaches target_b 6 units out at about 2.5 s and ends roughly 1 unit from its
        // start.
        if (timer < 1f)
        {
            speed = 4f;
        }
        else if (timer >= 1f && timer < 4f)
        {
            speed = 1.3f;
        }
        else if (timer >= 4f && timer < 4.5f)
        {
            speed = 6f;
        }
        else if (timer >= 4.5f)
        {
            // Any component on the object with a ReturnObject receives this, including this one,
            // which destroys itself.
            this_pos.SendMessage("ReturnObject");
        }

        distance_temp = Vector3.Distance(this_pos.position, target_temp);
        if (distance_temp < 0.2f)
        {
            if (target_temp == target_b)
            {
                target_temp = target_a;
            }
            else if (target_temp == target_a)
            {
                target_temp = target_b;
            }

            if (this_pos.GetChild(0).gameObject.name == "m_mob_2003" || this_pos.GetChild(0).name == "Obj")
            {
                angle_x += 180;
            }

            direction *= -1;
            angle_z += 180;
            this_pos.GetChild(0).transform.eulerAngles = new Vector3(angle_x, angle_y, angle_z);
        }

        this_pos.Translate(Vector3.right * direction * csObjectBank.time_delta_time * speed);
    }

    /// <summary>
    /// Unlike csMoveObj_1, being parked ends this movement rather than pausing it.
    /// </summary>
    private void DeActiveObject()
    {
        Destroy(this_pos.GetComponent<csMoveObj_2>());
    }

    private void ReturnObject()
    {
        Destroy(this_pos.GetComponent<csMoveObj_2>());
    }
}

// 날아가는 돌
public class csMoveObj_3 : MonoBehaviour
{
    private float speed = 10f;
    private bool move_active;
    private float distance_temp;
    private Vector3 target_b;
    private Vector3 direction;

    private Transform this_pos;
    private void Awake()
    {
        this_pos = transform;
    }
    
    /// <summary>
    /// Received with a launch yaw: the stone aims 4 to 7 units out, jittered by up to 5 degrees,
    /// with the same offset formula as the walkers.
    /// </summary>
    private void Angle_Y(float angle_y)
    {
        float distance = Random.Range(4f, 7f);
        angle_y += Random.Range(-5f, 5f);
        float pos_x = -Mathf.Cos(Mathf.Deg2Rad * angle_y) * distance;
        float pos_z = Mathf.Sin(Mathf.Deg2Rad * angle_y) * distance;
        Vector3 target_a = this_pos.position;
        target_b = new Vector3(target_a.x + pos_x, target_a.y, target_a.z + pos_z);
        // direction points from the target back to the start; Update moves along its negative, so
        // the stone travels toward target_b.
        direction = (target_a - target_b).normalized;

        // Zeroing the world rotation makes the self-space Translate in Update follow the
        // world-space direction computed above.
        this_pos.eulerAngles = new Vector3(0, 0, 0);
        move_active = true;
    }
    
    private void Update()
    {
        if (move_active)
        {
            distance_temp = Vector3.Distance(this_pos.position, target_b);
            
            if (distance_temp < 0.2f)
            {
                this_pos.Translate(Vector3.zero);
                Destroy(this_pos.GetComponent<csMoveObj_3>());
            }
            else
            {
                // The step scales with the remaining distance, so the stone slows as it lands:
                // with time_delta_time 0.02, each frame covers 10 × 0.02 = 20% of what is left, so
                // 5 units become 4, then 3.2.
                this_pos.Translate(direction * -speed * csObjectBank.time_delta_time * distance_temp);
            }
        }
    }

    private void DeActiveObject()
    {
        Destroy(this_pos.GetComponent<csMoveObj_3>());
    }

    private void ReturnObject()
    {
        Destroy(this_pos.GetComponent<csMoveObj_3>());
    }
}
    

// 평지 전후 (고블린은 고유 옵션 있음)
public class csMoveObj_4 : MonoBehaviour
{
    private bool active_move;
    
    private int direction;
    private int angle_x;
    private float timer;
    private float random_timer;
    private float speed;
    private float distance_temp;
    private float angle_y;

    private Vector3 target_a;
    private Vector3 target_b;
    private Vector3 target_temp;
    
    private Transform this_pos;
    private void Awake()
    {
        this_pos = transform;
        active_move = false;
    }
    
    private void Move_Start(int move_distance)
    {
        angle_y = this_pos.eulerAngles.y;
        float size = this_pos.localScale.x;
        float pos_x = -Mathf.Cos(Mathf.Deg2Rad * angle_y) * move_distance * size;
        float pos_z = Mathf.Sin(Mathf.Deg2Rad * angle_y) * move_distance * size;
        target_a = this_pos.position;
        target_b = new Vector3(target_a.x + pos_x, target_a.y, target_a.z + pos_z);

        // Children named m_mob_3002 or 3 tilt 45 degrees on x, signed by which half of the compass
        // the yaw lies in, and keep their yaw. Other models get 270 on x, with 180 added to the
        // yaw only when the yaw is within 90 degrees of 0.
        if (angle_y >= 270f || angle_y < 90f)
        {
            if (this_pos.GetChild(0).name == "m_mob_3002" || this_pos.GetChild(0).name == "3")
            {
                angle_x = 45;
            }
            else
            {
                angle_x = 270;
                angle_y += 180f;
            }
        }
        else if (angle_y >= 90f && angle_y < 270f)
        {
            if (this_pos.GetChild(0).name == "m_mob_3002" || this_pos.GetChild(0).name == "3")
            {
                angle_x = -45;
            }
            else
            {
                angle_x = 270;
            }
        }

        target_temp = target_b;
        direction = -1;
        
        this_pos.GetChild(0).transform.eulerAngles = new Vector3(angle_x, angle_y, 0);

        active_move = true;
    }

    private void Update()
    {
        if (active_move)
        {
            timer += csObjectBank.time_delta_time;
           
            if (timer >= random_timer)
            {
                timer = 0f;
                speed = Random.Range(1, 4);
                random_timer = Random.Range(0.65f, 1.35f);
            }

            distance_temp = Vector3.Distance(this_pos.position, target_temp);
            
            if (distance_temp < 0.2f)
            {
                if (target_temp == target_b)
                {
                    target_temp = target_a;
                }
                else if (target_temp == target_a)
                {
                    target_temp = target_b;
                }

                direction *= -1;

                // eulerAngles.x reads back in [0, 360), so a tilt set to -45 reads as 315 and
                // takes the second branch. The tilted models thus alternate between 45 and -45 and
                // turn 180 in yaw at each end; other models keep their rotation and only reverse
                // travel.
                if ((this_pos.GetChild(0).name == "m_mob_3002" || this_pos.GetChild(0).name == "3") 
                    && this_pos.GetChild(0).transform.eulerAngles.x < 180)
                {
                    angle_x = -45;
                    angle_y += 180;
                }
                else if ((this_pos.GetChild(0).name == "m_mob_3002" || this_pos.GetChild(0).name == "3") 
                         && this_pos.GetChild(0).transform.eulerAngles.x > 180)
                {
                    angle_x = 45;
                    angle_y += 180;
                }
                
                this_pos.GetChild(0).transform.eulerAngles = new Vector3(angle_x, angle_y, 0);
            }

            this_pos.Translate(Vector3.right * csObjectBank.time_delta_time * direction * speed);
        }
    }

    private void DeActiveObject()
    {
        active_move = false;
    }

    private void ActiveObject()
    {
        active_move = true;
    }

    private void ReturnObject()
    {
        Destroy(this_pos.GetComponent<csMoveObj_4>());
    }
}

// Hobgoblin_1 몬스터 (회전)
public class csMoveObj_5 : MonoBehaviour
{
    private int direction;
    private int angle_x;
    private int angle_z;

    private float timer;
    private float random_timer;
    private float speed;
    private float distance_temp;
    private float angle_y;

    private Vector3 target_a;
    private Vector3 target_b;
    private Vector3 target_temp;
   
    private Transform this_pos;

    private void Awake()
    {
        this_pos = transform;
    }
    
    /// <summary>
    /// Starts the walk with distance 2 after a one-second delay; Update runs before then, but
    /// direction is still 0, so Translate does not move the object.
    /// </summary>
    private void Move_Start()
    {
        StartCoroutine("Move_Start_1", 2);
    }
    
    private IEnumerator Move_Start_1(int move_distance)
    {
        yield return new WaitForSeconds(1);
        
        angle_y = transform.eulerAngles.y;
        float size = this_pos.localScale.x;
        float pos_x = -Mathf.Cos(Mathf.Deg2Rad * angle_y) * move_distance * size;
        float pos_z = Mathf.Sin(Mathf.Deg2Rad * angle_y) * move_distance * size;
        target_a = this_pos.position;
        target_b = new Vector3(target_a.x + pos_x, target_a.y, target_a.z + pos_z);

        if (angle_y >= 270f || angle_y < 90f)
        {
            angle_z = 0;
            angle_x = 0;
        }
        else if (angle_y >= 90f && angle_y < 270f)
        {
            angle_z = 180;
            angle_y += 180f;
            if (this_pos.GetChild(0).name == "m_mob_2003")
            {
                angle_x = 180;
            }
        }

        target_temp = target_b;
        direction = -1;
        
        this_pos.GetChild(0).transform.eulerAngles = new Vector3(angle_x, angle_y, angle_z);
    }

    private void Update()
    {
        timer += csObjectBank.time_delta_time;
        
        if (timer >= random_timer)
        {
            timer = 0f;
            // As ints, Random.Range(1, 3) yields only 1 or 2.
            speed = Random.Range(1, 3);
            random_timer = Random.Range(0.65f, 1.35f);
        }

        distance_temp = Vector3.Distance(this_pos.position, target_temp);
        
        if (distance_temp < 0.2f)
        {
            if (target_temp == target_b)
            {
                target_temp = target_a;
            }
            else if (target_temp == target_a)
            {
                target_temp = target_b;
            }
            
            if (this_pos.GetChild(0).name == "m_mob_2003")
            {
                angle_x += 180;
            }
            
            direction *= -1;
            angle_z += 180;
            this_pos.GetChild(0).transform.eulerAngles = new Vector3(angle_x, angle_y, angle_z);

        }
        
        this_pos.Translate(Vector3.right * direction * csObjectBank.time_delta_time * speed);
    }

    private void ReturnObject()
    {
        Destroy(this_pos.GetComponent<csMoveObj_5>());
    }
}
    
// Hobgoblin_1 몬스터 (전후)
public class csMoveObj_6 : MonoBehaviour
{
    private int direction;
    private int angle_x;

    private float timer;
    private float random_timer;
    private float speed;
    private float distance_temp;
    private float angle_y;

    private Vector3 target_a;
    private Vector3 target_b;
    private Vector3 target_temp;

    private Transform this_pos;
    
    private void Awake()
    {
        this_pos = transform;
    }
    
    /// <summary>
    /// Same delayed setup as csMoveObj_5, with the tilt handling of csMoveObj_4 checked against
    /// m_mob_3002 alone.
    /// </summary>
    private void Move_Start()
    {
        StartCoroutine("Move_Start_1", 2);
    }
    
    private IEnumerator Move_Start_1(int move_distance)
    {
        yield return new WaitForSeconds(1);
        
        angle_y = transform.eulerAngles.y;
        float size = this_pos.localScale.x;
        float pos_x = -Mathf.Cos(Mathf.Deg2Rad * angle_y) * move_distance * size;
        float pos_z = Mathf.Sin(Mathf.Deg2Rad * angle_y) * move_distance * size;
        target_a = this_pos.position;
        target_b = new Vector3(target_a.x + pos_x, target_a.y, target_a.z + pos_z);
       
        if (angle_y >= 270f || angle_y < 90f)
        {
            if (this_pos.GetChild(0).name == "m_mob_3002")
            {
                angle_x = 45;
            }
            else
            {
                angle_x = 270;
                angle_y += 180f;
            }
        }
        else if (angle_y >= 90f && angle_y < 270f)
        {
            if (this_pos.GetChild(0).name == "m_mob_3002")
            {
                angle_x = -45;
            }
            else
            {
                angle_x = 270;
            }
        }

        target_temp = target_b;
        direction = -1;
        
        this_pos.GetChild(0).transform.eulerAngles = new Vector3(angle_x, angle_y, 0);
    }

    private void Update()
    {
        timer += csObjectBank.time_delta_time;
        
        if (timer >= random_timer)
        {
            timer = 0f;
            speed = Random.Range(1, 3);
            random_timer = Random.Range(0.65f, 1.35f);
        }

        distance_temp = Vector3.Distance(this_pos.position, target_temp);
        if (distance_temp < 0.2f)
        {
            if (target_temp == target_b)
            {
                target_temp = target_a;
            }
            else if (target_temp == target_a)
            {
                target_temp = target_b;
            }

            direction *= -1;

            if (this_pos.GetChild(0).name == "m_mob_3002" && this_pos.GetChild(0).transform.eulerAngles.x < 180)
            {
                angle_x = -45;
                angle_y += 180;
            }
            else if (this_pos.GetChild(0).name == "m_mob_3002" && this_pos.GetChild(0).transform.eulerAngles.x > 180)
            {
                angle_x = 45;
                angle_y += 180;
            }
            
            this_pos.GetChild(0).transform.eulerAngles = new Vector3(angle_x, angle_y, 0);
        }

        this_pos.Translate(Vector3.right * direction * csObjectBank.time_delta_time * speed);
    }

    private void ReturnObject()
    {
        Destroy(this_pos.GetComponent<csMoveObj_6>());
    }
}
