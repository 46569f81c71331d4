using UnityEngine;

public class PlayerController : MonoBehaviour {
	public Mover mover;


	// Use this for initialization
	void Start () {
		mover = gameObject.GetComponent<Mover> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Axis values within ±0.2 count as dead zone; left takes priority when both are pressed.
		if (Input.GetKey(KeyCode.A) || Input.GetAxis("Horizontal") < -0.2f) {
			mover.moveLeft ();
		} else if (Input.GetKey(KeyCode.D) || Input.GetAxis("Horizontal") > 0.2f) {
			mover.moveRight ();
		} else {
			mover.stopWalk();
		}
	}
}
