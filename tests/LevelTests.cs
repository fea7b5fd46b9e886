/*
 * Checks the in-level scripts, keyed by the stored CurrentLevel index. For each level the game
 * manager shows that level's object, parking and police cars, and picks a vehicle, inside camera
 * and follow-camera settings. An objective dialogue pauses time until Ok. Parking slowly on a spot
 * starts the gunfight, while over-parking wins. Reset lifts the car. The game-over message stores
 * unlocks under both select keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
	LevelObjsEnable objects;
	MyVehicleManager vehicles;
	LevelManager levels;

	void LayLevel (int level)
	{
		PlayerPrefs.SetInt ("CurrentLevel", level);
		GameObject manager = Obj ("_GameManager");
		levels = manager.AddComponent<LevelManager> ();
		levels.Levels = Ten (i => Obj ("Level" + i, false));
		objects = manager.AddComponent<LevelObjsEnable> ();
		objects.gangster_parking = Obj ("GangsterParking", false);
		objects.police_cars = new [] { Obj ("PoliceCar", false) };
		objects.over_parking = Obj ("OverParking", false);
		vehicles = manager.AddComponent<MyVehicleManager> ();
		vehicles.Vehicles = new [] { Obj ("Car", false), Obj ("Truck", false) };
		// The truck's controller starts disabled so the level-3 case can see the manager switch it
		// on.
		vehicles.Vehicles [1].AddComponent<CarController> ().enabled = false;
		vehicles.FreeCamTargets = new [] { Obj ("FreeTarget") };
		vehicles.reverse_targets = new [] { Obj ("ReverseTarget"), Obj ("ReverseTarget") };
		vehicles.inside_cams = new [] { Add<Camera> ("Inside"), Add<Camera> ("Inside") };
		vehicles.inside_cams [0].enabled = vehicles.inside_cams [1].enabled = false;
		vehicles.sf = Add<SmoothFollow> ("FollowCamera");
		vehicles.reversefollow = Add<SmoothFollow> ("ReverseCamera");
		vehicles.free_follow = Add<SmoothFollowOld> ("FreeCamera");
	}

	[Fact]
	public void LevelSixGetsItsObjectPoliceChaseVehicleCamerasAndStartPose ()
	{
		LayLevel (5);
		PositionByLevel pose = vehicles.Vehicles [0].AddComponent<PositionByLevel> ();
		pose.positions = Ten (i => Obj ("Start").transform);
		// Start pose for index 5: at x 5, z 3, turned 90 degrees about y, so the car faces +x.
		pose.positions [5].position = V (5, 0, 3);
		pose.positions [5].rotation = Quaternion.Euler (0, 90, 0);
		EngineHost.Run (0.04f);
		Assert.True (levels.Levels [5].activeSelf);
		Assert.False (levels.Levels [0].activeSelf);
		Assert.True (objects.police_cars [0].activeSelf);
		Assert.True (objects.over_parking.activeSelf);
		Assert.False (objects.gangster_parking.activeSelf);
		GameObject car = vehicles.Vehicles [0];
		Assert.True (car.activeSelf);
		Assert.True (vehicles.inside_cams [0].enabled);
		Assert.Same (vehicles.FreeCamTargets [0].transform, vehicles.free_follow.target);
		Assert.Same (vehicles.reverse_targets [0].transform, vehicles.reversefollow.target);
		// The follow camera stays 10 behind and 5 above the car, looking at it.
		Assert.Same (car.transform, vehicles.sf.target);
		Assert.Equal (5, car.transform.position.x, 3);
		Assert.Equal (1, car.transform.forward.x, 3);
		// Ten behind a car at x 5 facing +x is x -5; five above y 0 is y 5.
		Assert.Equal (-5, vehicles.sf.transform.position.x, 3);
		Assert.Equal (5, vehicles.sf.transform.position.y, 3);
		Assert.True (vehicles.sf.transform.forward.x > 0.8f);
	}

	[Fact]
	public void LevelNumberPicksParkingAndVehicle ()
	{
		LayLevel (3);
		EngineHost.Run (0.04f);
		Assert.True (objects.gangster_parking.activeSelf);
		Assert.False (objects.police_cars [0].activeSelf);
		Assert.True (vehicles.Vehicles [1].activeSelf);
		Assert.True (vehicles.Vehicles [1].GetComponent<CarController> ().enabled);
		Assert.True (vehicles.inside_cams [1].enabled);
		// Level index 3 sets the follow camera to 24 away and 9.6 up.
		Assert.Equal (24, vehicles.sf.distance);
		Assert.Equal (9.6f, vehicles.sf.height);

		// A fresh engine for the second layout; level index 2 shows its level object but neither
		// vehicle.
		EngineHost.Reset ();
		LayLevel (2);
		EngineHost.Run (0.04f);
		Assert.False (vehicles.Vehicles [0].activeSelf || vehicles.Vehicles [1].activeSelf);
		Assert.True (levels.Levels [2].activeSelf);
	}

	[Fact]
	public void ObjectivePausesUntilOk ()
	{
		// With CurrentLevel 1 the second text is shown, so the objective is picked by level index;
		// time stops until Ok.
		PlayerPrefs.SetInt ("CurrentLevel", 1);
		DialogueManager d = Add<DialogueManager> ();
		d.ObjectiveText = new [] { "first", "second" };
		d.obj_textBox = Add<Text> ();
		d.objective_screen = Obj ("Objective", false);
		EngineHost.Frame ();
		Assert.Equal ("second", d.obj_textBox.text);
		Assert.True (d.objective_screen.activeSelf);
		Assert.Equal (0, Time.timeScale);
		d.OkBtnClick ();
		Assert.False (d.objective_screen.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	Parking LayParking (string spotTag, out GameObject spot)
	{
		GameObject car = Obj ("Car");
		// The car sits 1 above the spot at the origin, and both have colliders, so the first frame
		// finds them touching.
		car.transform.position = V (0, 1, 0);
		car.AddComponent<Rigidbody> ();
		car.AddComponent<Collider> ();
		Parking p = car.AddComponent<Parking> ();
		p.vi = car.AddComponent<VehiclesInput> ();
		p.sf = Add<SmoothFollow> ("FollowCamera");
		p.map_script = Add<bl_MiniMap> ("MiniMap");
		p.gangster = Obj ("Gangster", false);
		Obj ("GangsterBody").transform.parent = p.gangster.transform;
		p.gang_members = Obj ("GangMembers", false);
		p.fadeObject = Obj ("Fade", false);
		p.player_controls = Obj ("PlayerControls", false);
		p.police_officers = Obj ("Police", false);
		p.gangs = Obj ("Gangs", false);
		p.vehicle_controls = Obj ("VehicleControls");
		p.reverse_cam = Obj ("ReverseCamera");
		p.resetBtn = Obj ("Reset");
		spot = Obj ("Spot");
		spot.tag = spotTag;
		spot.AddComponent<Collider> ();
		// The spot's minimap marker is its parent, which parking disables.
		spot.transform.parent = Add<bl_MiniMapItem> ("SpotMarker").transform;
		return p;
	}

	[Fact]
	public void StoppingSlowlyOnTheSpotStartsTheGunfight ()
	{
		Parking p = LayParking ("parking", out GameObject spot);
		// A speed of 3 is slow enough to park; 6 in the next test is not.
		p.GetComponent<Rigidbody> ().velocity = V (0, 0, 3);
		EngineHost.Frame ();
		Assert.True (p.vi.brake);
		Assert.True (p.GetComponent<Rigidbody> ().isKinematic);
		Assert.False (spot.activeSelf);
		Assert.False (spot.transform.parent.GetComponent<bl_MiniMapItem> ().enabled);
		Assert.True (p.gangster.activeSelf && p.gang_members.activeSelf && p.gangs.activeSelf && p.fadeObject.activeSelf);
		Assert.True (p.player_controls.activeSelf && p.police_officers.activeSelf);
		Assert.False (p.vehicle_controls.activeSelf || p.reverse_cam.activeSelf);
		// The follow camera moves to the gangster's first child, 3 away, and the minimap follows
		// the gangster.
		Assert.Same (p.gangster.transform.GetChild (0), p.sf.target);
		Assert.Equal (3, p.sf.distance);
		Assert.Same (p.gangster, p.map_script.Target);
	}

	[Fact]
	public void FastCarDoesNotParkAndOverParkingWins ()
	{
		GameController gc = Manager ();
		Parking p = LayParking ("parking", out GameObject spot);
		p.GetComponent<Rigidbody> ().velocity = V (0, 0, 6);
		EngineHost.Frame ();
		Assert.True (spot.activeSelf);
		Assert.False (p.gangster.activeSelf);

		// Retagged as over-parking, the still-fast car does not win; slowing to 1 wins on the next
		// frame and hides the spot.
		spot.tag = "overparking";
		EngineHost.Frame ();
		Assert.False (gc.levelComplete.activeSelf);
		p.GetComponent<Rigidbody> ().velocity = V (0, 0, 1);
		EngineHost.Frame ();
		Assert.True (gc.levelComplete.activeSelf);
		Assert.False (spot.activeSelf);
	}

	[Fact]
	public void ResetLiftsAndStraightensAndHidesTheButtonForASecond ()
	{
		Parking p = LayParking ("parking", out GameObject spot);
		// The spot is hidden so nothing parks and only the reset is measured.
		spot.SetActive (false);
		EngineHost.Frame ();
		p.transform.rotation = Quaternion.Euler (0, 0, 120);
		p.Reset ();
		// From (0, 1, 0) the car ends 1.5 higher at y 2.5 and 1.3 along z, with the 120 degree
		// roll undone.
		Assert.Equal (2.5f, p.transform.position.y, 3);
		Assert.Equal (1.3f, p.transform.position.z, 3);
		Assert.Equal (0, Quaternion.Angle (Quaternion.identity, p.transform.rotation), 1);
		Assert.False (p.resetBtn.activeSelf);
		// The reset button comes back between 0.9 and 1.1 s.
		EngineHost.Run (0.9f);
		Assert.False (p.resetBtn.activeSelf);
		EngineHost.Run (0.2f);
		Assert.True (p.resetBtn.activeSelf);
	}

	[Fact]
	public void WinShowsCompleteAndUnlocksTheNextLevelInBothSelects ()
	{
		GameController gc = Manager ();
		gc.GameOverMessage (2);
		Assert.True (gc.levelComplete.activeSelf);
		Assert.False (gc.levelFailed.activeSelf);
		// With no CurrentLevel stored, a win stores 2 under both unlock keys and shows the
		// game-over interstitial.
		Assert.Equal (2, PlayerPrefs.GetInt ("unlevels"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levels"));
		Assert.Equal (new [] { MoPubAds._interstitialOnGameOverId }, MoPubAds.shown);
	}

	[Fact]
	public void LossUnlocksNothingAndUnlocksStopAtTenNeverFalling ()
	{
		GameController gc = Manager ();
		// RemoveAds is stored, so the loss shows no interstitial.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		gc.GameOverMessage (1);
		Assert.True (gc.levelFailed.activeSelf);
		Assert.False (gc.levelComplete.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("unlevels"));
		Assert.Empty (MoPubAds.shown);

		// From level index 9 a win stores 10 and no more; a later win from index 0 leaves levels
		// at 10 rather than lowering it.
		PlayerPrefs.SetInt ("CurrentLevel", 9);
		gc.GameOverMessage (2);
		Assert.Equal (10, PlayerPrefs.GetInt ("unlevels"));
		PlayerPrefs.SetInt ("CurrentLevel", 0);
		gc.GameOverMessage (2);
		Assert.Equal (10, PlayerPrefs.GetInt ("levels"));
	}
}
