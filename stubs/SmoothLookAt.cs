// A stand-in for the standard camera look-at script, an outside asset: the camera turns to target.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
	public Transform target;
}
