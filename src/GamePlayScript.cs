using UnityEngine;

/// <summary>
/// Shows the level's end screens; GameComplete marks the run as finished, lost or won.
/// </summary>
public class GamePlayScript : MonoBehaviour
{

	private void Awake()
	{
		// The static flag outlives the scene, so each level clears it.
		GamePlayScript.GameComplete = false;
	}

	public void ShowGameOver()
	{
		this.GameOverScreen.SetActive(true);
		GamePlayScript.GameComplete = true;
	}

	public void ShowGameComplete()
	{
		this.GameCompleteScreen.SetActive(true);
		GamePlayScript.GameComplete = true;
	}

	public GameObject GameOverScreen;

	public GameObject GameCompleteScreen;

	public static bool GameComplete;
}
