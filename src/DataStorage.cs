/*
 * Keeps the game's saved state in Unity PlayerPrefs under fixed string keys, with a static get and
 * set pair for each value and, for some, a delete or has-key call. Per-set and per-level values
 * share one key prefix and append numbers, so a single prefix holds one value for every set or
 * level. Getters return a fixed default when a key is absent, and on/off flags are stored as the
 * int 1 or 0, with only 1 read as true. The class holds no state beyond its key names. Nothing
 * here calls PlayerPrefs.Save, so when values reach disk is left to Unity or to callers.
 */
using UnityEngine;

public static class DataStorage
{
		/// <summary>
		/// Prefix for the last level played in a set; the set number is appended, so set 2 is
		/// stored under "LastPlayerLevel2".
		/// </summary>
		static string LastPlayerLevel = "LastPlayerLevel";
		/// <summary>
		/// A single key for the whole game, not one per set.
		/// </summary>
		static string TotalSets = "TotalSets";
		/// <summary>
		/// Prefix for a set's display name; set 5's name lives under "SetName5".
		/// </summary>
		static string SetName = "SetName";

		/// <summary>
		/// Per-set keys append the set id as decimal text, so set 4 reads "CustomLevel4". The
		/// custom-level keys below are built by CustomLevelKey.
		/// </summary>
		static string CustomLevelId = "CustomLevel";
		/// <summary>
		/// The per-level prefixes from here to CustomLevelTpTime all go through CustomLevelKey, so
		/// each holds one int per level and set pair, and each Double variant keeps its own key
		/// apart from the plain one.
		/// </summary>
		static string IsCustomLevelDouble = "isCustomLevelDouble";
		static string CustomLevelBubbles = "CustomLevelBubbles";
		static string CustomLevelRemTime = "CustomLevelRemTime";
		static string CustomLevelDoubleTpTime = "CustomLevelDoubleTpTime";
		static string CustomLevelDoubleBubbles = "CustomLevelDoubleBubbles";
		static string CustomLevelDoubleRemTime = "CustomLevelDoubleRemTime";
		static string CustomLevelTpTime = "CustomLevelTpTime";

		//custom data set value
		static string SelectedSetId = "SelectedSetId";
		/// <summary>
		/// These flags are global, one value for the whole game, unlike the per-set keys above.
		/// </summary>
		static string IsCustomLevel = "IsCustomLevel";
		static string IsBackFromCustomLevel = "IsBackFromCustomLevel";
		/// <summary>
		/// The key text differs from the methods that use it: isExtraCoinShown and
		/// SetAsExtraCoinShown read and write this key.
		/// </summary>
		static string isInstructionIn7Coins = "isInstructionIn7Coins";
		/// <summary>
		/// Read by isInvisibleBubblePopUpShown and written by SetInvisibleBubblePopUpShown.
		/// </summary>
		static string isInstructionInvisibleBubble = "isInstructionInvisibleBubble";



		//	instructions condition
		static string EnableWelcomeInstruction = "EnableWelcomeInstruction";
		/// <summary>
		/// Every instruction flag from here down reads as enabled until its setter stores 0,
		/// because each getter defaults to 1.
		/// </summary>
		static string EnableDoubleInstruction = "EnableDoubleInstruction";
		static string EnableDoubleSecondInstruction = "EnableDoubleSecondInstruction";
		static string EnablePriorityInstruction = "EnablePriorityInstruction";
		static string EnableStandardInstruction = "EnableStandardInstruction";
		static string EnableStandardTapInstruction = "EnableStandardTapInstruction";
		static string EnableStandardGameOverInstruction = "EnableStandardGameOverInstruction";
		static string EnableCustomInstruction = "EnableCustomInstruction";
		static string EnableSevenInstruction = "EnableSevenInstruction";
		static string EnableSevenPlayInstruction = "EnableSevenPlayInstruction";
		static string EnableSevenLevel5Instruction = "EnableSevenLevel5Instruction";

