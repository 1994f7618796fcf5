/*
 * Runs a car-selection screen that shows one car at a time by carIndex. Ownership of each car and
 * each car's unlocked textures are kept as strings of '0'/'1' characters in PlayerPrefs, one
 * character per car or texture slot. Start reads those strings into cached fields, and the check
 * methods read only the caches. The buy, share and texture-unlock methods write PlayerPrefs first
 * and then re-read into the cache, so a check must come after that refresh. Texture unlocks go
 * through a reward video: UnlockTextureN stores the slot and opens a popup, and the YesBtn
 * callback picks the active texture group and runs its success event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarSelectionHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the component that started last; static, so it outlives this object.
    /// </summary>
    public static CarSelectionHandler _instance;
    public GameObject[] carArray;
    /// <summary>
    /// Static shared index into carArray, CarPrice, TextureIconGroup and CarMesh, and the character
    /// position in the ownership string.
    /// </summary>
    public static int carIndex;
    public GameObject unlockAllCarsBtn;
    public GameObject buyBtn, selectBtn;
    public Text coinsText;
    /// <summary>
    /// Cached copy of the saved ownership string; character i is '1' when car i is owned.
    /// CarUnlockCheck reads only this copy.
    /// </summary>
    string vehicleBoughtString;
    /// <summary>
    /// Cached per-car texture flag strings, one per car; character j is '1' when texture slot j of
    /// that car is unlocked. TextureUnlockCheckN reads these copies.
    /// </summary>
    string TextureString1;
    string TextureString2;
    string TextureString3;
    string TextureString4;
    string TextureString5;
    string TextureString6;
    string TextureString7;
    string TextureString8;
    string TextureString9;
    string TextureString10;
    public int TotalCarsCount;
    public int CarselectionCount;
    public GameObject UnlockAllCarsPopup;
    public bool isAllCarsPurchased;
    public AudioClip BtnSound;
    
    public GameObject GetCoinsBtn;
    public GameObject NextBtn;
    public GameObject PrevBtn;
    public GameObject SelectBtn;
    public GameObject BuyBtn;
    
    public GameObject CarPriceText;
    
    public GameObject CarSelectionPage;
    public GameObject LevelSelectionPage;
    public GameObject StorePage;
    public GameObject CarsGroup;

    public GameObject WatchVideoToUnlockTexturePopup;

    /// <summary>
    /// One price per car, read at carIndex, so it needs at least as many entries as carArray.
    /// </summary>
    public int[] CarPrice;

    public GameObject ShareToUnlockBtn;

    [Header("Car Textures Group")]
    public GameObject[] TextureIconGroup;
    /// <summary>
    /// Lock overlays per texture slot of each car. Start walks each array by index, so each saved
    /// texture string must be at least as long as its array, or Substring throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public GameObject[] Car1TexturesLock,Car2TexturesLock,Car3TexturesLock,Car4TexturesLock,Car5TexturesLock,Car6TexturesLock,Car7TexturesLock,Car8TexturesLock,Car9TexturesLock,Car10TexturesLock;
    public Texture[] Car1Textures, Car2Textures, Car3Textures, Car4Textures, Car5Textures, Car6Textures, Car7Textures, Car8Textures, Car9Textures, Car10Textures;
    /// <summary>
    /// The slot waiting on a reward video for each car; set by UnlockTextureN and read by the
    /// matching success event.
    /// </summary>
    public int TextureIndex1, TextureIndex2, TextureIndex3, TextureIndex4, TextureIndex5, TextureIndex6, TextureIndex7, TextureIndex8, TextureIndex9, TextureIndex10;
    /// <summary>
    /// Objects carrying each car's MeshRenderer, indexed by carIndex.
    /// </summary>
    public GameObject[] CarMesh;

    /// <summary>
    /// Static record of the last texture index applied to each car by ApplyCarTextureN.
    /// </summary>
    public static int Tex1_Index, Tex2_Index, Tex3_Index, Tex4_Index, Tex5_Index, Tex6_Index,
        Tex7_Index, Tex8_Index, Tex9_Index, Tex10_Index;

    // Start is called before the first frame update
    void Start()
    {
        _instance = this;
        // The page shows car 1 at first, so the index starts there too.
        carIndex = 0;
        // Time.timeScale is global and carries over between scenes, so it is reset here; the
        // delayed Invoke in OnButtonClick runs on scaled time and would stall at 0.
        Time.timeScale = 1;

        LevelSelectionPage.SetActive(false);
        // Only car 0 is switched on here, which matches carIndex being reset to 0.
        carArray[0].SetActive(true);
        coinsText.GetComponent<Text>().text = PlayerPrefs.GetInt(GameEnums.TotalCoins).ToString();
        // The saved strings are read once here; later checks work against these cached copies.
        vehicleBoughtString = PlayerPrefs.GetString(GameEnums.vehicleBought);
        TextureString1 = PlayerPrefs.GetString(GameEnums.unlockTextures1);
        TextureString2 = PlayerPrefs.GetString(GameEnums.unlockTextures2);
        TextureString3 = PlayerPrefs.GetString(GameEnums.unlockTextures3);
        TextureString4 = PlayerPrefs.GetString(GameEnums.unlockTextures4);
        TextureString5 = PlayerPrefs.GetString(GameEnums.unlockTextures5);
        TextureString6 = PlayerPrefs.GetString(GameEnums.unlockTextures6);
        TextureString7 = PlayerPrefs.GetString(GameEnums.unlockTextures7);
        TextureString8 = PlayerPrefs.GetString(GameEnums.unlockTextures8);
        TextureString9 = PlayerPrefs.GetString(GameEnums.unlockTextures9);
        TextureString10 = PlayerPrefs.GetString(GameEnums.unlockTextures10);
        Debug.Log("Cars Unlocked::" + vehicleBoughtString);
        Debug.Log("Cars Unlocked::" + TextureString1);
        Debug.Log("Start CarIndex::" + carIndex);
        UpdateCoinsText();
        // Sets the buy/select/share buttons and the price label for car 0, using the cache it
        // re-reads itself.
        CheckCarPurchase();

        // For each lock icon of car 1, hide it when the matching character of TextureString1 is
        // '1'. The nine loops below do the same for cars 2 to 10.
        for (int i = 0; i < Car1TexturesLock.Length; i++)
        {
            TextureUnlockCheck1(i);
        }
        for (int i = 0; i < Car2TexturesLock.Length; i++)
        {
            TextureUnlockCheck2(i);
        }
        for (int i = 0; i < Car3TexturesLock.Length; i++)
        {
            TextureUnlockCheck3(i);
        }
        for (int i = 0; i < Car4TexturesLock.Length; i++)
        {
            TextureUnlockCheck4(i);
        }
        for (int i = 0; i < Car5TexturesLock.Length; i++)
        {
            TextureUnlockCheck5(i);
        }
        for (int i = 0; i < Car6TexturesLock.Length; i++)
        {
            TextureUnlockCheck6(i);
        }
        for (int i = 0; i < Car7TexturesLock.Length; i++)
        {
            TextureUnlockCheck7(i);
        }
        for (int i = 0; i < Car8TexturesLock.Length; i++)
        {
            TextureUnlockCheck8(i);
        }
        for (int i = 0; i < Car9TexturesLock.Length; i++)
        {
            TextureUnlockCheck9(i);
        }
        for (int i = 0; i < Car10TexturesLock.Length; i++)
        {
            TextureUnlockCheck10(i);
        }
        // Ten '1' characters means every car is owned, so the unlock-all button is hidden and the
        // flag is set on _instance, which is this component.
        if (PlayerPrefs.GetString(GameEnums.vehicleBought) == "1111111111")
        {
            unlockAllCarsBtn.SetActive(false);
            _instance.isAllCarsPurchased = true;
        }
        // The flag is saved by ShareToUnlockSuccessEvent. This runs after CheckCarPurchase and
        // overrides the button states it set.
        if (PlayerPrefs.GetInt(GameEnums.ShareToUnlock) == 1)
        {
            ShareToUnlockBtn.SetActive(false);
            selectBtn.SetActive(true);
        }

        // Guarded because AdManager.instance may be absent; the unlocked-level count defaults to 1
        // when never saved.
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.Upgrade, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked, 1));
        }
    }

    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// Reads the saved coin total rather than any cached value, so call it after any change to
    /// TotalCoins.
    /// </summary>
    public void UpdateCoinsText()
    {
        coinsText.text = PlayerPrefs.GetInt(GameEnums.TotalCoins).ToString();
    }

    /// <summary>
    /// Re-reads the ownership cache before checking. The price label is only rewritten for a car
    /// that is not owned; an owned car leaves the label as it was.
    /// </summary>
    public void CheckCarPurchase()
    {
        vehicleBoughtString = PlayerPrefs.GetString(GameEnums.vehicleBought);
        if (CarUnlockCheck(carIndex))
        {
            return;
        }
        CarPriceText.GetComponent<Text>().text = CarPrice[carIndex].ToString();
    }

    /// <summary>
    /// Dispatches on the button name passed from the UI. Each branch is a separate if, and a name
    /// that matches none does nothing; GetCoinsBtn and FreeGiftBtn have empty branches.
    /// </summary>
    public void OnButtonClick(string BtnName)
    {
        if (BtnName == "BackBtn")
        {
            SceneManager.LoadScene("MenuScene");
        }
        if (BtnName == "StoreBtn")
        {
            LevelSelectionHandler.mee.storeVal = 2;
            CarSelectionPage.SetActive(false);
            StorePage.SetActive(true);
        }
        if (BtnName == "MoreGamesBtn")
        {
            Debug.LogError("Moregames btn is clicked In car Selection page");
        }
        if (BtnName == "UnlockAllCarsBtn")
        {
            Debug.LogError("Unlock all cars btn is clicked");
            UnlockAllCarsPopup.SetActive(true);
        }
        if (BtnName == "SelectBtn")
        {

            CarSelectionPage.SetActive(false);
            LevelSelectionPage.SetActive(true);
        }
        if (BtnName == "GetCoinsBtn")
        {

        }
        if (BtnName == "FreeGiftBtn")
        {

        }
        if (BtnName == "BuyBtn")
        {
            // Buys the car currently on screen.
            BuyVehicle(carIndex);
        }
        if (BtnName == "ShareToUnlockCarBtn")
        {
            Debug.Log("Share to unlock btn clicked.");
            // Invoke finds the method by its name string, so renaming ShareToUnlockSuccessEvent
            // breaks this without a compile error. The unlock follows after a fixed 2-second
            // delay.
            Invoke("ShareToUnlockSuccessEvent", 2f);
        }
        #region THE YES BUTTON FOR REWARDED VIDEOS TO UNLOCK TEXTURES
        // Only acts when an AdManager exists; otherwise the popup stays open. The callback's bool
        // tells whether the reward video was completed.
        if (BtnName == "YesBtn")
        {

            if (AdManager.instance)
            AdManager.instance.ShowRewardVideoWithCallback((bool result) => {

                if (result)
                {
                    // Groups are tested in order 0 to 9. Each active group runs its own success
                    // event, so with navigation keeping one group active, one car's texture is
                    // unlocked.
                    if(TextureIconGroup[0].activeInHierarchy)
                    {
                        Debug.Log("Texture group is active  ");
                        WatchVideoToUnlockTexturePopup.SetActive(false);
                        UnlockTexture1SuccessEvent();
                    }
                    if (TextureIconGroup[1].activeInHierarchy)
                    {
                        Debug.Log("Texture group is active  ");
                        WatchVideoToUnlockTexturePopup.SetActive(false);
                        UnlockTexture2SuccessEvent();
                    }
                    if (TextureIconGroup[2].activeInHierarchy)
                    {
                        Debug.Log("Texture group is active  ");
                        WatchVideoToUnlockTexturePopup.SetActive(false);
                        UnlockTexture3SuccessEvent();
                    }
                    if (TextureIconGroup[3].activeInHierarchy)
                    {
                        Debug.Log("Texture group is active  ");
                        WatchVideoToUnlockTexturePopup.SetActive(false);
                        UnlockTexture4SuccessEvent();
                    }
                    if (TextureIconGroup[4].activeInHierarchy)
                    {
                        Debug.Log("Texture group is active  ");
                        WatchVideoToUnlockTexturePopup.SetActive(false);
                        // Groups 5 to 10 use success methods spelled "Seccess", called here by
                        // that name.
                        UnlockTexture5SeccessEvent();
                    }
                    if (TextureIconGroup[5].activeInHierarchy)
                    {
                        Debug.Log("Texture group is active  ");
                        WatchVideoToUnlockTexturePopup.SetActive(false);
                        UnlockTexture6SeccessEvent();
                    }
                    if (TextureIconGroup[6].activeInHierarchy)
                    {
                        Debug.Log("Texture group is active  ");
                        WatchVideoToUnlockTexturePopup.SetActive(false);
                        UnlockTexture7SeccessEvent();
                    }
                    if (TextureIconGroup[7].activeInHierarchy)
                    {
                        Debug.Log("Texture group is active  ");
                        WatchVideoToUnlockTexturePopup.SetActive(false);
                        UnlockTexture8SeccessEvent();
                    }
                    if (TextureIconGroup[8].activeInHierarchy)
                    {
                        Debug.Log("Texture group is active  ");
                        WatchVideoToUnlockTexturePopup.SetActive(false);
                        UnlockTexture9SeccessEvent();
                    }
                    if (TextureIconGroup[9].activeInHierarchy)
                    {
                        Debug.Log("Texture group is active  ");
                        WatchVideoToUnlockTexturePopup.SetActive(false);
                        UnlockTexture10SeccessEvent();
                    }
                }
                else
                {
                    
                }
            });


        }
        #endregion
        // Closes the popup only; the stored TextureIndexN stays until the next UnlockTextureN call
        // overwrites it.
        if (BtnName == "NoBtn")
        {
            WatchVideoToUnlockTexturePopup.SetActive(false);
        }
        if (BtnName == "UnlockCars_YesBtn")
        {
            if (AdManager.instance)
            {
                // The unlock-all request is handed to AdManager.BuyItem with item 1; this branch
                // does not close the popup.
                AdManager.instance.BuyItem(1, true);
            }
        }
        if (BtnName == "UnlockCars_NoBtn")
        {
            UnlockAllCarsPopup.SetActive(false);
        }
    }
    #region CARS UNLOCK METHODS
    /// <summary>
    /// Marks car index 1 as owned in the saved string, keeping every car bought before, and
    /// refreshes the cache as BuyVehicle does.
    /// </summary>
    public void ShareToUnlockSuccessEvent()
    {
        // Reads the saved string fresh instead of the cache. Writing s[1] requires the string to
        // be at least two characters long.
        char[] s = PlayerPrefs.GetString(GameEnums.vehicleBought).ToCharArray();
        s[1] = '1';
        PlayerPrefs.SetString(GameEnums.vehicleBought, new string(s));
        vehicleBoughtString = PlayerPrefs.GetString(GameEnums.vehicleBought);
        // Saving this flag lets Start hide the share button on later visits.
        PlayerPrefs.SetInt(GameEnums.ShareToUnlock, 1);
        ShareToUnlockBtn.SetActive(false);
        selectBtn.SetActive(true);
        buyBtn.SetActive(false);

    }

    /// <summary>
    /// The index is raised first, so carIndex - 1 is the car being hidden. No bound check is made
    /// here; the range holds only because NextBtn is hidden at the last car. For example, with 10
    /// cars, moving from 8 to 9 makes 9 &gt;= 9 true and hides Next.
    /// </summary>
    public void NextBtnClicked()
    {
        carIndex++;
        carArray[carIndex - 1].SetActive(false);
        carArray[carIndex].SetActive(true);

        TextureIconGroup[carIndex].SetActive(true);
        TextureIconGroup[carIndex - 1].SetActive(false);

        PrevBtn.SetActive(true);

        if (carIndex >= carArray.Length - 1)
        {
            NextBtn.SetActive(false);
        }
        // Unlike CheckCarPurchase, the price label is written here even for an owned car;
        // CarUnlockCheck then sets the buttons.
        CarPriceText.GetComponent<Text>().text = CarPrice[carIndex].ToString();
        CarUnlockCheck(carIndex);
    }

    /// <summary>
    /// Mirror of NextBtnClicked: carIndex + 1 is the car being hidden, and hiding PrevBtn at index
    /// 0 keeps the index from going negative.
    /// </summary>
    public void PrevBtnClicked()
    {
        carIndex--;
        carArray[carIndex + 1].SetActive(false);
        carArray[carIndex].SetActive(true);

        TextureIconGroup[carIndex].SetActive(true);
        TextureIconGroup[carIndex + 1].SetActive(false);

        NextBtn.SetActive(true);

        if (carIndex == 0)
        {
            PrevBtn.SetActive(false);
        }
        CarPriceText.GetComponent<Text>().text = CarPrice[carIndex].ToString();
        CarUnlockCheck(carIndex);
    }

    /// <summary>
    /// Edits the cached ownership string at index, while the price check and deduction use
    /// carIndex; the two are equal when called from OnButtonClick.
    /// </summary>
    public void BuyVehicle(int index)
    {
        char[] s = vehicleBoughtString.ToCharArray();

        Debug.Log("index" + index);
        // Example: price 500 with 1200 saved coins passes, and 700 is saved back. With 400 coins,
        // the purchase request goes to AdManager instead.
        if (CarPrice[carIndex] <= PlayerPrefs.GetInt(GameEnums.TotalCoins))
        {
            s[index] = '1';
            string res = new string(s);

            PlayerPrefs.SetString(GameEnums.vehicleBought, res);

            // The cache is refreshed before CarUnlockCheck because that check reads only the
            // cache.
            vehicleBoughtString = PlayerPrefs.GetString(GameEnums.vehicleBought);

            PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) - CarPrice[carIndex]);

            Debug.Log("array in buy::" + vehicleBoughtString);

            CarUnlockCheck(index);
            UpdateCoinsText();
            
        }
        else
        {
            Debug.Log("show store here");

            if (AdManager.instance)
            {
                AdManager.instance.BuyItem(1, true);
            }
        }
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("Allcars Unlocked");
            }


        }
    }
    /// <summary>
    /// Returns true and shows only the select button when character _index of the cached string is
    /// '1'. Otherwise it returns false and chooses buy or share buttons.
    /// </summary>
    public bool CarUnlockCheck(int _index)
    {
        if (vehicleBoughtString.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.vehicleBought));
            selectBtn.SetActive(true);
            buyBtn.SetActive(false);
            ShareToUnlockBtn.SetActive(false);
            return true;
        }
        // This branch tests the static carIndex, not _index. Example: with the saved string
        // "1000000000" at car 1, the string is not "1100000000", so buy and share both show.
        if (carIndex == 1)
        {
            if (PlayerPrefs.GetString(GameEnums.vehicleBought) == "1100000000")
            {
                selectBtn.SetActive(true);
                buyBtn.SetActive(false);
                ShareToUnlockBtn.SetActive(false);

            }
            else
            {
                selectBtn.SetActive(false);
                buyBtn.SetActive(true);
                ShareToUnlockBtn.SetActive(true);
            }
        }
        else
        {
            // Every car except index 1 offers only the buy button when not owned.
            ShareToUnlockBtn.SetActive(false);
            selectBtn.SetActive(false);
            buyBtn.SetActive(true);
        }
        return false;
    }
    #endregion

    #region CAR TEXTURES UNLOCK METHODS
    #region TEXTURE GROUP 1
    /// <summary>
    /// Only stores the chosen slot and opens the video popup; the unlock waits for the YesBtn
    /// callback.
    /// </summary>
    public void UnlockTexture1(int index)
    {
        Debug.Log("unlock texture 1 clicked");
        TextureIndex1 = index;
        WatchVideoToUnlockTexturePopup.SetActive(true);
    }
    /// <summary>
    /// Reached from the YesBtn callback when TextureIconGroup[0] is active. Example: TextureString1
    /// "1000" with TextureIndex1 2 becomes "1010", is saved, and is re-read into the cache.
    /// </summary>
    void UnlockTexture1SuccessEvent()
    {

        char[] s = TextureString1.ToCharArray();
        s[TextureIndex1] = '1';
        string res = new string(s);
        PlayerPrefs.SetString(GameEnums.unlockTextures1, res);
        TextureString1 = PlayerPrefs.GetString(GameEnums.unlockTextures1);
        // Runs after the cache refresh, since the check reads TextureString1 and not PlayerPrefs.
        TextureUnlockCheck1(TextureIndex1);
        UpdateCoinsText();
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("All Textures Unlocked");
            }


        }
    }
    /// <summary>
    /// Only hides a lock icon when the slot's character is '1'; it never shows one again. _index
    /// must be within both the string and Car1TexturesLock.
    /// </summary>
    public bool TextureUnlockCheck1(int _index)
    {
        if (TextureString1.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.unlockTextures1));
            Car1TexturesLock[_index].SetActive(false);
            return true;
        }
        return false;
    }
    #endregion
    #region TEXTURE GROUP 2
    /// <summary>
    /// Same flow as group 1 for the second car: stores the slot and opens the popup.
    /// </summary>
    public void UnlockTexture2(int index)
    {

        TextureIndex2 = index;
        WatchVideoToUnlockTexturePopup.SetActive(true);
    }
    /// <summary>
    /// Reached when TextureIconGroup[1] is active; it writes, saves and re-reads TextureString2
    /// before hiding the lock.
    /// </summary>
    void UnlockTexture2SuccessEvent()
    {

        char[] s = TextureString2.ToCharArray();
        s[TextureIndex2] = '1';
        string res = new string(s);
        PlayerPrefs.SetString(GameEnums.unlockTextures2, res);
        TextureString2 = PlayerPrefs.GetString(GameEnums.unlockTextures2);
        TextureUnlockCheck2(TextureIndex2);
        UpdateCoinsText();
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("All Textures Unlocked");
            }


        }
    }
    /// <summary>
    /// Reads the cached TextureString2 and hides that slot's lock in Car2TexturesLock.
    /// </summary>
    public bool TextureUnlockCheck2(int _index)
    {
        if (TextureString2.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.unlockTextures2));
            Car2TexturesLock[_index].SetActive(false);
            return true;
        }
        return false;
    }
    #endregion
    #region TEXTURE GROUP 3
    public void UnlockTexture3(int index)
    {
        TextureIndex3 = index;
        WatchVideoToUnlockTexturePopup.SetActive(true);
    }
    /// <summary>
    /// Runs for TextureIconGroup[2]; TextureIndex3 must be less than the saved string's length.
    /// </summary>
    void UnlockTexture3SuccessEvent()
    {

        char[] s = TextureString3.ToCharArray();
        s[TextureIndex3] = '1';
        string res = new string(s);
        PlayerPrefs.SetString(GameEnums.unlockTextures3, res);
        TextureString3 = PlayerPrefs.GetString(GameEnums.unlockTextures3);
        TextureUnlockCheck3(TextureIndex3);
        UpdateCoinsText();
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("All Textures Unlocked");
            }


        }
    }
    /// <summary>
    /// Hides a Car3TexturesLock icon when its cached flag is '1'.
    /// </summary>
    public bool TextureUnlockCheck3(int _index)
    {
        if (TextureString3.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.unlockTextures3));
            Car3TexturesLock[_index].SetActive(false);
            return true;
        }
        return false;
    }
    #endregion
    #region TEXTURE GROUP 4
    public void UnlockTexture4(int index)
    {
        TextureIndex4 = index;
        WatchVideoToUnlockTexturePopup.SetActive(true);
    }
    /// <summary>
    /// Runs for TextureIconGroup[3], with the same save-then-refresh order as group 1.
    /// </summary>
    void UnlockTexture4SuccessEvent()
    {

        char[] s = TextureString4.ToCharArray();
        s[TextureIndex4] = '1';
        string res = new string(s);
        PlayerPrefs.SetString(GameEnums.unlockTextures4, res);
        TextureString4 = PlayerPrefs.GetString(GameEnums.unlockTextures4);
        TextureUnlockCheck4(TextureIndex4);
        UpdateCoinsText();
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("All Textures Unlocked");
            }


        }
    }
    /// <summary>
    /// Works from the cached TextureString4 only.
    /// </summary>
    public bool TextureUnlockCheck4(int _index)
    {
        if (TextureString4.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.unlockTextures4));
            Car4TexturesLock[_index].SetActive(false);
            return true;
        }
        return false;
    }
    #endregion
    #region TEXTURE GROUP 5
    public void UnlockTexture5(int index)
    {
        TextureIndex5 = index;
        WatchVideoToUnlockTexturePopup.SetActive(true);
    }
    /// <summary>
    /// Runs for TextureIconGroup[4]; it is called by this exact spelling from the YesBtn callback.
    /// </summary>
    void UnlockTexture5SeccessEvent()
    {

        char[] s = TextureString5.ToCharArray();
        s[TextureIndex5] = '1';
        string res = new string(s);
        PlayerPrefs.SetString(GameEnums.unlockTextures5, res);
        TextureString5 = PlayerPrefs.GetString(GameEnums.unlockTextures5);
        TextureUnlockCheck5(TextureIndex5);
        UpdateCoinsText();
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("All Textures Unlocked");
            }


        }
    }
    /// <summary>
    /// Hides a Car5TexturesLock icon when its cached flag is '1'.
    /// </summary>
    public bool TextureUnlockCheck5(int _index)
    {
        if (TextureString5.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.unlockTextures5));
            Car5TexturesLock[_index].SetActive(false);
            return true;
        }
        return false;
    }
    #endregion
    #region TEXTURE GROUP 6
    public void UnlockTexture6(int index)
    {
        TextureIndex6 = index;
        WatchVideoToUnlockTexturePopup.SetActive(true);
        Debug.Log("Unlock texture method called");
    }
    /// <summary>
    /// Runs for TextureIconGroup[5], with the same save-then-refresh order.
    /// </summary>
    void UnlockTexture6SeccessEvent()
    {

        char[] s = TextureString6.ToCharArray();
        s[TextureIndex6] = '1';
        string res = new string(s);
        PlayerPrefs.SetString(GameEnums.unlockTextures6, res);
        TextureString6 = PlayerPrefs.GetString(GameEnums.unlockTextures6);
        TextureUnlockCheck6(TextureIndex6);
        UpdateCoinsText();
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("All Textures Unlocked");
            }


        }
    }
    /// <summary>
    /// Reads the cached TextureString6 only.
    /// </summary>
    public bool TextureUnlockCheck6(int _index)
    {
        if (TextureString6.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.unlockTextures6));
            Car6TexturesLock[_index].SetActive(false);
            return true;
        }
        return false;
    }
    #endregion
    #region TEXTURE GROUP 7
    public void UnlockTexture7(int index)
    {
        TextureIndex7 = index;
        WatchVideoToUnlockTexturePopup.SetActive(true);
    }
    /// <summary>
    /// Runs for TextureIconGroup[6].
    /// </summary>
    void UnlockTexture7SeccessEvent()
    {

        char[] s = TextureString7.ToCharArray();
        s[TextureIndex7] = '1';
        string res = new string(s);
        PlayerPrefs.SetString(GameEnums.unlockTextures7, res);
        TextureString7 = PlayerPrefs.GetString(GameEnums.unlockTextures7);
        TextureUnlockCheck7(TextureIndex7);
        UpdateCoinsText();
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("All Textures Unlocked");
            }


        }
    }
    /// <summary>
    /// Hides a Car7TexturesLock icon when its cached flag is '1'.
    /// </summary>
    public bool TextureUnlockCheck7(int _index)
    {
        if (TextureString7.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.unlockTextures7));
            Car7TexturesLock[_index].SetActive(false);
            return true;
        }
        return false;
    }
    #endregion
    #region TEXTURE GROUP 8
    public void UnlockTexture8(int index)
    {
        TextureIndex8 = index;
        WatchVideoToUnlockTexturePopup.SetActive(true);
    }
    /// <summary>
    /// Runs for TextureIconGroup[7].
    /// </summary>
    void UnlockTexture8SeccessEvent()
    {

        char[] s = TextureString8.ToCharArray();
        s[TextureIndex8] = '1';
        string res = new string(s);
        PlayerPrefs.SetString(GameEnums.unlockTextures8, res);
        TextureString8 = PlayerPrefs.GetString(GameEnums.unlockTextures8);
        TextureUnlockCheck8(TextureIndex8);
        UpdateCoinsText();
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("All Textures Unlocked");
            }


        }
    }
    /// <summary>
    /// Reads the cached TextureString8 only.
    /// </summary>
    public bool TextureUnlockCheck8(int _index)
    {
        if (TextureString8.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.unlockTextures8));
            Car8TexturesLock[_index].SetActive(false);
            return true;
        }
        return false;
    }
    #endregion
    #region TEXTURE GROUP 9
    public void UnlockTexture9(int index)
    {
        TextureIndex9 = index;
        WatchVideoToUnlockTexturePopup.SetActive(true);
    }
    /// <summary>
    /// Runs for TextureIconGroup[8].
    /// </summary>
    void UnlockTexture9SeccessEvent()
    {

        char[] s = TextureString9.ToCharArray();
        s[TextureIndex9] = '1';
        string res = new string(s);
        PlayerPrefs.SetString(GameEnums.unlockTextures9, res);
        TextureString9 = PlayerPrefs.GetString(GameEnums.unlockTextures9);
        TextureUnlockCheck9(TextureIndex9);
        UpdateCoinsText();
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("All Textures Unlocked");
            }


        }
    }
    /// <summary>
    /// Hides a Car9TexturesLock icon when its cached flag is '1'.
    /// </summary>
    public bool TextureUnlockCheck9(int _index)
    {
        if (TextureString9.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.unlockTextures9));
            Car9TexturesLock[_index].SetActive(false);
            return true;
        }
        return false;
    }
    #endregion
    #region TEXTURE GROUP 10
    public void UnlockTexture10(int index)
    {
        TextureIndex10 = index;
        WatchVideoToUnlockTexturePopup.SetActive(true);
    }
    /// <summary>
    /// Runs for TextureIconGroup[9], the last group the callback tests.
    /// </summary>
    void UnlockTexture10SeccessEvent()
    {

        char[] s = TextureString10.ToCharArray();
        s[TextureIndex10] = '1';
        string res = new string(s);
        PlayerPrefs.SetString(GameEnums.unlockTextures10, res);
        TextureString10 = PlayerPrefs.GetString(GameEnums.unlockTextures10);
        TextureUnlockCheck10(TextureIndex10);
        UpdateCoinsText();
        bool unlocked = true;

        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] != '1')
            {
                unlocked = false;
            }
            if (s[s.Length - 1] == '1')
            {
                Debug.Log("All Textures Unlocked");
            }


        }
    }
    /// <summary>
    /// Reads the cached TextureString10 and hides that slot's lock in Car10TexturesLock.
    /// </summary>
    public bool TextureUnlockCheck10(int _index)
    {
        if (TextureString10.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck::" + PlayerPrefs.GetString(GameEnums.unlockTextures10));
            Car10TexturesLock[_index].SetActive(false);
            return true;
        }
        return false;
    }
    #endregion


    /// <summary>
    /// The mesh comes from CarMesh[carIndex] and the texture from Car1Textures[index].
    /// Renderer.material gives this renderer its own material instance, so only this mesh changes.
    /// Texture locks are not consulted here.
    /// </summary>
    public void ApplyCarTexture(int index)
    {
        Tex1_Index = index;
        CarMesh[carIndex].gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car1Textures[index];
    }
    /// <summary>
    /// Same as ApplyCarTexture, drawing from Car2Textures and recording the index in Tex2_Index.
    /// </summary>
    public void ApplyCarTexture2(int index)
    {
        Tex2_Index = index;
        CarMesh[carIndex].gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car2Textures[index];
    }
    public void ApplyCarTexture3(int index)
    {
        Tex3_Index = index;
        CarMesh[carIndex].gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car3Textures[index];
    }
    public void ApplyCarTexture4(int index)
    {
        Tex4_Index = index;
        CarMesh[carIndex].gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car4Textures[index];
    }
    public void ApplyCarTexture5(int index)
    {
        Tex5_Index = index;
        CarMesh[carIndex].gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car5Textures[index];
    }

    /// <summary>
    /// Records the index in Tex6_Index and puts Car6Textures[index] on the mesh at carIndex.
    /// </summary>
    public void ApplyCarTexture6(int index)
    {
        Tex6_Index = index;
        CarMesh[carIndex].gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car6Textures[index];
    }
    public void ApplyCarTexture7(int index)
    {
        Tex7_Index = index;
        CarMesh[carIndex].gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car7Textures[index];
    }
    public void ApplyCarTexture8(int index)
    {
        Tex8_Index = index;
        CarMesh[carIndex].gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car8Textures[index];
    }
    public void ApplyCarTexture9(int index)
    {
        Tex9_Index = index;
        CarMesh[carIndex].gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car9Textures[index];
    }
    /// <summary>
    /// Records the index in Tex10_Index and puts Car10Textures[index] on the mesh at carIndex;
    /// index must be within Car10Textures.
    /// </summary>
    public void ApplyCarTexture10(int index)
    {
        Tex10_Index = index;
        
        CarMesh[carIndex].gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car10Textures[index];
    }
    #endregion
}
