// The start: builds level 1's objects from the game's scripts, wired as its scene wires them, and
// plays it on the stand-in engine with scripted input, printing what happens about once a second.
using System;
using UnityEngine;
using UnityEngine.UI;

Screen.width = 1280;
Screen.height = 768;

GameObject hud = new GameObject ("HudCamera");
AudioScript sound = hud.AddComponent<AudioScript> ();
sound.bgMusic = new AudioClip ("bgMusic", 60);
sound.buttonClick = new AudioClip ("buttonClick", 0.2f);

GameObject player = new GameObject ("PoliceDog");
player.tag = "Player";
Animation clips = player.AddComponent<Animation> ();
foreach (string clip in new [] { "idle", "walk", "walk2", "run", "Run 2" })
	clips.AddClip (clip, 1);
clips.AddClip ("Sniff", 2);
clips.Play ("idle");
// Its Move is what fires OnTriggerEnter on the clue, once the player comes within the trigger's
// radius of 1.5 around (0, 0, 10).
player.AddComponent<CharacterController> ();

GameObject introCam = new GameObject ("IntroCamera");
GameObject mainCam = new GameObject ("Main Camera");
mainCam.AddComponent<SmoothFollowCSharp> ().target = player.transform;

// the touch joystick sits among the buttons, at (0.12, 0.25) of the screen
GameObject buttons = new GameObject ("Buttons");
GameObject joyStick = Child ("JoyStick", buttons);
joyStick.transform.position = new Vector3 (0.12f, 0.25f, 0);
// An 80-pixel square centred on the joystick's point, since the inset starts 40 pixels left of and
// below it.
joyStick.AddComponent<GUITexture> ().pixelInset = new Rect (-40, -40, 80, 80);
PlayerJoyStick stick = joyStick.AddComponent<PlayerJoyStick> ();
stick.player = player.transform;
stick.MainCamera = mainCam;
stick.maxJoyDelta = 0.1f;
joyStick.AddComponent<MultiresolutionObject> ();

GameObject boost = new GameObject ("Boost");
BoostUp boostUp = hud.AddComponent<BoostUp> ();
boostUp.boost = Child ("BoostBar", boost).AddComponent<Image> ();
boostUp.booster = Child ("Booster", boost);
boostUp.booster.AddComponent<Button> ();
boostUp.joyStick = joyStick;
boostUp.playerObject = player;
// Hidden objects start inactive; the status line reads their activeSelf to tell what the scripts
// have switched on.
boostUp.dogBarkSound = Hidden ("DogBark");

Level1Starting level = new GameObject ("Level1").AddComponent<Level1Starting> ();
level.canVas = new GameObject ("Canvas");
level.buttons = buttons;
level.MainCam = mainCam;
level.dummyCAm = introCam;
level.objectiveCanvas = new GameObject ("Objective");
level.boost = boost;
level.sound = new GameObject ("ObjectiveSound");

DogSenseScript dogSense = new GameObject ("DogSense").AddComponent<DogSenseScript> ();
dogSense.spotlight1 = Lamp ("Spotlight1");
dogSense.spotlight2 = Lamp ("Spotlight2");
dogSense.directionalLight = Lamp ("Directional Light");
Sniffer sniffer = new GameObject ("SniffButton").AddComponent<Sniffer> ();
sniffer.playerObject = player;

GameObject clue = new GameObject ("Clue");
clue.transform.position = new Vector3 (0, 0, 10);
Collider trigger = clue.AddComponent<Collider> ();
trigger.isTrigger = true;
trigger.radius = 1.5f;
HideClue hideClue = clue.AddComponent<HideClue> ();
hideClue.clue = clue;
hideClue.cluePointer = new GameObject ("CluePointer");
hideClue.runnerPointer = Hidden ("RunnerPointer");
hideClue.clueText = Hidden ("ClueText");
hideClue.suspect2 = new GameObject ("Suspect2");
hideClue.player = player;
hideClue.buttons = buttons;
hideClue.sounds = Hidden ("SniffSounds");

// Screen pixel of the joystick's centre: 0.12 x 1280 = 153.6 and 0.25 x 768 = 192, so
// GUITexture.HitTest gives 153.6 - 153.6 + 40 = 40 on each axis, inside the 80-pixel inset.
Vector2 knob = new Vector2 (0.12f * Screen.width, 0.25f * Screen.height);
// 450 frames of 1/30 s is 15 seconds, and an action at frame 120 comes at 4 s; each action runs
// before that frame's Step, so the scripts' Update sees it in the same frame.
for (int frame = 1; frame <= 15 * 30; frame++) {
	switch (frame) {
	case 120: Act ("the objective's ok", level.ok); break;
	case 150: Act ("boost", boostUp.nos); break;
	case 165: Act ("touch on the joystick", () => Touch (0, TouchPhase.Began)); break;
	// 0.06 of the 768-pixel height lifts the touch 46.08 pixels, to y = 86.08 in the inset's
	// frame, past its 80-pixel top; the engine never clears Input.touches, so this Moved touch
	// repeats each frame until frame 240 empties it.
	case 168: Act ("drag it up", () => Touch (0.06f, TouchPhase.Moved)); break;
	case 240: Act ("lift the touch", () => Input.touches = new Touch [0]); break;
	case 330: Act ("dog sense", dogSense.dogSensePressed); break;
	case 360: Act ("sniff", sniffer.sniffObject); break;
	}
	Engine.Step (1 / 30f);
	// Prints on every 30th frame, after the Step, so the line shows that frame's result.
	if (frame % 30 == 0)
		Console.WriteLine ("{0,3} s  player {1} {2,-6} camera {3,-6} boost {4:F2}  clue {5}", frame / 30, player.transform.position, clips.playing,
			introCam.activeSelf ? "intro" : mainCam.activeSelf ? "main" : "none", boostUp.boost.fillAmount,
			!clue.activeSelf ? "found, runner pointer on" : hideClue.clueText.activeSelf ? "text shown" : hideClue.sounds.activeSelf ? "sniffing" : "waiting");
}

void Act (string what, Action action)
{
	Console.WriteLine ("  > {0}", what);
	action ();
}

void Touch (float up, TouchPhase phase)
{
	Input.touches = new [] { new Touch { position = new Vector2 (knob.x, knob.y + up * Screen.height), phase = phase } };
}

GameObject Child (string name, GameObject parent)
{
	GameObject child = new GameObject (name);
	child.transform.parent = parent.transform;
	return child;
}

GameObject Hidden (string name)
{
	GameObject hidden = new GameObject (name);
	hidden.SetActive (false);
	return hidden;
}

GameObject Lamp (string name)
{
	GameObject lamp = new GameObject (name);
	lamp.AddComponent<Light> ();
	return lamp;
}
