/*
 * Spins the rotors the way HeliMainWingSpin does. While isRotateTowardsPlayer and the static
 * isWait are both set, it lights the muzzle flash and launches prefebgunBullet through Fire. Fire
 * clears the static isFire as soon as it starts, so no further shot begins until isFire is set
 * true again.
 */
using UnityEngine;
using System.Collections;

public class ad: MonoBehaviour  {
	public GameObject backFan;
	public GameObject topfan;
	public float wingsSpeed =1000;
	public GameObject heliMuzzelFlash;
	
	public GameObject prefebgunBullet;
	public GameObject gunBullet;
	public static bool isWait;
	public int waitTime;
	public GameObject targetPoint;
	public static bool isFire=true;
	
	
	void Update(){
		backFan.transform.Rotate (wingsSpeed * Time.deltaTime, 0,0);
		topfan.transform.Rotate (0,0,wingsSpeed * Time.deltaTime);
		if(HeliInstantiate.isRotateTowardsPlayer && isWait)
		{
			transform.Find("Gun/muzzleFlash").gameObject.SetActive(true);
			if(PlayerPrefs.GetString("SoundOn")=="False")
				transform.Find("Gun/muzzleFlash/HeliGunSound").gameObject.SetActive(false);
			if(isFire)
				StartCoroutine(Fire());
		}
		if(!HeliInstantiate.isRotateTowardsPlayer)
			transform.Find("Gun/muzzleFlash").gameObject.SetActive(false);
	}
	
	public IEnumerator  Fire(){
		isFire=false;
		prefebgunBullet.SetActive(true);
		Quaternion targetRotation  = Quaternion.LookRotation(targetPoint.transform.position - prefebgunBullet.gameObject.transform.position, Vector3.up);
		prefebgunBullet.transform.rotation = Quaternion.Slerp(prefebgunBullet.transform.rotation, targetRotation, Time.deltaTime * 2.0f);
		// The push uses the helicopter's forward axis rather than the bullet's, so the partial
		// turn above does not change the push direction.
		prefebgunBullet.rigidbody.AddForce(transform.TransformDirection(Vector3.forward * 50000));
		yield return new WaitForSeconds(2);
		prefebgunBullet.SetActive(false);
		// Parks the hidden bullet 5 units above the muzzle flash, ready for the next launch.
		prefebgunBullet.transform.position = heliMuzzelFlash.transform.position + new Vector3(0,5,0);
		
	}
}
