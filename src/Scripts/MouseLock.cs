/*
 * Turns this object from touch drags. Each touch in the left 85% of the screen adds its movement,
 * scaled by the sensitivities, to the rotationX and rotationY totals. These totals are clamped and
 * applied as yaw and pitch on top of the rotation saved in Start. axes chooses whether both angles
 * or only one is driven.
 */
using UnityEngine;

public enum RotationAxes { MouseXAndY, MouseX, MouseY }




public class MouseLock : MonoBehaviour
{
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 0.5f;
	public float sensitivityY = 0.5f;

	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -20F;
	public float maximumY = 20F;
    public float rotationX = 0F;
    public float rotationY = 0F;
    public Quaternion originalRotation;
	
	public PlayerRotation SPlayerRotation;
	
	/// <summary>
	/// The width is Screen.width minus 15%, read when the component is created; touches in the
	/// right strip are ignored.
	/// </summary>
	Rect  rectRotate =new  Rect (0,0,Screen.width- Screen.width *0.15f,Screen.height);


    void  Update (){
	
	    
	if(!SPlayerRotation.isPause){
		for (int i=0;i<Input.touchCount;i++){
	
		if (rectRotate.Contains(Input.GetTouch(i).position)){

				if (axes == RotationAxes.MouseXAndY){


                
			// A 20-pixel horizontal drag at sensitivity 0.5 adds 10 degrees of yaw; when several
			// touches fall inside the area, their movements add up.
			rotationX += Input.GetTouch(i).deltaPosition.x * sensitivityX;
			rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;

            rotationX = ClampAngle (rotationX, minimumX, maximumX);
            rotationY = ClampAngle (rotationY, minimumY, maximumY);

            Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
            Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
				
            transform.localRotation =originalRotation *xQuaternion * yQuaternion;

				}else if (axes == RotationAxes.MouseX){

			rotationX += Input.GetTouch(i).deltaPosition.x * sensitivityX;
			
            rotationX = ClampAngle (rotationX, minimumX, maximumX);

            Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);

				
            transform.localRotation =originalRotation *xQuaternion;

				}
			else{
			rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;

            rotationY = ClampAngle (rotationY, minimumY, maximumY);
				
            // Turning by -rotationY about right equals turning by rotationY about -right, so this
            // matches the pitch of the two-axis mode.
            Quaternion yQuaternion = Quaternion.AngleAxis (-rotationY, Vector3.right);
				
            transform.localRotation =originalRotation*yQuaternion;

				}
			
		}
		}
	}

    }


 
	
	public virtual void  Start (){
 // Make the rigid body not change rotation

       if(GetComponent<Rigidbody>())
    	GetComponent<Rigidbody>().freezeRotation = true;
    	
    originalRotation = transform.localRotation;
    	
	}




		
	/// <summary>
	/// Wraps by 360 at most once before clamping: 370 becomes 10, while 30 with limits of ±20
	/// becomes 20.
	/// </summary>
	public virtual float ClampAngle (float angle,float min,float max) {
		if (angle < -360f)
		angle += 360f;
		if (angle > 360f)
		angle -= 360f;
		return Mathf.Clamp (angle, min, max);
	}



}
