/*
 * Keeps the player's progress, settings and monthly event state in Unity PlayerPrefs behind static
 * properties, so any code can use them without an instance. Most properties read and write
 * PlayerPrefs on every access. Coins, game time, the event score and the reward arrays cache their
 * value in static fields after the first read. Coins and game time reach PlayerPrefs only through
 * SaveCoins and SaveGameTime. The tutorial flags are filled only by LoadTutorialValues. Only some
 * setters call PlayerPrefs.Save; other writes wait for a later Save.
 */
using System;
using System.Linq;
using UnityEngine;

public class SaveData : MonoBehaviour
{
    /// <summary>
    /// Cached coin count. It is valid only once m_LoadedCoins is true, and it is persisted only by
    /// SaveCoins.
    /// </summary>
    private static int m_Coins = 0;
    private static bool m_LoadedCoins = false;
    private static int m_RampageJuices = 0;
    private static bool m_LoadedRampageJuices = false;
    /// <summary>
    /// Lazy-load flag and cache for GameTime, using the same pattern as the coin fields and
    /// persisted by SaveGameTime.
    /// </summary>
    private static bool loadedGameTime = false;
    private static float m_GameTime = 0;
    /// <summary>
    /// The tutorial flags start false and are filled from PlayerPrefs by LoadTutorialValues; their
    /// getters never read PlayerPrefs themselves.
    /// </summary>
    private static bool m_DestroyBuildingTutorial = false;
    private static bool m_TurnTutorial = false;
    private static bool m_DestroyBuildingTutorial2 = false;
    private static bool m_RampageTutorial = false;
    private static bool m_RearDamageTutorial = false;
    private static bool m_RampageJuiceTutorial = false;

    public const int STSSP = 270; // Seconds To Show Starter Pack

    /// <summary>
    /// Booleans are stored as ints. Only a stored 1 reads as true, so any other stored value, such
    /// as 2, reads false.
    /// </summary>
    public static bool GetBool(string key, bool defaultVal = false)
    {
        return PlayerPrefs.GetInt(key, defaultVal ? 1 : 0) == 1 ? true : false;
    }

