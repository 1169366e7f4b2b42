/*
 * Holds game-wide state as static fields shared by every script that reads them, such as the
 * isTouchPressed flag the joystick sets.
 */
using UnityEngine;

public class StaticVariables  {

	public static bool soundsEnabled=true;	
	public static bool isHorseMoving = false;	
	public static float mHealth=100;
	public static int gameMode=2;
	public static int mScore = 0;
	public static float timeFloat=60.0f;
	public static bool TigerAttack = false;
	public static bool isDeathAppear = false;
	public static bool CrocodileHealth=false;		
	public static int TigerID=1;
	public static bool game_Pause=false;
	public static bool iseffects=true;
	public static bool isSound=true;
	public static bool issetting=true;
	public static bool isTouchPressed;
	public static bool isJumpButton;
	public static int hurdlecrossed;
	public static bool hurdleTouched;
	public static int score;
	public static  bool isGameOver;
	public static int currentLevel;
	public static float xpos;
	public static float ypos;
	public static float zpos;
	public static int HorseSelect=0;
	public static int NoofAnimalsDied;
	public static bool isAttackAppear;
	// Use this for initialization
	void Start ()
	{
		isGameOver = false;
	}

	/// <summary>
	/// Restores only health, the timer, the death count, pause and the creature flags; scores,
	/// level, horse choice and input flags keep their values.
	/// </summary>
	public static void resetValues(){
		CrocodileHealth = false;
		isDeathAppear = false;
		timeFloat = 60.0f;
		NoofAnimalsDied=0;
		mHealth=100;		
		TigerAttack=false;
		NoofAnimalsDied=0;	
		game_Pause=false;
	}

}
