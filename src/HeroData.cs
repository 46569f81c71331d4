/*
 * Holds the hero's gold and xp; getXp levels the hero up through Stats once xp exceeds level times
 * two, carrying the surplus over.
 */
using UnityEngine;

public class HeroData : MonoBehaviour {
	public int xp;
	public int gold;
	public Stats stats;
	private int xpNeedForLevel;
	private int xpNeedMultiplier = 2;


	// Use this for initialization
	void Start () {
		stats = gameObject.GetComponent<Stats> ();
	}
	
	// Update is called once per frame
	void Update () {
		xpNeedForLevel = stats.level * xpNeedMultiplier;
	}

	public void getGold(int value) {
		gold += value;
	}

	public void getXp (int value) {
		xp += value;
		// Strictly greater, so xp exactly equal to the need does not level up.
		if (xp > xpNeedForLevel) {
			xp -= xpNeedForLevel;
			stats.levelUp();		
		}
	}
}
