// The two levels, built where Unity's scene files and inspector would stand: each creates the
// objects, adds the game's scripts and sets the public fields that they read. Prefabs are built
// and parked far below the ground.
using System.Linq;
using UnityEngine;

static class Levels
{
	static readonly Vector3 Park = new Vector3(0, -10000, 0);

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

	static GameObject Inactive(GameObject made)
	{
		made.SetActive(false);
		return made;
	}

	// A place at a bearing (degrees clockwise from straight ahead), a distance and a height.
	static Vector3 Around(float bearing, float distance, float height)
	{
		double radians = bearing * System.Math.PI / 180;
		return new Vector3((float)(distance * System.Math.Sin(radians)), height, (float)(distance * System.Math.Cos(radians)));
	}

	static GUISkin Skin()
	{
		return new GUISkin { name = "skin", customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
	}

	public static void Menu()
	{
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

	public static void Battle()
	{
	}
}
