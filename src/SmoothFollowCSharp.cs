/*
 * Keeps the camera distance units behind its target along a damped copy of the target's yaw, at a
 * damped height above it, looking at the target.
 */
using UnityEngine;


[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollowCSharp : MonoBehaviour {

	public Transform target;
 	public float distance = 6.0f;
	public float height = 1.5f;
 	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
		
		// Use this for initialization
		void Start () {
		
				
		}
		
		/// <summary>
		/// LateUpdate runs after every Update, so the target has already moved this frame.
		/// </summary>
		void LateUpdate () {
			
			
				if(!target)
			return;
			   
			   float wantedRotationAngle = target.eulerAngles.y;
			   float wantedHeight = target.position.y + height;

			   float currentRotationAngle = transform.eulerAngles.y;
			   float currentHeight = transform.position.y;

			   // Damp the rotation around the y-axis
			   currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

			   // Damp the height
			   currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			   // Convert the angle into a rotation
			   Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
		
				// Only yaw and height are smoothed; the horizontal position is rebuilt from the
				// target each frame. With heightDamping 2 at 60 fps, the lerp factor is about
				// 0.033 per frame.
				transform.position = target.position;
			   transform.position -= currentRotation * Vector3.forward * distance;

		   	transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
				
			transform.LookAt (target);
			
		
		}
}
