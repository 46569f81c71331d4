/*
 * Enemy behavior: walks toward its target, which is the house at start or the last object that
 * damaged it, and stops once the target is inside its child aim trigger.
 */
using UnityEngine;

public class MonsterKI : MonoBehaviour {
	GameObject target;
	GameReference gameRef;
	public Mover mover;

	// Use this for initialization
	void Start () {
		mover = gameObject.GetComponent<Mover> ();
		gameRef = GameObject.FindGameObjectWithTag ("Game").GetComponent<GameReference> ();
		target = gameRef.house;
	}
	
	// Update is called once per frame
	void Update () {
		if (targetInRange ()) {
			mover.stopWalk();
		} else {
			moveInTargetDirection();
		}


	}

	bool targetInRange () {
		foreach(GameObject go in gameObject.GetComponentInChildren<AimCollisions>().collidedObjects) {
			// Touching the house ends the game at once, whatever the current target is.
			if(go == gameRef.house) {
				gameRef.gameover();
			}
			Debug.Log ("collided with " + go);
			Debug.Log ("taget is " + target);
			if(go == target) {
				return true;
			}
		}
		return false;
	}

	public void moveInTargetDirection(){
		// A target at the same x sends the monster right.
		if (target.transform.position.x < transform.position.x) {
			mover.moveLeft();
		}else {
			mover.moveRight();
		}
	}

	public void setNewTarget(GameObject o){
		target = o;
	}
}
