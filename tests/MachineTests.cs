/*
 * Checks the machine controls by setting scrollbars, sliders and held-button flags, then running
 * frames and reading transforms. The port crane turns its body, moves the trolley and stretches
 * the cord within limits, then carries a hooked container to land for a win. The long crane and
 * the loader are checked the same way, and a fire sprayed out wins the level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MachineTests : EngineTest
{
	PortCraneHandler LayPortCrane ()
	{
		PortCraneHandler crane = Add<PortCraneHandler> ("PortCrane");
		crane.FullBody = Obj ("Body").transform;
		crane.Slider = Obj ("Trolley").transform;
		// The trolley starts at local z 100, between its limits near 10 and 275.
		crane.Slider.localPosition = V (0, 0, 100);
		crane.cord = Obj ("Cord").transform;
		Obj ("Rope").transform.parent = crane.cord;
		// The hook block is the cord's second child, the one whose scale the tests read.
		Obj ("HookBlock").transform.parent = crane.cord;
		crane.Scroll_Fullbody = Add<Scrollbar> ();
		crane.Scroll_Scroller = Add<Scrollbar> ();
		crane.Scroll_Cord = Add<Scrollbar> ();
		// 0.5 is each scrollbar's neutral position.
		crane.Scroll_Fullbody.value = crane.Scroll_Scroller.value = crane.Scroll_Cord.value = 0.5f;
		crane.a_s = crane.gameObject.AddComponent<AudioSource> ();
		crane.crane_sound = new AudioClip ();
		return crane;
	}

	[Fact]
	public void ScrollbarsWorkTheCraneAndTheContainerIsCarriedToLand ()
	{
		PortCraneHandler crane = LayPortCrane ();
		crane.Scroll_Fullbody.value = 0;
		crane.Scroll_Scroller.value = 1;
		crane.Scroll_Cord.value = 1;
		EngineHost.Frame ();
		// One frame with the scrollbars at their ends turns the body 0.6 degrees, moves the
		// trolley 1.1 and stretches the cord to 1.6, while the hook block scales to 0.5.
		Assert.Equal (0.6f, Quaternion.Angle (Quaternion.identity, crane.FullBody.rotation), 2);
		Assert.Equal (101.1f, crane.Slider.localPosition.z, 3);
		Assert.Equal (1.6f, crane.cord.localScale.y, 3);
		Assert.Equal (0.5f, crane.cord.GetChild (1).localScale.y);
		// Neutral centres the body and trolley scrollbars but leaves the cord's at 1.
		crane.Neutral ();
		Assert.Equal (0.5f, crane.Scroll_Fullbody.value);
		Assert.Equal (0.5f, crane.Scroll_Scroller.value);
		Assert.Equal (1, crane.Scroll_Cord.value);
		crane.onButtonDown ();
		Assert.Contains (crane.crane_sound, crane.a_s.played);

		GameController gc = Manager ();
		GameObject hookParent = Obj ("HookParent");
		GameObject hook = Obj ("Hook");
		hook.tag = "hook";
		hook.AddComponent<Collider> ().isTrigger = true;
		hook.transform.parent = hookParent.transform;
		// The holder, second child of the hook's parent, is where the container gets hung.
		Obj ("Holder").transform.parent = hookParent.transform;
		GameObject container = Obj ("Container");
		container.AddComponent<Rigidbody> ();
		container.AddComponent<Collider> ();
		PickUpBox box = container.AddComponent<PickUpBox> ();
		EngineHost.Frame ();
		Assert.Same (hookParent.transform.GetChild (1), container.transform.parent);
		// Hung 30 below the holder and made kinematic.
		Assert.Equal (-30, container.transform.localPosition.y, 3);
		Assert.True (container.GetComponent<Rigidbody> ().isKinematic);

		GameObject land = Obj ("Land");
		land.tag = "land";
		land.AddComponent<Collider> ().isTrigger = true;
		// Land is placed on the container so the next frame finds them touching; the container
		// moves under it at local y 14.4 and the level is won about a second later.
		land.transform.position = container.transform.position;
		EngineHost.Frame ();
		Assert.Same (land.transform, container.transform.parent);
		Assert.Equal (14.4f, container.transform.localPosition.y, 3);
		EngineHost.Run (1.02f);
		Assert.True (gc.levelComplete.activeSelf);
	}

	[Fact]
	public void TrolleyAndCordStopAtTheirLimits ()
	{
		PortCraneHandler crane = LayPortCrane ();
		crane.Scroll_Scroller.value = 1;
		crane.Scroll_Cord.value = 1;
		// Five seconds at full outward stop the trolley near 275 and the cord between 2.2 and 2.8.
		EngineHost.Run (5);
		Assert.InRange (crane.Slider.localPosition.z, 274, 275.2f);
		Assert.InRange (crane.cord.localScale.y, 2.2f, 2.8f);
		crane.Scroll_Scroller.value = 0;
		crane.Scroll_Cord.value = 0;
		EngineHost.Run (6);
		Assert.InRange (crane.Slider.localPosition.z, 8.9f, 10);
		Assert.InRange (crane.cord.localScale.y, 0.8f, 1.3f);
		Assert.Equal (1, crane.cord.GetChild (1).localScale.y);
	}

	Longcraneworking LayLongCrane ()
	{
		Longcraneworking crane = Add<Longcraneworking> ("LongCrane");
		crane.CraneUperPart = Obj ("UpperPart");
		crane.CraneUperBar = Obj ("UpperBar");
		crane.craneextendedbaar = Obj ("Boom");
		crane.craneextendedbaar.transform.localPosition = V (0, 0, 5.5f);
		// The crane is given no reference to these sliders, so their names must match the ones it
		// looks up.
		Add<Slider> ("CraneUpperRoate").value = 1;
		Add<Slider> ("CraneDipper").value = 1;
		Add<Slider> ("CraneBoom").value = 1;
		return crane;
	}

	[Fact]
	public void HeldButtonsLetTheSlidersTurnRaiseAndSlideTheCrane ()
	{
		Longcraneworking crane = LayLongCrane ();
		CraneWrokingToolInput buttons = Add<CraneWrokingToolInput> ("CraneButtons");
		// With no button held, the sliders move nothing.
		EngineHost.Run (0.5f);
		Assert.Equal (5.5f, crane.craneextendedbaar.transform.localPosition.z);
		buttons.RotateCrane (true);
		buttons.RotateUp (true);
		buttons.CraneExtend (true);
		EngineHost.Run (0.5f);
		// Half a second held turns the upper part 5 degrees, or 10 a second, and slides the boom
		// from 5.5 to 6 while turning it to 355 about y.
		Assert.Equal (5, Quaternion.Angle (Quaternion.identity, crane.CraneUperPart.transform.rotation), 1);
		Assert.True (crane.CraneUperBar.transform.localRotation.x < -0.04f);
		Assert.Equal (6, crane.craneextendedbaar.transform.localPosition.z, 2);
		Assert.Equal (Quaternion.Euler (0, 355, 0).y, crane.craneextendedbaar.transform.localRotation.y, 4);
		// Letting go of the turn button stops the turn at 5 degrees.
		buttons.RotateCrane (false);
		EngineHost.Run (0.5f);
		Assert.Equal (5, Quaternion.Angle (Quaternion.identity, crane.CraneUperPart.transform.rotation), 1);
	}

	[Fact]
	public void BarAndBoomStopAtTheirLimitsBothWays ()
	{
		Longcraneworking crane = LayLongCrane ();
		// The held-button flags are static and set here directly; the base constructor clears them
		// before the next test.
		CraneWrokingToolInput.rotateupflag = CraneWrokingToolInput.craneextendflag = true;
		EngineHost.Run (4);
		Assert.InRange (crane.CraneUperBar.transform.localRotation.x, -0.28f, -0.275f);
		Assert.InRange (crane.craneextendedbaar.transform.localPosition.z, 6.57f, 6.6f);
		GameObject.Find ("CraneDipper").GetComponent<Slider> ().value = 0;
		GameObject.Find ("CraneBoom").GetComponent<Slider> ().value = 0;
		EngineHost.Run (4);
		// Sliders at 0 run the other way: the bar back near level and the boom near 5.
		Assert.InRange (crane.CraneUperBar.transform.localRotation.x, -0.0096f, 0);
		Assert.InRange (crane.craneextendedbaar.transform.localPosition.z, 4.96f, 4.99f);
	}

	[Fact]
	public void LoaderScrollbarsDriveArmAndHolderUntilNeutral ()
	{
		LoaderController loader = Add<LoaderController> ("Loader");
		loader.Arm = Obj ("Arm").transform;
		loader.Holder = Obj ("Holder").transform;
		loader.ArmScroller = Add<Scrollbar> ();
		loader.HolderScroller = Add<Scrollbar> ();
		loader.ArmScroller.value = 1;
		loader.HolderScroller.value = 0;
		EngineHost.Run (1);
		// One second at full turns the arm 5 degrees upward, and the holder at 0 tips downward.
		Assert.Equal (5, Quaternion.Angle (Quaternion.identity, loader.Arm.localRotation), 1);
		Assert.True (loader.Arm.forward.y > 0);
		Assert.True (loader.Holder.forward.y < 0);
		loader.Neutral ();
		Quaternion arm = loader.Arm.localRotation;
		EngineHost.Run (1);
		// After Neutral the arm holds still and the holder's scrollbar is centred.
		Assert.Equal (arm.x, loader.Arm.localRotation.x, 4);
		Assert.Equal (0.5f, loader.HolderScroller.value);
	}

	[Fact]
	public void SprayingTheFireOutEndsTheLevelAndHidesTheWater ()
	{
		// For this level the manager is an object named UiCamera with the tag Uicamera.
		GameController gc = Manager ("UiCamera");
		gc.tag = "Uicamera";
		ParticleSettings fire = Add<ParticleSettings> ("Fire");
		fire.Pe = new [] { Add<ParticleEmitter> (), Add<ParticleEmitter> () };
		// With sizes of 0.01, one call brings the first emitter's maximum to 0.001 without a win;
		// the second call puts the fire out and wins.
		fire.Pe [0].maxSize = fire.Pe [1].maxSize = fire.Pe [1].minSize = 0.01f;
		fire.water = Obj ("Water");
		fire.waterBtn = Obj ("WaterButton");
		fire.DecreaseParticles ();
		EngineHost.Frame ();
		Assert.Equal (0.001f, fire.Pe [0].maxSize, 4);
		Assert.False (gc.levelComplete.activeSelf);
		fire.DecreaseParticles ();
		EngineHost.Frame ();
		Assert.True (gc.levelComplete.activeSelf);
		Assert.False (fire.water.activeSelf || fire.waterBtn.activeSelf);
	}
}
