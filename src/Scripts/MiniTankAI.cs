/*
 * Turns the tank toward the object named PlayerSpawn and fires in bursts. BulletFire spawns a
 * bullet every 0.2 s, and after 15 shots it sets a cooldown that Update checks before calling it
 * again. isMachineFire is raised during a burst and starts the enemy sound when SoundOn is True.
 */
using UnityEngine;

public class MiniTankAI: MonoBehaviour  {
	public Transform bullet;
	public Transform bulletPosition;	
	public AudioClip enemyAudio;
	private float nextFire;
	private float fireRate = 0.2f;
	private float bulletSpeed =70.0f;
	private int stopMiniTankFireing;	
	private  int countBullets;
	private bool isMachineFire;
	public PlayerRotation SPlayerRotation;
	
	void Update(){
		if(SPlayerRotation.isPause)
			return;


		if(isMachineFire && audio.isPlaying==false)
		{
			if(PlayerPrefs.GetString("SoundOn")=="True"){
				audio.clip=enemyAudio;
				audio.Play();
			}
			isMachineFire=true;
			
		}
		if(GameObject.Find("PlayerSpawn")==null)
			return;

		var playerPos=GameObject.Find("PlayerSpawn").transform.position;
		 // Only the yaw of this smoothed look rotation is kept; pitch is pinned to 270 and roll to
		 // 0.
		 var rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (transform.position - playerPos), 2 * Time.deltaTime).eulerAngles;
	        rotation.x = 270;
	        rotation.z = 0;
	        transform.rotation = Quaternion.Euler (rotation);
	
	
	       if(Time.time > stopMiniTankFireing){	
			Invoke("BulletFire",0);
    		}	
		}
	
	public virtual  void BulletFire(){
		if (Time.time > nextFire){	
			isMachineFire=true;	
			Transform instantiatedProjectile = Instantiate (bullet, bulletPosition.position , bulletPosition.rotation) as Transform;			
			instantiatedProjectile.rigidbody.velocity= transform.TransformDirection(new Vector3(0, bulletSpeed, 0));
			Physics.IgnoreCollision(instantiatedProjectile.collider, transform.collider, true);
			// At 70 units per second with a 0.5 s lifetime, a bullet travels about 35 units.
			Destroy(instantiatedProjectile.gameObject, 0.5f);				
			nextFire = Time.time + fireRate;	
			countBullets++;
			
			if (countBullets>14){
				countBullets=0;
				// The int cast truncates, so the pause lasts 2 to 3 s: at Time.time 10.9 the
				// cooldown ends at 13.
				stopMiniTankFireing = (int)(3 + Time.time);								
				isMachineFire=false;
			}
		}
	}	
}
