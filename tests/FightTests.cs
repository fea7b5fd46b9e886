/*
 * Drives the combat scripts on people built with a collider, an animator and an audio source,
 * running the engine for simulated seconds. It checks that gangster and police AIs walk, shoot
 * only within range and retarget. It checks that health runs death exactly once. It also checks
 * that a player death, two bullet hits or an all-dead check after 5 s end the level through the
 * manager's failed or complete screen.
 */
using UnityEngine;
using Xunit;

public class FightTests : EngineTest
{
	static GameObject Person (string name, string tag, Vector3 at)
	{
		GameObject g = Obj (name);
		g.tag = tag;
		g.transform.position = at;
		g.AddComponent<CapsuleCollider> ().radius = 1;
		g.AddComponent<Animator> ();
		g.AddComponent<AudioSource> ();
		return g;
	}

	static PlayerHealth Health (GameObject g)
	{
		PlayerHealth h = g.AddComponent<PlayerHealth> ();
		h.a_s = g.GetComponent<AudioSource> ();
		h.death_sound = new AudioClip ();
		return h;
	}

	static GangsterAi Gangster (GameObject g, Transform target, Transform shootTarget)
	{
		g.AddComponent<NavMeshAgent> ();
		GangsterAi ai = g.AddComponent<GangsterAi> ();
		ai.target = target;
		ai.shoot_target = shootTarget;
		ai.a_s = g.GetComponent<AudioSource> ();
		return ai;
	}

	static PoliceAi Police (GameObject g, Transform target)
	{
		PoliceAi ai = g.AddComponent<PoliceAi> ();
		ai.target = target;
		ai.a_s = g.GetComponent<AudioSource> ();
		return ai;
	}

	[Fact]
	public void GangsterWalksAndBothSidesShootEachOther ()
	{
		GameObject gangster = Person ("Gangster", "gangster", V (0, 0, 0));
		GameObject police = Person ("Police", "police", V (0, 0, 10));
		PlayerHealth gangsterHealth = Health (gangster), policeHealth = Health (police);
		GameObject target = Obj ("Target");
		target.transform.position = V (5, 0, 0);
		Gangster (gangster, target.transform, police.transform);
		Police (police, gangster.transform);
		// After three simulated seconds each side has lost one to a few points of its 10, and the
		// gangster, walking from x 0 toward the target at x 5, is partway there or arrived.
		EngineHost.Run (3);
		Assert.InRange (policeHealth.health_status, 7, 9);
		Assert.InRange (gangsterHealth.health_status, 6, 9);
		Assert.InRange (gangster.transform.position.x, 1.5f, 5);

		AudioManager audio = Add<AudioManager> ();
		audio.source = police.GetComponent<AudioSource> ();
		audio.PersonHit = new AudioClip ();
		audio.personHitSound ();
		Assert.Contains (audio.PersonHit, audio.source.played);
	}

	[Fact]
	public void ShotsReachOnlyWithinRangeAndPoliceRetargetsToANearGangster ()
	{
		GameObject gangster = Person ("Gangster", "gangster", V (0, 0, 0));
		GameObject police = Person ("Police", "police", V (0, 0, 20));
		PlayerHealth policeHealth = Health (police), gangsterHealth = Health (gangster);
		// The gangster's walk target is itself, so it stands 20 from the police; full health on
		// both sides after 3 s shows that distance is out of range.
		Gangster (gangster, gangster.transform, police.transform);
		GameObject far = Obj ("Far");
		far.transform.position = V (0, 0, 40);
		PoliceAi ai = Police (police, gangster.transform);
		EngineHost.Run (3);
		Assert.Equal (10, policeHealth.health_status);
		Assert.Equal (10, gangsterHealth.health_status);

		// The new target is untagged and 40 away; a gangster-tagged person 0.5 from the police
		// must become its target within 2 s.
		ai.target = far.transform;
		GameObject near = Person ("Near", "gangster", V (0, 0, 20.5f));
		EngineHost.Run (2);
		Assert.Same (near.transform, ai.target);
	}

