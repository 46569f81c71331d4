using UnityEngine;

public class GameReference : MonoBehaviour {
	public GameObject hero;
	public HeroData herodata;
	public GameObject house;


	public GameObject KarrotPrefab;

	// Use this for initialization
	void Start () {
		hero = GameObject.FindGameObjectWithTag("Player");
		herodata = hero.GetComponent<HeroData>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Loading another scene ends the current game.
	/// </summary>
	public void gameover() {
		Application.LoadLevel("gameover");
	}
}
