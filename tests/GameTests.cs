using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time, each from an empty scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	GameObject hero, background, game;

	public GameTests () {
		// Without this, objects from the previous test would stay in Engine.scene, and the tag
		// lookup below could return one of them.
		Engine.Reset ();
		(hero, background) = Program.Build ();
		game = GameObject.FindGameObjectWithTag ("Game");
	}

	/// <summary>
	/// Input.heldBefore is copied at the end of each frame, so a button held through several frames
	/// reads as pressed only in the first. Tests therefore run an empty frame between two presses.
	/// Axes are not cleared here, so an axis set by a test stays for every later frame.
	/// </summary>
	void Frames (int count, params string[] held) {
		Input.held = new HashSet<string> (held);
		for (int i = 0; i < count; i++) {
			Engine.Frame ();
		}
	}

	static float X (GameObject g) {
		return g.transform.position.x;
	}

	// A level 1 monster of the first template, live at x.
	GameObject Spawn (float x) {
		// Instantiate adds the clone to the scene and leaves the template outside it. The level
		// and position are set on the clone before the next frame, so that frame's Start and
		// triggers see them.
		GameObject monster = Object.Instantiate (game.GetComponent<Spawning> ().monster1prefab);
		monster.GetComponent<Stats> ().level = 1;
		monster.transform.position = new Vector3 (x, 0, 0);
		return monster;
	}

	[Fact]
	public void WalkingMovesAndTurnsTheHeroOutsideTheDeadZone () {
		// A held key is expected to move the hero 0.1 per frame: from -6 to -5.9 on D, then two
		// frames of A to -6.1. An axis of -0.2 is expected to move nothing and to set speed 0.
		Animator anim = hero.GetComponent<Animator> ();
		Frames (1, "D");
		Assert.Equal (-5.9f, X (hero), 3);
		Assert.Equal (1, anim.floats["speed"]);
		Frames (2, "A");
		Assert.Equal (-6.1f, X (hero), 3);
		Assert.Equal (-1, hero.transform.localScale.x);
		Input.axes["Horizontal"] = -0.2f;
		Frames (1);
		Assert.Equal (-6.1f, X (hero), 3);
		Assert.Equal (0, anim.floats["speed"]);
	}

	[Fact]
	public void CameraFollowsTheHeroWithinItsBoundsAndTheBackgroundByItsMultiplier () {
		// -2 and 22 are the bounds minX -10 and maxX 30 moved in by 8, which is orthographicSize 5
		// times aspect 1.6. Between the first and second checks the camera moves 7 and the
		// background 3.5, half of it, matching multiplier 0.5.
		GameObject cam = hero.GetComponent<FollowCam> ().cam.gameObject;
		Frames (1);
		Assert.Equal (-2, X (cam), 3);
		Assert.Equal (-9, X (background), 3);
		hero.transform.position = new Vector3 (5, 0, 0);
		Frames (1);
		Assert.Equal (5, X (cam), 3);
		Assert.Equal (-5.5f, X (background), 3);
		hero.transform.position = new Vector3 (25, 0, 0);
		Frames (1);
		Assert.Equal (22, X (cam), 3);
	}

	[Fact]
	public void AttackDamagesAMonsterInTheAimTurnsItOnTheHeroAndKillsItForExperience () {
		// The hero's aim child sits at -5.5. It is 0.7 from the monster, less than the half-sum 1
		// of the widths, so they touch. The hero's own collider at -6 is 1.2 away, so it does not.
		// The first frame runs Start and records the touch before the press.
		GameObject monster = Spawn (-4.8f);
		Frames (1);
		Frames (1, "ability1");
		Assert.Equal (5, monster.GetComponent<Stats> ().damage, 3);
		float x = X (monster);
		for (int i = 0; i < 4; i++) {
			Assert.Equal (x, X (monster));
			Frames (3);
			Frames (1, "ability1");
		}
		Assert.True (monster == null);
		Assert.Equal (1, hero.GetComponent<HeroData> ().xp);
	}

	[Fact]
	public void PlantingMakesACarrotAtTheTruncatedAimOncePerCooldown () {
		Frames (1, "A", "ability2");
		Assert.Equal (-6, X (GameObject.FindGameObjectWithTag ("Plant")));
		// This empty frame makes the next ability2 a new press. Only one carrot is still expected
		// after it.
		Frames (1);
		Frames (1, "ability2");
		Assert.Single (Engine.scene, g => g.tag == "Plant");
	}

	[Fact]
	public void AttackingARipeCarrotHealsAndGivesExperienceAndAnUnripeOneIsLeft () {
		Stats stats = hero.GetComponent<Stats> ();
		stats.damage = 20;
		Frames (1, "ability2");
		GameObject carrot = GameObject.FindGameObjectWithTag ("Plant");
		Frames (1);
		Frames (1, "ability1");
		// Going by the growth test, 110 frames are more than the 102 a carrot needs to reach stage
		// 4.
		Frames (110);
		Assert.Equal (4, carrot.GetComponent<PlantScript> ().stage);
		Assert.Equal (20, stats.damage);
		Frames (1, "ability1");
		Frames (1);
		Assert.True (carrot == null);
		Assert.Equal (15, stats.damage);
		Assert.Equal (2, stats.level);
		Assert.Equal (1, hero.GetComponent<HeroData> ().xp);
	}

	[Fact]
	public void AMonsterSpawnsWhereTheGameIsAfterTheFirstCountdown () {
		int frames = 0;
		while (GameObject.FindGameObjectWithTag ("Enemy") == null && frames < 40) {
			Frames (1);
			frames++;
		}
		// At 0.1 s a frame, this is 2 to 3.1 seconds.
		Assert.InRange (frames, 20, 31);
		GameObject monster = GameObject.FindGameObjectWithTag ("Enemy");
		Assert.Equal (20, X (monster));
		Assert.True (monster.GetComponent<Stats> ().level >= 1);
	}

	[Fact]
	public void AMonsterThatReachesTheHouseEndsTheGame () {
		for (int i = 0; i < 1000 && Application.loadedLevelName == null; i++) {
			Frames (1);
		}
		Assert.Equal ("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void StatsDivideDamageByArmorAndADeathPaysExperienceOrEndsTheGame () {
		GameObject monster = Spawn (10);
		Stats stats = monster.GetComponent<Stats> ();
		stats.level = 2;
		Frames (1);
		stats.recieveDamageFrom (7, hero);
		Assert.Equal (5, stats.damage, 3);
		Frames (1);
		Assert.True (monster != null);
		stats.recieveDamageFrom (30, hero);
		Frames (1);
		Assert.True (monster == null);
		Assert.Equal (2, hero.GetComponent<HeroData> ().xp);
		Assert.Null (Application.loadedLevelName);

		Stats heroStats = hero.GetComponent<Stats> ();
		heroStats.damage = 3;
		// The heal of 5 on a damage of 3 is expected to stop at 0, not -2.
		heroStats.heal (5);
		Assert.Equal (0, heroStats.damage);
		heroStats.recieveDamageFrom (40, game);
		Frames (1);
		Assert.Equal ("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void ExperiencePastTwiceTheLevelLevelsUpOncePerCall () {
		HeroData data = hero.GetComponent<HeroData> ();
		// This frame runs the hero's Start before getXp is called directly.
		Frames (1);
		data.getXp (2);
		Assert.Equal (1, data.stats.level);
		data.getXp (5);
		Assert.Equal (2, data.stats.level);
		Assert.Equal (5, data.xp);
		Frames (1);
		data.getXp (0);
		Assert.Equal (3, data.stats.level);
		Assert.Equal (1, data.xp);
	}

	class Combo : Ability {
		public int casts;

		/// <summary>
		/// Ability is not added to any object, so its update is called by hand in Step.
		/// </summary>
		public Combo (bool needsCombo) : base (null) {
			button = "fire";
			cooldown = 1;
			needsComboButton = needsCombo;
		}
		public override void casteffect (GameObject gameObject) {
			casts++;
		}
	}

	[Fact]
	public void AbilityCastsOnAPressAfterItsCooldownWithTheComboButtonAsItNeeds () {
		Combo single = new Combo (false), combo = new Combo (true);
		void Step (params string[] held) {
			Input.held = new HashSet<string> (held);
			single.update (null);
			combo.update (null);
			// Here the frame only carries held into heldBefore. That is what lets GetButtonDown
			// see the next press as new.
			Engine.Frame ();
		}
		Step ("fire", "comboButton");
		Assert.Equal ((0, 1), (single.casts, combo.casts));
		Step ();
		Step ("fire");
		Assert.Equal ((1, 1), (single.casts, combo.casts));
		Step ();
		Step ("fire");
		Assert.Equal (1, single.casts);
		for (int i = 0; i < 10; i++) {
			Step ();
		}
		Step ("fire");
		Assert.Equal (2, single.casts);
	}

	[Fact]
	public void ACarrotGrowsFromStage1To4OverItsGrowtimeAndNoFurther () {
		GameObject carrot = Object.Instantiate (game.GetComponent<GameReference> ().KarrotPrefab);
		PlantScript plant = carrot.GetComponent<PlantScript> ();
		// Stage 4 is expected after 102 frames, and the three triggers match the steps from stage
		// 1 to 4.
		Frames (101);
		Assert.Equal (3, plant.stage);
		Frames (1);
		Assert.Equal (4, plant.stage);
		Frames (100);
		Assert.Equal (4, plant.stage);
		Assert.Equal (3, carrot.GetComponent<Animator> ().triggers.Count);
	}

	[Fact]
	public void TheAimKeepsWhatTouchesItAndDropsWhatIsDestroyed () {
		ArrayList aim = hero.GetComponentInChildren<AimCollisions> ().collidedObjects;
		GameObject monster = Spawn (-4.8f);
		Frames (1);
		Assert.Contains (monster, aim.ToArray ());
		monster.transform.position = new Vector3 (10, 0, 0);
		Frames (1);
		Assert.Empty (aim);
		monster.transform.position = new Vector3 (-4.8f, 0, 0);
		Frames (1);
		Object.Destroy (monster);
		// Trigger sends no OnTriggerExit2D for a destroyed object, yet the list is expected to
		// empty.
		Frames (2);
		Assert.Empty (aim);
	}

	[Fact]
	public void SpawnedLevelsScaleTheBaseLevelWhichClimbsBySpawn () {
		Spawning spawning = game.GetComponent<Spawning> ();
		spawning.currentLevelValue = 10;
		spawning.spawn ();
		Assert.InRange (GameObject.FindGameObjectWithTag ("Enemy").GetComponent<Stats> ().level, 10, 12);
		// From a base of 10, one spawn is expected to give a level from 10 to 12 and to raise the
		// base by 0.3.
		Assert.Equal (10.3f, spawning.currentLevelValue, 3);
	}
}