		//advertizement and online player data 
		static string unlockedLastLevel = "unlockedLastLevel";
		/// <summary>
		/// The counters here are plain stored ints with a default of 0; nothing in this class
		/// increments them.
		/// </summary>
		static string adCounter = "adCounter";
		static string adSevenCounter = "adSevenCounter";
		static string adSevenPlayCounter = "adSevenPlayCounter";
		/// <summary>
		/// Defaults to enabled, so sign-in reads as on until SetEnableSignIn(false) is called.
		/// </summary>
		static string enableSignIn = "enableSignIn";
		static string annoyingAdStd = "annoyingAdStd";
		static string annoyingAd7 = "annoyingAd7";
		static string enableAnnoyingAdStd = "enableAnnoyingAdStd";
		static string enableAnnoyingAd7 = "enableAnnoyingAd7";
		static string stdAdRequest = "stdAdRequest";
		static string shareInstruction = "shareInstruction";
		/// <summary>
		/// Unlike most flags here, this one defaults to off.
		/// </summary>
		static string proVersion = "proVersion";

		//save level valur and mode to instruct on menu page
		static string MenuLevel = "MenuLevel";
		/// <summary>
		/// Both menu values default to 1 when never saved.
		/// </summary>
		static string MenuMode = "MenuMode";

		/// <summary>
		/// EnableFirstLevelInstruction only reads this key; SetFirstLevelInstruction is the call
		/// that writes it.
		/// </summary>
		static string firstLevelInstruction = "firstLevelInstruction"; 

		//achievement
		static string AdPopCounter = "AdPopCounter";
		static string playOtherModeCounter = "playOtherModeCounter";
		static string hasPlayedSevensMode = "hasPlayedSevensMode";
		static string hasPlayedCustomMode = "hasPlayedCustomMode";
		/// <summary>
		/// Holds a count, unlike the true/false flags beside it.
		/// </summary>
		static string AchievementsCompleted = "AchievementsCompleted";
		/// <summary>
		/// Read by both IsSevenCupAchieved and GetSevenCupAchieved, which return the same value.
		/// </summary>
		static string SevenCupAchieved = "SevenCupAchieved";
		static string custom3LevelAchieved = "custom3LevelAchieved";
	


	//	get and set LastPlayerdLevel
	public static int GetLastPlayerdLevel (int setNo)
	{
			// A set that has never stored a level reads as 1; a fresh set 3 returns 1 from
			// "LastPlayerLevel3".
			return PlayerPrefs.GetInt (LastPlayerLevel + setNo, 1);
	}

	public static void SetLastPlayerdLevel (int setNo, int level)
	{
			// Overwrites with no range check; the caller decides which level counts as the last
			// one.
			PlayerPrefs.SetInt (LastPlayerLevel + setNo, level);
	}
	//get and set TotalSets
	public static int GetTotalSets ()
	{
			// Returns 0 until SetTotalSets is first called.
			return PlayerPrefs.GetInt (TotalSets, 0);
	}

	public static void SetTotalSets (int setNo)
	{
			// Stores the count as given; adding or removing a set means the caller reads it,
			// changes it and writes it back.
			PlayerPrefs.SetInt (TotalSets, setNo);
	}

	//	get and set SetName
	public static void DeleteSatName (int setNo)
	{
			// After this, GetSatName falls back to its generated default name again.
			PlayerPrefs.DeleteKey (SetName + setNo);
	}

	public static string GetSatName (int setNo)
	{
			// A set with no saved name gets a generated one, so set 4 reads "Set-4".
			return PlayerPrefs.GetString (SetName + setNo, "Set-" + setNo.ToString ());
	}

	public static void SetDataSetName (int setNo, string setName)
	{
			// Once stored, this name replaces the generated default until DeleteSatName removes
			// the key.
			PlayerPrefs.SetString (SetName + setNo, setName);
	}

	//	get and set custom data
	public static void DeleteCustomLevelId (int setId)
	{
			// Removing the key makes GetCustomLevelId read 0 again.
			PlayerPrefs.DeleteKey (CustomLevelId + setId);
	}

