// The start: does the engine's part on the stand-in. It lays each scene as the game's scenes lay
// it (build index 0 the main menu, 1 the level select, 2 the level), runs frames and plays as a
// user would: taps Play, picks level 1, presses OK on the objective and parks on the spot.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	static GameObject play, car, levelComplete;
	static GameObject[] levelButtons;
	static LevelSelectionButtonSyle levelSelect;
	static DialogueManager dialogue;

	static void Main ()
	{
		EngineHost.LayScene = Lay;
		Lay (0);
		EngineHost.Frame ();
		Step ("main menu shown; start ad: " + string.Join (", ", MoPubAds.shown));

		EngineHost.Tap (Camera.main.WorldToScreenPoint (play.transform.position));
		EngineHost.Frame ();
		Step ("tapped Play; build index " + SceneManager.GetActiveScene ().buildIndex);

		EngineHost.Frame ();
		Step ("level select shows " + PlayerPrefs.GetInt ("unlevels") + " unlocked level(s)");
		levelSelect.levelClick (levelButtons [0]);
		EngineHost.Frame ();
		Step ("picked level 1; build index " + SceneManager.GetActiveScene ().buildIndex);

		EngineHost.Run (0.1f);
		Step ("objective: \"" + dialogue.obj_textBox.text + "\", time scale " + Time.timeScale);
		dialogue.OkBtnClick ();
		Step ("pressed OK; time scale " + Time.timeScale);

		Rigidbody body = car.GetComponent<Rigidbody> ();
		body.velocity = new Vector3 (0, 0, 10);
		while (car.transform.position.z < 30) {
			car.transform.position += new Vector3 (0, 0, 0.2f);
			EngineHost.Frame ();
		}
		car.transform.position = new Vector3 (0, 1, 30);
		body.velocity = Vector3.zero;
		EngineHost.Frame ();
		Step ("stopped the car on the over-parking spot at " + car.transform.position);
		Step ("level complete shown: " + levelComplete.activeSelf + "; unlocked levels: " + PlayerPrefs.GetInt ("unlevels"));
	}

	static void Step (string line)
	{
		Console.WriteLine ("== " + line);
	}

	static GameObject Obj (string name, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject (name);
		g.SetActive (active);
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	static T[] Ten<T> (Func<int, T> make)
	{
		return Enumerable.Range (1, 10).Select (make).ToArray ();
	}

	static void Lay (int buildIndex)
	{
		if (buildIndex == 0) {
			GameObject cam = Obj ("MenuCamera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera> ();
			cam.AddComponent<AudioSource> ();
			MainMenuScene menu = cam.AddComponent<MainMenuScene> ();
			menu.PlayButton = play = Obj ("Play", true, 0, 0, 10);
			menu.FeedBack = Obj ("Feedback", true, -3, 0, 10);
			menu.MoreApps = Obj ("MoreApps", true, 3, 0, 10);
			foreach (GameObject button in new [] { menu.PlayButton, menu.FeedBack, menu.MoreApps })
				button.AddComponent<Collider> ().radius = 1;
			menu.sound_btn = Obj ("SoundButton").AddComponent<Image> ();
			menu.on_sound = new Sprite ();
			menu.off_sound = new Sprite ();
			menu.exitScreen = Obj ("ExitScreen", false);
			menu.rateUsDialoge = Obj ("RateUs", false);
		} else if (buildIndex == 1) {
			GameObject select = Obj ("LevelSelection");
			select.AddComponent<AudioSource> ();
			levelSelect = select.AddComponent<LevelSelectionButtonSyle> ();
			levelSelect.Locks = Ten (i => Obj ("Lock" + i));
			levelButtons = Ten (i => Obj (i.ToString ()));
			levelSelect.levelLockedDialogue = Obj ("LockedDialogue", false);
			levelSelect.loading = Obj ("Loading", false);
		} else if (buildIndex == 2) {
			LayLevel ();
		}
	}

	static void LayLevel ()
	{
		GameObject manager = Obj ("_GameManager");
		GameController controller = manager.AddComponent<GameController> ();
		controller.levelComplete = levelComplete = Obj ("LevelComplete", false);
		controller.levelFailed = Obj ("LevelFailed", false);
		manager.AddComponent<LevelManager> ().Levels = Ten (i => Obj ("Level" + i, false));
		dialogue = manager.AddComponent<DialogueManager> ();
		dialogue.ObjectiveText = Ten (i => "Level " + i + ": drive to the marked spot and stop there.");
		dialogue.obj_textBox = Obj ("ObjectiveText").AddComponent<Text> ();
		dialogue.objective_screen = Obj ("ObjectiveScreen", false);

		LevelObjsEnable objects = manager.AddComponent<LevelObjsEnable> ();
		objects.gangster_parking = Obj ("GangsterParking", false);
		objects.police_cars = new [] { Obj ("PoliceCar", false) };
		objects.over_parking = Obj ("OverParking", false, 0, 0, 30);
		objects.over_parking.tag = "overparking";
		objects.over_parking.AddComponent<Collider> ();

		GameObject follow = Obj ("FollowCamera");
		follow.tag = "MainCamera";
		follow.AddComponent<Camera> ();
		GameObject reverse = Obj ("ReverseCamera");
		reverse.AddComponent<Camera> ().enabled = false;
		GameObject inside = Obj ("InsideCamera");
		inside.AddComponent<Camera> ().enabled = false;

		car = Obj ("Car", false);
		car.AddComponent<Rigidbody> ();
		car.AddComponent<Collider> ();
		car.AddComponent<PositionByLevel> ().positions = Ten (i => Obj ("Start" + i, true, 0, 1, 0).transform);
		Parking parking = car.AddComponent<Parking> ();
		parking.vi = car.AddComponent<VehiclesInput> ();
		parking.sf = follow.AddComponent<SmoothFollow> ();
		parking.map_script = Obj ("MiniMap").AddComponent<bl_MiniMap> ();
		parking.gangster = Obj ("Gangster", false);
		Obj ("GangsterHead").transform.parent = parking.gangster.transform;
		parking.gang_members = Obj ("GangMembers", false);
		parking.fadeObject = Obj ("Fade", false);
		parking.vehicle_controls = Obj ("VehicleControls");
		parking.player_controls = Obj ("PlayerControls", false);
		parking.police_officers = Obj ("PoliceOfficers", false);
		parking.reverse_cam = reverse;
		parking.gangs = Obj ("Gangs", false);
		parking.resetBtn = Obj ("ResetButton");

		MyVehicleManager vehicles = manager.AddComponent<MyVehicleManager> ();
		vehicles.Vehicles = new [] { car };
		vehicles.FreeCamTargets = new [] { Obj ("FreeCamTarget") };
		vehicles.reverse_targets = new [] { Obj ("ReverseTarget") };
		vehicles.inside_cams = new [] { inside.GetComponent<Camera> () };
		vehicles.sf = parking.sf;
		vehicles.reversefollow = reverse.AddComponent<SmoothFollow> ();
		vehicles.free_follow = Obj ("FreeCamera").AddComponent<SmoothFollowOld> ();
	}
}
