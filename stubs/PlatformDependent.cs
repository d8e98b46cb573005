// Stand-in for the game's platform layer (devices, ads, app store, leaderboards, statistics
// and web pages on each platform). This desktop player has none of them: each call prints one
// line saying what it would do. The app store answers every purchase as failed, a while after
// the request, the way a real store answers through PlayerPrefs "sb_result"; nothing here ever
// reports a completed purchase.

using System;
using System.Collections.Generic;
using UnityEngine;

public static class PlatformDependent
{
	public static bool ouya = false;
	public static bool kongregate = false;
	public static bool noKongregateKreds = false;
	// Set by the game (CheckIfAddCredits) once the product list has come back.
	public static bool storeListed = false;

	// The banner's shown state; the game asks for it every frame, so only changes are printed.
	static bool bannerShown = false;

	static bool hasBestScore = false;
	static long bestScore = 0;

	// Store answers on their way to "sb_result": the answer, and how many more Ticks until due.
	static List<string> pendingAnswers = new List<string>();
	static List<int> pendingDelays = new List<int>();

	// Frames a purchase answer takes: written by the second Tick after the request, so the
	// frame after the click still shows the request pending.
	const int purchaseAnswerDelay = 2;

	const string productPrice = "0.99";
	const string productId = "100creds";

	static void Print(string what)
	{
		Console.WriteLine("PlatformDependent: " + what);
	}

	/// <summary>
	/// Called by the player once before every frame: delivers a store answer that has become
	/// due, one at a time, and never over an answer the game has not read yet.
	/// </summary>
	public static void Tick()
	{
		for (int i = 0; i < pendingDelays.Count; i++) {
			if (pendingDelays[i] > 0) {
				pendingDelays[i] = pendingDelays[i] - 1;
			}
		}
		if (pendingAnswers.Count > 0 && pendingDelays[0] <= 0 && PlayerPrefs.GetString("sb_result") == string.Empty) {
			string answer = pendingAnswers[0];
			pendingAnswers.RemoveAt(0);
			pendingDelays.RemoveAt(0);
			PlayerPrefs.SetString("sb_result", answer);
			Print("store answered " + answer);
		}
	}

	static void QueueAnswer(string answer, int delay)
	{
		pendingAnswers.Add(answer);
		pendingDelays.Add(delay);
	}

	// No signed-in player.
	public static string GetPlayerName()
	{
		return "";
	}

	// No accelerometer.
	public static Vector3 GetAcceleration()
	{
		return new Vector3(0f, 0f, 0f);
	}

	// No device orientation to fix.
	public static void fixFlippedOrientation()
	{
	}

	public static void Vibrate()
	{
		Print("vibrate (no device)");
	}

	// Ads

	static void SetBanner(bool shown, string where)
	{
		if (shown == bannerShown) {
			return;
		}
		bannerShown = shown;
		Print(shown ? "banner ad shown" + where : "banner ad hidden");
	}

	public static void ShowAdmob()
	{
		SetBanner(true, "");
	}

	public static void ShowAdmob(int x, int y, int height, int width)
	{
		SetBanner(true, " at " + x + "," + y + " size " + width + "x" + height);
	}

	public static void HideAdmob()
	{
		SetBanner(false, "");
	}

	public static void ShowAd()
	{
		SetBanner(true, "");
	}

	public static void HideAd()
	{
		SetBanner(false, "");
	}

	// App store

	public static bool isInAppAvailable()
	{
		return true;
	}

	public static void InitStore()
	{
		Print("store initialised");
	}

	/// <summary>
	/// Answers the product request at once (the game reads it in the same pass), unless an
	/// answer the game has not read yet is waiting; then it follows with the next Tick.
	/// </summary>
	public static void ListStore()
	{
		string answer = "productsRequest|" + productPrice + "|" + productId;
		string waiting = PlayerPrefs.GetString("sb_result");
		if (waiting == string.Empty) {
			PlayerPrefs.SetString("sb_result", answer);
			Print("product list requested, store answered " + answer);
		} else if (waiting == answer || pendingAnswers.Contains(answer)) {
			Print("product list requested, answer already on its way");
		} else {
			Print("product list requested, answer follows");
			QueueAnswer(answer, 0);
		}
	}

	public static void BuyCredits()
	{
		Print("purchase requested: space chips");
		QueueAnswer("purchaseFailed", purchaseAnswerDelay);
	}

	public static void BuyHD()
	{
		Print("purchase requested: HD upgrade");
		QueueAnswer("purchaseFailed", purchaseAnswerDelay);
	}

	public static void BuyFull()
	{
		Print("purchase requested: full game");
		QueueAnswer("purchaseFailed", purchaseAnswerDelay);
	}

	// Leaderboards

	public static bool isLeaderboardsAvailable()
	{
		return true;
	}

	public static void SubmitScore(long score)
	{
		if (!hasBestScore || score > bestScore) {
			bestScore = score;
			hasBestScore = true;
		}
		Print("score submitted " + score + " (best " + bestScore + ")");
	}

	public static void ShowLeaderBoards()
	{
		if (hasBestScore) {
			Print("leaderboard: best score " + bestScore);
		} else {
			Print("leaderboard: no score yet");
		}
	}

	public static void ShareScore(int score, string rank)
	{
		Print("share score " + score + ", rank " + rank);
	}

	public static void Challange(int score)
	{
		Print("challenge a friend to beat " + score);
	}

	public static void CheckChallange(int score)
	{
		Print("check challenges against " + score);
	}

	// Statistics

	public static void SubmitChips(int chips)
	{
		Print("stat chips " + chips);
	}

	public static void SubmitAllTimeChips(int chips)
	{
		Print("stat all-time chips " + chips);
	}

	public static void SubmitGamesPlayed(int games)
	{
		Print("stat games played " + games);
	}

	public static void SubmitSessionTime(int seconds)
	{
		Print("stat session time " + seconds + " s");
	}

	public static void SubmitTime(int seconds)
	{
		Print("stat total time " + seconds + " s");
	}

	// Web pages

	public static void OpenWebsite()
	{
		Print("would open the developer's website");
	}

	public static void OpenWebsiteMoreGames()
	{
		Print("would open the more-games page");
	}

	public static void TipDeveloper()
	{
		Print("would open the tip-the-developer page");
	}

	public static void AskForReview()
	{
		Print("would open the store's review page");
	}

	public static void AskForReviewForced()
	{
		Print("would open the store's review page (forced)");
	}

	public static bool WaitForWebsite()
	{
		return false;
	}
}