	public static int GetCustomLevelId (int setId)
	{
			// Returns 0 both for a set never written and for one that stored 0.
			return PlayerPrefs.GetInt (CustomLevelId + setId, 0);
	}

	public static void SetCustomLevelId (int customId, int setId)
	{
			// The value comes first and the set id second; swapping them writes the set id under
			// another set's key.
			PlayerPrefs.SetInt (CustomLevelId + setId, customId);
	}

	/// <summary>
	/// Appends the level number and then the set id, so level 3 of set 2 is
	/// "CustomLevelBubbles32". From set 10 on a "_" parts the two, so level 1 of set 12
	/// ("1_12") and level 11 of set 2 ("112") keep their own keys, and sets 1 to 9
	/// keep the keys they were saved under.
	/// </summary>
	static string CustomLevelKey (string key, int customLevelNo, int setId)
	{
			return key + customLevelNo + (setId < 10 ? "" : "_") + setId;
	}

	public static void DeleteIsCustomLevelDouble (int customLevelNo, int setId)
	{
			// Removes only this one key for the level and set; each other per-level value needs
			// its own delete call.
			PlayerPrefs.DeleteKey (CustomLevelKey (IsCustomLevelDouble, customLevelNo, setId));
	}
		
	public static int GetIsCustomLevelDouble (int customLevelNo, int setId)
	{
			// Returns 0 when unset; the stored int comes back as is and is not turned into a bool.
			return PlayerPrefs.GetInt (CustomLevelKey (IsCustomLevelDouble, customLevelNo, setId), 0);
	}

	public static void SetIsCustomLevelDouble (int customLevelNo, int isLevelDouble, int setId)
	{
			// Here the value sits between the level number and the set id, unlike the other
			// per-level setters, whose value comes last.
			PlayerPrefs.SetInt (CustomLevelKey (IsCustomLevelDouble, customLevelNo, setId), isLevelDouble);
	}

	public static void DeleteCustomLevelBubbles (int customLevelNo, int setId)
	{
			// After this, HasKeyCustomLevelBubbles returns false for the same level and set.
			PlayerPrefs.DeleteKey (CustomLevelKey (CustomLevelBubbles, customLevelNo, setId));
	}

	public static int GetCustomLevelBubbles (int customLevelNo, int setId)
	{
			// Returns 0 both for a missing key and for a stored 0; HasKeyCustomLevelBubbles tells
			// the two apart.
			return PlayerPrefs.GetInt (CustomLevelKey (CustomLevelBubbles, customLevelNo, setId), 0);
	}

	public static void SetCustomLevelBubbles (int customLevelNo, int setId, int noOfBubbles)
	{
			// For level 3 of set 12 this writes "CustomLevelBubbles3_12"; for level 3 of set 2 it
			// writes "CustomLevelBubbles32".
			PlayerPrefs.SetInt (CustomLevelKey (CustomLevelBubbles, customLevelNo, setId), noOfBubbles);
	}

	public static bool HasKeyCustomLevelBubbles (int customLevelNo, int setId)
	{
			// Only this per-level value has a has-key check; it returns true after
			// SetCustomLevelBubbles even when 0 was stored.
			return PlayerPrefs.HasKey (CustomLevelKey (CustomLevelBubbles, customLevelNo, setId));
	}

	public static void DeleteCustomLevelRemTime (int customLevelNo, int setId)
	{
			// Clears only the plain remaining-time key; the Double value of the same level stays.
			PlayerPrefs.DeleteKey (CustomLevelKey (CustomLevelRemTime, customLevelNo, setId));
	}

	public static int GetCustomLevelRemTime (int customLevelNo, int setId)
	{
			// Returns 0 for a level and set with no stored time.
			return PlayerPrefs.GetInt (CustomLevelKey (CustomLevelRemTime, customLevelNo, setId), 0);
	}
		
