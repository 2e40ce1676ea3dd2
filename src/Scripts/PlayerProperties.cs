/*
 * Holds the player's ammo, armor, grenades and health, which both Start and resetPlayerProperties
 * set to 30, 0, 0 and 1000.
 */
using UnityEngine;




public class PlayerProperties : MonoBehaviour
{
	public PlayerRotation SPlayerRotation;
	public GameObject GunMachine,RL,AKGun;
	public int playerAmmos,playerArmorPower,playerGernadesHave;
	public float playerHealth;
	

	void Update (){
		// The drain is per frame, so at 60 frames per second it removes 3 health a second.
		if(OrbController.isFire)
		playerHealth -=0.05f;
		
	}
	void Start(){
		playerAmmos=30;
		playerArmorPower=0;
		playerGernadesHave=0;
		playerHealth=1000;
	}

	public virtual void resetPlayerProperties(){
		playerAmmos=30;
		playerArmorPower=0;
		playerGernadesHave=0;
		playerHealth=1000;

	}
	
	public virtual void savePlayerProperties(){
		print("savePlayerProperties");

	}
}
