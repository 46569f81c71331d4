/*
 * Level-based stats for the hero and enemies: each getter returns base plus level times its bonus,
 * hits add to accumulated damage divided by armor, and Update calls die once damage reaches
 * health.
 */
using UnityEngine;

public class Stats : MonoBehaviour {
	public GameObject aimCollider ;
	public int level ;

	public float base_strength = 5;
	public float base_health = 20;
	public float base_armor = 1;
	public float base_speed = 1;
	public float base_attackSpeed = 1;

	public float strength_levelbonus = 1;
	public float health_levelbonus = 3;
	public float armor_levelbonus = 0.2f;
	public float speed_levelbonus = 0;
	public float attackSpeed_levelbonus = 0;

	public float damage = 0;

	private GameReference game;

	// Use this for initialization
	void Start () {
		game = GameObject.FindGameObjectWithTag ("Game").GetComponent<GameReference> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Death is checked once per frame rather than at the hit, so damage can exceed health
		// before die runs.
		if (damage >= getHealth ()) {
			die();
		}
	}
	public float getStrength () {
		float strength = base_strength + level * strength_levelbonus;
		return strength;
	}
	public float getHealth() {
		float health = base_health + level * health_levelbonus;
		return health;
	}
	public float getArmor() {
		float armor = base_armor + level * armor_levelbonus;
		return armor;
	}
	public float getSpeed() {
		float speed = base_speed + level * speed_levelbonus;
		return speed;
	}
	public float getAttackSpeed() {
		float speed = base_attackSpeed + level * attackSpeed_levelbonus;
		return speed;
	}


	public float getArmorDamageMultiplier () {
		// Damage is divided by armor; for example level 5 with base 1 and bonus 0.2 gives armor 2,
		// so a hit of 10 adds 5.
		float damageMultiplier = 1/getArmor ();
		return damageMultiplier;
	}
	public void recieveDamageFrom (float baseDamage, GameObject punisher) {
		float doneDamage = baseDamage * getArmorDamageMultiplier ();
		damage += doneDamage;
		if(gameObject.tag == "Enemy")
		{
			// An enemy turns on whoever hit it, replacing the house as its target.
			gameObject.GetComponent<MonsterKI>().setNewTarget(punisher);
		}
	}
	public void die() {
		if (gameObject.tag == "Enemy") {
			// The hero gains xp equal to the dead enemy's level.
			game.herodata.getXp(level);
			Object.Destroy(gameObject);
		} else {
			GameObject game = GameObject.FindGameObjectWithTag("Game");
			game.GetComponent<GameReference>().gameover();

		}
	}
	public void levelUp() {
		level++;
	}
	public void heal(float amount) {
		// Healing lowers damage by the amount, down to none: no extra life above the maximum.
		if (damage < amount) {
			damage = 0;
		} else {
			damage -= amount;
		}
	}
}
