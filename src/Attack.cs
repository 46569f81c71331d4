/*
 * Melee ability bound to ability1 with a 0.2 s cooldown, acting on each object inside the caster's
 * child aim trigger.
 */
using UnityEngine;

public class Attack : Ability {
	public Attack(GameObject owner)
		:base(owner)
	{
		
	}

	public override void start()
	{
		cooldown = 0.2f;
		button = "ability1";
		needsComboButton = false;
	}

	public override void casteffect(GameObject gameObject)
	{
		owner.GetComponent<AnimationManager> ().attack ();
		foreach(GameObject o in gameObject.GetComponentInChildren<AimCollisions>().collidedObjects) {
			if(o.tag == "Enemy") {
				o.GetComponent<Stats> ().recieveDamageFrom (gameObject.GetComponent<Stats>().getStrength(), owner);
			}
			if(o.tag == "Plant") {
				PlantScript p = o.GetComponent<PlantScript> ();
				// Plants below stage 4 are left alone; riper ones heal the owner, grant their xp
				// and are destroyed.
				if(p.stage >= 4) {
					Stats s = owner.GetComponent<Stats>();
					s.heal(p.healamount);
					owner.GetComponent<HeroData>().getXp(p.xpamount);
					Object.Destroy(o);
				}
			}

		}
	}
}
