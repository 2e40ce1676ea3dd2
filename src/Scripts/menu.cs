/*
 * Runs the main menu. Start normalizes the MusicOn and SoundOn preferences, loads the GUI textures
 * and shows an ad. Update switches the menu music from MusicOn and flips the static isQuit on
 * Escape. OnGUI draws either the main buttons or a quit dialog, depending on isQuit. SmoothLookAt
 * also reads isQuit and freezes its camera while the dialog is up.
 */
using UnityEngine;
using System.Collections;

public class menu: MonoBehaviour  {
	
	private bool isPause;
	public GUIStyle missionBtn;
	public GUIStyle musicOnText,musicOffText,texShare,texApp,texSoundOn,texSoundOff;
	private Texture texTitle,texBG,texQuitBG;
	public GUIStyle texQuit,texNo;
	public static bool isQuit = false;
	public GUISkin mySkin;
	
	public Share shareClass;
	public int playerHealth;
	
	/// <summary>
	/// The screen size is read once, when the component is created, so the layout does not follow
	/// later resolution changes.
	/// </summary>
	private float SW =Screen.width;
	private float SH =Screen.height;
	public GameObject MenuAudio;

	
	static menu(){
	}
	
	
  public	virtual void StartAppInitialize(){
	StartAppWrapper.loadAd ();
}

    	/// <summary>
    	/// Calls showAd and then loadAd again, so each showing is followed by a fresh load.
    	/// </summary>
    	public	virtual void ShowStartApp(){
	StartAppWrapper.showAd ();
	StartAppWrapper.loadAd ();
}
	

	// Use this for initialization
	public virtual  void Start(){
		
		// Any stored value except "False", including a missing key, is rewritten as "True", so
		// later checks always see one of the two strings.
		if(PlayerPrefs.GetString("MusicOn")=="False"){
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetString("SoundOn")=="False"){
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		LoadMyResources();
		StartAppInitialize();
		ShowStartApp();
		
	}
	
	void  OnEnable () 
	{
	}
	
	public virtual void  OnApplicationPause ( bool paused  )
	{
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) {
			
			// Each press switches between the main buttons and the quit dialog and also shows an
			// ad.
			isQuit = !isQuit;
			ShowStartApp();
		}
		if(PlayerPrefs.GetString("MusicOn")=="True")
			MenuAudio.gameObject.SetActive(true);
		if(PlayerPrefs.GetString("MusicOn")=="False")
			MenuAudio.gameObject.SetActive(false);
	}
	
