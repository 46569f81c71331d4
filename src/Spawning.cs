/*
 * Spawns a random one of two monster prefabs at this position every 2 to 3 seconds, with levels
 * that rise by levelgrow per spawn.
 */
using UnityEngine;

public class Spawning : MonoBehaviour {

	private float nextSpawn;


	public GameObject monster1prefab ;
	public GameObject monster2prefab ;
	public float spawningIntervallTimeMin = 2;
	public float spawningIntervallTimeMax = 3;
	public float currentLevelValue = 1;
	public float levelgrow = 0.3f;
	public float randomnessMax = 1.2f;

	// Use this for initialization
	void Start () {
		nextSpawn = Random.Range (spawningIntervallTimeMin, spawningIntervallTimeMax);
	}
	
	// Update is called once per frame
	void Update () {
		nextSpawn -= Time.deltaTime;
		if (nextSpawn <= 0) {
			spawn();
		}
	}

	public void spawn(){
		nextSpawn = Random.Range (spawningIntervallTimeMin, spawningIntervallTimeMax);
		GameObject monster;
		if(Random.Range(0f, 2f) > 1f) {
			monster = Instantiate(monster1prefab);
		} else {
			monster = Instantiate(monster2prefab);
		}

		monster.transform.position = transform.position;
		Stats s = monster.GetComponent<Stats> ();
		// With an int and a float argument the float overload of Random.Range is used, so the
		// factor lies between 1 and 1.2; for example 2.5 times 1.1 is 2.75, cut to level 2.
		s.level = (int) (currentLevelValue * Random.Range (1, randomnessMax));
		currentLevelValue += levelgrow;
	}
}