    /// <summary>
    /// This saves with PlayerPrefs.Save at once, so every property built on SetBool is persisted
    /// immediately.
    /// </summary>
    public static void SetBool(string key, bool val)
    {
        PlayerPrefs.SetInt(key, val ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static string CurrentCharacter
    {
        get
        {
            return PlayerPrefs.GetString("CurrentCharacter", "unlockeddefault");
        }
        set
        {
            PlayerPrefs.SetString("CurrentCharacter", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Writes m_Coins directly, so Coins must have been read or set first. Otherwise the static
    /// default of 0 overwrites the stored total.
    /// </summary>
    public static void SaveCoins()
    {
        PlayerPrefs.SetInt("Coins", m_Coins);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The first read loads the value from PlayerPrefs. The setter changes only memory and marks
    /// the value loaded, so a later read won't reload and discard it.
    /// </summary>
    public static int Coins
    {
        get
        {
            if (!m_LoadedCoins)
            {
                m_LoadedCoins = true;
                m_Coins = PlayerPrefs.GetInt("Coins", 0);
            }
            return m_Coins;
        }
        set
        {
            m_LoadedCoins = true;
            m_Coins = value;
        }
    }

    /// <summary>
    /// Lazy-loaded like Coins, but the setter also writes through to PlayerPrefs, without calling
    /// Save.
    /// </summary>
    public static int RampageJuices
    {
        get
        {
            if (!m_LoadedRampageJuices)
            {
                m_LoadedRampageJuices = true;
                m_RampageJuices = PlayerPrefs.GetInt("RampageJuices", 0);
            }
            return m_RampageJuices;
        }
        set
        {
            PlayerPrefs.SetInt("RampageJuices", value);
            m_LoadedRampageJuices = true;
            m_RampageJuices = value;
        }
    }

    /// <summary>
    /// This and the following plain counters read and write PlayerPrefs on every access, with no
    /// cache and no Save call.
    /// </summary>
    public static int TotalPlays
    {
        get
        {
            return PlayerPrefs.GetInt("TotalPlays", 0);
        }
        set
        {
            PlayerPrefs.SetInt("TotalPlays", value);
        }
    }
    public static int HTTPTotalPlays
    {
        get
        {
            return PlayerPrefs.GetInt("HTTPTotalPlays", 0);
        }
        set
        {
            PlayerPrefs.SetInt("HTTPTotalPlays", value);
        }
    }

    public static bool ShownHTTP
    {
        get
        {
            return PlayerPrefs.GetInt("ShownHTTP", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("ShownHTTP", value ? 1 : 0);
        }
    }

    public static int BestScore
    {
        get
        {
            return PlayerPrefs.GetInt("BestScore", 0);
        }
        set
        {
            PlayerPrefs.SetInt("BestScore", value);
        }
    }
    public static int BestMedievalScore
    {
        get
        {
            return PlayerPrefs.GetInt("BestMedievalScore", 0);
        }
        set
        {
            PlayerPrefs.SetInt("BestMedievalScore", value);
        }
    }
    public static int BestCowScore
    {
        get
        {
            return PlayerPrefs.GetInt("BestCowScore", 0);
        }
        set
        {
            PlayerPrefs.SetInt("BestCowScore", value);
        }
    }
    public static int BestPumpkinScore
    {
        get
        {
            return PlayerPrefs.GetInt("BestPumpkinScore", 0);
        }
        set
        {
            PlayerPrefs.SetInt("BestPumpkinScore", value);
        }
    }

    public static int LastTryPanelPlays
    {
        get
        {
            return PlayerPrefs.GetInt("LastTryPanelPlays", 0);
        }
        set
        {
            PlayerPrefs.SetInt("LastTryPanelPlays", value);
        }
    }

    public static int LastBuyPanelPlays
    {
        get
        {
            return PlayerPrefs.GetInt("LastBuyPanelPlays", 0);
        }
        set
        {
            PlayerPrefs.SetInt("LastBuyPanelPlays", value);
        }
    }

    public static int LastVideoPlayCount
    {
        get
        {
            return PlayerPrefs.GetInt("LastVideoPlayCount", 0);
        }
        set
        {
            PlayerPrefs.SetInt("LastVideoPlayCount", value);
        }
    }

    /// <summary>
    /// Stored under the key lastVideoTime rather than a key matching the property name; the default
    /// applies only when that key is absent.
    /// </summary>
    public static float NextVideoTime
    {
        get
        {
            return PlayerPrefs.GetFloat("lastVideoTime", -20000);
        }
        set
        {
            PlayerPrefs.SetFloat("lastVideoTime", value);
        }
    }

    /// <summary>
    /// Same lazy cache as Coins: setting only updates memory, and SaveGameTime writes the value
    /// back.
    /// </summary>
    public static float GameTime
    {
        get
        {
            if (!loadedGameTime)
            {
                loadedGameTime = true;
                m_GameTime = PlayerPrefs.GetFloat("GameTime", 0);
            }
            return m_GameTime;
        }
        set
        {
            loadedGameTime = true;
            m_GameTime = value;
        }
    }

    public static float LastTryTime
    {
        get
        {
            return PlayerPrefs.GetFloat("LastTryTime", 0);
        }
        set
        {
            PlayerPrefs.SetFloat("LastTryTime", value);
        }
    }

    public static float LastBuyTime
    {
        get
        {
            return PlayerPrefs.GetFloat("LastBuyTime", 0);
        }
        set
        {
            PlayerPrefs.SetFloat("LastBuyTime", value);
        }
    }

    /// <summary>
    /// Reads through the getter, so the stored value is loaded first if nothing has touched
    /// GameTime yet. It does not call PlayerPrefs.Save.
    /// </summary>
    public static void SaveGameTime()
    {
        PlayerPrefs.SetFloat("GameTime", GameTime);
    }

    /// <summary>
    /// Defaults to true when the key is absent, unlike the other flags here.
    /// </summary>
    public static bool HighQuality
    {
        get
        {
            return PlayerPrefs.GetInt("HighQuality", 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("HighQuality", value ? 1 : 0);
        }
    }

    public static bool Rated
    {
        get
        {
            return PlayerPrefs.GetInt("Rated", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("Rated", value ? 1 : 0);
        }
    }

    public static bool LeftHand
    {
        get
        {
            return PlayerPrefs.GetInt("LeftHand", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("LeftHand", value ? 1 : 0);
        }
    }

    public static bool Muted
    {
        get
        {
            return PlayerPrefs.GetInt("Muted", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("Muted", value ? 1 : 0);
        }
    }

    /// <summary>
    /// Must run before the tutorial getters are used; until then they return false whatever is
    /// stored.
    /// </summary>
    public static void LoadTutorialValues()
    {
        m_DestroyBuildingTutorial = PlayerPrefs.GetInt("DestroyBuildingTutorial", 0) == 1;
        m_DestroyBuildingTutorial2 = PlayerPrefs.GetInt("DestroyBuildingTutorial2", 0) == 1;
        m_RampageTutorial = PlayerPrefs.GetInt("RampageTutorial", 0) == 1;
        m_RearDamageTutorial = PlayerPrefs.GetInt("RearDamageTutorial", 0) == 1;
        m_RampageJuiceTutorial = PlayerPrefs.GetInt("RampageJuiceTutorial", 0) == 1;
        m_TurnTutorial = PlayerPrefs.GetInt("TurnTutorial", 0) == 1;
    }
    /// <summary>
    /// The getter returns only the cached flag. The setter updates PlayerPrefs and the cache
    /// together, without Save, so the two stay in step. The same holds for the tutorial properties
    /// below.
    /// </summary>
    public static bool DestroyBuildingTutorial
    {
        get
        {
            return m_DestroyBuildingTutorial;
        }
        set
        {
            PlayerPrefs.SetInt("DestroyBuildingTutorial", value ? 1 : 0);
            m_DestroyBuildingTutorial = value;
        }
    }
    public static bool TurnTutorial
    {
        get
        {
            return m_TurnTutorial;
        }
        set
        {
            PlayerPrefs.SetInt("TurnTutorial", value ? 1 : 0);
            m_TurnTutorial = value;
        }
    }
    public static bool DestroyBuildingTutorial2
    {
        get
        {
            return m_DestroyBuildingTutorial2;
        }
        set
        {
            PlayerPrefs.SetInt("DestroyBuildingTutorial2", value ? 1 : 0);
            m_DestroyBuildingTutorial2 = value;
        }
    }

    public static bool RampageTutorial
    {
        get
        {
            return m_RampageTutorial;
        }
        set
        {
            PlayerPrefs.SetInt("RampageTutorial", value ? 1 : 0);
            m_RampageTutorial = value;
        }
    }

    public static bool RearDamageTutorial
    {
        get
        {
            return m_RearDamageTutorial;
        }
        set
        {
            PlayerPrefs.SetInt("RearDamageTutorial", value ? 1 : 0);
            m_RearDamageTutorial = value;
        }
    }

    public static bool RampageJuiceTutorial
    {
        get
        {
            return m_RampageJuiceTutorial;
        }
        set
        {
            PlayerPrefs.SetInt("RampageJuiceTutorial", value ? 1 : 0);
            m_RampageJuiceTutorial = value;
        }
    }

    /// <summary>
    /// Each character has its own key, made by appending purchaseId to a fixed prefix.
    /// </summary>
    public static bool CharacterUnlocked(string purchaseId)
    {
        return PlayerPrefs.GetInt("CharacterUnlocked" + purchaseId, 0) == 1;
    }
    /// <summary>
    /// Reading has a side effect. The first call for a given Application.version marks that version
    /// shown and returns false, and every later call for it returns true. A new version uses a new
    /// key, so it returns false once again.
    /// </summary>
    public static bool ShownWhatsNew()
    {
        if (PlayerPrefs.GetInt("WhatsNew" + Application.version, 0) == 0)
        {
            PlayerPrefs.SetInt("WhatsNew" + Application.version, 1);
            return false;
        }
        return true;
    }

    /// <summary>
    /// The rate flag, analytics events, counter increment and achievement progress happen only on
    /// the first unlock of this id. The unlock flag is written on every call, so a repeat call
    /// changes nothing else.
    /// </summary>
    public static void UnlockCharacter(string purchaseId)
    {
        if (!CharacterUnlocked(purchaseId))
        {
            GameData.ShowRate = true;
            Debug.Log("unlock new character");
            PluginInterface.GoogleAnalyticsInstance.LogEvent("Characters", "Character Unlocked", purchaseId, 0);
            // Read-modify-write of the stored counter. The next LogEvent reports the total after
            // this increment.
            CharactersUnlocked = CharactersUnlocked + 1;
            PluginInterface.GoogleAnalyticsInstance.LogEvent("Characters", "Amount Unlocked", "" + CharactersUnlocked, 0);
            AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.UnlockCharacters, 1);
        }
        PlayerPrefs.SetInt("CharacterUnlocked" + purchaseId, 1);
    }

    /// <summary>
    /// Defaults to 1 when the key is absent, so on a fresh install the first UnlockCharacter call
    /// raises it from 1 to 2.
    /// </summary>
    public static int CharactersUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("CharactersUnlocked", 1);
        }
        set
        {
            PlayerPrefs.SetInt("CharactersUnlocked", value);
        }
    }

    public static int GiftCount
    {
        get
        {
            return PlayerPrefs.GetInt("GiftCount", 0);
        }
        set
        {
            PlayerPrefs.SetInt("GiftCount", value);
        }
    }

    public static bool CompletedControlTutorial
    {
        get
        {
            return PlayerPrefs.GetInt("CompletedControlTutorial", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("CompletedControlTutorial", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    public static int SecondsToShowStarterPack
    {
        get
        {
            return PlayerPrefs.GetInt("SecondsToShowStarterPack", 0);
        }
        set
        {
            PlayerPrefs.SetInt("SecondsToShowStarterPack", value);
        }
    }

    /// <summary>
    /// Local time elapsed since the saved start date. If no date was saved or it fails to parse,
    /// the early fallback date makes this span very large.
    /// </summary>
    public static TimeSpan StarterPackTimer
    {
        get
        {
            DateTime now = DateTime.Now;
            DateTime prev = StarterPackStartDate;
            TimeSpan diff = now - prev;
            return diff;
        }
    }

    /// <summary>
    /// Written with DateTime.ToString and read back with TryParse, both using the current culture.
    /// A value written under one culture may fail to parse under another and then falls back to the
    /// fixed early date.
    /// </summary>
    public static DateTime StarterPackStartDate
    {
        get
        {
            DateTime date;
            if (DateTime.TryParse(PlayerPrefs.GetString("StarterPackStartDate"), out date))
            {
                return date;
            }
            return new DateTime(1806, 6, 6);
        }
        set
        {
            PlayerPrefs.SetString("StarterPackStartDate", value.ToString());
            PlayerPrefs.Save();
        }
    }

    public static bool HasSeenEventsPage
    {
        get
        {
            return GetBool("HasSeenEventsPage", false);
        }
        set
        {
            SetBool("HasSeenEventsPage", value);
        }
    }

    /// <summary>
    /// Same string round trip and fallback as StarterPackStartDate, under its own key.
    /// </summary>
    public static DateTime MonthlyEventStartDate
    {
        get
        {
            DateTime date;
            if (DateTime.TryParse(PlayerPrefs.GetString("MonthlyEventStartDate"), out date))
            {
                return date;
            }
            return new DateTime(1806, 6, 6);
        }
        set
        {
            PlayerPrefs.SetString("MonthlyEventStartDate", value.ToString());
            PlayerPrefs.Save();
        }
    }
    public static DateTime MonthlyEventBufferStartDate
    {
        get
        {
            DateTime date;
            if (DateTime.TryParse(PlayerPrefs.GetString("MonthlyEventBufferStartDate"), out date))
            {
                return date;
            }
            return new DateTime(1806, 6, 6);
        }
        set
        {
            PlayerPrefs.SetString("MonthlyEventBufferStartDate", value.ToString());
            PlayerPrefs.Save();
        }
    }
    public static bool MonthlyEventActive
    {
        get
        {
            return GetBool("MonthlyEventActive", false);
        }
        set
        {
            SetBool("MonthlyEventActive", value);
        }
    }

    public const float MonthlyEventLength = 720; // 30 Days * 24 Hours
    public const float MonthlyEventBufferLength = 72; // 3 Days * 24 Hours

    /// <summary>
    /// Cache for MonthlyEventScore. The long is kept as a string because PlayerPrefs stores only
    /// int, float and string.
    /// </summary>
    private static bool gotMES = false;
    private static long MES = 0;
    public static long MonthlyEventScore
    {
        get
        {
            if (!gotMES)
            {
                // long.Parse throws if the stored string is not a whole number in long range.
                MES = long.Parse(PlayerPrefs.GetString("MonthlyEventScore", "0"));
                gotMES = true;
            }

            return MES;
        }
        set
        {
            PlayerPrefs.SetString("MonthlyEventScore", value.ToString());
            PlayerPrefs.Save();
            // Clearing the flag, instead of updating MES, makes the next read parse the value just
            // written.
            gotMES = false;
        }
    }
    public static int MonthlyEventNumber
    {
        get
        {
            return PlayerPrefs.GetInt("MonthlyEventNumber", 0);
        }
        set
        {
            PlayerPrefs.SetInt("MonthlyEventNumber", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Raw comma-separated cache of the ready-to-collect flags, loaded once and reloaded after each
    /// set.
    /// </summary>
    private static string MERRTCString = string.Empty;
    private static bool gotMERRTC = false;
    public static bool[] MonthlyEventRewardsReadyToCollect
    {
        get
        {
            if (!gotMERRTC)
            {
                // With nothing saved, the default yields four false entries.
                MERRTCString = PlayerPrefs.GetString("MonthlyEventRewardsReadyToCollect", "false,false,false,false");
                gotMERRTC = true;
            }

            // Each read parses a new array, so changing an element of the result does not persist
            // it. Assign the array back, as the _SET helper does.
            return Array.ConvertAll(MERRTCString.Split(','), bool.Parse);
        }
        set
        {
            gotMERRTC = false;
            // bool.ToString gives True or False, and bool.Parse ignores case, so the string
            // round-trips.
            string valueOut = string.Join(",", value.Select<bool, string>(x => x.ToString()).ToArray());
            PlayerPrefs.SetString("MonthlyEventRewardsReadyToCollect", valueOut);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Reads the array, changes one element, then writes the whole array back and saves. An index
    /// outside the stored length, four by default, throws IndexOutOfRangeException.
    /// </summary>
    public static void MonthlyEventRewardsReadyToCollect_SET(int i, bool value)
    {
        bool[] tempArr = MonthlyEventRewardsReadyToCollect;
        tempArr[i] = value;
        MonthlyEventRewardsReadyToCollect = tempArr;
    }

    /// <summary>
    /// Same cached-string scheme as the ready-to-collect flags, under its own key.
    /// </summary>
    private static string MERCString = string.Empty;
    private static bool gotMERC = false;
    public static bool[] MonthlyEventRewardsCollected
    {
        get
        {
            if (!gotMERC)
            {
                MERCString = PlayerPrefs.GetString("MonthlyEventRewardsCollected", "false,false,false,false");
                gotMERC = true;
            }

            return Array.ConvertAll(MERCString.Split(','), bool.Parse);
        }
        set
        {
            gotMERC = false;
            string valueOut = string.Join(",", value.Select<bool, string>(x => x.ToString()).ToArray());
            PlayerPrefs.SetString("MonthlyEventRewardsCollected", valueOut);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Same read, change and write-back pattern as MonthlyEventRewardsReadyToCollect_SET.
    /// </summary>
    public static void MonthlyEventRewardsCollected_SET(int i, bool value)
    {
        bool[] tempArr = MonthlyEventRewardsCollected;
        tempArr[i] = value;
        MonthlyEventRewardsCollected = tempArr;
    }

    public static bool MonthlyEventInBuffer
    {
        get
        {
            return GetBool("MonthlyEventInBuffer", false);
        }
        set
        {
            SetBool("MonthlyEventInBuffer", value);
        }
    }

    /// <summary>
    /// Saved immediately, unlike the plain counters above.
    /// </summary>
    public static int DragonUnlockTokens
    {
        get
        {
            return PlayerPrefs.GetInt("DragonUnlockTokens", 0);
        }
        set
        {
            PlayerPrefs.SetInt("DragonUnlockTokens", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The setter also recomputes AllDragonsUnlocked, which is true only when the value exactly
    /// equals the length of dragonUnlockRefNames. With 3 names, setting 3 gives true and setting 4
    /// gives false. MenuManager.Instance and its monthlyEvent must exist when this is set.
    /// </summary>
    public static int DragonsUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("DragonsUnlocked", 0);
        }
        set
        {
            PlayerPrefs.SetInt("DragonsUnlocked", value);
            PlayerPrefs.Save();
            if (value == MenuManager.Instance.monthlyEvent.dragonUnlockRefNames.Length)
            {
                AllDragonsUnlocked = true;
            }
            else
            {
                AllDragonsUnlocked = false;
            }
        }
    }

    /// <summary>
    /// The private setter means this flag changes only through DragonsUnlocked.
    /// </summary>
    public static bool AllDragonsUnlocked
    {
        get
        {
            return GetBool("AllDragonsUnlocked", false);
        }
        private set
        {
            SetBool("AllDragonsUnlocked", value);
        }
    }
}
