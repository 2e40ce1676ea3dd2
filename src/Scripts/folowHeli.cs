using UnityEngine;

public class folowHeli: MonoBehaviour  {
	private GameObject targetHeli;

	 // Use this for initialization
	 public virtual  void Start(){
	}
	
	// Update is called once per frame
	public virtual  void Update(){
		// Each frame, copies the pose of the active object named Apache(Clone). Nothing moves
		// while none exists.
		if(GameObject.Find("Apache(Clone)"))
		{
			targetHeli=GameObject.Find("Apache(Clone)");
			transform.position=targetHeli.transform.position;
			transform.rotation=targetHeli.transform.rotation;
		}
	}
}
