/*
 * Orbits the camera around target in LateUpdate and halts while menu.isQuit is set. Yaw drifts
 * every frame, faster in the direction of the left or right flag. Distance follows the scroll
 * wheel and a two-finger pinch, clamped to distanceMin through distanceMax. Pitch keeps its
 * starting value, clamped to the limits. Start also captures an accelerometer calibration that
 * getAccelerometer applies to later readings.
 */
using UnityEngine;
//This script for orbital camera without roll
[

AddComponentMenu("Camera-Control/Key Mouse Orbit")] public class SmoothLookAt : MonoBehaviour {
		
public Transform target;
  	public float distanceMin =10f;
	public float distanceMax =15f;
	public float distanceInitial=12.5f;
	
  	public float scrollSpeed=1f;
  	public float xSpeed = 250.0f;
  	public float ySpeed = 120.0f;
  	public int yMinLimit = -40;
  	public int yMaxLimit = 80;
  	
  	private float x=0f;
  	private float y=0f;
  	private float distanceCurrent=0f;
  	public  float startTime;
	public Vector2 startPos;
	public bool left,right,upperLeft,upperRight;
	
	public  Matrix4x4 calibrationMatrix;
	
	
 
void  Start (){
		 calibrateAccelerometer();
     Vector3 angles = transform.eulerAngles;
     x = angles.y;
     y = angles.x;
     distanceCurrent= distanceInitial;
       // Make the rigid body not change rotation
     if (GetComponent<Rigidbody>())
     GetComponent<Rigidbody>().freezeRotation = true;
    }
    
     

 void Update (){
   }

   	 


 public void LateUpdate ()
 { 
	 
	 if(!menu.isQuit)
	 if(target){
       
		 // These amounts are per frame, not per second: +0.7 or -0.7 degrees with a flag set,
		 // otherwise a constant -0.3 degree auto-spin.
		 if(right)
         x += 0.7f;
       else if (left)
         x -= 0.7f;
		 else 
		 	x -= 0.3f;
				
		
	
      
	 
     	distanceCurrent-= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;

    
        if(Input.touchCount>1){
        var touchZero =Input.GetTouch(0);
        var touchOne =Input.GetTouch(1);

        var touchDelta= (touchZero.position - touchOne.position);
        // Each finger's previous position is its current position minus deltaPosition; fingers
        // spreading from 100 to 140 pixels apart move the camera 20 units closer before clamping.
        var prevTouchDelta =(touchZero.position - touchZero.deltaPosition) -(touchOne.position -touchOne.deltaPosition);

        distanceCurrent -= (touchDelta.magnitude - prevTouchDelta.magnitude)/2;
		
        }
		
				         
            

        distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);
				
           
      y = ClampAngle(y, yMinLimit, yMaxLimit);
            
      var rotation = Quaternion.Euler(y, x, 0);
      // Places the camera distanceCurrent units behind the target along its own view direction, so
      // it always faces the target.
      var position = rotation * new Vector3(0.0f, 0.0f, -distanceCurrent) + target.position;
      
	  transform.rotation=rotation;
	  transform.position=position;
		 
  }
}

   public static float ClampAngle (float angle,float min,float max) {
		if (angle < -360)
		angle += 360;
		if (angle > 360)
		angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
		
		public virtual  void calibrateAccelerometer(){
			Vector3 accel =iPhoneInput.acceleration;
			Quaternion rotateQuaternion =Quaternion.FromToRotation(new Vector3(0,0,-1),accel);
			Matrix4x4 matrix=Matrix4x4.TRS(Vector3.zero,rotateQuaternion,new Vector3(1,1,1));
			 // Storing the inverse maps a reading that matches the calibration pose onto (0,0,-1),
			 // scaled by its magnitude.
			 calibrationMatrix=matrix.inverse;
		}
		public  virtual Vector3  getAccelerometer(Vector3 accelerator){
			return calibrationMatrix.MultiplyVector(accelerator);
		
		}
}
