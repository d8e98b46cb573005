// Stands in for the OUYA controller: it reports what the player's `pad` and `stick` commands hold
// for the current pass; otherwise nothing is pressed and every axis is 0.
using System.Collections.Generic;

public static class OuyaInputManager
{
	// Set by the player for one pass, then cleared.
	public static List<string> buttonsHeld = new List<string>();
	public static Dictionary<string, float> axes = new Dictionary<string, float>();

	public static bool GetButtonDown(string button)
	{
		return buttonsHeld.Contains(button);
	}

	public static bool GetButton(string button)
	{
		return buttonsHeld.Contains(button);
	}

	public static float GetAxis(string axis)
	{
		float v;
		if (axes.TryGetValue(axis, out v))
			return v;
		return 0f;
	}

	public static float GetAxis(string axis, OuyaSDK.OuyaPlayer player)
	{
		return GetAxis(axis);
	}

	public static void Clear()
	{
		buttonsHeld.Clear();
		axes.Clear();
	}
}

public class OuyaSDK
{
	public enum OuyaPlayer
	{
		player1
	}
}