	[Fact]
	public void DeathRunsOnceRemovesTheAiAndTagAndDestroysTheNamedObject ()
	{
		GameObject gangster = Person ("Gangster", "gangster", V (0, 0, 0));
		PlayerHealth h = Health (gangster);
		h.str = "GangsterGun";
		GameObject gun = Obj ("GangsterGun");
		Gangster (gangster, gangster.transform, gangster.transform);
		EngineHost.Frame ();
		// Ten hits take the starting health of 10 to zero.
		for (int i = 0; i < 10; i++)
			h.hitted ();
		EngineHost.Frame ();
		Assert.True (h.isDead);
		Assert.True (gangster.GetComponent<Animator> ().GetBool ("IsDie"));
		// Unity objects convert to false once destroyed, so these asserts check that the AI, the
		// agent and the object named by str are gone.
		Assert.False (gangster.GetComponent<GangsterAi> ());
		Assert.False (gangster.GetComponent<NavMeshAgent> ());
		Assert.Equal ("Untagged", gangster.tag);
		Assert.False (gun);
		// A hit after death must not replay it: 0.3 s later the die flag is cleared and the death
		// sound has played only once.
		h.hitted ();
		EngineHost.Run (0.3f);
		Assert.False (gangster.GetComponent<Animator> ().GetBool ("IsDie"));
		Assert.Single (h.a_s.played);
	}

	[Fact]
	public void PlayerShotToZeroByPoliceLosesTheLevel ()
	{
		GameController gc = Manager ();
		GameObject player = Person ("Player", "gangster", V (0, 0, 0));
		UserPlayerHealth health = player.AddComponent<UserPlayerHealth> ();
		// With two points of health the level is not yet failed after the first frame, but it is
		// by 1.1 s.
		health.health_status = 2;
		Police (Person ("Police", "police", V (0, 0, 5)), player.transform);
		EngineHost.Frame ();
		Assert.False (gc.levelFailed.activeSelf);
		EngineHost.Run (1.1f);
		Assert.True (gc.levelFailed.activeSelf);
		Assert.False (gc.levelComplete.activeSelf);
	}

	[Fact]
	public void TwoBulletHitsTurnTheGangsterIntoARagdollAndWin ()
	{
		GameController gc = Manager ();
		GangsterDie die = Add<GangsterDie> ("Gangster");
		die.gameObject.AddComponent<CapsuleCollider> ();
		die.ragdoll = Obj ("Ragdoll", false);
		die.body = Obj ("Body");
		die.gun = Obj ("Gun");
		GameObject bullet = Obj ("Bullet");
		bullet.tag = "bullet";
		bullet.AddComponent<Collider> ();
		// Each pass moves the bullet out to z 5 and back onto the gangster at the origin, so its
		// collider is entered anew; one entry alone must not make the ragdoll.
		for (int hit = 0; hit < 2; hit++) {
			bullet.transform.position = V (0, 0, 5);
			EngineHost.Frame ();
			Assert.False (die.ragdoll.activeSelf);
			bullet.transform.position = V (0, 0, 0);
			EngineHost.Frame ();
		}
		Assert.True (die.ragdoll.activeSelf);
		Assert.False (die.body.activeSelf || die.gun.activeSelf);
		// The win shows between 1.9 and 2.1 s after the second hit.
		EngineHost.Run (1.9f);
		Assert.False (gc.levelComplete.activeSelf);
		EngineHost.Run (0.2f);
		Assert.True (gc.levelComplete.activeSelf);
	}

	// After 5 s, when every listed health is dead: levels 1 and 4 win, levels above 1 show the stand.
	GameObject AllDeadAt (int level, bool oneAlive)
	{
		// Reset here because one test calls this five times and the constructor resets the engine
		// only once per test.
		EngineHost.Reset ();
		PlayerPrefs.SetInt ("CurrentLevel", level);
		GameController gc = Manager ();
		GameOverDeath check = Add<GameOverDeath> ();
		check.player_stand = Obj ("PlayerStand", false);
		check.health = new [] { Add<PlayerHealth> (), Add<PlayerHealth> () };
		check.health [0].isDead = true;
		check.health [1].isDead = !oneAlive;
		EngineHost.Run (4.9f);
		Assert.False (gc.levelComplete.activeSelf || check.player_stand.activeSelf);
		EngineHost.Run (0.2f);
		// Null when neither shows, as at level 0 or while one listed health is still alive.
		return gc.levelComplete.activeSelf ? gc.levelComplete : check.player_stand.activeSelf ? check.player_stand : null;
	}

	[Fact]
	public void AllDeadWinsOnLevelsOneAndFourAndShowsTheStandAboveOne ()
	{
		Assert.Equal ("LevelComplete", AllDeadAt (1, false).name);
		Assert.Equal ("LevelComplete", AllDeadAt (4, false).name);
		Assert.Equal ("PlayerStand", AllDeadAt (2, false).name);
		Assert.Null (AllDeadAt (0, false));
		Assert.Null (AllDeadAt (1, true));
	}
}
