// Stand-in for the Kongregate web portal's bridge (its JavaScript API, seen from the game).
// This desktop player is not on Kongregate: nothing is connected, no user, no purchase. The
// fields are read only by the debug screen, and only when PlatformDependent.kongregate is set.

public static class Kongregate
{
	public static bool isKongregate = false;
	public static bool isConnected = false;
	public static string username = "";
	public static string username1 = "";
	public static bool purchaseOK = false;
}