	public static void SetCustomLevelRemTime (int customLevelNo, int setId, int remTime)
	{
			// Kept apart from CustomLevelDoubleRemTime, so writing here leaves the Double value of
			// the same level unchanged.
			PlayerPrefs.SetInt (CustomLevelKey (CustomLevelRemTime, customLevelNo, setId), remTime);
	}

	public static void DeleteCustomLevelDoubleTapTime (int customLevelNo, int setId)
	{
			// The method names say Tap while the key prefix says Tp; both refer to
			// CustomLevelDoubleTpTime.
			PlayerPrefs.DeleteKey (CustomLevelKey (CustomLevelDoubleTpTime, customLevelNo, setId));
	}

	public static int GetCustomLevelDoubleTapTime (int customLevelNo, int setId)
	{
			// Returns 0 when no Double tap time was stored.
			return PlayerPrefs.GetInt (CustomLevelKey (CustomLevelDoubleTpTime, customLevelNo, setId), 0);
	}

	public static void SetCustomLevelDoubleTapTime (int customLevelNo, int setId, int tapTime)
	{
			// Level 2 of set 1 writes "CustomLevelDoubleTpTime21".
			PlayerPrefs.SetInt (CustomLevelKey (CustomLevelDoubleTpTime, customLevelNo, setId), tapTime);
	}

	public static void DeleteCustomLevelDoubleBubbles (int customLevelNo, int setId)
	{
			// Clears only the Double bubbles key; the plain bubbles key and its has-key check are
			// untouched.
			PlayerPrefs.DeleteKey (CustomLevelKey (CustomLevelDoubleBubbles, customLevelNo, setId));
	}

	public static int GetCustomLevelDoubleBubbles (int customLevelNo, int setId)
	{
			// Returns 0 when unset; no has-key call exists for this value.
			return PlayerPrefs.GetInt (CustomLevelKey (CustomLevelDoubleBubbles, customLevelNo, setId), 0);
	}

	public static void SetCustomLevelDoubleBubbles (int customLevelNo, int setId, int noOfBubbles)
	{
			// Separate from SetCustomLevelBubbles; the two counts are stored side by side for one
			// level.
			PlayerPrefs.SetInt (CustomLevelKey (CustomLevelDoubleBubbles, customLevelNo, setId), noOfBubbles);
	}

	public static void DeleteCustomLevelDoubleRemTime (int customLevelNo, int setId)
	{
			// Clears only the Double remaining time of this level and set.
			PlayerPrefs.DeleteKey (CustomLevelKey (CustomLevelDoubleRemTime, customLevelNo, setId));
	}

	public static int GetCustomLevelDoubleRemTime (int customLevelNo, int setId)
	{
			// Returns 0 when unset.
			return PlayerPrefs.GetInt (CustomLevelKey (CustomLevelDoubleRemTime, customLevelNo, setId), 0);
	}
		
	public static void SetCustomLevelDoubleRemTime (int customLevelNo, int setId, int remTime)
	{
			// The value is the last argument, after the level number and set id.
			PlayerPrefs.SetInt (CustomLevelKey (CustomLevelDoubleRemTime, customLevelNo, setId), remTime);
	}

	public static void DeleteCustomLevelTapTime (int customLevelNo, int setId)
	{
			// Removes the plain tap time; the Double tap time of the same level stays.
			PlayerPrefs.DeleteKey (CustomLevelKey (CustomLevelTpTime, customLevelNo, setId));
	}

	public static int GetCustomLevelTapTime (int customLevelNo, int setId)
	{
			// Returns 0 when unset.
			return PlayerPrefs.GetInt (CustomLevelKey (CustomLevelTpTime, customLevelNo, setId), 0);
	}

	public static void SetCustomLevelTapTime (int customLevelNo, int setId, int tapTime)
	{
			// Key prefix is CustomLevelTpTime, so level 4 of set 10 writes
			// "CustomLevelTpTime4_10".
			PlayerPrefs.SetInt (CustomLevelKey (CustomLevelTpTime, customLevelNo, setId), tapTime);
	}

