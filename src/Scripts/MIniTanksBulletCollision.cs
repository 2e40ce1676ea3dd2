/*
 * Subtracts 7 from playerHealth on each collision with a Player-tagged object, so 143 hits take
 * the starting 1000 below zero.
 */
using UnityEngine;

public class MIniTanksBulletCollision: MonoBehaviour  {

	public PlayerProperties playerObject;
	
	private void OnCollisionEnter(Collision other){
		if(other.gameObject.tag == "Player")
			
			playerObject.playerHealth=playerObject.playerHealth-7;
		
	}



}
