using UnityEngine;

/// <summary>
/// Editions of the game and the two purchases that change them: HD (sharper fonts and art, the
/// larger ships) and Full (ends the free app's limits and ads). Init reads the purchases from
/// PlayerPrefs "HD" and "Full" (1 = bought); only a store's purchase result writes them.
/// </summary>
public static class HD
{
	static bool hd = false;
	static bool full = false;

	public static void Init()
	{
		hd = PlayerPrefs.GetInt("HD", 0) == 1;
		full = PlayerPrefs.GetInt("Full", 0) == 1;
		Debug.Log("HD.Init: HD " + hd + ", Full " + full);
	}

	public static bool isHD()
	{
		return hd;
	}

	public static bool isFreeApp()
	{
		return !full;
	}

	public static bool isHDFonts()
	{
		return hd;
	}

	/// <summary>
	/// HD art laid out for a 4:3 screen (1024x768, 2048x1536 and the like).
	/// </summary>
	public static bool isHDTextures3x4()
	{
		if (!hd || Screen.height <= 0) {
			return false;
		}
		float aspect = (float)Screen.width / (float)Screen.height;
		return Mathf.Abs(aspect - 4f / 3f) < 0.01f;
	}

	public static string getResourcesPrefix()
	{
		return hd ? "HD/" : "";
	}

	// This is the space edition; the office, doodle and pizza editions share the
	// code but are other builds.
	public static bool isStarShipping()
	{
		return true;
	}

	public static bool isOffice()
	{
		return false;
	}

	public static bool isDoodle()
	{
		return false;
	}

	public static bool isPizza()
	{
		return false;
	}

	// A desktop player may quit from the main menu.
	public static bool AllowQuit()
	{
		return true;
	}
}
