/*
 * Scrolls fifteen child images, Move_Image_0 to Move_Image_14, leftward as a looping background.
 * Awake gives each image a random position, scale and speed, then starts a coroutine. Update moves
 * each image left by its speed every frame. Every half second the coroutine sends any image past x
 * -600 back to x 600 with a fresh speed, height and scale.
 */
using UnityEngine;
using System.Collections;

public class csStartBackMove : MonoBehaviour
{
    private Transform this_pos;

    private GameObject[] cloud_obj = new GameObject[15];

    private float[] obj_scale = new float[15];

    private float[] obj_speed = new float[15];



    private void Awake()
{
    this_pos = transform;

        for (int i = 0; i <= 14; i++)
        {
            cloud_obj[i] = this_pos.transform.FindChild("Move_Image_" + i).gameObject;
            obj_speed[i] = Random.Range(0.3f, 1.3f);

            // Integer arguments use the int overload of Random.Range, whose upper bound is
            // excluded: x runs from -400 to 399 and y from 100 to 249.
            cloud_obj[i].transform.localPosition = new Vector3(Random.Range(-400, 400), Random.Range(100, 250), 0);
            obj_scale[i] = Random.Range(0.8f, 1.6f);
            cloud_obj[i].transform.localScale = new Vector3(obj_scale[i], obj_scale[i], 1f);
        }

        StartCoroutine("Random_Obj_Co");
    }

    private void Update()
    {
        for (int i = 0; i <= 14; i++)
        {
            // Speed is in local units per frame, so the drift rate follows the frame rate.
            cloud_obj[i].transform.localPosition -= new Vector3(obj_speed[i], 0, 0);
        }
    }

    private IEnumerator Random_Obj_Co()
    {
        for (int i = 0; i <= 14; i++)
        {
            if (cloud_obj[i].transform.localPosition.x < -600)
            {
                obj_speed[i] = Random.Range(0.3f, 1.3f);
                cloud_obj[i].transform.localPosition = new Vector3(600, Random.Range(100, 250), 0);
                obj_scale[i] = Random.Range(0.8f, 1.6f);
                cloud_obj[i].transform.localScale = new Vector3(obj_scale[i], obj_scale[i], 1f);
            }
        }

        yield return new WaitForSeconds(0.5f);

        // Each pass ends by starting a fresh copy of itself, which repeats the check every 0.5
        // seconds.
        StartCoroutine("Random_Obj_Co");
    }
}