	//	Get and set custom data set value
	public static int GetSelectedSetId ()
	{
			// Defaults to 1, so set 1 counts as selected before any choice is saved.
			return PlayerPrefs.GetInt (SelectedSetId, 1);
	}
		
	public static void SetSelectedSetId (int setid)
	{
			// Stores any int; nothing here checks it against GetTotalSets.
			PlayerPrefs.SetInt (SelectedSetId, setid);
	}

	public static int GetIsCustomLevel ()
	{
			// Returns 0 until a value is stored.
			return PlayerPrefs.GetInt (IsCustomLevel, 0);
	}
		
	public static void SetIsCustomLevel (int isCustomLevel)
	{
			// Kept as an int; callers compare the value themselves.
			PlayerPrefs.SetInt (IsCustomLevel, isCustomLevel);
	}

	public static int GetIsBackFromCustomLevel ()
	{
			// Returns 0 until a value is stored.
			return PlayerPrefs.GetInt (IsBackFromCustomLevel, 0);
	}
		
	public static void SetIsBackFromCustomLevel (int isBackFromCustomLevel)
	{
			PlayerPrefs.SetInt (IsBackFromCustomLevel, isBackFromCustomLevel);
	}




	public static bool isExtraCoinShown ()
	{
				// True only when the stored int is exactly 1; a missing key reads 0 and so false.
				return PlayerPrefs.GetInt (isInstructionIn7Coins, 0) == 1 ?  true : false  ;
	}
		
	public static void SetAsExtraCoinShown (int setid)
	{
				// Stores the int it is given, so only passing 1 makes isExtraCoinShown return
				// true; 0 or any other value reads as false.
				PlayerPrefs.SetInt (isInstructionIn7Coins, setid);
	}

	public static bool isInvisibleBubblePopUpShown ()
	{
				
			// True only for a stored 1; a missing key reads as false.
			return PlayerPrefs.GetInt (isInstructionInvisibleBubble, 0) == 1 ?  true : false  ;
		 
	}
		
	public static void SetInvisibleBubblePopUpShown (int setid)
	{
				
			// As with SetAsExtraCoinShown, only a value of 1 reads back as shown.
			PlayerPrefs.SetInt (isInstructionInvisibleBubble, setid);
		 
	}

	//	instructions condition
	public static bool isWelcomeInstrctionEnabled ()
	{
				// A missing key reads as 1, so the welcome instruction is on until
				// SetWelcomeInstrctionEnabled(false) stores 0.
				return PlayerPrefs.GetInt (EnableWelcomeInstruction,1) == 1 ?  true : false  ;
	}
		
	public static void SetWelcomeInstrctionEnabled (bool enable)
	{
			// The bool is mapped to 1 or 0 so that the getter's test against 1 matches it.
			if (enable) {
					PlayerPrefs.SetInt (EnableWelcomeInstruction, 1);
			} else {
					PlayerPrefs.SetInt (EnableWelcomeInstruction, 0);
			}

	}

	public static bool isDoubleInstrctionEnabled ()
	{
				// Reads as enabled until false is stored.
				return PlayerPrefs.GetInt (EnableDoubleInstruction, 1) == 1 ?  true : false  ;
	}
		
