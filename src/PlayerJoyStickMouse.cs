/*
 * Drives the player from an on-screen joystick texture. Update decides whether the joystick is
 * held, using touches on WP8 and Windows players and the left mouse button elsewhere. While it is
 * held, moveJoyStick clamps the knob near its rest position and picks a speed and walk clip, and
 * moveHorseWithRotation turns and moves the player's CharacterController. Releasing it returns the
 * knob and plays an idle clip.
 */
using UnityEngine;

public class PlayerJoyStickMouse : MonoBehaviour
{
		public Transform player;
		public bool isMovingBackWard;
		public GameObject MainCamera;
	
		public float playerSpeed = 0.5f;
		public float maxJoyDelta = 0.05f; //limits the total movement of the joystick	
		private Vector3 joystickOrigionalpos;
		private Vector3 joyDelta;
		private Transform joyTrans;
		public bool isJoyStickTouched = false;
		private float distanceSpeed;
		private CharacterController controller;
	
		public string[] AnimationClipsIdle;
		public string[] AnimationClipsWalk;
		Vector3 TouchPosition;
		/// <summary>
		/// Alternates between 1 and 2: runIdleAnim plays index 1, then 2, then resets to 1.
		/// </summary>
		public int animIndex = 1;
		 /// <summary>
		 /// Finger that claimed the joystick on touch platforms; set to -1 after release.
		 /// </summary>
		 int fingerId ;
		float speed = 1.0f; // default speed.  Will be modified
		private AudioScript mAudioScript;
		// Use this for initialization
		void Start ()
		{
				joyTrans = transform;
				joystickOrigionalpos = this.transform.position;
				controller = player.gameObject.GetComponent<CharacterController> ();
				AnimationClipsIdle = new string[3] {"idle", "idle", "idle"};
				AnimationClipsWalk = new string[3] {"walk", "run", "walk2"};
				mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
				controller = player.GetComponent<CharacterController> ();
		}
	
		// Update is called once per frame
		void Update ()
		{		
				if (Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.WindowsPlayer) { 
						// Cleared each frame, so a touch must hit the texture again on every frame
						// to keep it held; only the first hitting touch is recorded.
						isJoyStickTouched = false;
						for (int i=0; i<Input.touchCount; i++) {
								if (guiTexture != null) {
										if (guiTexture.HitTest (Input.GetTouch (i).position) && !isJoyStickTouched) {
												TouchPosition = Input.GetTouch (i).position;
												isJoyStickTouched = true;
												fingerId = Input.GetTouch (i).fingerId;
										}
								}
								
								if (Input.GetTouch (i).phase == TouchPhase.Ended) {
										if (Input.GetTouch (i).fingerId == fingerId) {
												isJoyStickTouched = false;
												joyTrans.position = joystickOrigionalpos;
												fingerId = -1;	
												runIdleAnim ();			
										}	
								}
						}
				} else if (Input.GetMouseButtonDown (0)) {
						if (guiTexture != null && guiTexture.HitTest (Input.mousePosition)) {
								print ("Joystick Touch");
								isJoyStickTouched = true;			
								StaticVariables.isTouchPressed = true;
				
						}
				} else if (Input.GetMouseButtonUp (0)) {	
						isJoyStickTouched = false;
						joyTrans.position = joystickOrigionalpos;
						StaticVariables.isTouchPressed = false;
						print ("Joystick Touch Not");
						runIdleAnim ();

				}
		
				if (isJoyStickTouched) {
						// This left-quarter limit reads Input.mousePosition on every platform;
						// leaving that area releases the joystick and plays idle.
						if (Input.mousePosition.x < Screen.width / 4) {
								joyTrans.position = moveJoyStick ();
								moveHorseWithRotation ();
						} else {
								isJoyStickTouched = false;	
								joyTrans.position = joystickOrigionalpos;
								runIdleAnim ();
						}
				} 
		
		}
	
		Vector3 moveJoyStick ()
		{	
				//this is the value between 0 and 1 where our finger is in the screenspace texture is placed.
				float horizontalPercent = Input.mousePosition.x / Screen.width;
				float verticalPercent = Input.mousePosition.y / Screen.height;
		
				if (Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.WindowsPlayer) {
						horizontalPercent = TouchPosition.x / Screen.width;
						verticalPercent = TouchPosition.y / Screen.height;	
				}
		
				//clamping so that there is upper bound for this 
				Vector3 newPos = Vector3.ClampMagnitude (new Vector3 (horizontalPercent - joystickOrigionalpos.x, verticalPercent - joystickOrigionalpos.y, 0.0F), maxJoyDelta) + joystickOrigionalpos;
		
				//so that joystick remains in control
				joyDelta = new Vector3 (-1 * (newPos.y - joystickOrigionalpos.y), 0, (newPos.x - joystickOrigionalpos.x));
		
				// Offset from rest, at most maxJoyDelta. Example: a knob 0.05 from rest gives
				// speed 1.5 and the walk clip, and under 0.04 gives speed 2 and walk2. With the
				// default maxJoyDelta of 0.05, the over-0.07 run branch is reached only if
				// maxJoyDelta is raised.
				distanceSpeed = Vector3.Distance (newPos, joystickOrigionalpos);
		
				// Reads the knob position set on the previous frame, since this frame's newPos is
				// assigned only after return.
				if (joyTrans.position.y < 0.11) {
			
						isMovingBackWard = true;
				} else {
						isMovingBackWard = false;
			
				}
		
				if (distanceSpeed < 0.04f || isMovingBackWard) { 
						speed = 2;	
						runWalkAnim (2);
				} else if (distanceSpeed >= 0.04f && distanceSpeed <= 0.07f) {
						speed = 1.5f;	
						runWalkAnim (0);
				} else if (distanceSpeed > 0.07f) {
						speed = 3;	
						runWalkAnim (1);
				}
				return newPos;
		}
	
		//Idle Animations
		public void runIdleAnim ()
		{
				player.animation.Play (AnimationClipsIdle [animIndex]);		
				animIndex++;

				if (animIndex > 2) {
						animIndex = 1;
				}
		}
	
		//Run Animations
		public void runWalkAnim (int animIndexX)
		{
				player.animation.Play (AnimationClipsWalk [animIndexX]);		
		}
	
		public void moveHorseWithRotation ()
		{
				// Yaw per frame is the horizontal knob offset times speed times 10 degrees, so an
				// offset of 0.05 at speed 1.5 turns 0.75 degrees.
				player.Rotate (player.up * joyDelta.z*speed*10);
		
				if (isMovingBackWard) {
						// Moving backward uses a fixed 10 units per second regardless of
						// playerSpeed; moving forward uses playerSpeed times speed, for example
						// 0.5 × 1.5 = 0.75 units per second.
						controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * 10 * -1));
				} else {
						controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * playerSpeed * speed));
				}
		}
}
