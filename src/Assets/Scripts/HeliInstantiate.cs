/*
 * Runs a five-wave helicopter fight. Each frame Update starts the coroutine for the first
 * uncleared wave; that coroutine activates the wave's helicopters once and starts a move coroutine
 * that flies them between HeliSpawn points and hovers between legs. While they hover, the static
 * isRotateTowardsPlayer flag makes Update turn each helicopter toward the player and fire a
 * raycast that lowers the player's health. When all of a wave's helicopters are inactive, the wave
 * is marked cleared, the counter rises and play pauses; OnGUI then shows a wave screen until a
 * touch resets the shared state. After wave five, each tap sends that wave back to its start
 * points so it repeats.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HeliInstantiate : MonoBehaviour
{
	
	public Transform heli;
	/// <summary>
	/// Used only when wave five is replayed, to put each fifth-wave helicopter back in place, so it
	/// needs at least as many entries as wayPoint5.
	/// </summary>
	public Transform[] heliStartPosition;
	
	
	/// <summary>
	/// Holds the result of the latest raycast in Shoot.
	/// </summary>
	public RaycastHit hit;
	
	/// <summary>
	/// Compared with Time.time, which counts seconds since startup, so it delays spawning only
	/// during the first two seconds of play; later waves pass the check at once.
	/// </summary>
	private int instantiateTime=2;
	private int NUMBER_OF_HELI_POSITION=7;
	/// <summary>
	/// Whole-second time at which a hover ends, truncated from a float in the move coroutines.
	/// </summary>
	private int HeliStopTime;
	private float nextHeliTime;
	/// <summary>
	/// A single loop counter reused by every loop in the class; none of those loops yields, so one
	/// loop's use of it is not interrupted by another.
	/// </summary>
	private int i;
	/// <summary>
	/// Base index into HeliSpawn: helicopter k of the current wave flies to HeliSpawn[randomNumber
	/// + k].
	/// </summary>
	private int randomNumber=1;
	
	/// <summary>
	/// Wave number drawn on the wave screen; it starts at 1 and rises by one at each clear, so the
	/// screen after the first wave reads "Wave 2".
	/// </summary>
	private int way=1;
	/// <summary>
	/// Set once the current wave's helicopters are activated; Reset clears it for the next wave.
	/// </summary>
	private bool isHeliInstantiate;
	private bool isHeliMove;
	/// <summary>
	/// True from the first arrival at a spawn point until the end of the following hover-and-fly
	/// cycle.
	/// </summary>
	private bool isHeliStop;
	/// <summary>
	/// Latch so that only one started coroutine waits out the hover while later calls in the same
	/// state return early.
	/// </summary>
	private bool isHeliWait;
	
	
	/// <summary>
	/// Waves clear strictly in order; Update and RotateTowardsPlayer pick the active wave as the
	/// first flag in this chain that is false.
	/// </summary>
	private bool isWayPointClear1;
	private bool isWayPointClear2;
	private bool isWayPointClear3;
	private bool isWayPointClear4;
	private bool isWayPointClear5;
	
	
	
	[System.NonSerialized]
	public static bool isRotateTowardsPlayer;
	[System.NonSerialized]
	public static bool isNextBox;
	/// <summary>
	/// One-shot latch: the wave-end branch runs once per wave even though its coroutine is started
	/// every frame; the tap in OnGUI sets it again.
	/// </summary>
	public bool isWayPlus=true;
	
	
	/// <summary>
	/// Target points for the helicopters; the random base plus the largest offset used (up to 9 in
	/// wave five) must stay inside this array.
	/// </summary>
	public GameObject[] HeliSpawn;
	
	
	/// <summary>
	/// Helicopter objects of each wave; the clear checks index them directly, so waves one to five
	/// need at least 1, 2, 3, 4 and 5 entries.
	/// </summary>
	public GameObject[] wayPoint1;
	public GameObject[] wayPoint2;
	public GameObject[] wayPoint3;
	public GameObject[] wayPoint4;
	public GameObject[] wayPoint5;
	
	
	/// <summary>
	/// Origin of every shot fired in Shoot.
	/// </summary>
	public GameObject heliGunPos;
	
	private Transform Apache;
	public GameObject Player;
	
	
	private Texture texBG;private Texture texNextLevel;
	bool isAdsPause=true;
	
	
	/// <summary>
	/// Its isPause stops Update here, and its gunheliPower array holds one value per helicopter:
	/// index 0 for wave one, 1–2 for wave two, 3–5, 6–9 and 10–14 for the later waves.
	/// </summary>
	public PlayerRotation SPlayerRotation;
	public PlayerProperties SPlayerProperties;
	public GUISkin mySkin;
	 /// <summary>
	 /// Set when wave five starts and raises shot damage from 0.1 to 0.7; nothing in this class
	 /// clears it.
	 /// </summary>
	 public bool istrue;
	
	
	
	 public  void  Start (){
// Both textures are looked up by name in a Resources folder; texBG is the wave screen's backdrop.
texBG=(Texture)Resources.Load("texBG", typeof(Texture));
texNextLevel=(Texture)Resources.Load("texNextLevel", typeof(Texture));
//Start Leadbolt ad initialization
LeadBoltAds.initialize();
//Preload the banner ad
LeadBoltAds.loadModuleToCache();
}

 public  void  Update (){
// While the player script is paused, no wave advances and no helicopter aims or shoots.
if(SPlayerRotation.isPause==true)
	return;
// A new coroutine is started every frame; each one runs at once up to its first yield, so these
// calls act as per-frame wave logic.
if(!isWayPointClear1 && !isNextBox)
{
StartCoroutine(heliOne());
}
if(isWayPointClear1 &&  !isWayPointClear2 && !isNextBox)
{
StartCoroutine(heliTwo());
}
if(isWayPointClear1 && isWayPointClear2 && !isWayPointClear3 && !isNextBox)
{
StartCoroutine(heliThree());
}
if(isWayPointClear1 && isWayPointClear2 && isWayPointClear3 && !isWayPointClear4 && !isNextBox)
{
StartCoroutine(heliFour());
}
if(isWayPointClear1 && isWayPointClear2 && isWayPointClear3 && isWayPointClear4 && !isWayPointClear5 && !isNextBox)
{
// From here on, each shot that hits costs the player 0.7 instead of 0.1.
StartCoroutine(heliFive());
istrue=true;
}
// Runs after the wave coroutines so a flag set this frame takes effect in the same frame.
if(isRotateTowardsPlayer)
RotateTowardsPlayer();

}

 public  void OnGUI (){
GUI.skin=mySkin;
// The wave screen covers the whole display and only a touch that has just begun dismisses it.
if(isNextBox)
{
if(isAdsPause==true)
{
isAdsPause=false;
}
GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texBG);
// way has already been raised by the wave that just cleared, so this names the next wave.
GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.2f,Screen.height*0.583f,Screen.height*0.096f), "Wave "+way, mySkin.customStyles[2]);
GUI.Label(new Rect(Screen.width*0.25f,Screen.height*0.35f,Screen.height*0.583f,Screen.height*0.096f), "Tap to Continue", mySkin.customStyles[2]);

//Start Tap To Continue
if (Input.touchCount > 0)
	if ((Input.GetTouch(0).phase == TouchPhase.Began)){
isNextBox=false;
isWayPlus=true;
isAdsPause=true;
SPlayerRotation.isPause=false;
// Reset clears the spawn and hover state so the next wave coroutine activates its helicopters
// again.
Reset();
// Only after wave five: its helicopters go back to their start points with gunheliPower restored
// to 10, and the clear flag is dropped so Update replays wave five.
if(isWayPointClear5==true)
{
for(i=0;i<=(wayPoint5.Length-1);i++)
{
wayPoint5[i].transform.position=heliStartPosition[i].transform.position;
SPlayerRotation.gunheliPower[i+10]=10;
}
isWayPointClear5=false;
}
LeadBoltAds.loadModule();
}//End Tap To Continue
}
}
 public  void  Shoot (){
// The ray aims from the gun at the main camera, so an object between them blocks the shot.
Vector3 fwd = Camera.mainCamera.transform.position - heliGunPos.transform.position;
if (Physics.Raycast (heliGunPos.transform.position, fwd, out hit))
{
// Shoot is called once per helicopter per frame from RotateTowardsPlayer; with three helicopters
// in view of the player at 0.1 each, health falls by 0.3 per frame.
if (hit.collider.tag == "Player"){
if(istrue)
SPlayerProperties.playerHealth=SPlayerProperties.playerHealth-0.7f;
else
SPlayerProperties.playerHealth=SPlayerProperties.playerHealth-0.1f;
}
}			
}
 /// <summary>
 /// Restores the per-wave spawn and hover state; the clear flags and the wave counter are left as
 /// they are.
 /// </summary>
 public  void  Reset (){
HeliStopTime=0;
nextHeliTime=0;
instantiateTime=2;
isHeliInstantiate=false;
isHeliMove=false;
isHeliStop=false;
randomNumber=1;
i=0;
}

 /// <summary>
 /// Wave one: after the start delay it activates the single helicopter, hands movement to
 /// heliOneMove, and ends the wave once that helicopter is no longer active.
 /// </summary>
 public   IEnumerator  heliOne (){
if(isWayPointClear1)
yield break;

if(Time.time <=instantiateTime)
{
}
else if(!isHeliInstantiate)
{
isHeliInstantiate=true;
wayPoint1[0].gameObject.SetActive(true);
// When sound is turned off in saved preferences, the helicopter's audio source is disabled as it
// appears.
if(PlayerPrefs.GetString("SoundOn")=="False")
((AudioSource)wayPoint1[0].GetComponent(typeof(AudioSource))).enabled=false;
isHeliMove=true;
}

if(isHeliMove && wayPoint1[0].gameObject.activeSelf)
StartCoroutine(heliOneMove());

// Becoming inactive is the only condition for a clear checked here; isWayPlus makes just one of
// the coroutines started each frame take this branch.
if(!wayPoint1[0].gameObject.activeSelf && isHeliInstantiate && isWayPlus)
{
isWayPlus=false;
// The one-second wait comes before the clear flag is set, so the other wave checks stay false
// while it runs.
yield return new WaitForSeconds(1);
isWayPointClear1=true;
way++;
isNextBox=true;
// Pausing the player script stops Update until the tap in OnGUI resumes it.
SPlayerRotation.isPause=true;
}

}

 /// <summary>
 /// Same flow as heliOne for two helicopters; the clear check looks at indexes 0 and 1 only.
 /// </summary>
 public   IEnumerator  heliTwo (){
if(isWayPointClear2)
yield break;

if(Time.time <=instantiateTime)
{
}
else if(!isHeliInstantiate)
{
isHeliInstantiate=true;
for(i=0; i<wayPoint2.Length; i++)
{	
wayPoint2[i].gameObject.SetActive(true);
if(PlayerPrefs.GetString("SoundOn")=="False")
((AudioSource)wayPoint2[i].GetComponent(typeof(AudioSource))).enabled=false;
}
isHeliMove=true;
}

if(isHeliMove)
StartCoroutine(heliTwoMove());

if(!wayPoint2[0].gameObject.activeSelf && !wayPoint2[1].gameObject.activeSelf  && isHeliInstantiate && isWayPlus)
{
isWayPlus=false;
yield return new WaitForSeconds(1);
isWayPointClear2=true;
way++;
isNextBox=true;
SPlayerRotation.isPause=true;
// The previous wave's helicopter is destroyed only now, once wave two is cleared.
Destroy(wayPoint1[0].gameObject);
}
}
 
 /// <summary>
 /// Same flow for three helicopters; on clearing it destroys every wave-two helicopter.
 /// </summary>
 public   IEnumerator  heliThree (){
if(isWayPointClear3)
yield break;

if(Time.time <=instantiateTime)
{
}
else if(!isHeliInstantiate)
{
isHeliInstantiate=true;
for(i=0; i<wayPoint3.Length; i++)
{
wayPoint3[i].gameObject.SetActive(true);
if(PlayerPrefs.GetString("SoundOn")=="False")
((AudioSource)wayPoint3[i].GetComponent(typeof(AudioSource))).enabled=false;

}
isHeliMove=true;
}

if(isHeliMove)
StartCoroutine(heliThreeMove());

if(!wayPoint3[0].gameObject.activeSelf && !wayPoint3[1].gameObject.activeSelf && !wayPoint3[2].gameObject.activeSelf && isHeliInstantiate && isWayPlus)
{
isWayPlus=false;
yield return new WaitForSeconds(1);
isWayPointClear3=true;
way++;
isNextBox=true;
SPlayerRotation.isPause=true;
for(i=0;i<wayPoint2.Length;i++)  
Destroy(wayPoint2[i].gameObject);
}
}

 /// <summary>
 /// Same flow for four helicopters; unlike waves two and three, clearing destroys nothing.
 /// </summary>
 public   IEnumerator  heliFour (){
if(isWayPointClear4)
yield break;

if(Time.time <=instantiateTime)
{
}
else if(!isHeliInstantiate)
{
isHeliInstantiate=true;
for(i=0; i<wayPoint4.Length; i++)
{
wayPoint4[i].gameObject.SetActive(true);
if(PlayerPrefs.GetString("SoundOn")=="False")
((AudioSource)wayPoint4[i].GetComponent(typeof(AudioSource))).enabled=false;

}
isHeliMove=true;
}

if(isHeliMove)
StartCoroutine(heliFourMove());

if(!wayPoint4[0].gameObject.activeSelf && !wayPoint4[1].gameObject.activeSelf && !wayPoint4[2].gameObject.activeSelf && !wayPoint4[3].gameObject.activeSelf && isHeliInstantiate && isWayPlus)
{
isWayPlus=false;
yield return new WaitForSeconds(1);
isWayPointClear4=true;
way++;
isNextBox=true;
SPlayerRotation.isPause=true;
}
}

 /// <summary>
 /// Same flow for five helicopters; its objects are kept so OnGUI can reposition and replay them.
 /// </summary>
 public   IEnumerator  heliFive (){
if(isWayPointClear5)
yield break;

if(Time.time <=instantiateTime)
{
}
else if(!isHeliInstantiate)
{
isHeliInstantiate=true;
for(i=0; i<wayPoint5.Length; i++)
{
wayPoint5[i].gameObject.SetActive(true);
if(PlayerPrefs.GetString("SoundOn")=="False")
((AudioSource)wayPoint5[i].GetComponent(typeof(AudioSource))).enabled=false;

}
isHeliMove=true;
}

if(isHeliMove)
StartCoroutine(heliFiveMove());

if(!wayPoint5[0].gameObject.activeSelf && !wayPoint5[1].gameObject.activeSelf && !wayPoint5[2].gameObject.activeSelf && !wayPoint5[3].gameObject.activeSelf && !wayPoint5[4].gameObject.activeSelf && isHeliInstantiate && isWayPlus)
{
isWayPlus=false;
yield return new WaitForSeconds(1);
isWayPointClear5=true;
way++;
isNextBox=true;
SPlayerRotation.isPause=true;
}
}




 /// <summary>
 /// Each frame, turns every helicopter of the current wave toward the player by at most 2 radians
 /// per second and fires one shot per helicopter.
 /// </summary>
 public  void  RotateTowardsPlayer (){
if(!isWayPointClear1)
{
Vector3 delta=Player.gameObject.transform.position- wayPoint1[0].transform.position;
float maxRadiansDelta=2*Time.deltaTime;
// A zero magnitude delta keeps the length of the forward vector, so only the direction changes.
Vector3 newDirection=Vector3.RotateTowards(wayPoint1[0].transform.forward,delta, maxRadiansDelta,0);
wayPoint1[0].transform.rotation=Quaternion.LookRotation(newDirection);
Shoot();
}
if(isWayPointClear1 && !isWayPointClear2)
{
for(i=0; i<wayPoint2.Length;i++)
{
Vector3 delta=Player.gameObject.transform.position- wayPoint2[i].transform.position;
float maxRadiansDelta=2*Time.deltaTime;
Vector3 newDirection=Vector3.RotateTowards(wayPoint2[i].transform.forward,delta, maxRadiansDelta,0);
wayPoint2[i].transform.rotation=Quaternion.LookRotation(newDirection);
Shoot();
}
}
if(isWayPointClear1 && isWayPointClear2 && !isWayPointClear3)
{
for(i=0; i<wayPoint3.Length;i++)
{
Vector3 delta=Player.gameObject.transform.position- wayPoint3[i].transform.position;
float maxRadiansDelta=2*Time.deltaTime;
Vector3 newDirection=Vector3.RotateTowards(wayPoint3[i].transform.forward,delta, maxRadiansDelta,0);
wayPoint3[i].transform.rotation=Quaternion.LookRotation(newDirection);
Shoot();
}
}
if(isWayPointClear1 && isWayPointClear2 && isWayPointClear3 && !isWayPointClear4)
{
for(i=0;i<wayPoint4.Length;i++)
{
Vector3 delta=Player.gameObject.transform.position- wayPoint4[i].transform.position;
float maxRadiansDelta=2*Time.deltaTime;
Vector3 newDirection=Vector3.RotateTowards(wayPoint4[i].transform.forward,delta, maxRadiansDelta,0);
wayPoint4[i].transform.rotation=Quaternion.LookRotation(newDirection);
Shoot();
}
}
if(isWayPointClear1 && isWayPointClear2 && isWayPointClear3 && isWayPointClear4 && !isWayPointClear5)
{
for(i=0; i<wayPoint5.Length;i++)
{
Vector3 delta=Player.gameObject.transform.position- wayPoint5[i].transform.position;
float maxRadiansDelta=2*Time.deltaTime;
Vector3 newDirection=Vector3.RotateTowards(wayPoint5[i].transform.forward,delta, maxRadiansDelta,0);
wayPoint5[i].transform.rotation=Quaternion.LookRotation(newDirection);
Shoot();
}
}
}

 /// <summary>
 /// One step of wave one's flight loop: fly to a spawn point, hover and aim for about three
 /// seconds, fly to a new random point, wait three seconds, repeat.
 /// </summary>
 public   IEnumerator  heliOneMove (){
if(isWayPointClear1)
yield break;

// Damage effects switch on at thresholds: smoke at 8 or below, fire at 5 or below; nothing here
// turns them off again.
if(SPlayerRotation.gunheliPower[0]<=8)
wayPoint1[0].transform.Find("Detailed Smoke").gameObject.SetActive(true);
if(SPlayerRotation.gunheliPower[0]<=5)
wayPoint1[0].transform.Find("Fire1").gameObject.SetActive(true);

if(!isHeliStop)
{
isRotateTowardsPlayer=false;
HeliMainWingSpin.isWait=false;
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber],wayPoint1[0]);
// MoveTowards covers 25 units per second and lands exactly on the target once the remaining
// distance is within one step, which lets the equality checks below become true.
wayPoint1[0].gameObject.transform.position=Vector3.MoveTowards(wayPoint1[0].gameObject.transform.position,HeliSpawn[randomNumber].transform.position, (Time.deltaTime*25));

}

if(!isHeliStop && wayPoint1[0].gameObject.transform.position==HeliSpawn[randomNumber].transform.position)
{
isRotateTowardsPlayer=true;
// Random.Range with integers excludes the upper bound, giving 0 to 7.
randomNumber=Random.Range(0,8);
isHeliStop=true;
// The float is cut to a whole second, so at Time.time 12.7 the hover ends at 15, after 2.3 seconds
// instead of 3.
HeliStopTime=(int)(Time.time + 3);
}

// Until the hover time passes nothing moves; after it, the helicopter flies to the newly chosen
// point without aiming.
if(Time.time <=HeliStopTime)
{
}
else if(isHeliStop)
{
isRotateTowardsPlayer=false;
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber],wayPoint1[0]);
wayPoint1[0].gameObject.transform.position=Vector3.MoveTowards(wayPoint1[0].gameObject.transform.position,HeliSpawn[randomNumber].transform.position, (Time.deltaTime*25));
}

// Once it reaches the second point it aims again and waits three seconds; the next call then finds
// it already on target, so a new point and a new hover start at once.
if(wayPoint1[0].gameObject.transform.position==HeliSpawn[randomNumber].transform.position && isHeliStop)
{
isRotateTowardsPlayer=true;
if(isHeliWait)
yield break;
isHeliWait=true;
yield return new WaitForSeconds(3);
isHeliStop=false;
isHeliWait=false;
}

}

 /// <summary>
 /// Two-helicopter version of the flight loop; the helicopters use neighbouring spawn points and
 /// gunheliPower indexes 1 and 2.
 /// </summary>
 public   IEnumerator  heliTwoMove (){
if(isWayPointClear2)
yield break;

for(i=0;i<wayPoint2.Length;  i++)
{
if(SPlayerRotation.gunheliPower[(i+1)]<=8)
wayPoint2[i].transform.Find("Detailed Smoke").gameObject.SetActive(true);
}

for(i=0;i<wayPoint2.Length;  i++)
{
if(SPlayerRotation.gunheliPower[(i+1)]<=5)
wayPoint2[i].transform.Find("Fire1").gameObject.SetActive(true);
}

if(!isHeliStop)
{
isRotateTowardsPlayer=false;
HeliMainWingSpin.isWait=false;

RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber],wayPoint2[0]);
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber+1],wayPoint2[1]);
wayPoint2[0].gameObject.transform.position=Vector3.MoveTowards(wayPoint2[0].gameObject.transform.position,HeliSpawn[randomNumber].transform.position, (Time.deltaTime*25));
wayPoint2[1].gameObject.transform.position=Vector3.MoveTowards(wayPoint2[1].gameObject.transform.position,HeliSpawn[(randomNumber+1)].transform.position, (Time.deltaTime*25));
}

// The pair counts as arrived only when both are on their points, so the faster one hovers until
// the other catches up.
if(!isHeliStop && wayPoint2[0].gameObject.transform.position==HeliSpawn[randomNumber].transform.position && wayPoint2[1].gameObject.transform.position==HeliSpawn[randomNumber+1].transform.position)
{
isRotateTowardsPlayer=true;
// Values 0 to 7 plus the offset of 1 reach index 8 at most.
randomNumber=Random.Range(0,8);
isHeliStop=true;
// Later waves hover for five seconds per stop instead of three.
HeliStopTime=(int)(Time.time + 5);
}

if(Time.time <=HeliStopTime)
{
}
else if(isHeliStop)
{
isRotateTowardsPlayer=false;
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber],wayPoint2[0]);
wayPoint2[0].gameObject.transform.position=Vector3.MoveTowards(wayPoint2[0].gameObject.transform.position,HeliSpawn[randomNumber].transform.position, (Time.deltaTime*25));
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber+1],wayPoint2[1]);
wayPoint2[1].gameObject.transform.position=Vector3.MoveTowards(wayPoint2[1].gameObject.transform.position,HeliSpawn[randomNumber+1].transform.position, (Time.deltaTime*25));
}

if(wayPoint2[0].gameObject.transform.position==HeliSpawn[randomNumber].transform.position && wayPoint2[1].gameObject.transform.position==HeliSpawn[randomNumber+1].transform.position && isHeliStop)
{
isRotateTowardsPlayer=true;
if(isHeliWait)
yield break;
isHeliWait=true;
yield return new WaitForSeconds(5);
isHeliStop=false;
isHeliWait=false;
}
}

 /// <summary>
 /// Three-helicopter version using gunheliPower indexes 3 to 5 and spawn points randomNumber to
 /// randomNumber+2.
 /// </summary>
 public   IEnumerator  heliThreeMove (){
if(isWayPointClear3)
yield break;

for(i=0;i<wayPoint3.Length;  i++)
{
if(SPlayerRotation.gunheliPower[(i+3)]<=8)
wayPoint3[i].transform.Find("Detailed Smoke").gameObject.SetActive(true);
}

for(i=0;i<wayPoint3.Length;  i++)
{
if(SPlayerRotation.gunheliPower[(i+3)]<=5)
wayPoint3[i].transform.Find("Fire1").gameObject.SetActive(true);
}

if(!isHeliStop)
{
isRotateTowardsPlayer=false;
HeliMainWingSpin.isWait=false;

RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber],wayPoint3[0]);
wayPoint3[0].gameObject.transform.position=Vector3.MoveTowards(wayPoint3[0].gameObject.transform.position,HeliSpawn[randomNumber].transform.position, (Time.deltaTime*25));
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber+1],wayPoint3[1]);
wayPoint3[1].gameObject.transform.position=Vector3.MoveTowards(wayPoint3[1].gameObject.transform.position,HeliSpawn[(randomNumber+1)].transform.position, (Time.deltaTime*25));
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber+2],wayPoint3[2]);
wayPoint3[2].gameObject.transform.position=Vector3.MoveTowards(wayPoint3[2].gameObject.transform.position,HeliSpawn[(randomNumber+2)].transform.position, (Time.deltaTime*25));

}

if(!isHeliStop && wayPoint3[0].gameObject.transform.position==HeliSpawn[randomNumber].transform.position && wayPoint3[1].gameObject.transform.position==HeliSpawn[randomNumber+1].transform.position && wayPoint3[2].gameObject.transform.position==HeliSpawn[randomNumber+2].transform.position)
{
isRotateTowardsPlayer=true;
// Range narrows to 0–5 so that the largest index, randomNumber + 2, stays within the points the
// wave uses.
randomNumber=Random.Range(0,6);
isHeliStop=true;
HeliStopTime=(int)(Time.time + 5);
}

if(Time.time <=HeliStopTime)
{
}
else if(isHeliStop)
{
isRotateTowardsPlayer=false;
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber],wayPoint3[0]);
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber+1],wayPoint3[1]);
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[randomNumber+2],wayPoint3[2]);
wayPoint3[0].gameObject.transform.position=Vector3.MoveTowards(wayPoint3[0].gameObject.transform.position,HeliSpawn[randomNumber].transform.position, (Time.deltaTime*25));
wayPoint3[1].gameObject.transform.position=Vector3.MoveTowards(wayPoint3[1].gameObject.transform.position,HeliSpawn[randomNumber+1].transform.position, (Time.deltaTime*25));
wayPoint3[2].gameObject.transform.position=Vector3.MoveTowards(wayPoint3[2].gameObject.transform.position,HeliSpawn[randomNumber+2].transform.position, (Time.deltaTime*25));

}

if(wayPoint3[0].gameObject.transform.position==HeliSpawn[randomNumber].transform.position && wayPoint3[1].gameObject.transform.position==HeliSpawn[randomNumber+1].transform.position && wayPoint3[2].gameObject.transform.position==HeliSpawn[randomNumber+2].transform.position && isHeliStop)
{
isRotateTowardsPlayer=true;
if(isHeliWait)
yield break;
isHeliWait=true;
yield return new WaitForSeconds(5);
isHeliStop=false;
isHeliWait=false;
}
}

 /// <summary>
 /// Four-helicopter version using gunheliPower indexes 6 to 9 and four neighbouring spawn points.
 /// </summary>
 public   IEnumerator  heliFourMove (){
if(isWayPointClear4)
yield break;
for(i=0;i<wayPoint4.Length;  i++)
{
if(SPlayerRotation.gunheliPower[(i+6)]<=8)
wayPoint4[i].transform.Find("Detailed Smoke").gameObject.SetActive(true);
}

for(i=0;i<wayPoint4.Length;  i++)
{
if(SPlayerRotation.gunheliPower[(i+6)]<=5)
wayPoint4[i].transform.Find("Fire1").gameObject.SetActive(true);
}

if(!isHeliStop)
{
isRotateTowardsPlayer=false;
HeliMainWingSpin.isWait=false;

RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber)],wayPoint4[0]);
wayPoint4[0].gameObject.transform.position=Vector3.MoveTowards(wayPoint4[0].gameObject.transform.position,HeliSpawn[(randomNumber)].transform.position, (Time.deltaTime*25));
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+1)],wayPoint4[1]);
wayPoint4[1].gameObject.transform.position=Vector3.MoveTowards(wayPoint4[1].gameObject.transform.position,HeliSpawn[(randomNumber+1)].transform.position, (Time.deltaTime*25));
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+2)],wayPoint4[2]);
wayPoint4[2].gameObject.transform.position=Vector3.MoveTowards(wayPoint4[2].gameObject.transform.position,HeliSpawn[(randomNumber+2)].transform.position, (Time.deltaTime*25));
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+3)],wayPoint4[3]);
wayPoint4[3].gameObject.transform.position=Vector3.MoveTowards(wayPoint4[3].gameObject.transform.position,HeliSpawn[(randomNumber+3)].transform.position, (Time.deltaTime*25));
}

if(!isHeliStop && wayPoint4[0].gameObject.transform.position==HeliSpawn[randomNumber].transform.position && wayPoint4[1].gameObject.transform.position==HeliSpawn[randomNumber+1].transform.position && wayPoint4[2].gameObject.transform.position==HeliSpawn[randomNumber+2].transform.position && wayPoint4[3].gameObject.transform.position==HeliSpawn[randomNumber+3].transform.position)
{
isRotateTowardsPlayer=true;
// With offsets up to 3, the largest spawn index reached is 8.
randomNumber=Random.Range(0,6);
isHeliStop=true;
HeliStopTime=(int)(Time.time + 5);
}
if(Time.time <=HeliStopTime)
{
}
else if(isHeliStop)
{
isRotateTowardsPlayer=false;
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber)],wayPoint4[0]);
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+1)],wayPoint4[1]);
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+2)],wayPoint4[2]);
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+3)],wayPoint4[3]);

wayPoint4[0].gameObject.transform.position=Vector3.MoveTowards(wayPoint4[0].gameObject.transform.position,HeliSpawn[(randomNumber)].transform.position, (Time.deltaTime*25));
wayPoint4[1].gameObject.transform.position=Vector3.MoveTowards(wayPoint4[1].gameObject.transform.position,HeliSpawn[(randomNumber+1)].transform.position, (Time.deltaTime*25));
wayPoint4[2].gameObject.transform.position=Vector3.MoveTowards(wayPoint4[2].gameObject.transform.position,HeliSpawn[(randomNumber+2)].transform.position, (Time.deltaTime*25));
wayPoint4[3].gameObject.transform.position=Vector3.MoveTowards(wayPoint4[3].gameObject.transform.position,HeliSpawn[(randomNumber+3)].transform.position, (Time.deltaTime*25));
}

if(wayPoint4[0].gameObject.transform.position==HeliSpawn[randomNumber].transform.position && wayPoint4[1].gameObject.transform.position==HeliSpawn[randomNumber+1].transform.position && wayPoint4[2].gameObject.transform.position==HeliSpawn[randomNumber+2].transform.position && wayPoint4[3].gameObject.transform.position==HeliSpawn[randomNumber+3].transform.position &&  isHeliStop)
{
isRotateTowardsPlayer=true;
if(isHeliWait)
yield break;
isHeliWait=true;
yield return new WaitForSeconds(5);
isHeliStop=false;
isHeliWait=false;
}
}

 /// <summary>
 /// Five-helicopter version using gunheliPower indexes 10 to 14, the same values OnGUI restores to
 /// 10 before a replay.
 /// </summary>
 public   IEnumerator  heliFiveMove (){
if(isWayPointClear5)
yield break;

for(i=0;i<wayPoint5.Length;  i++)
{
if(SPlayerRotation.gunheliPower[(i+10)]<=8)
wayPoint5[i].transform.Find("Detailed Smoke").gameObject.SetActive(true);
}

for(i=0;i<wayPoint5.Length;  i++)
{
if(SPlayerRotation.gunheliPower[(i+10)]<=5)
wayPoint5[i].transform.Find("Fire1").gameObject.SetActive(true);
}


if(!isHeliStop)
{
isRotateTowardsPlayer=false;
HeliMainWingSpin.isWait=false;

RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber)],wayPoint5[0]);
wayPoint5[0].gameObject.transform.position=Vector3.MoveTowards(wayPoint5[0].gameObject.transform.position,HeliSpawn[(randomNumber)].transform.position, (Time.deltaTime*25));

RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+1)],wayPoint5[1]);
wayPoint5[1].gameObject.transform.position=Vector3.MoveTowards(wayPoint5[1].gameObject.transform.position,HeliSpawn[(randomNumber+1)].transform.position, (Time.deltaTime*25));

RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+2)],wayPoint5[2]);
wayPoint5[2].gameObject.transform.position=Vector3.MoveTowards(wayPoint5[2].gameObject.transform.position,HeliSpawn[(randomNumber+2)].transform.position, (Time.deltaTime*25));

RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+3)],wayPoint5[3]);
wayPoint5[3].gameObject.transform.position=Vector3.MoveTowards(wayPoint5[3].gameObject.transform.position,HeliSpawn[(randomNumber+3)].transform.position, (Time.deltaTime*25));

RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+4)],wayPoint5[4]);
wayPoint5[4].gameObject.transform.position=Vector3.MoveTowards(wayPoint5[4].gameObject.transform.position,HeliSpawn[(randomNumber+4)].transform.position, (Time.deltaTime*25));
}

if(!isHeliStop && wayPoint5[0].gameObject.transform.position==HeliSpawn[randomNumber].transform.position && wayPoint5[1].gameObject.transform.position==HeliSpawn[randomNumber+1].transform.position && wayPoint5[2].gameObject.transform.position==HeliSpawn[randomNumber+2].transform.position && wayPoint5[3].gameObject.transform.position==HeliSpawn[randomNumber+3].transform.position && wayPoint5[4].gameObject.transform.position==HeliSpawn[randomNumber+4].transform.position)
{
isRotateTowardsPlayer=true;
// With offsets up to 4, HeliSpawn needs at least ten entries here.
randomNumber=Random.Range(0,6);
isHeliStop=true;
HeliStopTime=(int)(Time.time + 5);
}
if(Time.time <=HeliStopTime)
{
}
else if(isHeliStop)
{
isRotateTowardsPlayer=false;


RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber)],wayPoint5[0]);
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+1)],wayPoint5[1]);
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+2)],wayPoint5[2]);
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+3)],wayPoint5[3]);
RotatetowardsTarget.rotateTowardPoint(HeliSpawn[(randomNumber+4)],wayPoint5[4]);

wayPoint5[0].gameObject.transform.position=Vector3.MoveTowards(wayPoint5[0].gameObject.transform.position,HeliSpawn[(randomNumber)].transform.position, (Time.deltaTime*25));
wayPoint5[1].gameObject.transform.position=Vector3.MoveTowards(wayPoint5[1].gameObject.transform.position,HeliSpawn[(randomNumber+1)].transform.position, (Time.deltaTime*25));
wayPoint5[2].gameObject.transform.position=Vector3.MoveTowards(wayPoint5[2].gameObject.transform.position,HeliSpawn[(randomNumber+2)].transform.position, (Time.deltaTime*25));
wayPoint5[3].gameObject.transform.position=Vector3.MoveTowards(wayPoint5[3].gameObject.transform.position,HeliSpawn[(randomNumber+3)].transform.position, (Time.deltaTime*25));
wayPoint5[4].gameObject.transform.position=Vector3.MoveTowards(wayPoint5[4].gameObject.transform.position,HeliSpawn[(randomNumber+4)].transform.position, (Time.deltaTime*25));
}
// All five must sit on their points before the shared five-second wait begins.
if(wayPoint5[0].gameObject.transform.position==HeliSpawn[randomNumber].transform.position && wayPoint5[1].gameObject.transform.position==HeliSpawn[randomNumber+1].transform.position && wayPoint5[2].gameObject.transform.position==HeliSpawn[randomNumber+2].transform.position && wayPoint5[3].gameObject.transform.position==HeliSpawn[randomNumber+3].transform.position && wayPoint5[4].gameObject.transform.position==HeliSpawn[randomNumber+4].transform.position && isHeliStop)
{
isRotateTowardsPlayer=true;
if(isHeliWait)
yield break;
isHeliWait=true;
yield return new WaitForSeconds(5);
isHeliStop=false;
isHeliWait=false;
}
}

 public  void  Main (){
}
}
