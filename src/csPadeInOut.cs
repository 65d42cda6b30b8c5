/*
 * Empty component with no fields or methods; adding it changes no behaviour.
 */
using UnityEngine;

public class csPadeInOut : MonoBehaviour {
}
