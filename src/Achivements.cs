using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's achievements: which are unlocked, the standing of each one's criterion, and
/// which shop items have been bought. One instance lives at GameStateCS.achivements; it loads
/// the saved state when created and saves it to PlayerPrefs whenever something changes.
/// </summary>
public class Achivements
{
	public enum AchivementType
	{
		logo = 0,
		norepair = 1,
		notloseanybattle = 2,
		Finished = 3,
		spend100cred = 4,
		Moth = 5,
		Komodo = 6,
		noUpgrade = 7,
		sellot = 8,
		Cardboard = 9,
		buyShop = 10,
		cargoo200 = 11,
		highFirePower = 12,
		ownall = 13,
		// criteriaStanding[14] is the all-time chips earned.
		earnMoreThan1000Credits = 14,
		cargo = 15,
		speed = 16,
		firepower = 17,
		armor = 18,
		allitem = 19,
		// One for each score rank 0..12 (the game unlocks 39 + rank at game over).
		rank00 = 39,
		rank01 = 40,
		rank02 = 41,
		rank03 = 42,
		rank04 = 43,
		rank05 = 44,
		rank06 = 45,
		rank07 = 46,
		rank08 = 47,
		rank09 = 48,
		rank10 = 49,
		rank11 = 50,
		rank12 = 51
	}

	// One slot per AchivementType value, 0..51.
	const int Count = 52;

	// Shop items of each kind (the shop's runs: 0..4 cargo, 5..9 speed, 10..14 fire power,
	// 15..18 armor).
	const int CargoItems = 5;
	const int SpeedItems = 5;
	const int StrItems = 5;
	const int ArmorItems = 4;

	const int SpendGoal = 100;
	const int EarnGoal = 1000;
	const int CargoGoal = 200;
	const int FirePowerGoal = 20;
	const int OwnAllGoal = 19;

	// PlayerPrefs keys; each holds a comma separated list, one number per slot.
	const string UnlockedKey = "AchivementsUnlocked";
	const string CriteriaKey = "AchivementsCriteria";
	const string StoreCargoKey = "AchivementsStoreCargo";
	const string StoreSpeedKey = "AchivementsStoreSpeed";
	const string StoreStrKey = "AchivementsStoreStr";
	const string StoreArmorKey = "AchivementsStoreArmor";

	bool[] unlocked = new bool[Count];
	public int[] criteriaStanding = new int[Count];
	public bool[] storeCargo = new bool[CargoItems];
	public bool[] storeSpeed = new bool[SpeedItems];
	public bool[] storeStr = new bool[StrItems];
	public bool[] storeArmor = new bool[ArmorItems];

	// What was last saved or loaded, so that a check with nothing new writes nothing.
	string savedState = null;

	public Achivements()
	{
		Load();
	}

	/// <summary>
	/// Unlocks once; later calls (the game calls it every frame on some screens) change nothing.
	/// </summary>
	public void unlockAchivement(AchivementType type)
	{
		int i = (int)type;
		if (i < 0 || i >= Count || unlocked[i]) {
			return;
		}
		unlocked[i] = true;
		Debug.Log("Achivement unlocked: " + type);
		SaveIfChanged();
	}

	public void updateAchivementCriteria(AchivementType type, int n)
	{
		int i = (int)type;
		if (i < 0 || i >= Count) {
			return;
		}
		criteriaStanding[i] += n;
		checkAchivementCriteria(type);
	}

	public void setAchivementCriteria(AchivementType type, int n)
	{
		int i = (int)type;
		if (i < 0 || i >= Count) {
			return;
		}
		criteriaStanding[i] = n;
		checkAchivementCriteria(type);
	}

	/// <summary>
	/// Unlocks the achievement when its criterion is met. Types with no criterion only unlock
	/// through unlockAchivement. Also saves what the callers changed directly (the store flags).
	/// </summary>
	public void checkAchivementCriteria(AchivementType type)
	{
		int i = (int)type;
		if (i >= 0 && i < Count && !unlocked[i] && isCriteriaMet(type)) {
			unlockAchivement(type);
		}
		SaveIfChanged();
	}

