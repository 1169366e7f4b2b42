/*
 * Drives the dog's controls and helpers, the touch and mouse joysticks, the follow camera, boost,
 * sniff, dog sense and the clue trigger, through scripted input and stepped frames. Every test
 * gets an animated dog from the constructor; Knob sets up a joystick knob with a GUITexture plus
 * an AudioScript on a HudCamera, and Stick and MouseStick wire it to the dog with a maximum drag
 * of 0.1. Finger turns offsets from the knob's rest place into touch positions on an 800 × 480
 * screen, and Frame makes those the touches of one stepped frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Scene
{
	GameObject player;

	public PlayerTests ()
	{
		player = Animated ();
	}

	// the joystick's knob rests at (0.1, 0.15) of the screen, pixel (80, 72)
	T Knob<T> () where T : MonoBehaviour, new ()
	{
		Obj ("HudCamera").AddComponent<AudioScript> ();
		GameObject knob = Obj ("JoyStick");
		knob.transform.position = new Vector3 (0.1f, 0.15f, 0);
		// Read by GUITexture.HitTest, this inset makes the knob answer points from 80 - 60 = 20 to
		// 140 across and 72 - 60 = 12 to 132 up.
		knob.AddComponent<GUITexture> ().pixelInset = new Rect (-60, -60, 120, 120);
		return knob.AddComponent<T> ();
	}

	PlayerJoyStick Stick ()
	{
		PlayerJoyStick stick = Knob<PlayerJoyStick> ();
		stick.player = player.transform;
		stick.maxJoyDelta = 0.1f;
		return stick;
	}

	PlayerJoyStickMouse MouseStick ()
	{
		PlayerJoyStickMouse stick = Knob<PlayerJoyStickMouse> ();
		stick.player = player.transform;
		stick.maxJoyDelta = 0.1f;
		return stick;
	}

	// a finger this far from the knob's rest place, in screen fractions
	static Touch Finger (float right, float up, TouchPhase phase = TouchPhase.Moved, int fingerId = 0)
	{
		return new Touch { position = new Vector2 ((0.1f + right) * 800, (0.15f + up) * 480), phase = phase, fingerId = fingerId };
	}

	static void Frame (params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Step (1 / 30f);
	}

	[Fact]
	public void TouchJoystickTurnsAndMovesThePlayer ()
	{
		PlayerJoyStick stick = Stick ();
		Frame (Finger (0, 0, TouchPhase.Began));
		Frame (Finger (0.12f, 0.16f));
		// The drag of (0.12, 0.16) has length 0.2, twice maxJoyDelta, so the knob is expected to
		// stop halfway along it, at (0.1 + 0.06, 0.15 + 0.08).
		Assert.Equal (0.16f, stick.transform.position.x, 4);
		Assert.Equal (0.23f, stick.transform.position.y, 4);
		Assert.Equal ("run", player.animation.playing);
		Assert.True (player.transform.eulerAngles.y > 0 && player.transform.position.z > 0);
		Frame ();
		Assert.Equal (0.15f, stick.transform.position.y, 4);
		Assert.Equal ("idle", player.animation.playing);
	}

	[Fact]
	public void TouchJoystickClipFollowsTheDragsLengthAndBackward ()
	{
		Stick ();
		Frame (Finger (0, 0, TouchPhase.Began));
		// Drags of 0.03 and 0.05 are expected to walk and 0.08 to run, so the switch lies between
		// 0.05 and 0.08; a backward drag of 0.08, held two frames, still walks.
		Frame (Finger (0, 0.03f));
		Assert.Equal ("walk", player.animation.playing);
		Frame (Finger (0, 0.08f));
		Assert.Equal ("run", player.animation.playing);
		Frame (Finger (0, 0.05f));
		Assert.Equal ("walk", player.animation.playing);
		Frame (Finger (0, -0.08f));
		Frame (Finger (0, -0.08f));
		Assert.Equal ("walk", player.animation.playing);
	}

	[Fact]
	public void TouchJoystickHoldsItsOwnTouchInTheLeftQuarterAndStillInPause ()
	{
		PlayerJoyStick stick = Stick ();
		// This touch at x = 700 lies right of the left quarter's edge at 800 / 4 = 200; later the
		// joystick finger moves to (0.1 + 0.2) × 800 = 240, past that edge too, which is expected
		// to let the joystick go, idle the dog and return the knob.
		Touch button = new Touch { position = new Vector2 (700, 300), fingerId = 1 };
		Frame (button, Finger (0, 0, TouchPhase.Began));
		Frame (button, Finger (0, 0.08f));
		Assert.Equal ("run", player.animation.playing);
		Frame (Finger (0, 0.08f));
		Assert.True (stick.isJoyStickTouched);
		Frame (button, Finger (0.2f, 0.08f));
		Assert.False (stick.isJoyStickTouched);
		Assert.Equal ("idle", player.animation.playing);
		Assert.Equal (0.15f, stick.transform.position.y, 4);
		StaticVariables.game_Pause = true;
		Vector3 at = player.transform.position;
		Frame (Finger (0, 0, TouchPhase.Began));
		Frame (Finger (0, 0.08f));
		Assert.Equal (at, player.transform.position);
		Assert.Equal ("idle", player.animation.playing);
	}

	[Fact]
	public void MouseJoystickTurnsAndMovesThePlayer ()
	{
		PlayerJoyStickMouse stick = MouseStick ();
		Input.mousePosition = Finger (0, 0).position;
		Input.mouseHeld = true;
		Engine.Step (1 / 30f);
		Assert.Equal ("walk2", player.animation.playing);
		Input.mousePosition = Finger (0.06f, 0.08f).position;
		Engine.Step (1 / 30f);
		Assert.Equal ("run", player.animation.playing);
		Assert.True (player.transform.eulerAngles.y > 0 && player.transform.position.z > 0);
		Input.mouseHeld = false;
		Engine.Step (1 / 30f);
		Assert.Equal (0.15f, stick.transform.position.y, 4);
		Assert.Equal ("idle", player.animation.playing);
	}

	[Fact]
	public void MouseJoystickFollowsItsFingerOnWindowsPhone ()
	{
		// On WP8Player the mouse joystick is expected to follow its own finger, here id 2: another
		// finger's Ended touch leaves it walking, and only finger 2 ending lets it go.
		Application.platform = RuntimePlatform.WP8Player;
		PlayerJoyStickMouse stick = MouseStick ();
		Frame (Finger (0, 0.05f, TouchPhase.Began, 2));
		Assert.Equal ("walk", player.animation.playing);
		Frame (Finger (0, 0.05f, TouchPhase.Moved, 2), new Touch { position = new Vector2 (700, 300), phase = TouchPhase.Ended, fingerId = 5 });
		Assert.Equal ("walk", player.animation.playing);
		Frame (Finger (0, 0.05f, TouchPhase.Ended, 2));
		Assert.Equal (0.15f, stick.transform.position.y, 4);
		Assert.Equal ("idle", player.animation.playing);
	}

	[Fact]
	public void FollowCameraEasesBehindTheTargetAndLooksAtIt ()
	{
		// Facing 90 degrees about y, the dog's forward is +x. After 150 frames the camera is
		// expected 6 behind and 1.5 above it, at (4, 3.5, 0); Transform.LookAt toward (10, 2, 0)
		// then gives yaw atan2 (6, 0) = 90 and pitch asin (1.5 / √38.25) ≈ 14.04.
		player.transform.position = new Vector3 (10, 2, 0);
		player.transform.eulerAngles = new Vector3 (0, 90, 0);
		SmoothFollowCSharp follow = Obj ("Main Camera").AddComponent<SmoothFollowCSharp> ();
		follow.target = player.transform;
		Engine.Step (1 / 30f);
		Assert.True (follow.transform.position.y < 3);
		Play (5);
		Assert.Equal (4, follow.transform.position.x, 2);
		Assert.Equal (3.5f, follow.transform.position.y, 2);
		Assert.Equal (0, follow.transform.position.z, 2);
		Assert.Equal (90, follow.transform.eulerAngles.y, 2);
		Assert.Equal (14.04f, follow.transform.eulerAngles.x, 2);
	}

	[Fact]
	public void FollowCameraWithNoTargetStaysPut ()
	{
		SmoothFollowCSharp follow = Obj ("Main Camera").AddComponent<SmoothFollowCSharp> ();
		follow.transform.position = new Vector3 (1, 2, 3);
		Play (1);
		Assert.Equal (new Vector3 (1, 2, 3), follow.transform.position);
	}

	BoostUp Boost ()
	{
		BoostUp boostUp = Obj ("Boost").AddComponent<BoostUp> ();
		boostUp.boost = Obj ("BoostBar").AddComponent<Image> ();
		boostUp.booster = Obj ("Booster");
		boostUp.booster.AddComponent<Button> ();
		boostUp.joyStick = Obj ("JoyStick");
		boostUp.joyStick.AddComponent<PlayerJoyStick> ().enabled = false;
		boostUp.playerObject = player;
		boostUp.dogBarkSound = Hidden ("DogBark");
		return boostUp;
	}

	[Fact]
	public void BoostSpeedsThePlayerUpUntilReleased ()
	{
		BoostUp boostUp = Boost ();
		PlayerJoyStick stick = boostUp.joyStick.GetComponent<PlayerJoyStick> ();
		// One frame of boost is expected to take the bar from 1 to 0.99, set speed 6 and play run
		// at double speed; after nos2 the next frame adds back 0.001 and restores speed 4.5 and
		// walk at 1.
		boostUp.nos ();
		Engine.Step (1 / 30f);
		Assert.Equal (0.99f, boostUp.boost.fillAmount, 4);
		Assert.Equal (6f, stick.playerSpeed);
		Assert.Equal (2f, player.animation ["run"].speed);
		boostUp.nos2 ();
		Engine.Step (1 / 30f);
		Assert.Equal (0.991f, boostUp.boost.fillAmount, 4);
		Assert.Equal (4.5f, stick.playerSpeed);
		Assert.Equal (1f, player.animation ["walk"].speed);
	}

	[Fact]
	public void BoostBarEmptiesThenRefillsTheBooster ()
	{
		BoostUp boostUp = Boost ();
		Button booster = boostUp.booster.GetComponent<Button> ();
		boostUp.nos ();
		// At 0.01 a frame the bar empties in about 100 frames, within the 105 of Play (3.5f),
		// after which the booster is expected off and a further nos ignored; refilling at 0.001 a
		// frame takes about 1000 frames, so 990 more leave it short and 30 beyond fill it.
		Play (3.5f);
		Assert.False (boostUp.nosPressed);
		Assert.False (booster.interactable);
		boostUp.nos ();
		Assert.False (boostUp.nosPressed);
		Play (33);
		Assert.True (boostUp.boost.fillAmount < 1 && !booster.interactable);
		Play (1);
		Assert.Equal (1f, boostUp.boost.fillAmount);
		Assert.True (booster.interactable);
	}

	[Fact]
	public void DogBarksEveryTwentyFiveAndAHalfSecondsForOne ()
	{
		BoostUp boostUp = Boost ();
		// 762 frames leave the bark hidden and 6 more show it, so it is expected between 25.4 and
		// 25.6 s, and gone after another 30 frames.
		Play (25.4f);
		Assert.False (boostUp.dogBarkSound.activeSelf);
		Play (0.2f);
		Assert.True (boostUp.dogBarkSound.activeSelf);
		Play (1);
		Assert.False (boostUp.dogBarkSound.activeSelf);
	}

	[Fact]
	public void SniffPlaysForTheSniffClipsLength ()
	{
		Sniffer sniffer = Obj ("SniffButton").AddComponent<Sniffer> ();
		sniffer.playerObject = player;
		// Sniff is expected to override a walk started after sniffObject, and to stop once 60
		// frames, the 2 s of the Sniff clip built by Scene.Animated, have passed.
		sniffer.sniffObject ();
		player.animation.Play ("walk");
		Engine.Step (1 / 30f);
		Assert.Equal ("Sniff", player.animation.playing);
		Play (2);
		player.animation.Play ("idle");
		Engine.Step (1 / 30f);
		Assert.Equal ("idle", player.animation.playing);
	}

	[Fact]
	public void DogSenseTogglesTheSpotlights ()
	{
		DogSenseScript dogSense = Obj ("DogSense").AddComponent<DogSenseScript> ();
		dogSense.spotlight1 = Obj ();
		dogSense.spotlight2 = Obj ();
		dogSense.directionalLight = Obj ();
		Engine.Step (1 / 30f);
		Assert.False (dogSense.spotlight1.activeSelf || dogSense.spotlight2.activeSelf);
		for (int press = 1; press <= 3; press++) {
			dogSense.dogSensePressed ();
			Assert.Equal (press % 2 == 1, dogSense.spotlight1.activeSelf && dogSense.spotlight2.activeSelf);
			Assert.Equal (press % 2 == 0, dogSense.directionalLight.activeSelf);
		}
	}

	HideClue Clue ()
	{
		player.tag = "Player";
		GameObject clue = Obj ("Clue");
		clue.transform.position = new Vector3 (0, 0, 5);
		Collider trigger = clue.AddComponent<Collider> ();
		trigger.isTrigger = true;
		trigger.radius = 1;
		HideClue hideClue = clue.AddComponent<HideClue> ();
		hideClue.clue = clue;
		hideClue.cluePointer = Obj ();
		hideClue.runnerPointer = Hidden ();
		hideClue.clueText = Hidden ();
		hideClue.suspect2 = Obj ();
		hideClue.player = player;
		hideClue.buttons = Obj ();
		hideClue.sounds = Hidden ();
		Engine.Step (1 / 30f);
		return hideClue;
	}

	[Fact]
	public void WalkingIntoTheClueFindsIt ()
	{
		HideClue hideClue = Clue ();
		CharacterController controller = player.GetComponent<CharacterController> ();
		// The untagged Bystander reaching the clue is expected to set off nothing. With the clue
		// at z = 5 and radius 1, the dog's move of 3.5 leaves it 1.5 away, so
		// CharacterController.Move sends nothing; one more unit puts it 0.5 away and sends
		// OnTriggerEnter.
		Animated ("Bystander").GetComponent<CharacterController> ().Move (new Vector3 (0, 0, 5));
		Assert.False (hideClue.suspect2.activeSelf);
		controller.Move (new Vector3 (0, 0, 3.5f));
		Assert.True (hideClue.buttons.activeSelf);
		controller.Move (new Vector3 (0, 0, 1));
		Assert.False (hideClue.buttons.activeSelf);
		Assert.True (hideClue.sounds.activeSelf);
		Assert.Equal ("Sniff", player.animation.playing);
		// Play (2.1f) is 63 frames, just past the 2 s sniff: the sound ends and suspect2, the clue
		// text and idle follow; 63 frames later the clue and its pointer are gone and the controls
		// and runner pointer back.
		Play (2.1f);
		Assert.False (hideClue.sounds.activeSelf);
		Assert.True (hideClue.suspect2.activeSelf && hideClue.clueText.activeSelf);
		Assert.Equal ("idle", player.animation.playing);
		Play (2.1f);
		Assert.False (hideClue.clueText.activeSelf || hideClue.clue.activeSelf || hideClue.cluePointer.activeSelf);
		Assert.True (hideClue.buttons.activeSelf && hideClue.runnerPointer.activeSelf);
	}

	[Fact]
	public void ClueActsOnlyOnce ()
	{
		Clue ();
		CharacterController controller = player.GetComponent<CharacterController> ();
		// Moving 5 back out drops the trigger from the controller's list, so the third Move sends
		// OnTriggerEnter again; the dog staying on walk shows the clue ignores a second entry.
		controller.Move (new Vector3 (0, 0, 5));
		controller.Move (new Vector3 (0, 0, -5));
		player.animation.Play ("walk");
		controller.Move (new Vector3 (0, 0, 5));
		Assert.Equal ("walk", player.animation.playing);
	}
}
