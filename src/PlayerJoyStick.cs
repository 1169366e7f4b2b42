using UnityEngine;

public class PlayerJoyStick : MonoBehaviour
{
		public Transform player;
		private CharacterController controller;
		public GameObject MainCamera;
		float speed = 1.0f; // default speed.  Will be modified
		int animIndex = 2;
		private bool isMovingBackWard;
	
		public float playerSpeed = 0.5f;
		public float maxJoyDelta = 0.05f; //limits the total movement of the joystick	
		private Vector3 joystickOrigionalpos;
		private Vector3 joyDelta;
		private Transform joyTrans;
		public bool isJoyStickTouched = false;
		private int touchToWatch = -1; //the array index of the touch we should be watching.
		private int fingerId = -1; //its finger: the index shifts as other fingers lift.
		private float distanceSpeed;
	
		private string[] AnimationClipsIdle;
		private string[] AnimationClipsWalk;

		private AudioScript mAudioScript;
		public bool isWallAppear;
	
		// Use this for initialization
		void Start ()
		{
				player.animation ["run"].speed = 1.5f;
				player.animation ["Run 2"].speed = 1.5f;
				player.animation ["walk"].speed = 1.5f;
				player.animation ["walk2"].speed = 1.5f;
				joyTrans = transform;
				joystickOrigionalpos = this.transform.position;
				controller = player.gameObject.GetComponent<CharacterController> ();
				AnimationClipsIdle = new string[3] {"idle", "idle", "idle"};
				AnimationClipsWalk = new string[3] {"walk", "run", "walk"};
				mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
				controller = player.GetComponent<CharacterController> ();
		}
	
		// Update is called once per frame
		void Update ()
		{	
				if (!StaticVariables.game_Pause) {
						//if we have at least 1 touches.
						if (Input.touchCount > 0 && !isJoyStickTouched) {			
								//lets find out if we are interetsed in them.
								for (int i=0; i<Input.touchCount; i++) {
										if (guiTexture != null) {
												if (guiTexture.HitTest (Input.GetTouch (i).position)) { //if we hit, lets stop wtaching all future touches, and act on this one.
														isJoyStickTouched = true;	
														StaticVariables.isTouchPressed = true;
														touchToWatch = i;
														fingerId = Input.GetTouch (i).fingerId;
														break;
												}
										}
								}
						} else if (Input.touchCount == 0 && isJoyStickTouched) { //but if we aren't touching anymore, seee if we are releasing the touch we were interested in.
								isJoyStickTouched = false;	
								StaticVariables.isTouchPressed = false;
								joyTrans.position = joystickOrigionalpos;
								touchToWatch = -1;
								runIdleAnim ();
						}
			
						if (isJoyStickTouched && Input.touchCount > 0) {	
								// The tracked finger is looked up again each frame; FindIndex
								// gives -1 once it has lifted, which leads to the release branch.
								touchToWatch = System.Array.FindIndex (Input.touches, t => t.fingerId == fingerId);
								// Only touches in the left quarter of the screen drive the stick,
								// and sliding past that edge releases it.
								if (touchToWatch >= 0 && Input.GetTouch (touchToWatch).position.x < Screen.width / 4) {
										joyTrans.position = moveJoyStick ();
										moveHorseWithRotation ();
								} else {
										isJoyStickTouched = false;	
										joyTrans.position = joystickOrigionalpos;
										runIdleAnim ();
								}
						} 	
				}
		}
	
		Vector3 moveJoyStick ()
		{	
				//this is the value between 0 and 1 where our finger is in the screenspace texture is placed.
				float horizontalPercent = Input.GetTouch (touchToWatch).position.x / Screen.width;
				float verticalPercent = Input.GetTouch (touchToWatch).position.y / Screen.height;
	
				//clamping so that there is upper bound for this 
				Vector3 newPos = Vector3.ClampMagnitude (new Vector3 (horizontalPercent - joystickOrigionalpos.x, verticalPercent - joystickOrigionalpos.y, 0.0F), maxJoyDelta) + joystickOrigionalpos;
		
				//so that joystick remains in control
				joyDelta = new Vector3 (-1 * (newPos.y - joystickOrigionalpos.y), 0, (newPos.x - joystickOrigionalpos.x));
		
				// Lies between 0 and maxJoyDelta because of the clamp, e.g. a 0.1 offset is cut to
				// 0.05 with the default.
				distanceSpeed = Vector3.Distance (newPos, joystickOrigionalpos);
		
				// A stick below 0.11 in screen space counts as backward and always uses speed 3
				// with walk clip index 2.
				if (joyTrans.position.y < 0.11) {		
						isMovingBackWard = true;
				} else {
						isMovingBackWard = false;
				}
		
				if (distanceSpeed < 0.04f || isMovingBackWard)
				{
						speed = 3;
						runWalkAnim (2);
				} else if (distanceSpeed >= 0.04f && distanceSpeed <= 0.07f) {
						speed = 2;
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
				// animIndex starts at 2, so the clips play in the order 2, 1, 2, 1...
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
				// The turn per frame is not scaled by deltaTime: z 0.05 at speed 3 turns 0.05*3*15
				// = 2.25 degrees.
				player.Rotate (player.up * joyDelta.z * speed * 15);
				// The -1 makes pushing up (negative x) move forward: x -0.05, speed 3 and
				// playerSpeed 0.5 give 0.75 units per second.
				controller.Move ((player.forward * joyDelta.x - player.right * joyDelta.z) * playerSpeed * Time.deltaTime * -1f * speed * 10); 
		}

}
