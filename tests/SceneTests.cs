using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's scene is static, so all tests sit in this class; each loads the level anew.
public class SceneTests
{
	public SceneTests()
	{
		// Clears every object that was not kept before the level is built again.
		SceneManager.LoadScene("Level");
		this.car = Example.BuildLevel();
		this.gm = Object.FindObjectOfType<GamePlayScript>();
		this.body1 = GameObject.Find("Character1Body");
		this.body2 = GameObject.Find("Character2Body");
	}

	[Fact]
	public void TheFirstMusicPlayerLivesOnAndALaterCopyDestroysItself()
	{
		musicScript first = new GameObject("Music").AddComponent<musicScript>();
		SceneManager.LoadScene("Level");
		new GameObject("MusicCopy").AddComponent<musicScript>();
		Assert.Same(first, musicScript.Instance);
		// Only the first player's object may still be found by name, and the copy's object must be
		// gone from the scene.
		Assert.Same(first.gameObject, GameObject.Find("Music"));
		Assert.Null(GameObject.Find("MusicCopy"));
	}

	[Fact]
	public void EnablingTheCarAgainAfterAGameOverLetsItLoseAgain()
	{
		this.Touch("Hurdle");
		this.car.SetActive(false);
		this.car.SetActive(true);
		Assert.False(pointScript.over || pointScript.timlimit);
		// The screen is hidden by hand so that the second hurdle can show it again.
		this.gm.GameOverScreen.SetActive(false);
		this.Touch("Hurdle");
		Assert.True(this.gm.GameOverScreen.activeSelf);
	}

	[Fact]
	public void AHurdleEndsTheRunOnce()
	{
		Assert.False(GamePlayScript.GameComplete);
		// The first hurdle arrives as a collision, while the second, at 435, arrives as a trigger,
		// and that one must not end the run again.
		this.car.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Hurdle") });
		Assert.True(SceneTests.Played("LoseAudioEffect") && this.gm.GameOverScreen.activeSelf && GamePlayScript.GameComplete && pointScript.timlimit);
		this.gm.GameOverScreen.SetActive(false);
		this.Touch("Hurdle");
		Assert.False(this.gm.GameOverScreen.activeSelf);
	}

	[Fact]
	public void ACharacterTheCarMeetsIsHidden()
	{
		this.Touch("Character1Body");
		Assert.False(this.body1.activeSelf);
	}

	[Fact]
	public void ACheckpointHoldsTheCarWhileTheCharactersWalkThenEnablesTheNextPoint()
	{
		Transform checkPoint = GameObject.Find("CheckPoint").transform;
		// The finish is already active, so an inactive substitute at points[1] is what lets the
		// test see EnableNextPoint work.
		GameObject next = new GameObject("NextPoint");
		next.SetActive(false);
		Object.FindObjectOfType<LevelsHandlerScript>().points[1] = next;
		this.Touch("CheckPoint");
		Assert.True(SceneTests.Played("checkPointSoundEffect") && SceneTests.Walks(this.body1) && this.Held);
		Assert.Equal((checkPoint.position, checkPoint.localEulerAngles), (this.car.transform.position, this.car.transform.localEulerAngles));
		// Times add up: body2 walks 1 s after the touch, and the car is released at 1 + 3 = 4 s.
		SceneTests.At(1, () => SceneTests.Walks(this.body2));
		SceneTests.At(3, () => !this.Held);
		Assert.False(checkPoint.gameObject.activeSelf);
		PathManager path = GameObject.Find("Path1").GetComponent<PathManager>();
		Assert.True(this.body1.GetComponent<splineMove>().pathContainer == path && this.body2.GetComponent<splineMove>().pathContainer == path);
		Assert.Equal(1, LevelsHandlerScript.point);
		Assert.Same(GameObject.Find("FinalPosition").transform, Object.FindObjectOfType<SmoothLookAt>().target);
		Assert.True(next.activeSelf);
	}

	[Fact]
	public void TheFinishWalksTheCharactersOneSecondApartThenCompletesTheLevel()
	{
		Transform finish = GameObject.Find("FinalPosition").transform;
		Vector3 start = GameObject.Find("Path2Start").transform.position;
		this.Touch("CheckPoint");
		// Lets the whole checkpoint sequence end before the bodies are touched.
		Time.Advance(4);
		this.Touch("Character1Body");
		this.Touch("Character2Body");
		this.Touch("FinalPosition");
		Assert.True(SceneTests.Played("winerSoundEffect") && this.Held && finish.GetChild(0).gameObject.activeSelf && this.body1.activeSelf);
		Assert.Equal((finish.position, start), (this.car.transform.position, this.body1.transform.position));
		// From the finish touch: body2 appears at 1 s, the complete screen at 1 + 2 = 3 s, and
		// both bodies are hidden at 3 + 4 = 7 s.
		SceneTests.At(1, () => this.body2.activeSelf && this.body2.transform.position.Equals(start));
		SceneTests.At(2, () => this.gm.GameCompleteScreen.activeSelf && GamePlayScript.GameComplete);
		SceneTests.At(4, () => !this.body1.activeInHierarchy && !this.body2.activeInHierarchy);
	}

	[Fact]
	public void GameOverCallShowsTheGameOverScreenOnlyAfterAGameOver()
	{
		// With over unset, nothing is shown.
		this.car.SendMessage("GameOverCall");
		Assert.False(this.gm.GameOverScreen.activeSelf);
		pointScript.over = true;
		this.car.SendMessage("GameOverCall");
		Assert.True(this.gm.GameOverScreen.activeSelf && !pointScript.over);
	}

	// Happens when the seconds have passed, not half a second before.
	static void At(float seconds, System.Func<bool> happened)
	{
		// For seconds = 2, the check runs after 1.5 s expecting false, then after 2 s expecting
		// true.
		Time.Advance(seconds - 0.5f);
		Assert.False(happened());
		Time.Advance(0.5f);
		Assert.True(happened());
	}

	/// <summary>
	/// Only active objects can be touched, since for a hidden one Find gives null.
	/// </summary>
	void Touch(string name) => this.car.SendMessage("OnTriggerEnter", GameObject.Find(name).GetComponent<Collider>());

	bool Held => this.car.GetComponent<Rigidbody>().isKinematic;

	static bool Played(string sound) => GameObject.Find(sound).GetComponent<AudioSource>().isPlaying;

	/// <summary>
	/// A body counts as walking only with its mover enabled, its walk flag set and its collider
	/// turned into a trigger.
	/// </summary>
	static bool Walks(GameObject body) => body.GetComponent<splineMove>().enabled && body.GetComponent<Animator>().GetBool("walk") && body.GetComponent<BoxCollider>().isTrigger;

	GameObject car, body1, body2;

	GamePlayScript gm;
}
