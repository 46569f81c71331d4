/*
 * Tracks the objects currently inside this trigger, adding on enter and removing on exit, and each
 * frame prunes entries whose objects were destroyed.
 */
using UnityEngine;
using System.Collections;

public class AimCollisions : MonoBehaviour {
	public ArrayList collidedObjects = new ArrayList();
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		ArrayList destroyedObjects = new ArrayList ();
		foreach (GameObject go in collidedObjects) {
			if(go == null) {
				destroyedObjects.Add (go);
			}
		}
		// Removal runs as a second pass because changing the list inside the first foreach would
		// break its enumeration.
		foreach(GameObject go in destroyedObjects) {
			collidedObjects.Remove(go);
		}

	}

	void OnTriggerEnter2D (Collider2D col)
	{
		collidedObjects.Add (col.gameObject);
	}
	void OnTriggerExit2D (Collider2D col)
	{
		collidedObjects.Remove (col.gameObject);
	}
}
