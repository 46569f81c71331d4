// Plays the Unity engine's host: builds the scene from the game's scripts, runs a frame of 0.1 s for each
// line of standard input, with the keys, buttons and axes (Horizontal=-0.5) held in it, and prints what the
// screen would show, until the input ends or a scene is loaded.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	static void Main () {
		(GameObject hero, GameObject background) = Build ();
		string line;
		for (int frame = 1; (line = Console.ReadLine ()) != null; frame++) {
			Input.held.Clear ();
			Input.axes.Clear ();
			foreach (string name in line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
				string[] axis = name.Split ('=');
				if (axis.Length == 2) {
					Input.axes[axis[0]] = float.Parse (axis[1], CultureInfo.InvariantCulture);
				} else {
					Input.held.Add (name);
				}
			}
			Engine.Frame ();
			Console.WriteLine (Screen (frame, hero, background));
			if (Application.loadedLevelName != null) {
				Console.WriteLine ("loaded scene " + Application.loadedLevelName);
				return;
			}
		}
	}

	/// <summary>
	/// Makes the game's scene live, with the monster and carrot templates outside it, and returns its hero
	/// and background.
	/// </summary>
	public static (GameObject, GameObject) Build () {
		Time.deltaTime = 0.1f;
		GameObject camera = Place ("camera", "Untagged", 0);
		Camera cam = camera.AddComponent<Camera> ();
		cam.orthographicSize = 5;
		cam.aspect = 1.6f;
		GameObject background = Place ("background", "Untagged", 0);
		ParalaxScrolling paralax = background.AddComponent<ParalaxScrolling> ();
		paralax.cam = cam;
		paralax.multiplier = 0.5f;
		GameObject house = Place ("house", "Untagged", -9);
		house.AddComponent<Collider2D> ();

		GameObject carrot = Place ("carrot", "Plant", 0);
		carrot.AddComponent<Animator> ();
		carrot.AddComponent<PlantScript> ();
		carrot.AddComponent<Collider2D> ();
		GameObject game = Place ("game", "Game", 20);
		GameReference gameRef = game.AddComponent<GameReference> ();
		gameRef.house = house;
		gameRef.KarrotPrefab = carrot;
		Spawning spawning = game.AddComponent<Spawning> ();
		spawning.monster1prefab = Fighter ("monster1", "Enemy", 0);
		spawning.monster1prefab.AddComponent<MonsterKI> ();
		spawning.monster2prefab = Fighter ("monster2", "Enemy", 0);
		spawning.monster2prefab.AddComponent<MonsterKI> ();
		spawning.monster2prefab.GetComponent<Stats> ().base_health = 30;
		spawning.monster2prefab.GetComponent<Stats> ().base_speed = 0.5f;

		GameObject hero = Fighter ("hero", "Player", -6);
		hero.GetComponent<Stats> ().level = 1;
		hero.AddComponent<PlayerController> ();
		hero.AddComponent<Abilitymanager> ();
		hero.AddComponent<HeroData> ();
		FollowCam follow = hero.AddComponent<FollowCam> ();
		follow.cam = cam;
		follow.minX = -10;
		follow.maxX = 30;
		Engine.Add (camera, house, game, hero, background);
		return (hero, background);
	}

	static GameObject Place (string name, string tag, float x) {
		GameObject g = new GameObject (name) { tag = tag };
		g.transform.position = new Vector3 (x, 0, 0);
		return g;
	}

	// Stats, animation, walking, a collider and an aim 0.5 in front, as the hero and the monsters have them.
	static GameObject Fighter (string name, string tag, float x) {
		GameObject fighter = Place (name, tag, x);
		fighter.AddComponent<Stats> ();
		fighter.AddComponent<Animator> ();
		fighter.AddComponent<AnimationManager> ();
		fighter.AddComponent<Mover> ();
		fighter.AddComponent<Collider2D> ();
		GameObject aim = Place ("aim", "Untagged", 0.5f);
		aim.AddComponent<Collider2D> ();
		aim.AddComponent<AimCollisions> ();
		aim.transform.SetParent (fighter.transform);
		return fighter;
	}

	static string Screen (int frame, GameObject hero, GameObject background) {
		Stats stats = hero.GetComponent<Stats> ();
		string screen = "frame " + frame + ": hero x " + Number (hero.transform.position.x) + " health " + Health (stats) + " level " + stats.level
			+ " xp " + hero.GetComponent<HeroData> ().xp + " | camera x " + Number (hero.GetComponent<FollowCam> ().cam.transform.position.x)
			+ " | background x " + Number (background.transform.position.x);
		foreach (GameObject g in Engine.scene) {
			if (g.tag == "Enemy") {
				screen += " | " + g.name + " x " + Number (g.transform.position.x) + " level " + g.GetComponent<Stats> ().level + " health " + Health (g.GetComponent<Stats> ());
			} else if (g.tag == "Plant") {
				screen += " | carrot x " + Number (g.transform.position.x) + " stage " + g.GetComponent<PlantScript> ().stage;
			}
		}
		return screen;
	}

	static string Health (Stats stats) {
		return Number (stats.getHealth () - stats.damage) + "/" + Number (stats.getHealth ());
	}

	static string Number (float value) {
		return value.ToString ("0.##", CultureInfo.InvariantCulture);
	}
}
