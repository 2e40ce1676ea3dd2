/*
 * Spins the helicopter's two rotors every frame and drives its gun effects from the shared
 * HeliInstantiate.isRotateTowardsPlayer flag. While the flag is set, the muzzle flash is held on
 * and the gun sound follows the SoundOn preference and the pause state. When the flag clears, both
 * are switched off.
 */
using UnityEngine;
using System.Collections;

public class HeliMainWingSpin: MonoBehaviour  {
	public GameObject backFan;
	public GameObject topfan;
	public float wingsSpeed =1000;
	
	public GameObject heliMuzzelFlash;
	private GameObject prefebgunBullet;
	public GameObject gunBullet;
	public static bool isFire=true;
	public static bool isWait;
	public GameObject targetPoint;
	public PlayerRotation SPlayerRotation;
	
	void Update(){
		if(SPlayerRotation.isPause)
			transform.Find("Gun/HeliGunSound").gameObject.SetActive(false);
		
		// At the default 1000 and 60 frames per second, each rotor turns about 16.7 degrees per
		// frame.
		backFan.transform.Rotate (wingsSpeed * Time.deltaTime, 0,0);
		topfan.transform.Rotate (0,0,wingsSpeed * Time.deltaTime);
		if(HeliInstantiate.isRotateTowardsPlayer)
		{
			// Restarting blink every frame keeps its one-second wait from ever finishing, so the
			// flash stays lit until targeting stops and the block below turns it off.
			StopCoroutine("blink");
			StartCoroutine("blink");
			if(PlayerPrefs.GetString("SoundOn")=="False" || SPlayerRotation.isPause)
			transform.Find("Gun/HeliGunSound").gameObject.SetActive(false);
			else
			transform.Find("Gun/HeliGunSound").gameObject.SetActive(true);
		}
		if(!HeliInstantiate.isRotateTowardsPlayer)
		{
			transform.Find("Gun/muzzleFlash").gameObject.SetActive(false);
			transform.Find("Gun/HeliGunSound").gameObject.SetActive(false);
		}
		
	}
	
	public IEnumerator blink(){
		transform.Find("Gun/muzzleFlash").gameObject.SetActive(true);
		
		yield return new WaitForSeconds(1);
		transform.Find("Gun/muzzleFlash").gameObject.SetActive(false);
		
	}
}
