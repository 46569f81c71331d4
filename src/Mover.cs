/*
 * Horizontal walking for the player and monster controllers, at the Stats speed read each frame,
 * setting animation speed 1 while walking and 0 on stop.
 */
using UnityEngine;

public class Mover : MonoBehaviour {

	private Stats stats ;
	private AnimationManager AM;

	public float movespeed = 1;
	// Use this for initialization
	void Start () {

		stats = gameObject.GetComponent<Stats> ();
		AM = GetComponent <AnimationManager>() ;

	}
	
	// Update is called once per frame
	void Update () {
		movespeed = stats.getSpeed ();
	}
	void move(int multiplier) {

		transform.position += new Vector3 (multiplier * movespeed * Time.deltaTime, 0, 0);
		// The sign of the x scale mirrors the sprite to face the walking direction.
		transform.localScale = new Vector3(multiplier, 1, 1);
		AM.setSpeed (1);
	}
	public void moveRight() {

		move (1);
	}
	public void moveLeft() {

		move (-1);
	}
	public void stopWalk()
	{
		AM.setSpeed(0);
	}

}
