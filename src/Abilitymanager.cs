using UnityEngine;
using System.Collections;

public class Abilitymanager : MonoBehaviour {
	private ArrayList abilities = new ArrayList();

	// Use this for initialization
	void Start () {
		// Both abilities share this object as owner and as the object passed to every cast.
		abilities.Add (new PlantKarrot (this.gameObject));
		abilities.Add (new Attack (this.gameObject));
	}
	
	// Update is called once per frame
	void Update () {
		foreach (Ability a in abilities) {
			a.update(this.gameObject);		}
	}
}
