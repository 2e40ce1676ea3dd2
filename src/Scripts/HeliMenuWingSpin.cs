/*
 * Spins the tail rotor about X and the main rotor about Z at wingsSpeed degrees per second.
 */
using UnityEngine;

public class HeliMenuWingSpin: MonoBehaviour  {
	public GameObject backFan;
	public GameObject topfan;
	public float wingsSpeed =1000;
	

	void Update(){

		backFan.transform.Rotate (wingsSpeed * Time.deltaTime, 0,0);
		topfan.transform.Rotate (0,0,wingsSpeed * Time.deltaTime);
	

	}

}
