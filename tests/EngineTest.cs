using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: the tests run one at a time, each on a fresh engine.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class EngineTest
{
	protected EngineTest ()
	{
		EngineHost.Reset ();
		MoPubAds.shown.Clear ();
		GameController.FromReturn = false;
		CraneWrokingToolInput.rotatecraneflag = CraneWrokingToolInput.rotateupflag = CraneWrokingToolInput.craneextendflag = false;
	}

	protected static Vector3 V (float x, float y, float z)
	{
		return new Vector3 (x, y, z);
	}

	protected static GameObject Obj (string name = "obj", bool active = true)
	{
		GameObject g = new GameObject (name);
		g.SetActive (active);
		return g;
	}

	protected static T Add<T> (string name = "obj") where T : Component, new ()
	{
		return Obj (name).AddComponent<T> ();
	}

	protected static T[] Ten<T> (Func<int, T> make)
	{
		return Enumerable.Range (0, 10).Select (make).ToArray ();
	}

	// The level's game manager, found by name as the game's scripts find it.
	protected static GameController Manager (string name = "_GameManager")
	{
		GameController gc = Add<GameController> (name);
		gc.levelComplete = Obj ("LevelComplete", false);
		gc.levelFailed = Obj ("LevelFailed", false);
		return gc;
	}
}
