/*
 * Cooldown and input gate shared by abilities; subclasses set cooldown, button and combo flag in
 * start and put their effect in casteffect, which cast runs after restarting the cooldown.
 */
using UnityEngine;

public class Ability {

	public GameObject owner;
	public float cooldown;
	private float resttime;

	protected string button;
	protected bool needsComboButton;
	protected string comboButton = "comboButton";

	public Ability(GameObject owner){
		start ();
		this.owner = owner;
	}

	public virtual void start(){

	}
	public void update(GameObject gameObject){
		resttime -= Time.deltaTime;
		if(resttime <= 0) {
			resttime = 0;
			// Fires only on the frame the button goes down, and only if the combo button's held
			// state equals needsComboButton, so false requires it released.
			if(Input.GetButtonDown(button) && Input.GetButton(comboButton) == needsComboButton) {
				cast(gameObject);
			}
		}
		passive ();
	}
	public void passive(){

	}
	public void cast(GameObject gameObject){
		resttime = cooldown;
		casteffect (gameObject);

	}
	public virtual void casteffect(GameObject gameObject){

	}
}
