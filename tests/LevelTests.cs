/*
 * Drives the level scripts' opening cut scenes, the attack scene, the disco lights, GUI scaling,
 * the sound script and the game-state reset through stepped frames, checking which objects each
 * one shows or hides, which clips play and which sounds run. Each test builds a small scene with
 * Scene's Obj, Hidden and Animated, fills the public fields of the script under test, then
 * advances time one 1/30 s frame with Engine.Step or many with Play. Level4, Attack and Sound
 * build shared scenes and run their first frame, and AssertBack holds the end state both attack
 * tests must reach.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	[Fact]
	public void Level1ShowsTheIntroThenGivesControl ()
	{
		Level1Starting level = Obj ("Level1").AddComponent<Level1Starting> ();
		level.canVas = Obj ();
		level.buttons = Obj ();
		level.MainCam = Obj ();
		level.dummyCAm = Obj ();
		level.objectiveCanvas = Obj ();
		level.boost = Obj ();
		level.sound = Obj ();
		// Play (2.9f) steps 87 frames and Play (0.2f) 6 more, so the switch from the dummy camera
		// to the main camera, objective and sound is expected between 2.9 and 3.1 seconds of
		// frames.
		Play (2.9f);
		Assert.True (level.dummyCAm.activeSelf);
		Assert.All (new [] { level.canVas, level.buttons, level.MainCam, level.objectiveCanvas, level.boost, level.sound }, o => Assert.False (o.activeSelf));
		Play (0.2f);
		Assert.False (level.dummyCAm.activeSelf);
		Assert.True (level.MainCam.activeSelf && level.objectiveCanvas.activeSelf && level.sound.activeSelf);
		level.ok ();
		Assert.False (level.objectiveCanvas.activeSelf);
		Assert.True (level.canVas.activeSelf && level.MainCam.activeSelf && level.buttons.activeSelf && level.boost.activeSelf);
	}

	static GameObject[] Objs (int count, Func<GameObject> make)
	{
		GameObject[] objects = new GameObject [count];
		for (int i = 0; i < count; i++)
			objects [i] = make ();
		return objects;
	}

	static GameObject Mover ()
	{
		GameObject mover = Animated ("Bystander");
		mover.AddComponent<hoMove> ();
		return mover;
	}

	/// <summary>
	/// Fills Level4Start's public fields, with a suspect and three others that animate and carry an
	/// hoMove and eight plain policemen, then steps one frame so each test starts from the state
	/// that frame leaves.
	/// </summary>
	Level4Start Level4 ()
	{
		Level4Start level = Obj ("Level4").AddComponent<Level4Start> ();
		level.dummyCam = Obj ();
		level.mainCam = Obj ();
		level.buttons = Obj ();
		level.pause = Obj ();
		level.boost = Obj ();
		level.player = Obj ();
		level.policeSiren = Obj ();
		level.mainSuspect = Mover ();
		level.others = Objs (3, Mover);
		level.policeMen = Objs (8, () => Obj ());
		Engine.Step (1 / 30f);
		return level;
	}

	/// <summary>
	/// The cut scene's halves are ended by sending doneAnimatingHalf and doneAnimatingFull by name,
	/// which SendMessage delivers to every behaviour on the level's object, public or not; after
	/// the half the others and the suspect are expected to run with their movers on, after the full
	/// one the police and controls to appear and the others to idle.
	/// </summary>
	[Fact]
	public void Level4CutSceneHandsOverControl ()
	{
		Level4Start level = Level4 ();
		Assert.All (level.policeMen, o => Assert.False (o.activeSelf));
		Assert.False (level.policeSiren.activeSelf || level.player.activeSelf || level.mainCam.activeSelf || level.buttons.activeSelf);
		Assert.True (level.dummyCam.activeSelf);
		Assert.All (level.others, o => Assert.Equal ("idle", o.animation.playing));
		Assert.Equal ("backpack idle", level.mainSuspect.animation.playing);
		Assert.False (level.mainSuspect.GetComponent<hoMove> ().enabled);
		level.gameObject.SendMessage ("doneAnimatingHalf");
		Assert.All (level.others, o => Assert.True (o.animation.playing == "run" && o.GetComponent<hoMove> ().enabled));
		Assert.Equal ("backpack run", level.mainSuspect.animation.playing);
		Assert.True (level.mainSuspect.GetComponent<hoMove> ().enabled);
		level.gameObject.SendMessage ("doneAnimatingFull");
		Assert.All (level.policeMen, o => Assert.True (o.activeSelf));
		Assert.True (level.mainCam.activeSelf && level.buttons.activeSelf && level.pause.activeSelf && level.boost.activeSelf && level.player.activeSelf);
		Assert.False (level.dummyCam.activeSelf);
		Assert.All (level.others, o => Assert.Equal ("idle", o.animation.playing));
		level.spwanPoliceSound ();
		Assert.True (level.policeSiren.activeSelf);
	}

	/// <summary>
	/// Buttons switched on by hand during the cut scene are expected hidden again after one frame
	/// and shown within a frame of doneAnimatingFull, so the level has to keep setting their state
	/// while it runs, not only once at the start.
	/// </summary>
	[Fact]
	public void Level4ButtonsStayHiddenUntilTheCutSceneEnds ()
	{
		Level4Start level = Level4 ();
		level.buttons.SetActive (true);
		Engine.Step (1 / 30f);
		Assert.False (level.buttons.activeSelf);
		level.gameObject.SendMessage ("doneAnimatingFull");
		Engine.Step (1 / 30f);
		Assert.True (level.buttons.activeSelf);
	}

	[Fact]
	public void Level6ShowsTheObjectiveThirtySecondsIn ()
	{
		Level6Start level = Obj ("Level6").AddComponent<Level6Start> ();
		level.females = Objs (2, Mover);
		level.males = Objs (2, Mover);
		level.suspect = Mover ();
		level.mainCamera = Obj ();
		level.dummyCamera = Obj ();
		level.runnerCamera = Obj ();
		level.objective = Hidden ();
		level.canvas_stuff = Objs (4, () => Obj ());
		// Play (29.8f) steps 894 frames and Play (0.4f) 12 more, so the objective and main camera
		// are expected to appear between 29.8 and 30.2 seconds.
		Play (29.8f);
		Assert.All (level.females, o => Assert.Equal ("walk", o.animation.playing));
		Assert.All (level.males, o => Assert.Equal ("walk", o.animation.playing));
		Assert.Equal ("backpack idle", level.suspect.animation.playing);
		Assert.All (level.canvas_stuff, o => Assert.False (o.activeSelf));
		Assert.False (level.mainCamera.activeSelf || level.runnerCamera.activeSelf || level.objective.activeSelf);
		Assert.True (level.dummyCamera.activeSelf);
		Play (0.4f);
		Assert.True (level.objective.activeSelf && level.mainCamera.activeSelf);
		Assert.False (level.dummyCamera.activeSelf || level.runnerCamera.activeSelf);
		level.ok ();
		Assert.False (level.objective.activeSelf);
		Assert.All (level.canvas_stuff, o => Assert.True (o.activeSelf));
	}

	/// <summary>
	/// Checks that Skip is hidden after the first frame, then calls attackButtonCalled and checks
	/// the switch to the side camera with attackNail playing; both attack tests go on from this
	/// state.
	/// </summary>
	MyAttackAnimation Attack ()
	{
		MyAttackAnimation attack = Obj ("Attack").AddComponent<MyAttackAnimation> ();
		attack.SideCamera = Hidden ();
		attack.MainCamera = Obj ();
		attack.Controls = Obj ();
		attack.AttackButton = Obj ();
		attack.Player = Animated ();
		attack.Skip = Obj ();
		Engine.Step (1 / 30f);
		Assert.False (attack.Skip.activeSelf);
		attack.attackButtonCalled ();
		Assert.True (attack.SideCamera.activeSelf && attack.Skip.activeSelf);
		Assert.False (attack.MainCamera.activeSelf || attack.Controls.activeSelf || attack.AttackButton.activeSelf);
		Assert.Equal ("attackNail", attack.Player.animation.playing);
		return attack;
	}

	static void AssertBack (MyAttackAnimation attack)
	{
		Assert.True (attack.MainCamera.activeSelf && attack.Controls.activeSelf && attack.AttackButton.activeSelf);
		Assert.False (attack.SideCamera.activeSelf || attack.Skip.activeSelf);
		Assert.Equal ("idle", attack.Player.animation.playing);
	}

	[Fact]
	public void AttackPlaysOutThenRestoresTheControls ()
	{
		// Set to 0.5 before the attack, so the last check passes only if something during the
		// attack puts it back to 1.
		Time.timeScale = 0.5f;
		MyAttackAnimation attack = Attack ();
		// 117 frames keep Skip up and 6 more bring the controls back, so the attack is expected to
		// end between 3.9 and 4.1 seconds of frames.
		Play (3.9f);
		Assert.True (attack.Skip.activeSelf);
		Play (0.2f);
		AssertBack (attack);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void SkippingTheAttackRestoresTheControlsAtOnce ()
	{
		MyAttackAnimation attack = Attack ();
		attack.skipButtonCalled ();
		AssertBack (attack);
	}

	[Fact]
	public void DiscoLightsTakeTurnsForEver ()
	{
		DiscoLightScript disco = Obj ("Disco").AddComponent<DiscoLightScript> ();
		GameObject[] lights = Objs (6, () => Hidden ());
		foreach (GameObject light in lights)
			light.AddComponent<Light> ();
		disco.Light1 = lights [0];
		disco.Light2 = lights [1];
		disco.Light3 = lights [2];
		disco.Light4 = lights [3];
		disco.Light5 = lights [4];
		disco.Light6 = lights [5];
		disco.timeVar = 0.1f;
		// With timeVar at 0.1, Play (0.05f) rounds 1.5 frames to 2, after which the first light is
		// expected on at intensity 1; 3 more frames (5 in all) find it at 8, and 3 more (8 in all)
		// find it off and back at 1 with the second light on.
		Play (0.05f);
		Assert.True (lights [0].activeSelf);
		Assert.Equal (1f, lights [0].light.intensity);
		Play (0.1f);
		Assert.Equal (8f, lights [0].light.intensity);
		Play (0.1f);
		Assert.False (lights [0].activeSelf);
		Assert.Equal (1f, lights [0].light.intensity);
		Assert.True (lights [1].activeSelf);
		// 30 more frames, 38 in all, are expected to have gone round to the first light again with
		// the sixth off.
		Play (1);
		Assert.True (lights [0].activeSelf);
		Assert.False (lights [5].activeSelf);
	}

	[Fact]
	public void GuiTextureIsScaledToTheScreen ()
	{
		// The screen is twice 800 × 480 each way, so the expected inset is Utils.getX and getY
		// applied to each value, as 10 × 1600 / 800 = 20 and 40 × 960 / 480 = 80.
		Screen.width = 1600;
		Screen.height = 960;
		GameObject button = Obj ("Button");
		GUITexture texture = button.AddComponent<GUITexture> ();
		texture.pixelInset = new Rect (10, 20, 30, 40);
		button.AddComponent<MultiresolutionObject> ();
		Engine.Step (1 / 30f);
		Rect inset = texture.pixelInset;
		Assert.Equal (new [] { 20f, 40f, 60f, 80f }, new [] { inset.x, inset.y, inset.width, inset.height });
	}

	// the HudCamera's sounds, each clip named after its field and 2 s long
	AudioScript Sound ()
	{
		AudioScript sound = Obj ("HudCamera").AddComponent<AudioScript> ();
		// Gives every public AudioClip field of AudioScript a 2 s clip named after the field, so
		// Source can pick each AudioSource out by its clip's name.
		foreach (var field in typeof (AudioScript).GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
			field.SetValue (sound, new AudioClip (field.Name, 2));
		Time.timeScale = 0.5f;
		Engine.Step (1 / 30f);
		return sound;
	}

	static AudioSource Source (AudioScript sound, string clip)
	{
		// Single throws unless exactly one source holds a clip of that name.
		return sound.gameObject.GetComponents<AudioSource> ().Single (s => s.clip.name == clip);
	}

	[Fact]
	public void EachSoundCodePlaysItsClip ()
	{
		AudioScript sound = Sound ();
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (17, sound.gameObject.GetComponents<AudioSource> ().Length);
		Assert.All (sound.gameObject.GetComponents<AudioSource> (), s => Assert.Equal (s.clip.name == "bgMusic", s.loop));
		Assert.Equal (0.5f, Source (sound, "bgMusic").volume);
		Assert.Equal (0.1f, Source (sound, "runClip").volume);
		string[] clips = { "bgMusic", "tigerAttackClip", "CrocodileAttackClip", "eatingClip", "LevelCompleteClip", "LevelFailClip", "tigerDeathClip", "smallAttackClip",
			"runClip", "waterSplashClip", "crashClip", null, "HowlingClip", "DeerDeathClip", "ElephantClip", "HorseDeathClip", "ZebraDeathClip" };
		// Code c plays clips [c + 1], so -1 is bgMusic, 0 is tigerAttackClip and 15 is
		// ZebraDeathClip; code 10 has null in the table and is not played, and the 16 names plus
		// buttonClick make the 17 sources counted above.
		for (int code = -1; code <= 15; code++)
			if (code != 10) {
				sound.playMusic (code);
				Assert.True (Source (sound, clips [code + 1]).isPlaying, clips [code + 1]);
			}
		sound.playButtonClickSound ();
		Assert.True (Source (sound, "buttonClick").isPlaying);
		sound.stopWalkingSound ();
		Assert.False (Source (sound, "tigerAttackClip").isPlaying || Source (sound, "runClip").isPlaying);
	}

	[Fact]
	public void SoundIsNotRestartedWhileItPlays ()
	{
		AudioScript sound = Sound ();
		AudioSource tiger = Source (sound, "tigerAttackClip");
		// Each clip lasts 2 s, and isPlaying ends a non-looping source that long after its last
		// Play. Had the second call, 30 frames in, restarted the clip, it would still play 33
		// frames later; the false found there means that call left it alone, and the third call,
		// once the clip is over, starts it again.
		sound.playMusic (0);
		Play (1);
		sound.playMusic (0);
		Play (1.1f);
		Assert.False (tiger.isPlaying);
		sound.playMusic (0);
		Assert.True (tiger.isPlaying);
	}

	[Fact]
	public void SoundsOffPlayNothingAndStopTheMusic ()
	{
		AudioScript sound = Sound ();
		sound.playMusic (-1);
		// bgMusic, started with -1 before sounds are turned off, is expected to keep playing while
		// codes and the button click play nothing; -2 stops it.
		StaticVariables.soundsEnabled = false;
		sound.playMusic (0);
		sound.playButtonClickSound ();
		Assert.False (Source (sound, "tigerAttackClip").isPlaying || Source (sound, "buttonClick").isPlaying);
		Assert.True (Source (sound, "bgMusic").isPlaying);
		sound.playMusic (-2);
		Assert.False (Source (sound, "bgMusic").isPlaying);
	}

	[Fact]
	public void ResetValuesPutsTheGameStateBack ()
	{
		StaticVariables.mHealth = 10;
		StaticVariables.timeFloat = 5;
		StaticVariables.NoofAnimalsDied = 3;
		StaticVariables.CrocodileHealth = StaticVariables.isDeathAppear = StaticVariables.TigerAttack = StaticVariables.game_Pause = true;
		StaticVariables.resetValues ();
		Assert.Equal (100f, StaticVariables.mHealth);
		Assert.Equal (60f, StaticVariables.timeFloat);
		Assert.Equal (0, StaticVariables.NoofAnimalsDied);
		Assert.False (StaticVariables.CrocodileHealth || StaticVariables.isDeathAppear || StaticVariables.TigerAttack || StaticVariables.game_Pause);
	}
}
