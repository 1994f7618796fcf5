using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
#if UNITY_5_3 || UNITY_5_3_OR_NEWER
using XColor = UnityEngine.Color32;
#else
using XColor = XUnity.Common.Constants.HtmlColor;
#endif

public class MenuPageHandler : MonoBehaviour {


	public static MenuPageHandler mee;
	public GameObject MenuPage;
	public GameObject SettingsPage;
	public GameObject SoundONBtn;
	public GameObject SoundOFFBtn;
	public GameObject UnlockAllLevelsBtn;
	public GameObject Settings_PopupGroup;
	public GameObject Settings_FooterGroup;
	[SerializeField]
	public GameObject TotalCoinsText;

	void Awake(){
		mee = this;
	}

	void Start(){
		SetPlayerPrefs ();
		Debug.Log ("Total Coins you have is::::" + PlayerPrefs.GetInt (GameEnums.TotalCoins));
		Debug.Log ("Cars Unlocked::" + PlayerPrefs.GetString (GameEnums.vehicleBought));
		Debug.Log ("Texture Unlocked::" + PlayerPrefs.GetString (GameEnums.unlockTextures1));
		Debug.Log ("Levels unlocked in menu i::" + PlayerPrefs.GetInt (GameEnums.LevelsUnlocked));
		Debug.Log ("Unlock Resumes Always::" + PlayerPrefs.GetInt (GameEnums.UnlockAllresumes));

		Time.timeScale = 1;

		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 1) {
			UnlockAllLevelsBtn.SetActive (false);

		}

		TotalCoinsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString ();
		if(AdManager.instance)
			AdManager.instance.RunActions (AdManager.PageType.Menu, 1, 0);
	}


	public void OnButtonClicked(string BtnName){
		if (BtnName == "PlayBtn") {
			SceneManager.LoadScene ("LoadingScene");
			GameEnums._SceneToLoad = "LevelsSelection";
		}
		if (BtnName == "SettingBtn") {
			MenuPage.SetActive (false);
			SettingsPage.SetActive (true);
		}
		if (BtnName == "MoreGameBtn") {
			Debug.LogError ("Moregames in menu page clicked");
		}
		if (BtnName == "GiftCoinsBtn") {
		}
		if (BtnName == "FreeGiftBtn") {
			Debug.Log ("Free gift btn clicked");
		}
		if (BtnName == "AchievementBtn") {
			Debug.Log ("Achievement btn clicked");
		}
		if (BtnName == "LeaderboardBtn") {
			Debug.Log ("Leaderboard btn clicked");
		}
		if (BtnName == "RateUsBtn") {
			Debug.Log ("RateNow");
		}
		if (BtnName == "FShareBtn") {
			
		}
		if (BtnName == "GShareBtn") {
		}
		if (BtnName == "HomeBtn") {
			SettingsPage.SetActive (false);
			MenuPage.SetActive (true);
		}
		if (BtnName == "MoreGamesBtn") {
			Debug.LogError ("Moregames in settings page clicked");
		}
		if (BtnName == "Settings_ShareBtn") {
			Debug.Log ("Share btn in settings page clicked");
		}
		if (BtnName == "PromocodeBtn") {
		}
		if (BtnName == "GsignOutBtn") {
		}
	}

	void SetPlayerPrefs(){
		if (!PlayerPrefs.HasKey (GameEnums.TotalCoins)) {
			PlayerPrefs.SetInt (GameEnums.TotalCoins, 0);
		}
		if (!PlayerPrefs.HasKey (GameEnums.LevelsUnlocked)) {
			PlayerPrefs.SetInt (GameEnums.LevelsUnlocked, 1);
		}
		if (!PlayerPrefs.HasKey (GameEnums.vehicleBought)) {
			PlayerPrefs.SetString (GameEnums.vehicleBought, "1000000000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.UnlockAllLevelsPopup)) {
			PlayerPrefs.SetInt (GameEnums.UnlockAllLevelsPopup, 0);
		}
		if (!PlayerPrefs.HasKey (GameEnums.UnlockAllCarsPopup)) {
			PlayerPrefs.SetInt (GameEnums.UnlockAllCarsPopup, 0);
		}
		if (!PlayerPrefs.HasKey (GameEnums.UnlockAllresumes)) {
			PlayerPrefs.SetInt (GameEnums.UnlockAllresumes, 0);
		}
		if (!PlayerPrefs.HasKey (GameEnums.unlockTextures1)) {
			PlayerPrefs.SetString (GameEnums.unlockTextures1, "10000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.unlockTextures2)) {
			PlayerPrefs.SetString (GameEnums.unlockTextures2, "10000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.unlockTextures3)) {
			PlayerPrefs.SetString (GameEnums.unlockTextures3, "10000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.unlockTextures4)) {
			PlayerPrefs.SetString (GameEnums.unlockTextures4, "10000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.unlockTextures5)) {
			PlayerPrefs.SetString (GameEnums.unlockTextures5, "10000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.unlockTextures6)) {
			PlayerPrefs.SetString (GameEnums.unlockTextures6, "10000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.unlockTextures7)) {
			PlayerPrefs.SetString (GameEnums.unlockTextures7, "10000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.unlockTextures8)) {
			PlayerPrefs.SetString (GameEnums.unlockTextures8, "10000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.unlockTextures9)) {
			PlayerPrefs.SetString (GameEnums.unlockTextures9, "10000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.unlockTextures10)) {
			PlayerPrefs.SetString (GameEnums.unlockTextures10, "10000");
		}
	}

	public void UpdateMenuCoins(){
		TotalCoinsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString ();
	}

	public static void AddCoins(int amount) {
		PlayerPrefs.SetInt (GameEnums.TotalCoins, PlayerPrefs.GetInt (GameEnums.TotalCoins) + amount);
		mee.UpdateMenuCoins ();
	}
}
