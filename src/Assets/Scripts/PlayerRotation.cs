/*
 * Runs a touch-screen shooter HUD and the player's two weapons. OnGUI draws the crosshair, weapon
 * buttons, fire button, health bar and the pause and game-over panels, and turns touches inside
 * rectFire into shots. Each shot goes through CameraJerk, which spawns projectiles, plays sound,
 * lifts the character slightly and starts checkHit. checkHit casts a ray from the screen centre
 * and reacts to the collider's tag. Update and OnGUI share SelWeapon, isPause, the rocket counters
 * and the static hit. Start must run before OnGUI, because it loads the textures and computes
 * rectFire.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class PlayerRotation : MonoBehaviour
{
	public GameObject prefebFireEffect;
	public GameObject prefebMetal;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	public GameObject rlRocket;
	public GameObject prefebRLPartical;
	public GameObject gunFireFlamePos, gunFireFlamePos2;
	public GameObject gunFireFlame;
	private GameObject firedRocket;
	public GameObject prefabExplosion;
	public GameObject enemyFirePos;
	public GameObject gunBullet;
	private GameObject firedBullet;
	private GameObject firedBullet2, explosion;
	public GameObject wayPoint;
	private Vector2 touchDeltaPosition;
	object y, x;
	public  float speed = 0.8f;
	/// <summary>
	/// rlGunBurst is the number of rockets loaded in the launcher; CameraJerk spends it and
	/// ReloadWeapon refills it to 1.
	/// </summary>
	int playerGunBurst = 30, DplayerGunBurst = 8, rlGunBurst = 1;
	/// <summary>
	/// Gun fire, and turning the gun on in changeWeapon, are both blocked while Time.time &lt;=
	/// timeReload.
	/// </summary>
	int timeReload, DtimeReload;
	int countReload = 90;
	/// <summary>
	/// counterRL is the total number of rockets left. DFireTime is the earliest whole second at
	/// which the rocket trigger reacts again.
	/// </summary>
	int counterRL = 2, DFireTime;
	/// <summary>
	/// One hit counter per helicopter tag, Heli11..Heli55 in order as indices 0..14; the inspector
	/// sets the starting values.
	/// </summary>
	public int[] gunheliPower;
	/// <summary>
	/// checkHit writes this static raycast result; the heliNNHit methods read its point and
	/// collider afterwards.
	/// </summary>
	static public RaycastHit hit;
	public bool isPause;
	bool isRL, istexFire = true, isAdsPause = true;
	static public bool isRocketFire;
	public GUIText uiText;
	public PlayerProperties SPlayerProperties;
	public AudioClip ReloadSound, FireSound, TTFireSound, EmptyBurstSound, RLFireSound, woodSound, metalSound, Bomb;
	/// <summary>
	/// Screen size is read once here. All layout below scales from these values, and square widgets
	/// use the height so they stay square.
	/// </summary>
	float SW = Screen.width, SH = Screen.height;
	public GUISkin guiSkin;
	public GUIStyle texPause, texRL, texSecGun;
	private Texture texFire, texFire1, targetPointer, clockBG, clockFG;
	public GUIStyle texResume, texRestart, texMenu;
	private Texture texBG, texBGPause, texBGOver;
	public float clockFGMaxWidth, currentHealth;
	object startTime;
	int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;
	public GameObject cameraPos;
	public Vector3 cameraVec;
	/// <summary>
	/// Set to 10 whenever a rocket destroys a helicopter.
	/// </summary>
	public static int heliPower = 25;
	static public float rotationSpeed = 130f;
	/// <summary>
	/// SelWeapon 0 selects neither weapon; Update uses it on death so changeWeapon hides both.
	/// </summary>
	public int WEAPON_GUN = 1, WEAPON_RL = 2, SelWeapon = 2;
	/// <summary>
	/// Screen-space touch area for the fire button, built in Start.
	/// </summary>
	Rect rectFire;
	public CharacterController character;
	public AnimationClip enemyDie;
	public GameObject enemy;

	public virtual void Start ()
	{
		SelWeapon = WEAPON_GUN;
		// Touch positions count y from the bottom while GUI counts from the top, so y = 0.1·SH
		// lines up roughly with the fire texture drawn at GUI y 0.7·SH. With SH = 720 the area is
		// 155.5 px square, starting 170.6 px from the right edge.
		rectFire = new Rect (SW - (SH * 0.237f), SH - (SH * 0.9f), (SH * 0.216f), (SH * 0.216f));
		cameraVec = cameraPos.transform.position;
		// Must come before reading clockFG.width, because clockFG is loaded here.
		loadResources ();
		startTime = 10f;
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		// With SH = 720 the health frame is 239 × 30 px at (14, 14).
		btnHealthWidth = (int)(SH * 0.332f);
		btnHealthHeight = (int)(SH * 0.043f);
		btnHealthX = (int)(SH * 0.02f);
		btnHealthY = (int)(SH * 0.02f);
		// Font sizes in the skin scale with the screen so text keeps its proportions on any
		// device.
		guiSkin.customStyles [0].fontSize = (int)(SH * 0.035f);
		guiSkin.customStyles [1].fontSize = (int)(SH * 0.055f);
		guiSkin.customStyles [2].fontSize = (int)(SW * 0.05f);
		// Starts the ad SDK and caches a module; later calls to loadModule show it on pause,
		// resume and restart.
		LeadBoltAds.initialize ();
		LeadBoltAds.loadModuleToCache ();

	}
	
	/// <summary>
	/// Each GUIStyle button gets its plain texture for normal and the "1" variant for hover and
	/// active, so a pressed button changes look. Resources.Load with an as-cast leaves a field null
	/// if the asset is absent.
	/// </summary>
	public virtual void loadResources ()
	{
		texPause.normal.background = Resources.Load ("texPause") as Texture2D;
		texPause.hover.background = Resources.Load ("texPause1") as Texture2D;
		texPause.active.background = Resources.Load ("texPause1") as Texture2D;
		texFire = Resources.Load ("texFire", typeof(Texture)) as Texture;
		texFire1 = Resources.Load ("texFire1", typeof(Texture)) as Texture;
		texRL.normal.background = Resources.Load ("texRL") as Texture2D;
		texRL.hover.background = Resources.Load ("texRL1") as Texture2D;
		texRL.active.background = Resources.Load ("texRL1") as Texture2D;
		texSecGun.normal.background = Resources.Load ("texSecGun") as Texture2D;
		texSecGun.hover.background = Resources.Load ("texSecGun1") as Texture2D;
		texSecGun.active.background = Resources.Load ("texSecGun1") as Texture2D;
		targetPointer = Resources.Load ("targetPointer", typeof(Texture)) as Texture;
		clockBG = Resources.Load ("clockBG", typeof(Texture)) as Texture;
		clockFG = Resources.Load ("clockFG", typeof(Texture)) as Texture;
		texResume.normal.background = Resources.Load ("texResume") as Texture2D;
		texResume.hover.background = Resources.Load ("texResume1") as Texture2D;
		texResume.active.background = Resources.Load ("texResume1") as Texture2D;
		texRestart.normal.background = Resources.Load ("texRestart") as Texture2D;
		texRestart.hover.background = Resources.Load ("texRestart1") as Texture2D;
		texRestart.active.background = Resources.Load ("texRestart1") as Texture2D;
		texMenu.normal.background = Resources.Load ("texMenu") as Texture2D;
		texMenu.hover.background = Resources.Load ("texMenu1") as Texture2D;
		texMenu.active.background = Resources.Load ("texMenu1") as Texture2D;
		texBG = Resources.Load ("texBG", typeof(Texture)) as Texture;
		texBGPause = Resources.Load ("game-paused-bg", typeof(Texture)) as Texture;
		texBGOver = Resources.Load ("game-over-bg", typeof(Texture)) as Texture;
	}

	public virtual void Update ()
	{
		Transform target = GameObject.Find ("Main Camera").transform;
		
		// Escape, which is also the Android back key, pauses the game and hides the waypoint
		// marker.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			isPause = true;		
			if (wayPoint.activeSelf)
				wayPoint.SetActive (false);
		}
		
		// While paused, neither the character correction nor the death check runs.
		if (isPause)
			return;
		// When the gun's Fire animation has finished, the character's y is snapped back to this
		// object's y, which undoes the 0.05 lift that CameraJerk applies on each shot.
		if (!SPlayerProperties.AKGun.animation.isPlaying && SelWeapon == WEAPON_GUN) {
			Vector3 characterPos = character.transform.position;
			characterPos.y = transform.position.y;
			character.transform.position = characterPos;

		}
		
		// On death, SelWeapon 0 makes changeWeapon hide both weapons. isPause then stops further
		// Update work, and OnGUI shows the game-over panel instead of the pause panel.
		if (SPlayerProperties.playerHealth <= 0) {
			if (wayPoint.activeSelf)
				wayPoint.SetActive (false);
			SelWeapon = 0;
			changeWeapon ();
			isPause = true;
		
		}
	}
	/// <summary>
	/// Unity can call OnGUI several times per frame, once for each GUI event. The touch loop
	/// therefore repeats within a frame, and the rocket time gate and the gun animation check keep
	/// one press from firing many times.
	/// </summary>
	public virtual void OnGUI ()
	{
		GUI.skin = guiSkin;

		
		// The crosshair is drawn at half texture size near the screen centre, which is the point
		// checkHit casts its ray through.
		if (SPlayerProperties.playerHealth > 0)
			GUI.DrawTexture (new Rect (SW / 2 - targetPointer.width / 3.7f, SH / 2 - targetPointer.height / 3.4f, targetPointer.width / 2, targetPointer.height / 2), targetPointer);
		
		// The game-over panel offers Restart, which loads scene 1 and shows an ad module, and
		// Menu, which loads scene 0. Both start the Load indicator first.
		if (SPlayerProperties.playerHealth <= 0) {
			GUI.DrawTexture (new Rect (SW * 0.2f, SH * 0.2f, SW * 0.6f, SH * 0.6f), texBGOver);
			if (GUI.Button (new Rect (SW * 0.30f, SH * 0.5f, SW * 0.13f, SH * 0.13f), string.Empty, texRestart)) {
				StartCoroutine (Load ());
				Application.LoadLevel (1);
				LeadBoltAds.loadModule ();
			}
			if (GUI.Button (new Rect (SW * 0.57f, SH * 0.5f, SW * 0.13f, SH * 0.13f), string.Empty, texMenu)) {
				StartCoroutine (Load ());
				Application.LoadLevel (0);
			
			}
		}	

		if (!isPause) {
			
			// While sound is on, this turns the Apache(Clone) object's AudioSource back on if
			// something disabled it.
			if (GameObject.Find ("Apache(Clone)") && PlayerPrefs.GetString ("SoundOn") == "True" && !((AudioSource)GameObject.Find ("Apache(Clone)").GetComponent (typeof(AudioSource))).enabled) {
				((AudioSource)GameObject.Find ("Apache(Clone)").GetComponent (typeof(AudioSource))).enabled = true;
			}


			//rocket Button
			if (GUI.Button (new Rect (SW * 0.02f, SH * 0.133f, SW * 0.11f, SH * 0.08f), string.Empty, texRL) && counterRL > 0) {
				// GUI.Button runs first, so the rocket button is still drawn with no rockets left;
				// only the switch is refused.
				SelWeapon = WEAPON_RL;
				changeWeapon ();
			}
			//gun Button
			if (GUI.Button (new Rect (SW * 0.02f, SH * 0.25f, SW * 0.11f, SH * 0.08f), string.Empty, texSecGun)) {
				SelWeapon = WEAPON_GUN;
				changeWeapon ();
			}
			
			// Every touch is tested. A touch outside the area sets istexFire back to true, so the
			// flag shows the last touch checked.
			for (int i = 0; i < Input.touchCount; ++i) {
				if (rectFire.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
					istexFire = false;
					//fire for gun
					if (SelWeapon == WEAPON_GUN && !(Time.time <= timeReload) && !SPlayerProperties.AKGun.animation.isPlaying) {
						// Both muzzle flashes use the first muzzle's rotation and are removed
						// after 0.1 s.
						GameObject gunFlame = (GameObject)Instantiate (gunFireFlame, gunFireFlamePos.transform.position, gunFireFlamePos.transform.rotation);
						GameObject gunFlame1 = (GameObject)Instantiate (gunFireFlame, gunFireFlamePos2.transform.position, gunFireFlamePos.transform.rotation);					
						Destroy (gunFlame, 0.1f); 
						Destroy (gunFlame1, 0.1f);
						StartCoroutine (CameraJerk ());
					}
				
					//fire for RL
					if (SelWeapon == WEAPON_RL) {
						// With no rockets left, each press plays the empty click at most once per
						// gate. Example: at Time.time 12.7, DFireTime becomes (int)13.7 = 13, so
						// the next reaction comes after 13.0, 0.3 s later.
						if (counterRL <= 0 && !(Time.time <= DFireTime)) {
							DFireTime = (int)(Time.time + 1);
							if (PlayerPrefs.GetString ("SoundOn") == "True")
								AudioSource.PlayClipAtPoint (EmptyBurstSound, transform.position);
						
						} else if (!(Time.time <= DFireTime)) {
							// With rockets left, the same one-second gate applies before
							// CameraJerk launches one.
							DFireTime = (int)(Time.time + 1);
							StartCoroutine (CameraJerk ());
						}
					}
	
				} else {
					istexFire = true;
				}
			}
			
			//fire Button
			if (!istexFire) {
				istexFire = true;
				GUI.DrawTexture (new Rect (SW - (SH * 0.237f) - 5, (SH * 0.7f) - 5, (SH * 0.236f), (SH * 0.236f)), texFire1);
			} else
				GUI.DrawTexture (new Rect (SW - (SH * 0.237f), (SH * 0.7f), (SH * 0.216f), (SH * 0.216f)), texFire);
		

		}
		//Pause Button		
		if (SPlayerProperties.playerHealth > 0 && !isPause && GUI.Button (new Rect (SW - SH * 0.119f, SH * 0.02f, SH * 0.108f, SH * 0.108f), string.Empty, texPause)) {
			// Pausing hides the waypoint and shows an ad module.
			isPause = true;
			wayPoint.SetActive (false);
			LeadBoltAds.loadModule ();
		}
		
		//Health Bar
		float healthBarWidth;
		// 1000 counts as full health. Example: btnHealthWidth 239 gives a full bar of 239 / 1.2 ≈
		// 199 px, and at health 500 the bar is 500 / 1000 × 239 / 1.23 ≈ 97 px.
		if (SPlayerProperties.playerHealth == 1000)
			healthBarWidth = btnHealthWidth / 1.2f;
		else {	
			currentHealth = SPlayerProperties.playerHealth;
			healthBarWidth = currentHealth / 1000 * btnHealthWidth / 1.23f;
		}
		// The bar starts at y = 2.8 × btnHealthY; its height is −0.6 × btnHealthHeight.
		GUI.DrawTexture (new Rect (SW * 0.038f, btnHealthY + (btnHealthY * 1.8f), healthBarWidth, btnHealthHeight - (btnHealthHeight * 1.6f)), clockFG);
		// The frame is drawn after the fill, so it lies on top of the fill.
		GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
		
		//is Pause enabled		
		if (isPause && SPlayerProperties.playerHealth > 0 && !HeliInstantiate.isNextBox) {	
			if (isAdsPause)
				isAdsPause = false;
			
			GUI.DrawTexture (new Rect (SW * 0.2f, SH * 0.2f, SW * 0.6f, SH * 0.6f), texBGPause);
			// Resume clears the pause, shows the waypoint again and sets isAdsPause back to true.
			if (GUI.Button (new Rect (SW * 0.37f, SH * 0.4f, SW * 0.28f, SH * 0.15f), string.Empty, texResume)) {
				isPause = false;
				isAdsPause = true;
				wayPoint.SetActive (true);
				LeadBoltAds.loadModule ();
			}
			if (GUI.Button (new Rect (SW * 0.30f, SH * 0.58f, SW * 0.13f, SH * 0.13f), string.Empty, texRestart)) {
				StartCoroutine (Load ());
				Application.LoadLevel (1);
				isAdsPause = true;
				LeadBoltAds.loadModule ();
			}
			if (GUI.Button (new Rect (SW * 0.57f, SH * 0.58f, SW * 0.13f, SH * 0.13f), string.Empty, texMenu)) {
				StartCoroutine (Load ());
				Application.LoadLevel (0);
				isAdsPause = true;
			}
			
			
			
		}
	}

	/// <summary>
	/// Performs the shot for the current weapon. It is a coroutine only because the rocket path
	/// waits one second while the launcher reloads.
	/// </summary>
	public virtual IEnumerator CameraJerk ()
	{	
		if (SelWeapon == WEAPON_GUN) {
			// Two bullets leave the two muzzles with force along this object's forward axis, and
			// each is removed after 1 s.
			firedBullet = (GameObject)Instantiate (gunBullet, gunFireFlamePos.transform.position, Quaternion.identity);
			firedBullet2 = (GameObject)Instantiate (gunBullet, gunFireFlamePos2.transform.position, Quaternion.identity);
			firedBullet.rigidbody.AddForce (transform.TransformDirection (new Vector3 (0, 0, 20000)));
			firedBullet2.rigidbody.AddForce (transform.TransformDirection (new Vector3 (0, 0, 20000)));
			
			Destroy (firedBullet, 1);
			Destroy (firedBullet2, 1);
			SPlayerProperties.AKGun.animation.Play ("Fire");
			
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				audio.clip = FireSound;
				audio.Play ();
			}
			
			// Hit effects come from the centre raycast in checkHit, not from the bullet objects.
			StartCoroutine (checkHit ());
			Vector3 gunCharacterPos = character.transform.position;
			// The 0.05 lift is reset by Update once the Fire animation ends.
			gunCharacterPos.y = transform.position.y + 0.05f;
			character.transform.position = gunCharacterPos;
		}	
		//rl
		if (SelWeapon == WEAPON_RL) {
			prefebRLPartical.gameObject.SetActive (true);
			// The rocket is cloned at the launcher model's own pose and removed after 4 s if
			// checkHit has not removed it earlier.
			firedRocket = (GameObject)Instantiate (rlRocket, rlRocket.transform.position, rlRocket.transform.rotation);
			firedRocket.rigidbody.AddForce (transform.TransformDirection (new Vector3 (0, 0, 5000)));	
			Destroy (firedRocket, 4);
			
			// Example: starting from counterRL 2 and rlGunBurst 1, the first shot leaves 1 and 0.
			// The launcher reloads, hides for 1 s and then shows again. The second shot leaves 0
			// and 0, and after the reload wait the launcher is hidden for good.
			if (rlGunBurst > 0) {
				StartCoroutine (checkHit ());	
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					AudioSource.PlayClipAtPoint (RLFireSound, transform.position);
				Vector3 rlCharacterPos = character.transform.position;
				rlCharacterPos.y = transform.position.y + 0.05f;
				character.transform.position = rlCharacterPos;
				rlGunBurst--;
				counterRL--;
			}
			
			// ReloadWeapon refills rlGunBurst at once; the one-second hide only delays when the
			// launcher model is shown again.
			if (rlGunBurst <= 0) {
				rlRocket.gameObject.SetActive (false);
				ReloadWeapon ();			
				yield return new WaitForSeconds (1);
				rlRocket.gameObject.SetActive (true);
			}
			
			// With no rockets left, the launcher model stays hidden even after the reload wait.
			if (counterRL == 0)
				rlRocket.gameObject.SetActive (false);
		}
		
	}
	
	/// <summary>
	/// Only the rocket launcher reloads here: it switches off the launch particle and loads one
	/// rocket.
	/// </summary>
	public virtual void ReloadWeapon ()
	{
		if (SelWeapon == WEAPON_RL) {
			prefebRLPartical.gameObject.SetActive (false);
			
			rlGunBurst = 1;
		}	
	}
	
	public virtual IEnumerator checkHit ()
	{
		// Viewport (0.5, 0.5) is the screen centre, under the crosshair. A miss does nothing, and
		// only the nearest collider is handled.
		Ray ray = Camera.main.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
		if (Physics.Raycast (ray, out hit)) {
			if (SelWeapon == WEAPON_GUN) {
				if (hit.collider.tag == "Container") {
					GameObject metalEffect = (GameObject)Instantiate (prefebMetal, hit.point, transform.rotation);
					if (PlayerPrefs.GetString ("SoundOn") == "True")
						AudioSource.PlayClipAtPoint (metalSound, transform.position);
					Destroy (metalEffect, 0.25f);
				} else if (hit.collider.tag == "Health") {
					// A health pickup is switched off and health set to 1000, which the health bar
					// treats as full.
					hit.collider.gameObject.SetActive (false);
					SPlayerProperties.playerHealth = 1000;
				
				} else if (hit.collider.tag == "Tower" || hit.collider.tag == "HouseObject") {
					GameObject woodEffect = (GameObject)Instantiate (prefebWood, hit.point, transform.rotation);
					Destroy (woodEffect, 0.75f);
				} else if (hit.collider.tag == "Terrain" || hit.collider.tag == "Untagged") {
					GameObject terrainEffect = (GameObject)Instantiate (prefebTerrain, hit.point, transform.rotation);
					Destroy (terrainEffect, 0.75f);
				
				} else if (hit.collider.tag == "enemy3") {
					// A gun hit plays the enemy's death clip and removes the enemy 2.5 s later.
					enemy = hit.collider.gameObject;
					enemy.animation.Play (enemyDie.name);
					Destroy (enemy, 2.5f);
				
				} else if (hit.collider.tag == "Heli11") {
					// Each helicopter tag goes to its own method, which counts down that tag's
					// slot in gunheliPower.
					heli11Hit ();
				} else if (hit.collider.tag == "Heli21") {
					heli21Hit ();
				} else if (hit.collider.tag == "Heli22") {
					heli22Hit ();
				} else if (hit.collider.tag == "Heli31") {
					heli31Hit ();
				} else if (hit.collider.tag == "Heli32") {
					heli32Hit ();
				} else if (hit.collider.tag == "Heli33") {
					heli33Hit ();
				} else if (hit.collider.tag == "Heli41") {
					heli41Hit ();
				} else if (hit.collider.tag == "Heli42") {
					heli42Hit ();
				} else if (hit.collider.tag == "Heli43") {
					heli43Hit ();
				} else if (hit.collider.tag == "Heli44") {
					heli44Hit ();
				} else if (hit.collider.tag == "Heli51") {
					heli51Hit ();
				} else if (hit.collider.tag == "Heli52") {
					heli52Hit ();
				} else if (hit.collider.tag == "Heli53") {
					heli53Hit ();
				} else if (hit.collider.tag == "Heli54") {
					heli54Hit ();
				} else if (hit.collider.tag == "Heli55") {
					heli55Hit ();
				}
			}
			
			if (SelWeapon == WEAPON_RL) {
				// RaycastHit is a struct, so this copy keeps the hit point and collider fixed
				// across the waits below, even if another shot's checkHit rewrites the static hit
				// meanwhile.
				RaycastHit rocketHit = hit;
				// A rocket destroys any helicopter after 0.5 s, without regard to its gunheliPower
				// count.
				if (hit.collider.tag == "Heli11" || hit.collider.tag == "Heli21" || hit.collider.tag == "Heli22" || hit.collider.tag == "Heli31" || hit.collider.tag == "Heli32" || hit.collider.tag == "Heli33" || hit.collider.tag == "Heli41" || hit.collider.tag == "Heli42" || hit.collider.tag == "Heli43" || hit.collider.tag == "Heli44" || hit.collider.tag == "Heli51" || hit.collider.tag == "Heli52" || hit.collider.tag == "Heli53" || hit.collider.tag == "Heli54" || hit.collider.tag == "Heli55") {
					yield return new WaitForSeconds (0.5f);
					explosion = (GameObject)Instantiate (prefabExplosion, rocketHit.point, transform.rotation);
					Destroy (explosion, 2);
					Destroy (firedRocket, 1);
					rocketHit.collider.gameObject.SetActive (false);
					heliPower = 10;
					if (PlayerPrefs.GetString ("SoundOn") == "True")
						AudioSource.PlayClipAtPoint (Bomb, transform.position);
				} else if (hit.collider.tag == "Container") {
					// Container hits explode after 1 s, offset 10 units along world z from the hit
					// point.
					yield return new WaitForSeconds (1);
					explosion = (GameObject)Instantiate (prefabExplosion, rocketHit.point + new Vector3 (0, 0, 10), transform.rotation);
					Destroy (explosion, 2);
					Destroy (firedRocket, 1);
				
				} else if (hit.collider.tag == "Tower" || hit.collider.tag == "Terrain") {
					yield return new WaitForSeconds (0.5f);
					explosion = (GameObject)Instantiate (prefabExplosion, rocketHit.point, transform.rotation);
					Destroy (explosion, 2);
					Destroy (firedRocket, 1);
				} else if (hit.collider.tag == "enemy3") {
					enemy = hit.collider.gameObject;
					yield return new WaitForSeconds (0.5f);
					explosion = (GameObject)Instantiate (prefabExplosion, rocketHit.point, transform.rotation);
					Destroy (explosion, 2);
					Destroy (firedRocket, 1);
					Destroy (rocketHit.collider.gameObject, 0);
				}
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Both weapon models are hidden first, then at most one is shown again, so SelWeapon 0 leaves
	/// both hidden.
	/// </summary>
	public virtual void changeWeapon ()
	{
		SPlayerProperties.RL.SetActive (false);
		SPlayerProperties.GunMachine.SetActive (false);
		isRL = false;
	
		if (SelWeapon == WEAPON_RL) {
			isRL = true;
			SPlayerProperties.RL.SetActive (true);
		}
		if (SelWeapon == WEAPON_GUN && !(Time.time <= timeReload))
			SPlayerProperties.GunMachine.SetActive (true);
	}
	/// <summary>
	/// Shows the large Android activity indicator before LoadLevel. StartCoroutine runs the body up
	/// to its first yield straight away, so the indicator starts before the scene load begins.
	/// </summary>
	public virtual IEnumerator Load ()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (0);
		
	}

	/// <summary>
	/// Each gun hit on a Heli11 collider lowers slot 0 by one. The explosion and deactivation
	/// happen when the count reaches exactly 0, and the deactivated helicopter no longer receives
	/// raycasts.
	/// </summary>
	public virtual void heli11Hit ()
	{
		gunheliPower [0] -= 1;
		if (gunheliPower [0] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli21 on slot 1.
	/// </summary>
	public virtual void heli21Hit ()
	{
		gunheliPower [1] -= 1;
		if (gunheliPower [1] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli22 on slot 2.
	/// </summary>
	public virtual void heli22Hit ()
	{
		gunheliPower [2] -= 1;
		if (gunheliPower [2] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli31 on slot 3.
	/// </summary>
	public virtual void heli31Hit ()
	{
		gunheliPower [3] -= 1;
		if (gunheliPower [3] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli32 on slot 4. If the inspector sets this slot to 3, the third gun hit
	/// explodes the helicopter.
	/// </summary>
	public virtual void heli32Hit ()
	{
		gunheliPower [4] -= 1;
		if (gunheliPower [4] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli33 on slot 5.
	/// </summary>
	public virtual void heli33Hit ()
	{
		gunheliPower [5] -= 1;
		if (gunheliPower [5] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli41 on slot 6.
	/// </summary>
	public virtual void heli41Hit ()
	{
		gunheliPower [6] -= 1;
		if (gunheliPower [6] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli42 on slot 7.
	/// </summary>
	public virtual void heli42Hit ()
	{
		gunheliPower [7] -= 1;
		if (gunheliPower [7] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli43 on slot 8.
	/// </summary>
	public virtual void heli43Hit ()
	{
		gunheliPower [8] -= 1;
		if (gunheliPower [8] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli44 on slot 9.
	/// </summary>
	public virtual void heli44Hit ()
	{
		gunheliPower [9] -= 1;
		if (gunheliPower [9] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli51 on slot 10; gunheliPower needs at least 11 entries for this
	/// method.
	/// </summary>
	public virtual void heli51Hit ()
	{
		gunheliPower [10] -= 1;
		if (gunheliPower [10] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli52 on slot 11.
	/// </summary>
	public virtual void heli52Hit ()
	{
		gunheliPower [11] -= 1;
		if (gunheliPower [11] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli53 on slot 12.
	/// </summary>
	public virtual void heli53Hit ()
	{
		gunheliPower [12] -= 1;
		if (gunheliPower [12] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli54 on slot 13.
	/// </summary>
	public virtual void heli54Hit ()
	{
		gunheliPower [13] -= 1;
		if (gunheliPower [13] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}

	/// <summary>
	/// Same countdown for Heli55 on slot 14, the last one; gunheliPower needs 15 entries for every
	/// helicopter tag to work.
	/// </summary>
	public virtual void heli55Hit ()
	{
		gunheliPower [14] -= 1;
		if (gunheliPower [14] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			hit.collider.gameObject.SetActive (false);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
}