	bool isCriteriaMet(AchivementType type)
	{
		int standing = criteriaStanding[(int)type];
		switch (type) {
		case AchivementType.spend100cred:
			return standing >= SpendGoal;
		case AchivementType.earnMoreThan1000Credits:
			return standing >= EarnGoal;
		case AchivementType.cargoo200:
			return standing >= CargoGoal;
		case AchivementType.highFirePower:
			return standing >= FirePowerGoal;
		case AchivementType.ownall:
			return standing >= OwnAllGoal;
		case AchivementType.norepair:
		case AchivementType.notloseanybattle:
			// Counted during the game; checked at its end.
			return standing == 0;
		case AchivementType.cargo:
			return allSet(storeCargo);
		case AchivementType.speed:
			return allSet(storeSpeed);
		case AchivementType.firepower:
			return allSet(storeStr);
		case AchivementType.armor:
			return allSet(storeArmor);
		case AchivementType.allitem:
			return allSet(storeCargo) && allSet(storeSpeed) && allSet(storeStr) && allSet(storeArmor);
		default:
			return false;
		}
	}

	static bool allSet(bool[] flags)
	{
		for (int i = 0; i < flags.Length; i++) {
			if (!flags[i]) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// A new game: the criteria counted per game start from zero.
	/// </summary>
	public void NewGame()
	{
		criteriaStanding[(int)AchivementType.norepair] = 0;
		criteriaStanding[(int)AchivementType.notloseanybattle] = 0;
		SaveIfChanged();
	}

	/// <summary>
	/// Clears every achievement, criterion and store flag.
	/// </summary>
	public void Reset()
	{
		for (int i = 0; i < Count; i++) {
			unlocked[i] = false;
			criteriaStanding[i] = 0;
		}
		clear(storeCargo);
		clear(storeSpeed);
		clear(storeStr);
		clear(storeArmor);
		SaveIfChanged();
	}

	static void clear(bool[] flags)
	{
		for (int i = 0; i < flags.Length; i++) {
			flags[i] = false;
		}
	}

	/// <summary>
	/// Writes the unlocked flags, the criteria and the store flags to PlayerPrefs.
	/// </summary>
	public void Save()
	{
		PlayerPrefs.SetString(UnlockedKey, join(unlocked));
		PlayerPrefs.SetString(CriteriaKey, join(criteriaStanding));
		PlayerPrefs.SetString(StoreCargoKey, join(storeCargo));
		PlayerPrefs.SetString(StoreSpeedKey, join(storeSpeed));
		PlayerPrefs.SetString(StoreStrKey, join(storeStr));
		PlayerPrefs.SetString(StoreArmorKey, join(storeArmor));
		savedState = currentState();
	}

	void SaveIfChanged()
	{
		if (currentState() != savedState) {
			Save();
		}
	}

	void Load()
	{
		split(PlayerPrefs.GetString(UnlockedKey), unlocked);
		split(PlayerPrefs.GetString(CriteriaKey), criteriaStanding);
		split(PlayerPrefs.GetString(StoreCargoKey), storeCargo);
		split(PlayerPrefs.GetString(StoreSpeedKey), storeSpeed);
		split(PlayerPrefs.GetString(StoreStrKey), storeStr);
		split(PlayerPrefs.GetString(StoreArmorKey), storeArmor);
		savedState = currentState();
	}

	string currentState()
	{
		return join(unlocked) + ";" + join(criteriaStanding) + ";" + join(storeCargo) + ";"
			+ join(storeSpeed) + ";" + join(storeStr) + ";" + join(storeArmor);
	}

	static string join(int[] values)
	{
		string s = "";
		for (int i = 0; i < values.Length; i++) {
			if (i > 0) {
				s += ",";
			}
			s += values[i].ToString(CultureInfo.InvariantCulture);
		}
		return s;
	}

	static string join(bool[] flags)
	{
		string s = "";
		for (int i = 0; i < flags.Length; i++) {
			if (i > 0) {
				s += ",";
			}
			s += flags[i] ? "1" : "0";
		}
		return s;
	}

	// A missing, short or damaged list leaves the remaining slots at zero.
	static void split(string saved, int[] values)
	{
		if (saved == null || saved == string.Empty) {
			return;
		}
		string[] parts = saved.Split(',');
		for (int i = 0; i < parts.Length && i < values.Length; i++) {
			int v;
			if (int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) {
				values[i] = v;
			}
		}
	}

	static void split(string saved, bool[] flags)
	{
		if (saved == null || saved == string.Empty) {
			return;
		}
		string[] parts = saved.Split(',');
		for (int i = 0; i < parts.Length && i < flags.Length; i++) {
			flags[i] = parts[i].Trim() == "1";
		}
	}
}
