// Stand-in for the Google Analytics plugin helper. Nothing is sent anywhere: each page view
// the game logs is printed as one line.

using System;

public class GoogleAnalyticsHelper
{
	public static GoogleAnalyticsHelper Instance = new GoogleAnalyticsHelper();

	public void LogPage(string page)
	{
		Console.WriteLine("GoogleAnalyticsHelper: page " + page);
	}
}
