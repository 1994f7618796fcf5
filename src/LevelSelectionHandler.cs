using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
#if UNITY_5_3 || UNITY_5_3_OR_NEWER
using XColor = UnityEngine.Color32;
#else
using XColor = XUnity.Common.Constants.HtmlColor;
#endif

public class LevelSelectionHandler : MonoBehaviour {
	public static LevelSelectionHandler mee;

	public GameObject LevelSelectionPage;
	public GameObject CarSelectionPage;
	public GameObject StorePage;
	public GameObject [] Levels;
	public GameObject [] DummyLevelICons;
	public static int LevelToLoad;
	public GameObject levelsContent;
	public GameObject TotalCoinsText;
	public int storeVal;
	public GameObject UnlockAllLevelsBtn;
	public GameObject UnlockAllLevelsPopup;
	public int [] LevelsXVal;

	public int UnlockedLevelCount;
	public int TotalLevelNo = 10;


	int levelCount;
	void Awake(){
		mee = this;
	}

	void Start(){
		Time.timeScale = 1;

		LevelSelectionPage.SetActive (false);
		CarSelectionPage.SetActive (true);
		levelsContent.SetActive (false);
		LevelLockCheck ();
		SetLevelPositions ();
		TotalCoinsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString ();
		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 10) {
			UnlockAllLevelsBtn.SetActive (false);

		}
		if(AdManager.instance)
			AdManager.instance.RunActions (AdManager.PageType.LvlSelection, PlayerPrefs.GetInt (GameEnums.LevelsUnlocked, 1), 0);
	}

	public void UnlockLevelsPopup_NoClicked(){
		UnlockAllLevelsPopup.SetActive (false);
	}


	public void LevelLockCheck(){
		levelsContent.SetActive (true);
		levelCount = PlayerPrefs.GetInt (GameEnums.LevelsUnlocked);
		for (int i = 0; i < TotalLevelNo; i++) {
			if (i <= levelCount - 1) {
				Levels [i].GetComponent<Button> ().interactable = true;
				DummyLevelICons [i].SetActive (false);
			} else {
				Levels [i].GetComponent<Button> ().interactable = false;
			}
		}
	}




	public void OnButtonClick(string BtnName){
		if (BtnName == "BackBtn") {
			LevelSelectionPage.SetActive (false);
			CarSelectionPage.SetActive (true);
		}
		if (BtnName == "UnlockAllLevelsBtn") {
			Debug.LogError ("Unlock all levels Button clicked");
			UnlockAllLevelsPopup.SetActive (true);
		}
		if (BtnName == "MoreGamesBtn") {
			Debug.LogError ("Moregames in levelselection clciked");
		}
		if (BtnName == "GetCoinsBtn") {
		}
		if (BtnName == "FreeGiftBtn") {
			Debug.Log ("Get Free Gift Here");
		}
		if (BtnName == "StoreBtn") {
			Debug.Log ("Open store now from level selection page");
			storeVal = 1;
			LevelSelectionPage.SetActive (false);
			StorePage.SetActive (true);
		}
	}

	public void LevelIconClicked(int LevelNo){
		LevelToLoad = LevelNo;
		SceneManager.LoadScene ("LoadingScene");
		GameEnums._SceneToLoad = "Playarea";
		cameraControl.SliderPulled = true;
	}

	void SetLevelPositions(){
		int levelunlocked = PlayerPrefs.GetInt (GameEnums.LevelsUnlocked);
		if (levelunlocked > 3 && levelunlocked < 5) {
			levelsContent.transform.localPosition = new Vector3 (-950, levelsContent.transform.localPosition.y, levelsContent.transform.localPosition.z);
		}
		levelunlocked = 0;
	}
	public void DummyLevelIconClicked(){
		if(AdManager.instance)
			AdManager.instance.BuyItem (2, true, null);
	}
}