	public static void SetDoubleInstrctionEnabled (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (EnableDoubleInstruction, 1);
			} else {
					PlayerPrefs.SetInt (EnableDoubleInstruction, 0);
			}
	}

	public static bool isDoubleSecondInstrctionEnabled ()
	{
				// Reads as enabled until false is stored.
				return PlayerPrefs.GetInt (EnableDoubleSecondInstruction, 1) == 1 ?  true : false  ;
	}
		
	public static void SetDoubleSecondInstrctionEnabled (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (EnableDoubleSecondInstruction, 1);
			} else {
					PlayerPrefs.SetInt (EnableDoubleSecondInstruction, 0);
			}
	}

	public static bool isPriorityInstrctionEnabled ()
	{
				// Reads as enabled until false is stored.
				return PlayerPrefs.GetInt (EnablePriorityInstruction, 1) == 1 ?  true : false  ;
	}
		
	public static void SetPriorityInstrctionEnabled (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (EnablePriorityInstruction, 1);
			} else {
					PlayerPrefs.SetInt (EnablePriorityInstruction, 0);
			}
	}

	public static bool isStandardInstrctionEnabled ()
	{
				// Reads as enabled until false is stored.
				return PlayerPrefs.GetInt (EnableStandardInstruction, 1) == 1 ?  true : false  ;
	}
		
	public static void SetStandardInstrctionEnabled (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (EnableStandardInstruction, 1);
			} else {
					PlayerPrefs.SetInt (EnableStandardInstruction, 0);
			}
	}

	public static bool isStandardTapInstrctionEnabled ()
	{
				// Reads as enabled until false is stored.
				return PlayerPrefs.GetInt (EnableStandardTapInstruction, 1) == 1 ?  true : false  ;
	}
		
	public static void SetStandardTapInstrctionEnabled (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (EnableStandardTapInstruction, 1);
			} else {
					PlayerPrefs.SetInt (EnableStandardTapInstruction, 0);
			}
	}

	public static bool isStandardGameOverInstrctionEnabled ()
	{
				// Reads as enabled until false is stored.
				return PlayerPrefs.GetInt (EnableStandardGameOverInstruction, 1) == 1 ?  true : false  ;
	}
		
	public static void SetStandardGameOverInstrctionEnabled (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (EnableStandardGameOverInstruction, 1);
			} else {
					PlayerPrefs.SetInt (EnableStandardGameOverInstruction, 0);
			}
	}

	public static bool isCustomInstrctionEnabled ()
	{
				// Reads as enabled until false is stored.
				return PlayerPrefs.GetInt (EnableCustomInstruction, 1) == 1 ?  true : false  ;
	}
		
	public static void SetCustomInstrctionEnabled (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (EnableCustomInstruction, 1);
			} else {
					PlayerPrefs.SetInt (EnableCustomInstruction, 0);
			}
	}

	public static bool isSevenInstrctionEnabled ()
	{
				// Reads as enabled until false is stored.
				return PlayerPrefs.GetInt (EnableSevenInstruction, 1) == 1 ?  true : false  ;
	}
		
	public static void SetSevenInstrctionEnabled (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (EnableSevenInstruction, 1);
			} else {
					PlayerPrefs.SetInt (EnableSevenInstruction, 0);
			}
	}

	public static bool isSevenPlayInstrctionEnabled ()
	{
				// Reads as enabled until false is stored.
				return PlayerPrefs.GetInt (EnableSevenPlayInstruction, 1) == 1 ?  true : false  ;
	}
		
	public static void SetSevenPlayInstrctionEnabled (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (EnableSevenPlayInstruction, 1);
			} else {
					PlayerPrefs.SetInt (EnableSevenPlayInstruction, 0);
			}
	}

	public static bool isSevenLevel5InstrctionEnabled ()
	{
				// Reads as enabled until false is stored.
				return PlayerPrefs.GetInt (EnableSevenLevel5Instruction, 1) == 1 ?  true : false  ;
	}
		
	public static void SetSevenLevel5InstrctionEnabled (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (EnableSevenLevel5Instruction, 1);
			} else {
					PlayerPrefs.SetInt (EnableSevenLevel5Instruction, 0);
			}
	}




	public static int GetUnlockedLastLevel ()
	{
			// Defaults to 1 when never saved.
			return PlayerPrefs.GetInt (unlockedLastLevel, 1);
	}

	public static void SetUnlockedLastLevel (int levelId)
	{
			// Overwrites with no check that the new level is higher than the stored one.
			PlayerPrefs.SetInt (unlockedLastLevel, levelId);
	}

	public static int GetAdCounter ()
	{
			// To count an event a caller reads this value, adds one and passes the result to
			// SetAdCounter.
			return PlayerPrefs.GetInt (adCounter, 0);
	}

	public static void SetAdCounter (int adCntr)
	{
			PlayerPrefs.SetInt (adCounter, adCntr);
	}

	public static int GetAdSevenCounter ()
	{
			// Returns 0 until first set; kept apart from adCounter.
			return PlayerPrefs.GetInt (adSevenCounter, 0);
	}

	public static void SetAdSevenCounter (int adCntr)
	{
			PlayerPrefs.SetInt (adSevenCounter, adCntr);
	}

	public static int GetAdSevenPlayCounter ()
	{
			// Returns 0 until first set.
			return PlayerPrefs.GetInt (adSevenPlayCounter, 0);
	}

	public static void SetAdSevenPlayCounter (int adCntr)
	{
			PlayerPrefs.SetInt (adSevenPlayCounter, adCntr);
	}

	public static bool IsEnableSignIn ()
	{
			// A missing key reads as true.
			return PlayerPrefs.GetInt (enableSignIn, 1) == 1 ?  true : false  ;
	}

	public static void SetEnableSignIn (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (enableSignIn, 1);
			} else {
					PlayerPrefs.SetInt (enableSignIn, 0);
			}
	}

	public static int GetAnnoyingAdCounterStd ()
	{
			// Returns 0 until first set.
			return PlayerPrefs.GetInt (annoyingAdStd, 0);
	}

	public static void SetAnnoyingAdCounterStd (int annoyingAdCntr)
	{
			PlayerPrefs.SetInt (annoyingAdStd, annoyingAdCntr);
	}

	public static int GetAnnoyingAdCounter7 ()
	{
			// Returns 0 until first set; kept apart from the Std counter.
			return PlayerPrefs.GetInt (annoyingAd7, 0);
	}

	public static void SetAnnoyingAdCounter7 (int annoyingAdCntr)
	{
			PlayerPrefs.SetInt (annoyingAd7, annoyingAdCntr);
	}

	public static bool IsEnableAnnoyingAdStd ()
	{
			// A missing key reads as enabled.
			return PlayerPrefs.GetInt (enableAnnoyingAdStd, 1) == 1 ?  true : false  ;
	}

	public static void SetEnableAnnoyingAdStd (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (enableAnnoyingAdStd, 1);
			} else {
					PlayerPrefs.SetInt (enableAnnoyingAdStd, 0);
			}
	}

	public static bool IsEnableAnnoyingAd7 ()
	{
			// A missing key reads as enabled.
			return PlayerPrefs.GetInt (enableAnnoyingAd7, 1) == 1 ?  true : false  ;
	}

	public static void SetEnableAnnoyingAd7 (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (enableAnnoyingAd7, 1);
			} else {
					PlayerPrefs.SetInt (enableAnnoyingAd7, 0);
			}
	}

	public static bool IsstdAdRequest ()
	{
			// A missing key reads as true.
			return PlayerPrefs.GetInt (stdAdRequest, 1) == 1 ?  true : false  ;
	}

	public static void SetstdAdRequest (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (stdAdRequest, 1);
			} else {
					PlayerPrefs.SetInt (stdAdRequest, 0);
			}
	}

	public static bool IsshareInstruction ()
	{
			// A missing key reads as true.
			return PlayerPrefs.GetInt (shareInstruction, 1) == 1 ?  true : false  ;
	}

	public static void SetshareInstruction (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (shareInstruction, 1);
			} else {
					PlayerPrefs.SetInt (shareInstruction, 0);
			}
	}

	public static bool IsProVersion ()
	{
			// A missing key reads as false, so this stays off until SetProVersion(true) is called.
			return PlayerPrefs.GetInt (proVersion, 0) == 1 ?  true : false  ;
	}

	public static void SetProVersion (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (proVersion, 1);
			} else {
					PlayerPrefs.SetInt (proVersion, 0);
			}
	}

	public static int GetMenuLevel ()
	{
			// Defaults to 1 when never saved.
			return PlayerPrefs.GetInt (MenuLevel, 1);
	}

	public static void SetMenuLevel (int levelId)
	{
			PlayerPrefs.SetInt (MenuLevel, levelId);
	}

	public static int GetMenuMode ()
	{
			// Defaults to 1 when never saved.
			return PlayerPrefs.GetInt (MenuMode, 1);
	}

	public static void SetMenuMode (int modeId)
	{
			PlayerPrefs.SetInt (MenuMode, modeId);
	}

	public static bool EnableFirstLevelInstruction ()
	{
			// Only reads the flag; a missing key reads as true.
			return PlayerPrefs.GetInt (firstLevelInstruction, 1) == 1 ?  true : false  ;
	}

	public static void SetFirstLevelInstruction (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (firstLevelInstruction, 1);
			} else {
					PlayerPrefs.SetInt (firstLevelInstruction, 0);
			}
	}



	public static int GetAdPopCounter ()
	{
			// Returns 0 until first set.
			return PlayerPrefs.GetInt (AdPopCounter, 0);
	}
		
	public static void SetAdPopCounter (int adPopCounter)
	{
			PlayerPrefs.SetInt (AdPopCounter, adPopCounter);
	}

	public static int GetPlayOtherModeCounter ()
	{
			// Returns 0 until first set.
			return PlayerPrefs.GetInt (playOtherModeCounter, 0);
	}
		
	public static void SetPlayOtherModeCounter (int otherModeCounter)
	{
			PlayerPrefs.SetInt (playOtherModeCounter, otherModeCounter);
	}
		
	public static bool HasPlayedSevensMode ()
	{
			// A missing key reads as false.
			return PlayerPrefs.GetInt (hasPlayedSevensMode, 0) == 1 ?  true : false  ; 
	}
		
	public static void SetHasPlayedSevensMode (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (hasPlayedSevensMode, 1);
			} else {
					PlayerPrefs.SetInt (hasPlayedSevensMode, 0);
			}
	}

	public static bool HasPlayedSCustomMode ()
	{
			// Reads the hasPlayedCustomMode key; the extra S in the method name has no key of its
			// own.
			return PlayerPrefs.GetInt (hasPlayedCustomMode, 0) == 1 ?  true : false  ; 
	}
		
	public static void SetHasPlayedCustomMode (bool enable)
	{
			if (enable) {
					PlayerPrefs.SetInt (hasPlayedCustomMode, 1);
			} else {
					PlayerPrefs.SetInt (hasPlayedCustomMode, 0);
			}
	}
		
	public static int GetAchievementsCompletedCounter ()
	{
			// Returns 0 until first set.
			return PlayerPrefs.GetInt (AchievementsCompleted, 0);
	}
		
	public static void SetAchievementsCompletedCounter (int achievementCounter)
	{
			PlayerPrefs.SetInt (AchievementsCompleted, achievementCounter);
	}
		
	public static bool IsSevenCupAchieved ()
	{
			// Same key and result as GetSevenCupAchieved.
			return PlayerPrefs.GetInt (SevenCupAchieved, 0) == 1 ?  true : false  ; 
	}
		
	public static void SetSevenCupAchieved (bool isAchieved)
	{
			if (isAchieved) {
					PlayerPrefs.SetInt (SevenCupAchieved, 1);
			} else {
					PlayerPrefs.SetInt (SevenCupAchieved, 0);
			}
	}
		
	public static bool GetSevenCupAchieved ()
	{
			// Same key and result as IsSevenCupAchieved.
			return PlayerPrefs.GetInt (SevenCupAchieved, 0) == 1 ?  true : false  ;
	}
		
	public static void SetCustom3LevelAchieved (bool isAchieved)
	{
			// Stores 1 or 0 so that GetCustom3LevelAchieved's test against 1 matches.
			if (isAchieved) {
					PlayerPrefs.SetInt (custom3LevelAchieved, 1);
			} else {
					PlayerPrefs.SetInt (custom3LevelAchieved, 0);
			}
	}
		
	public static bool GetCustom3LevelAchieved ()
	{
			// A missing key reads as false.
			return PlayerPrefs.GetInt (custom3LevelAchieved, 0) == 1 ?  true : false  ;
	}



}
