using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
#if UNITY_5_3 || UNITY_5_3_OR_NEWER
using XColor = UnityEngine.Color32;
#else
using XColor = XUnity.Common.Constants.HtmlColor;
#endif

public class StoreHandler : MonoBehaviour {
	public static StoreHandler mee=null;

	public GameObject NoadsBtn;
	public GameObject UnlockLevelsBtn;
	public GameObject UnlockcarsBtn;
	public GameObject UnlockAllBtn;
	public GameObject CarselectionPage;
	public GameObject StorePage;
	public GameObject LevelSelectionPage;
	public GameObject TotalCoinsText;
	public Animator[] AllAnims;
	static int RandNo;
	void Start(){

		mee = this;
		TotalCoinsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString ();
		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 10) {
			UnlockLevelsBtn.SetActive (false);

		} 
		if (PlayerPrefs.GetString (GameEnums.vehicleBought) == "1111111111") {
			UnlockcarsBtn.SetActive (false);

		}
		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 10 && PlayerPrefs.GetString (GameEnums.vehicleBought) == "1111111111") {
			UnlockLevelsBtn.SetActive (false);
			UnlockcarsBtn.SetActive (false);
			UnlockAllBtn.SetActive (false);

		}


		for (int i = 0; i < AllAnims.Length; i++) {
			AllAnims [i].enabled = false;

		}

		if (RandNo >= AllAnims.Length)
			RandNo = 0;
		AllAnims [RandNo].enabled = true;
		RandNo++;
	}

	public void OnButtonClick(string BtnName){
		if (BtnName == "BackBtn") {
			if (LevelSelectionHandler.mee.storeVal == 1) {
				StorePage.SetActive (false);
				LevelSelectionPage.SetActive (true);
			}
			if (LevelSelectionHandler.mee.storeVal == 2) {
				StorePage.SetActive (false);
				CarselectionPage.SetActive (true);
			}

		}
		if (BtnName == "MoreGamesBtn") {
			Debug.LogError ("More games btn is clicked");
		}
		if (BtnName == "NoadsBtn") {
			Debug.Log ("Noads btn clicked");
		}
		if (BtnName == "UnlockLevelsBtn") {
			Debug.Log ("Unlock all levels btn clicked");
			if (AdManager.instance)
				AdManager.instance.BuyItem (2, true, (bool result) => { if (result) UnlockAllLevelsSuccessEvent (); });
		}
		if (BtnName == "UnlockCarsBtn") {
			Debug.Log ("Unlock all cars btn clicked");
			if (AdManager.instance)
				AdManager.instance.BuyItem (1, true, (bool result) => { if (result) UnlockAllCarsSuccessEvent (); });
		}
		if (BtnName == "UnlockAllBtn") {
			Debug.Log ("Unlock all btn clicked");
			if (AdManager.instance)
				AdManager.instance.BuyItem (3, true, (bool result) => { if (result) UnlockAllSuccessEvent (); });
		}
		if (BtnName == "GetCoinsBtn") {
		}
		if (BtnName == "FreeGiftBtn") {
		}
	}


	public void UnlockAllLevelsSuccessEvent(){
		PlayerPrefs.SetInt (GameEnums.LevelsUnlocked, 10);
		UnlockLevelsBtn.SetActive (false);
		LevelSelectionHandler.mee.LevelLockCheck ();
		LevelSelectionHandler.mee.UnlockAllLevelsBtn.SetActive (false);

		if (LevelSelectionHandler.mee.UnlockAllLevelsPopup.gameObject.activeInHierarchy) {
			LevelSelectionHandler.mee.UnlockAllLevelsPopup.SetActive (false);
		}
		PlayerPrefs.SetInt(GameEnums.UnlockLevelsPopup,1);
	}
	public void UnlockAllCarsSuccessEvent(){

		PlayerPrefs.SetString (GameEnums.vehicleBought, "1111111111");
		UnlockcarsBtn.SetActive (false);
		CarSelectionHandler._instance.CheckCarPurchase ();
		CarSelectionHandler._instance.unlockAllCarsBtn.SetActive (false);

		if (CarSelectionHandler._instance.UnlockAllCarsPopup.gameObject.activeInHierarchy) {
			CarSelectionHandler._instance.UnlockAllCarsPopup.SetActive (false);
		}
		PlayerPrefs.SetInt(GameEnums.UnlockCarsPopup,1);
	}
	public void UnlockAllSuccessEvent(){
		PlayerPrefs.SetString (GameEnums.vehicleBought, "1111111111");
		PlayerPrefs.SetInt (GameEnums.LevelsUnlocked, 10);
		LevelSelectionHandler.mee.LevelLockCheck ();
		CarSelectionHandler._instance.CheckCarPurchase ();
		CarSelectionHandler._instance.unlockAllCarsBtn.SetActive (false);
		LevelSelectionHandler.mee.UnlockAllLevelsBtn.SetActive (false);
		UnlockcarsBtn.SetActive (false);
		UnlockLevelsBtn.SetActive (false);
		UnlockAllBtn.SetActive (false);

	}
}
