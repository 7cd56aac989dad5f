/*
 * Unity component with a private, empty UnlockFun that has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockAnimScript : MonoBehaviour
{
	private void UnlockFun()
	{
	}
}