	void OnGUI()
	{
		GUI.skin=mySkin;		
		GUI.DrawTexture(new Rect(SW*0.50f,SH*0.08f,SW*0.45f,SH*0.45f),texTitle);
		
		
		if(!isQuit){
			if(PlayerPrefs.GetString("MusicOn")=="True")
			{
				// The button's x is SW minus 60% of SW, which is 40% across; on a 1280x720 screen
				// it sits at (512, 504) and measures about 166 by 108 pixels.
				if(GUI.Button(new Rect(SW-SW*0.6f,SH*0.70f,SW*0.13f,SH*0.15f),"",musicOnText))
				{	
					PlayerPrefs.SetString("MusicOn","False");
					PlayerPrefs.Save();
				}
			}
			else
			{
				if(GUI.Button(new Rect(SW-SW*0.6f,SH*0.70f,SW*0.13f,SH*0.15f),"",musicOffText))
				{
					PlayerPrefs.SetString("MusicOn","True");
					PlayerPrefs.Save();

				}
			}	
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				// The sound toggle sits at 24.5% of the width and has the same size as the music
				// toggle; on a 1280-wide screen it ends at 480, left of the music button at 512.
				if(GUI.Button(new Rect(SW-SW*0.755f,SH*0.70f, SW*0.13f, SH*0.15f),"",texSoundOn))
				{	
					PlayerPrefs.SetString("SoundOn","False");
					PlayerPrefs.Save();
				}
			}
			else{
				if(GUI.Button(new Rect(SW-SW*0.755f,SH*0.70f, SW*0.13f, SH*0.15f),"",texSoundOff))
				{
					PlayerPrefs.SetString("SoundOn","True");
					PlayerPrefs.Save();

				}
			}						

			
			if(GUI.Button(new Rect(SW*0.6f, SH*0.673f, SW*0.36f, SH*0.18f), "",missionBtn)){
				// The code before the coroutine's first yield runs inside StartCoroutine, so the
				// activity indicator starts before LoadLevel switches to scene index 1.
				StartCoroutine("Load");
				Application.LoadLevel(1);
				
			}
			
			if(GUI.Button(new Rect(SW*0.05f, SH*0.70f, SW*0.13f, SH*0.15f), "",texApp)){
				Application.OpenURL("https://play.google.com/store/apps/developer?id=LorleRix");
			}
			if(GUI.Button(new Rect(SW*0.05f, SH*0.525f, SW*0.13f, SH*0.15f), "",texShare)){
			}
			
			
			
		}
		else{
			GUI.DrawTexture(new Rect(SW*0.2f,SH*0.2f,SW*0.6f,SH*0.6f),texQuitBG);
			
			// Both dialog buttons sit at 60% of the height; Quit exits the application, and No
			// returns to the menu by clearing isQuit.
			if(GUI.Button(new Rect(SW*0.26f,SH*0.30f+SH*0.30f, SW*0.13f,SH*0.13f), "",texQuit))
				Application.Quit();
			
			if(GUI.Button(new Rect(SW*0.26f+SW*0.34f,SH*0.30f+SH*0.30f, SW*0.13f,SH*0.13f), "",texNo))
				isQuit=false;
			
			
		}
		
	}
	
	/// <summary>
	/// Hover and active share the "1" or "-selector" texture, so hovered and pressed buttons look
	/// alike; a missing resource becomes null through the as cast.
	/// </summary>
	public  virtual void LoadMyResources(){
		missionBtn.normal.background=Resources.Load("missionBtn") as Texture2D;
		missionBtn.hover.background=Resources.Load("missionBtn1") as Texture2D;
		missionBtn.active.background=Resources.Load("missionBtn1") as Texture2D;
		
		musicOnText.normal.background=Resources.Load("musicOn", typeof(Texture)) as Texture2D;
		musicOffText.normal.background =Resources.Load("musicOff", typeof(Texture)) as Texture2D;
		
		texShare.normal.background=Resources.Load("texShare") as Texture2D;
		texShare.hover.background=Resources.Load("texShare1") as Texture2D;
		texShare.active.background=Resources.Load("texShare1") as Texture2D;
		
		
		texApp.normal.background=Resources.Load("texApp") as Texture2D;
		texApp.hover.background=Resources.Load("texApp1") as Texture2D;
		texApp.active.background=Resources.Load("texApp1") as Texture2D;
		
		texSoundOn.normal.background=Resources.Load("texSoundOn", typeof(Texture)) as Texture2D;
		texSoundOff.normal.background=Resources.Load("texSoundOff", typeof(Texture)) as Texture2D;
		
		texTitle =Resources.Load("texTitle", typeof(Texture)) as Texture;
		texBG=Resources.Load("texBG", typeof(Texture)) as Texture;
		texQuitBG=Resources.Load("texQuit", typeof(Texture)) as Texture;
		
		texQuit.normal.background =Resources.Load("exit") as Texture2D; 
		texQuit.hover.background =Resources.Load("exit-selector") as Texture2D;
		texQuit.active.background =Resources.Load("exit-selector") as Texture2D;
		
		texNo.normal.background =Resources.Load("no") as Texture2D; 
		texNo.hover.background =Resources.Load("no-selector") as Texture2D;
		texNo.active.background =Resources.Load("no-selector") as Texture2D;
		
	}
	
	 public IEnumerator Load(){
		// Shows the large activity spinner on the device; the zero-second wait only yields once
		// before the coroutine ends.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
		
	}
}
