/*
 * Runs the scene's ambient behaviours for simulated time and checks where they end up. These are
 * the blinking lights, the timed reverse light, the ocean texture scroll, the object shake, the
 * radar aim, the traffic agent with its tyres, the path gizmos and the aspect fitting. Each test
 * builds its objects with Add and Obj, then advances the clock with EngineHost.Run or Frame before
 * asserting.
 */
using UnityEngine;
using Xunit;

public class SceneTests : EngineTest
{
	[Fact]
	public void DipperAndPoliceLightsBlinkAndReverseLightsStayOffForSixSeconds ()
	{
		Lights dipper = Add<Lights> ();
		dipper.light = Obj ("Dipper");
		dipper.DipperDelay = 0.5f;
		LightManager police = Add<LightManager> ();
		police.red_light = Obj ("Red", false);
		police.blue_light = Obj ("Blue", false);
		Camera cam = Add<Camera> ("Camera");
		LightEnabled reverse = cam.gameObject.AddComponent<LightEnabled> ();
		reverse.reverseLight = new [] { Add<Light> () };
		// After 0.1 s the dipper and red lights are on, blue is off, and the reverse light has
		// been switched off.
		EngineHost.Run (0.1f);
		Assert.True (dipper.light.activeSelf);
		Assert.True (police.red_light.activeSelf);
		Assert.False (police.blue_light.activeSelf);
		Assert.False (reverse.reverseLight [0].enabled);
		bool blueAlone = false;
		// The 40 frames must include at least one frame where blue is lit alone, which shows that
		// the police lights alternate. The dipper has gone dark by the end and comes back after
		// another 0.5 s, its DipperDelay.
		for (int i = 0; i < 40; i++) {
			EngineHost.Frame ();
			blueAlone |= police.blue_light.activeSelf && !police.red_light.activeSelf;
		}
		Assert.True (blueAlone);
		Assert.False (dipper.light.activeSelf);
		EngineHost.Run (0.5f);
		Assert.True (dipper.light.activeSelf);

		// Early on, a reverse light that is turned on is switched off again by the next frame.
		// After five more seconds it is left on.
		reverse.reverseLight [0].enabled = true;
		EngineHost.Frame ();
		Assert.False (reverse.reverseLight [0].enabled);
		EngineHost.Run (5);
		reverse.reverseLight [0].enabled = true;
		EngineHost.Frame ();
		Assert.True (reverse.reverseLight [0].enabled);
	}

	[Fact]
	public void OceanShakePlaneTrafficAndPathsMove ()
	{
		OceanMovement ocean = Add<OceanMovement> ("Ocean");
		ocean.UserSpeed = 2;
		ocean.gameObject.AddComponent<Renderer> ();
		ObjectShake shake = Add<ObjectShake> ("Crate");
		shake.transform.localPosition = V (5, 1, 0);
		PlaneAimation aim = Add<PlaneAimation> ("Radar");
		aim.AirPlane = Obj ("Plane");
		aim.AirPlane.transform.position = V (10, 0, 0);
		SetDestination traffic = Add<SetDestination> ("Traffic");
		traffic.gameObject.AddComponent<NavMeshAgent> ();
		traffic.target = Obj ("TrafficTarget").transform;
		traffic.target.position = V (0, 0, 10);
		traffic.tyres = Ten (i => Obj ("Tyre").transform);
		PathShow path = Add<PathShow> ("Path");
		for (int i = 0; i < 3; i++) {
			Transform point = Obj ("Point").transform;
			point.position = V (i, 0, 0);
			point.parent = path.transform;
		}
		EngineHost.Run (1);
		// The texture offset is time × UserSpeed, so it is 2 × time here.
		Assert.Equal (Time.time * 2, ocean.GetComponent<Renderer> ().material.mainTextureOffset.x, 4);
		// The shake overwrites the starting x of 5 with sin(time × 0.09).
		Assert.Equal (Mathf.Sin (Time.time * 0.09f), shake.transform.localPosition.x, 5);
		// A forward x near 1 means the radar faces the plane at (10, 0, 0).
		Assert.Equal (1, aim.transform.forward.x, 3);
		Assert.InRange (traffic.transform.position.z, 3.3f, 3.5f);
		Assert.InRange (Quaternion.Angle (Quaternion.identity, traffic.tyres [3].localRotation), 60, 63);
		// Three child points give two gizmo lines, and the second runs from point 1 to point 2.
		Assert.Equal (2, Gizmos.lines.Count);
		Assert.Equal (V (1, 0, 0).x, Gizmos.lines [1].from.x);
		Assert.Equal (V (2, 0, 0).x, Gizmos.lines [1].to.x);
	}

	[Fact]
	public void WidthAndXFollowTheScreenAspect ()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		Add<Camera> ("Camera").tag = "MainCamera";
		MultiresolutionObject fit = Add<MultiresolutionObject> ("Panel");
		fit.gameObject.AddComponent<SpriteRenderer> ();
		fit.transform.localPosition = V (2, 3, 0);
		EngineHost.Frame ();
		// At 1920 × 1080 the factor is 1.0667, applied to both scale and x: an x of 2 becomes
		// 2.1333, and y stays 3. MultiScaleX applies the same factor to any object, so an x of 3
		// becomes 3.2.
		Assert.Equal (1.0667f, fit.transform.localScale.x, 3);
		Assert.Equal (2.1333f, fit.transform.localPosition.x, 3);
		Assert.Equal (3, fit.transform.localPosition.y);
		Assert.Equal (ScreenOrientation.LandscapeLeft, Screen.orientation);
		GameObject other = Obj ();
		other.transform.localPosition = V (3, 0, 0);
		MultiresolutionObject.MultiScaleX (other);
		Assert.Equal (3.2f, other.transform.localPosition.x, 3);
	}
}
