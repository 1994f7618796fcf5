/*
 * Holds the PlayerPrefs key names shared by the game's scripts, so every reader and writer of a
 * stored value uses the same string. _SceneToLoad is the exception: GameManager reassigns it at
 * run time to the name of the next scene.
 */
using UnityEngine;

public class GameEnums : MonoBehaviour {

    /// <summary>
    /// Playerpref calls
    /// </summary>
	public static string TotalCoins = "TotalCoins";
	/// <summary>
	/// Holds the count of unlocked levels; GameManager treats 10 as the last level.
	/// </summary>
	public static string LevelsUnlocked = "UnlockedLevels";
	public static string vehicleBought = "CarsUnlocked";
    /// <summary>
    /// GameManager compares it with 1: at 1 the continue popup offers ContinueBtn in place of the
    /// video buttons.
    /// </summary>
    public static string UnlockAllresumes = "UnlockAllResumes";
    public static string UnlockAllLevelsPopup = "UnlockAllLevelspopup";
    public static string UnlockAllCarsPopup = "UnlockAllCarsPopup";
    public static string Sound = "Sound";
    public static string unlockTextures1 = "UnlockTexture1";
    public static string unlockTextures2 = "UnlockTexture2";
    public static string unlockTextures3 = "UnlockTexture3";
    public static string unlockTextures4 = "UnlockTexture4";
    public static string unlockTextures5 = "UnlockTexture5";
    public static string unlockTextures6 = "UnlockTexture6";
    public static string unlockTextures7 = "UnlockTexture7";
    public static string unlockTextures8 = "UnlockTexture8";
    public static string unlockTextures9 = "UnlockTexture9";
    public static string unlockTextures10 = "UnlockTexture10";

    /// <summary>
    /// SceneToLoad
    /// </summary>
    public static string _SceneToLoad = "SceneToLoad";

    /// <summary>
    /// Tuto
    /// </summary>
    public static string Tutorial = "Tutorial";

    public static string ShareToUnlock = "ShareToUnlock";



    public static string UnlockLevelscount = "UnlockLevelscount";
    public static string UnlockLevelsPopup = "UnlockLevelsPopup";

    public static string UnlockCarsCount = "UnlockCarsCount";
    public static string UnlockCarsPopup = "UnlockCarsPopup";
}
