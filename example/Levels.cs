// The two levels, built where Unity's scene files and inspector would stand: each creates the
// objects, adds the game's scripts and sets the public fields that they read. Prefabs are built
// and parked far below the ground.
using System.Linq;
using UnityEngine;

static class Levels
{
	/// <summary>
	/// Prefabs wait here. The Ground sphere spans y from -2000 to 0, so objects at this place lie
	/// far outside it.
	/// </summary>
	static readonly Vector3 Park = new Vector3(0, -10000, 0);

	/// <summary>
	/// The offset is added to the parent's world position, not rotated into the parent's frame, so
	/// it acts as a local offset only while the parent is unrotated. That holds for every object
	/// built here. The parent setter then keeps the world place. A radius of 0 or less adds no
	/// collider.
	/// </summary>
	static GameObject Make(string name, Vector3 at, GameObject parent = null, string tag = "Untagged", float radius = 0)
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + at;
		if (parent != null)
			made.transform.parent = parent.transform;
		if (radius > 0)
			made.AddComponent<SphereCollider>().radius = radius;
		return made;
	}

	/// <summary>
	/// This deactivates the object and hands it back, so a call can wrap Make. Children of an
	/// inactive object are not live either, so they miss updates, physics and casts.
	/// </summary>
	static GameObject Inactive(GameObject made)
	{
		made.SetActive(false);
		return made;
	}

	// A place at a bearing (degrees clockwise from straight ahead), a distance and a height.
	static Vector3 Around(float bearing, float distance, float height)
	{
		// Bearing 0 points along +z and 90 along +x. For example, Around(30, 20, 2) gives x =
		// 20·sin 30° = 10 and z = 20·cos 30° ≈ 17.32, at height 2.
		double radians = bearing * System.Math.PI / 180;
		return new Vector3((float)(distance * System.Math.Sin(radians)), height, (float)(distance * System.Math.Cos(radians)));
	}

	static GUISkin Skin()
	{
		// The three empty custom styles give customStyles indexes 0 to 2. Battle shares one skin
		// between PlayerRotation and HeliInstantiate.
		return new GUISkin { name = "skin", customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
	}

	public static void Menu()
	{
		// The menu scene is a helicopter whose two fans go to HeliMenuWingSpin, and a camera 12.5
		// behind it that SmoothLookAt aims at it. A source holds a 60-second clip, which menu gets
		// as MenuAudio.
		var heli = Make("MenuHeli", Vector3.zero);
		var spin = heli.AddComponent<HeliMenuWingSpin>();
		spin.backFan = Make("backFan", new Vector3(0, 1, -6), heli);
		spin.topfan = Make("topFan", new Vector3(0, 2, 0), heli);
		var camera = Make("Main Camera", new Vector3(0, 0, -12.5f), tag: "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothLookAt>().target = heli.transform;
		var music = Make("MenuAudio", Vector3.zero);
		music.AddComponent<AudioSource>().clip = new AudioClip("menuMusic", 60);
		var screen = Make("Menu", Vector3.zero).AddComponent<menu>();
		screen.mySkin = Skin();
		screen.MenuAudio = music;
		Make("Ads", Vector3.zero).AddComponent<showAd>();
	}

	// A helicopter's body with its fans and gun, as HeliMainWingSpin, ad and HeliInstantiate find them.
	static GameObject Helicopter(string name, Vector3 at, out GameObject backFan, out GameObject topFan)
	{
		// The fans and gun sit at fixed offsets from the body. muzzleFlash must stay a child of
		// Gun, because callers fetch it by the path Gun/muzzleFlash. It and HeliGunSound start
		// inactive.
		var heli = Make(name, at);
		backFan = Make("backFan", new Vector3(0, 1, -6), heli);
		topFan = Make("topFan", new Vector3(0, 2, 0), heli);
		var gun = Make("Gun", new Vector3(0, -1, 2), heli);
		Inactive(Make("muzzleFlash", new Vector3(0, 0, 1), gun));
		Inactive(Make("HeliGunSound", Vector3.zero, gun)).AddComponent<AudioSource>();
		return heli;
	}

	public static void Battle()
	{
		// This sphere has radius 1000 and is centred 1000 below the origin, so its top is at y 0,
		// under the player.
		Make("Ground", new Vector3(0, -1000, 0), tag: "Terrain", radius: 1000);
		// The player's sphere of 1.5 around y 1 is what bullets hit. Its child camera sits 1
		// higher, at y 2.
		var player = Make("Player", new Vector3(0, 1, 0), tag: "Player", radius: 1.5f);
		Make("PlayerSpawn", Vector3.zero, player);
		var camera = Make("Main Camera", new Vector3(0, 1, 0), player, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		var look = camera.AddComponent<MouseLock>();
		var rotation = camera.AddComponent<PlayerRotation>();
		var properties = camera.AddComponent<PlayerProperties>();
		// MouseLock and PlayerProperties get the same PlayerRotation instance, and it points back
		// to that PlayerProperties.
		look.SPlayerRotation = properties.SPlayerRotation = rotation;
		rotation.SPlayerProperties = properties;
		rotation.cameraPos = camera;

		var hands = Make("Weapons", new Vector3(0, 0, 0.5f), camera);
		// CharacterController is a collider with radius 0, which ray casts and rigidbody moves
		// pass over.
		rotation.character = hands.AddComponent<CharacterController>();
		properties.GunMachine = Make("GunMachine", Vector3.zero, hands);
		properties.AKGun = Make("AKGun", Vector3.zero, properties.GunMachine);
		properties.AKGun.AddComponent<Animation>().AddClip(new AnimationClip("Fire", 0.12f), "Fire");
		rotation.gunFireFlamePos = Make("gunFireFlamePos", new Vector3(0.3f, 0, 0.5f), properties.GunMachine);
		rotation.gunFireFlamePos2 = Make("gunFireFlamePos2", new Vector3(-0.3f, 0, 0.5f), properties.GunMachine);
		// The rocket launcher starts inactive, so rlRocket and RLPartical beneath it are not live,
		// and physics and updates skip them until RL is active.
		properties.RL = Inactive(Make("RL", Vector3.zero, hands));
		rotation.rlRocket = Make("rlRocket", new Vector3(0.3f, 0, 0.5f), properties.RL, radius: 0.1f);
		rotation.rlRocket.AddComponent<Rigidbody>();
		var rocket = rotation.rlRocket.AddComponent<bullet>();
		rocket.bt = rotation.rlRocket.transform;
		rocket.prefebExplosion = Make("Rocket Explosion", Park);
		rotation.prefebRLPartical = Inactive(Make("RLPartical", new Vector3(0.3f, 0, 0.2f), properties.RL));

		// These are prefabs the scripts copy. They are parked but kept active, and Instantiate
		// copies the active flag, so each copy starts active.
		rotation.gunFireFlame = Make("Flame", Park);
		rotation.gunBullet = Make("GunBullet", Park, radius: 0.05f);
		rotation.gunBullet.AddComponent<Rigidbody>();
		rotation.prefabExplosion = Make("Explosion", Park);
		rotation.prefebMetal = Make("Metal", Park);
		rotation.prefebWood = Make("Wood", Park);
		rotation.prefebTerrain = Make("Dust", Park);
		rotation.ReloadSound = new AudioClip("ReloadSound", 1);
		rotation.FireSound = new AudioClip("FireSound", 0.2f);
		rotation.TTFireSound = new AudioClip("TTFireSound", 0.2f);
		rotation.EmptyBurstSound = new AudioClip("EmptyBurstSound", 0.5f);
		rotation.RLFireSound = new AudioClip("RLFireSound", 1);
		rotation.woodSound = new AudioClip("woodSound", 0.5f);
		rotation.metalSound = new AudioClip("metalSound", 0.5f);
		rotation.Bomb = new AudioClip("Bomb", 2);
		rotation.guiSkin = Skin();
		rotation.gunheliPower = Enumerable.Repeat(10, 15).ToArray();
		rotation.wayPoint = Make("wayPoint", new Vector3(0, 0, 5));
		rotation.enemyDie = new AnimationClip("die", 2);

		Make("Container", Around(30, 20, 2), tag: "Container", radius: 2);
		Make("Tower", Around(-30, 20, 2), tag: "Tower", radius: 2);
		Make("Health", Around(60, 15, 2), tag: "Health", radius: 1);
		Make("enemy3", Around(-60, 15, 2), tag: "enemy3", radius: 1).AddComponent<Animation>().AddClip(rotation.enemyDie, "die");

		var apache = Inactive(Helicopter("Apache", Park, out var backFan, out var topFan));
		apache.AddComponent<SphereCollider>().radius = 4;
		apache.AddComponent<AudioSource>().clip = new AudioClip("heliRotor", 5);
		Inactive(Make("Detailed Smoke", Vector3.zero, apache));
		Inactive(Make("Fire1", Vector3.zero, apache));
		var spin = apache.AddComponent<HeliMainWingSpin>();
		spin.backFan = backFan;
		spin.topfan = topFan;
		spin.heliMuzzelFlash = apache.transform.Find("Gun/muzzleFlash").gameObject;
		spin.targetPoint = player;
		spin.SPlayerRotation = rotation;

		var waves = Make("HeliInstantiate", Vector3.zero).AddComponent<HeliInstantiate>();
		waves.heli = apache.transform;
		// There are ten spawn points 60 out, at bearings -70 to 65 in steps of 15, with heights
		// 14, 17 and 20 repeating; i = 4 gives bearing -10 at height 17.
		waves.HeliSpawn = Enumerable.Range(0, 10).Select(i => Make("HeliSpawn", Around(-70 + 15 * i, 60, 14 + i % 3 * 3))).ToArray();
		// There are five start points 110 out at height 25, at bearings -40, -20, 0, 20 and 40.
		waves.heliStartPosition = Enumerable.Range(0, 5).Select(i => Make("heliStartPosition", Around(-40 + 20 * i, 110, 25)).transform).ToArray();
		// For wave w = 1 to 5, this makes w copies of the inactive Apache at the first w start
		// points, 15 copies in all. Each copy is turned to face the origin and tagged Heli, then
		// the wave, then the index, so wave 4's third copy is Heli43. Instantiate repoints each
		// copy's HeliMainWingSpin at its own fans and flash, while targetPoint and SPlayerRotation
		// keep naming the shared objects.
		var helis = Enumerable.Range(1, 5).Select(wave => Enumerable.Range(1, wave).Select(i =>
		{
			var heli = (GameObject)Object.Instantiate(apache, waves.heliStartPosition[i - 1].position, Quaternion.LookRotation(-waves.heliStartPosition[i - 1].position));
			heli.tag = "Heli" + wave + i;
			return heli;
		}).ToArray()).ToArray();
		// Each of wayPoint1 to wayPoint5 takes one wave's array, holding 1 to 5 copies.
		waves.wayPoint1 = helis[0];
		waves.wayPoint2 = helis[1];
		waves.wayPoint3 = helis[2];
		waves.wayPoint4 = helis[3];
		waves.wayPoint5 = helis[4];
		waves.heliGunPos = Make("heliGunPos", new Vector3(0, 40, 0));
		waves.Player = player;
		waves.SPlayerRotation = rotation;
		waves.SPlayerProperties = properties;
		waves.mySkin = rotation.guiSkin;

		// One parked bullet serves both tanks as their prefab, and its collision script gets the
		// PlayerProperties.
		var tankBullet = Make("TankBullet", Park, radius: 0.05f);
		tankBullet.AddComponent<Rigidbody>();
		tankBullet.AddComponent<MIniTanksBulletCollision>().playerObject = properties;
		// The tanks stand 25 out along -z and along -x, each with its muzzle point at its centre.
		foreach (var at in new[] { new Vector3(0, 1, -25), new Vector3(-25, 1, 0) })
		{
			var tank = Make("MiniTank", at, radius: 1.5f);
			tank.AddComponent<AudioSource>();
			var ai = tank.AddComponent<MiniTankAI>();
			ai.bullet = tankBullet.transform;
			ai.bulletPosition = Make("bulletPosition", Vector3.zero, tank).transform;
			ai.enemyAudio = new AudioClip("tankFire", 0.5f);
			ai.SPlayerRotation = rotation;
		}

		// This puts the helicopter at (0, 40, 150). Its spawn points lie 140 out at height 45, for
		// example x = 140·sin 40° ≈ 89.99 and z = 140·cos 40° ≈ 107.25. backFan and topFan are
		// reused only after Apache's fans were handed over.
		var background = Helicopter("BackgroundHeli", Around(0, 150, 40), out backFan, out topFan);
		background.AddComponent<HeliSpawnMoment>().HeliSpawn = new[] { -40, 0, 40 }.Select(b => Make("BackgroundSpawn", Around(b, 140, 45))).ToArray();
		var idle = background.AddComponent<ad>();
		idle.backFan = backFan;
		idle.topfan = topFan;
		// ad gets its flash by the same Gun/muzzleFlash path that Apache's wing script uses.
		idle.heliMuzzelFlash = background.transform.Find("Gun/muzzleFlash").gameObject;
		idle.targetPoint = player;
		Make("HeliFollower", Vector3.zero).AddComponent<folowHeli>();
	}
}
