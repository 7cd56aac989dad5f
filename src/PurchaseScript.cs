/*
 * Unity component whose Awake is empty, so it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseScript : MonoBehaviour
{
	private void Awake()
	{
	}
}
