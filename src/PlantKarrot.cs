/*
 * Ability on ability2 with a 3 s cooldown that spawns the game's carrot prefab at the owner's aim
 * point.
 */
using UnityEngine;

public class PlantKarrot : Ability {


	private GameReference gameref;
	public PlantKarrot(GameObject owner)
		:base(owner)
	{

	}
	
	public override void start()
	{
		cooldown = 3f;
		button = "ability2";
		needsComboButton = false;
		gameref = GameObject.FindGameObjectWithTag ("Game").GetComponent<GameReference> ();
	}
	
	public override void casteffect(GameObject gameObject)
	{
		Debug.Log ("plating Carrot");

		var plant = Object.Instantiate(gameref.KarrotPrefab);
		// Casting to int truncates toward zero, so an aim at x 2.7 plants at 2 and one at -2.7
		// plants at -2.
		float x = (int) owner.GetComponentInChildren<AimCollisions>().gameObject.transform.position.x;
		plant.transform.position = new Vector3(x, 0,0);
		Debug.Log ("x: " + x);
	}
}
