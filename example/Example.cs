// The host's part, which Unity does in the game: builds a level scene and plays it, sending contacts.
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The hurdle branch is reached through OnCollisionEnter, while the points are reached through
/// OnTriggerEnter with the target's Collider.
/// </summary>
public static class Example
{
	// In the order Unity loads the scene, the car last.
	public static GameObject BuildLevel()
	{
		// Each sound object is found later by its name alone, through GameObject.Find, so every
		// name in Sounds must stay unique and its object active.
		foreach (string sound in Example.Sounds)
			new GameObject(sound).AddComponent<AudioSource>();
		GamePlayScript gm = new GameObject("GamePlay").AddComponent<GamePlayScript>();
		// Both screens start inactive, because Report and the tests read their activeSelf to tell
		// whether a screen was shown.
		gm.GameOverScreen = Example.Make("GameOverScreen", null, false);
		gm.GameCompleteScreen = Example.Make("GameCompleteScreen", null, false);
		new GameObject("Camera").AddComponent<SmoothLookAt>();
		// Make tags each body "character" and gives it a BoxCollider, since every tag other than
		// Untagged gets one, and parents it to an empty Character1 or Character2 object.
		Example.Bodies = new[] { "Character1", "Character2" }.Select(c => Example.Make(c + "Body", new GameObject(c), true, "character")).ToArray();
		foreach (GameObject body in Example.Bodies)
		{
			// The mover starts disabled, and the tests count a body as walking only once it is
			// enabled again.
			body.AddComponent<splineMove>().enabled = false;
			body.AddComponent<Animator>();
		}
		// The tests expect a walking body to be placed at this start point, (60, 0, 5).
		Example.Make("Path2Start", new GameObject("Path2")).transform.position = new Vector3(60, 0, 5);
		GameObject track = new GameObject("Track");
		GameObject checkPoint = Example.Make("CheckPoint", track, true, "CheckPoint");
		checkPoint.transform.position = new Vector3(20, 0, 0);
		checkPoint.transform.localEulerAngles = new Vector3(0, 90, 0);
		// The tests expect both bodies' splineMove.pathContainer to be this PathManager under
		// Track.
		Example.Make("Path1", track).AddComponent<PathManager>();
		GameObject finish = Example.Make("FinalPosition", null, true, "finalPos");
		finish.transform.position = new Vector3(60, 0, 0);
		// Fireworks must stay the first child made under FinalPosition, because the tests read it
		// back through finish.GetChild(0).
		Example.Make("Fireworks", finish, false);
		Example.Make("Hurdle", null, true, "hurdle");
		// The array order is checkpoint, then finish, indexed by LevelsHandlerScript.point.
		new GameObject("LevelsHandler").AddComponent<LevelsHandlerScript>().points = new[] { checkPoint, finish };
		GameObject car = new GameObject("PlayerCar");
		car.AddComponent<Rigidbody>();
		car.AddComponent<VehicleManager>();
		car.AddComponent<pointScript>();
		return car;
	}

	public static void Main()
	{
		musicScript music = new GameObject("Music").AddComponent<musicScript>();
		GameObject car = Example.BuildLevel();
		Example.Reach("CheckPoint", car, 4);
		Example.Reach("FinalPosition", car, 7);
		// LoadScene drops every object that was not kept, and BuildLevel then rebuilds the level
		// beside whatever survived.
		SceneManager.LoadScene("Level");
		new GameObject("Music").AddComponent<musicScript>();
		car = Example.BuildLevel();
		Console.WriteLine("level loaded again; first music kept: " + (musicScript.Instance == music));
		car.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Hurdle") });
		Example.Report("hurdle hit", car);
	}

	// The car touches tagged objects.
	static GameObject Make(string name, GameObject parent, bool active = true, string tag = "Untagged")
	{
		// Objects made inactive are invisible to GameObject.Find and FindObjectOfType until they
		// are activated.
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		if (tag != "Untagged")
			made.AddComponent<BoxCollider>();
		return made;
	}

	static void Reach(string point, GameObject car, float seconds)
	{
		// If the point is hidden, Find gives null and GetComponent throws a
		// NullReferenceException.
		car.SendMessage("OnTriggerEnter", GameObject.Find(point).GetComponent<Collider>());
		Example.Report(point + " reached", car);
		Time.Advance(seconds);
		Example.Report(seconds + " s later", car);
	}

	/// <summary>
	/// A body reads "hidden" when it is inactive in the hierarchy, and otherwise "walks" or
	/// "stands" from its Animator's walk flag.
	/// </summary>
	static void Report(string step, GameObject car)
	{
		GamePlayScript gm = UnityEngine.Object.FindObjectOfType<GamePlayScript>();
		Console.WriteLine(step + ": car at x " + car.transform.position.x + (car.GetComponent<Rigidbody>().isKinematic ? " held" : " free") + ", points " + LevelsHandlerScript.point
			+ string.Concat(Example.Bodies.Select(b => ", " + b.name + (!b.activeInHierarchy ? " hidden" : b.GetComponent<Animator>().GetBool("walk") ? " walks" : " stands")))
			+ (gm.GameOverScreen.activeSelf ? ", game over" : "") + (gm.GameCompleteScreen.activeSelf ? ", level complete" : "")
			+ ", sounds played: " + string.Join(" ", Example.Sounds.Where(s => GameObject.Find(s).GetComponent<AudioSource>().isPlaying)));
	}

	static readonly string[] Sounds = { "checkPointSoundEffect", "winerSoundEffect", "LoseAudioEffect" };

	/// <summary>
	/// This is set by BuildLevel, and Report reads it, so Report before BuildLevel throws.
	/// </summary>
	static GameObject[] Bodies;
}
