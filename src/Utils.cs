using UnityEngine;

public class Utils
{
	//scales a pixel value laid out for an 800 x 480 screen to the device's screen
	public static float getX (float x)
	{
		return x * Screen.width / 800f;
	}

	public static float getY (float y)
	{
		return y * Screen.height / 480f;
	}
}
