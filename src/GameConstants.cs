/*
 * Shared game state. The static flags and adCounter live only in memory for the session. Sound,
 * music, level progress and high scores are PlayerPrefs-backed properties read or written on each
 * access. The instance property finds or creates a persistent GameConstants object.
 */
using UnityEngine;


public class GameConstants : MonoBehaviour
{
    /// <summary>
    /// InGameUI allows pausing only while isGameStarts is true and the other three flags are false.
    /// </summary>
    public static bool isGamePaused = false;
    public static bool isGameOver = false;
    public static bool isGameStarts = false;
    public static bool isGameCompleted = false;
    /// <summary>
    /// Counts ad-eligible events: level completion, game over and pause presses. Whichever screen
    /// brings it to 5 or more resets it to 0 and shows a video.
    /// </summary>
    public static int adCounter;

    static GameConstants _instance;
    //To accases other scripts
    public static GameConstants instance
    {
        get
        {
            // An existing component is used if found; a new GameObject, kept across scene loads,
            // is created only when none exists.
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(GameConstants)) as GameConstants;

                if (!_instance)
                {
                    var obj = new GameObject("GameConstants");
                    DontDestroyOnLoad(obj);

                    _instance = obj.AddComponent<GameConstants>();
                }
            }

            return _instance;
        }
    }



    #region Sound & Music Manager
    public const string Key_Sound = "Sound";
    public static bool SoundEnabled
    {
        get
        {
            // A missing key defaults to 1, so sound and music start enabled.
            return PlayerPrefs.GetInt(Key_Sound, 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(Key_Sound, value ? 1 : 0);
        }
    }

    public const string Key_Music = "Music";
    public static bool MusicEnabled
    {
        get
        {
            return PlayerPrefs.GetInt(Key_Music, 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(Key_Music, value ? 1 : 0);
        }
    }
    #endregion


    #region "Levels Management"
    public static int UnlockedLevel
    {
        get
        {
            return PlayerPrefs.GetInt("UnlockedLevel", 1);
        }
        set
        {
            PlayerPrefs.SetInt("UnlockedLevel", value);
        }
    }

    public static int LevelSelected
    {
        get
        {
            return PlayerPrefs.GetInt("LevelSelected", 1);
        }
        set
        {
            PlayerPrefs.SetInt("LevelSelected", value);
        }
    }


    public static string HighScore
    {
        get
        {
            // Five comma-separated integers, best first, defaulting to five zeros. GameCompleted
            // and HighScore both parse this format.
            return PlayerPrefs.GetString("HighScore", "0,0,0,0,0");
        }
        set
        {
            PlayerPrefs.SetString("HighScore", value);
        }
    }
    #endregion

    #region <<< Static Data >>>

    #region "Account Link"
    public static string accountTitle = "Example Publisher";
    #endregion
    #region "Game Links"
    public static string rateUs = "https://play.google.com/store/apps/details?id=com.example.bubbleshooter";
    public static string moreGames = "https://play.google.com/store/apps/developer?id=Example+Publisher";
    #endregion
    /// <summary>
    /// Used as the highest level number: Next stops here, and LevelSelection derives its last page
    /// from it.
    /// </summary>
    public static int indexCount = 7200;
    #endregion
}
