/*
 * Destroys its own game object three seconds after Start runs.
 */
using UnityEngine;

public class csFeverEffect : MonoBehaviour
{
	void Start () {
		Invoke("Destroyer",3f);
	}

	void Destroyer()
    {
        DestroyImmediate(gameObject);
	}
}
