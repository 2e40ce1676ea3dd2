/*
 * Provides a static helper that turns an object by a bounded step per call toward another object's
 * position.
 */
using UnityEngine;

public class RotatetowardsTarget:MonoBehaviour {

	private GameObject target ;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void rotateTowardPoint(GameObject target,GameObject objectPos){
       

        var targetDir = target.transform.position -objectPos.transform.position;
		// At 60 frames per second the step is about 0.033 radians, close to 1.9 degrees, so
		// callers must repeat the call every frame.
		var step = 2 * Time.deltaTime;
		var newDir = Vector3.RotateTowards(objectPos.transform.forward, targetDir, step, 0.0f);
		 objectPos.transform.rotation = Quaternion.LookRotation(newDir);

	}
}
