/*
 * Runs a stunt level from what this component's collider touches. Hurdles end the run with game
 * over, and checkpoints and the final position snap and freeze the selected car while two
 * characters walk spline paths. OnEnable caches the level handler, the gameplay script and three
 * sounds, and clears the static over and timlimit flags. A checkpoint hit starts
 * CharacterMovement, which caches the characters in c1 and c2. A later finalPos hit starts
 * CharacterMovement_Final, which reuses c1 and c2, so a checkpoint must be reached first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public class pointScript : MonoBehaviour
{

    private void OnEnable()
    {
        this.lv = UnityEngine.Object.FindObjectOfType<LevelsHandlerScript>();
        this.gm = UnityEngine.Object.FindObjectOfType<GamePlayScript>();
        // GameObject.Find returns null for a missing or inactive object, so each named sound
        // object must be active in the scene or GetComponent throws.
        this.checkPointSound = GameObject.Find("checkPointSoundEffect").GetComponent<AudioSource>();
        this.winnerSound = GameObject.Find("winerSoundEffect").GetComponent<AudioSource>();
        this.loseSound = GameObject.Find("LoseAudioEffect").GetComponent<AudioSource>();
        this.nextPoint = 0;
        // Both flags are static, so this reset clears them for every pointScript.
        pointScript.over = false;
		pointScript.timlimit = false;
        // PlayerPrefs.GetInt returns 0 when "C_Level" has never been saved.
        this.currentLevel = PlayerPrefs.GetInt("C_Level");
		
    }

	public void FillTimeAgain(){
	}

    /// <summary>
    /// Starts both characters walking 1 s apart, then frees the car 4 s after the checkpoint hit (1
    /// + 3 s).
    /// </summary>
    private IEnumerator CharacterMovement()
    {

        print("character Movement");

        this.c1 = GameObject.Find("Character1");
        this.c2 = GameObject.Find("Character2");
        c1.transform.GetChild(0).GetComponent<BoxCollider>().isTrigger = true;
        c2.transform.GetChild(0).GetComponent<BoxCollider>().isTrigger = true;
        c1.transform.GetChild(0).GetComponent<splineMove>().enabled = true;

        c1.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);

        yield return new WaitForSeconds(1f);

        c2.transform.GetChild(0).GetComponent<splineMove>().enabled = true;

        c2.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);

        yield return new WaitForSeconds(3f);
        // Undoes the kinematic freeze set by the CheckPoint branch of OnTriggerEnter.
        VehicleManager.SelectedCar.GetComponent<Rigidbody>().isKinematic = false;



        // final was set to the checkpoint's sibling before this coroutine started.
        c1.transform.GetChild(0).GetComponent<splineMove>().pathContainer = this.final.GetComponent<PathManager>();
        c2.transform.GetChild(0).GetComponent<splineMove>().pathContainer = this.final.GetComponent<PathManager>();

    }

    private IEnumerator CharacterMovement_Final()
    {

        // Both characters start at the pose of Path2's first child.
        GameObject Path2=GameObject.Find("Path2");





        c1.transform.GetChild(0).gameObject.SetActive(true);
        c1.transform.GetChild(0).transform.position = Path2.transform.GetChild(0).transform.position;
        c1.transform.GetChild(0).transform.rotation = Path2.transform.GetChild(0).transform.rotation;
        c1.transform.GetChild(0).GetComponent<splineMove>().enabled = true;

        c1.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);

        yield return new WaitForSeconds(1f);


        c2.transform.GetChild(0).gameObject.SetActive(true);
        c2.transform.GetChild(0).transform.position = Path2.transform.GetChild(0).transform.position;
        c2.transform.GetChild(0).transform.rotation = Path2.transform.GetChild(0).transform.rotation;
        c2.transform.GetChild(0).GetComponent<splineMove>().enabled = true;

        c2.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);
        yield return new WaitForSeconds(2f);


        // Game complete appears 3 s in (1 + 2 s), and the characters are hidden 4 s after that.
        FindObjectOfType<GamePlayScript>().ShowGameComplete();

        yield return new WaitForSeconds(4f);


        c1.SetActive(false);
        c2.SetActive(false);

    }

	int currentLevel;

	/// <summary>
	/// Second child of the last checkpoint's parent, holding the PathManager.
	/// </summary>
	GameObject final;

	GameObject c2;

	/// <summary>
	/// Set only by CharacterMovement and read by CharacterMovement_Final.
	/// </summary>
	GameObject c1;

	GameObject c3;

	public UnityEngine.UI.Image videoBar;

	public static bool timlimit;

	public GameObject StuntFailedDialouge;

	LevelsHandlerScript lv;

	GamePlayScript gm;

	int nextPoint;

	AudioSource checkPointSound;

	AudioSource winnerSound;

	AudioSource loseSound;

	public GameObject VideoBTN;

	/// <summary>
	/// Latch that keeps a second hurdle contact from repeating game over.
	/// </summary>
	public static bool over;

	private void OnTriggerEnter(Collider other)
	{
		// Only the first hurdle contact plays the lose sound and shows game over, until OnEnable
		// or GameOverCall clears over.
		if (other.gameObject.tag == "hurdle" && !pointScript.over)
		{
			pointScript.over = true;
			pointScript.timlimit=true;
			this.loseSound.Play();
			UnityEngine.Object.FindObjectOfType<GamePlayScript>().ShowGameOver();
			GamePlayScript.GameComplete = true;
		}
		if (other.gameObject.tag == "character")
		{
			other.gameObject.SetActive(false);

		}
		if (other.gameObject.tag == "CheckPoint")
		{
			this.checkPointSound.Play();
			VehicleManager.SelectedCar.transform.position = other.transform.position;
			VehicleManager.SelectedCar.transform.localEulerAngles = other.transform.localEulerAngles;
			// The car is held in the checkpoint pose until CharacterMovement releases it.
			VehicleManager.SelectedCar.GetComponent<Rigidbody>().isKinematic = true;

            final = other.gameObject.transform.parent.transform.GetChild(1).transform.gameObject;
			StartCoroutine(CharacterMovement());
			// Disabling the checkpoint stops it from triggering again.
			other.gameObject.SetActive(false);
			LevelsHandlerScript.point++;

			UnityEngine.Object.FindObjectOfType<SmoothLookAt>().target = GameObject.Find("FinalPosition").transform;

			lv.EnableNextPoint();
		}
		if (other.gameObject.tag == "finalPos")
		{
			this.winnerSound.Play();
			VehicleManager.SelectedCar.transform.position = other.transform.position;
			VehicleManager.SelectedCar.transform.localEulerAngles = other.transform.localEulerAngles;
			VehicleManager.SelectedCar.GetComponent<Rigidbody>().isKinematic = true;

			StartCoroutine(CharacterMovement_Final());
			other.gameObject.transform.GetChild(0).gameObject.SetActive(true);

		}
	}
    public void ShowStuntDialouge() {
    }

	void GameOverCall(){
		print ("Game OVER Called");
		// Unlike the hurdle handlers, this clears over afterwards, so game over can fire again.
		if (pointScript.over) {
			FindObjectOfType<GamePlayScript> ().ShowGameOver ();
			pointScript.over = false;
		}
	}

	/// <summary>
	/// Handles hurdles with solid colliders; it shares over with the trigger branch, so the two
	/// together fire once.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "hurdle" && !pointScript.over)
		{
			pointScript.over = true;
			pointScript.timlimit=true;
			this.loseSound.Play();
			UnityEngine.Object.FindObjectOfType<GamePlayScript>().ShowGameOver();
			GamePlayScript.GameComplete = true;
		}

	}

}
