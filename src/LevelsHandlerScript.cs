using UnityEngine;

/// <summary>
/// Holds the level's points, checkpoints then the finish, and counts those the car has reached.
/// </summary>
public class LevelsHandlerScript : MonoBehaviour
{

	private void Awake()
	{
		// The static count outlives the scene, so each level starts again at 0.
		LevelsHandlerScript.point = 0;
	}

	public void EnableNextPoint()
	{
		this.points[LevelsHandlerScript.point].SetActive(true);
	}

	public GameObject[] points;

	public static int point;
}
