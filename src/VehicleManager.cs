using UnityEngine;

/// <summary>
/// Sits on the player's car and hands it on as SelectedCar.
/// </summary>
public class VehicleManager : MonoBehaviour
{

	private void Awake()
	{
		VehicleManager.SelectedCar = base.gameObject;
	}

	public static GameObject SelectedCar;
}
