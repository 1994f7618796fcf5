/*
 * Runs one play session of a driving level. Start builds the scene from prefabs, chosen from the
 * selection statics or, with isTesting, from inspector numbers, then plays a camera intro before
 * the driving camera and the level countdown start. When the countdown runs out, or the goods hit
 * LevelFailScript's object, a continue popup opens with its own five-second countdown in
 * FixedUpdate that ends in the fail popup. A reward video or ContinueBtn resumes play through
 * WatchVideoSuccessEvent; LoadLevelComplete pays score and rewards into PlayerPrefs and unlocks
 * the next level. UI buttons route through ButtonClickEvents by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and used by LevelFailScript and other scripts to reach this instance; the last
    /// GameManager to awake wins.
    /// </summary>
    public static GameManager mee;
    /// <summary>
    /// Prefab lists: with isTesting they are indexed by the 1-based inspector numbers minus one,
    /// otherwise playerCars by the 0-based carIndex and Levels and GoodsObj by the 1-based
    /// LevelToLoad minus one.
    /// </summary>
    public GameObject[] playerCars;
    public GameObject[] Themes;
    public GameObject[] Levels;
    [HideInInspector]
    public GameObject CarSpawnPoint;
    [HideInInspector]
    public GameObject GoodsSpawnPoint;
    public GameObject[] GoodsObj;

    [Header("For Texture of Player Car")]
    public GameObject CarsForTexChange;
    /// <summary>
    /// One texture array per car; ApplyTextureForPlayerCar chooses the array by carIndex (0 for
    /// Car1Texture) and the entry by that car's own Tex index.
    /// </summary>
    public Texture[] Car1Texture;
    public Texture[] Car2Texture;
    public Texture[] Car3Texture;
    public Texture[] Car4Texture;
    public Texture[] Car5Texture;
    public Texture[] Car6Texture;
    public Texture[] Car7Texture;
    public Texture[] Car8Texture;
    public Texture[] Car9Texture;
    public Texture[] Car10Texture;
    /// <summary>
    /// When set, Start spawns from ThemeNumber, LevelNum, CarNum and GoodsNum, each 1-based, skips
    /// the car texture and the second camera, and enables the driving camera after 3.5 seconds.
    /// </summary>
    public bool isTesting;
    public int ThemeNumber;
    public int LevelNum;
    public int CarNum;
    public int GoodsNum;
    [Header("UI Popups")]
    public GameObject WatchVideoPopup;
    public GameObject LevelCompletePopup;
    public GameObject LevelFailPopup;
    public GameObject PausePopup;
    public GameObject LevelsScoreText;
    public GameObject LevelRewardText;
    public GameObject TotalCoinsText;
    /// <summary>
    /// AssignScore picks one entry at random as the level score, so the array must not be empty.
    /// </summary>
    public int[] ScoreArray;

    public GameObject Pause_TotalScoreText;
    public GameObject LC_TotalScoreText;
    public GameObject LF_TotalScoreText;
    public GameObject LC_LevelRewardsText;
    public GameObject LC_CoinsText;
    public GameObject RccCamera;
    GameObject StartCamera;
    GameObject SecondCamera;
    public GameObject LC_UnlockAllLevels;
    public GameObject LF_UnlockAllevels;
    public GameObject TutorialObj;

    public GameObject WatchVideoBtn;
    public GameObject UnlockResumesAlwaysBTn;
    public GameObject ContinueBtn;

    /// <summary>
    /// Gates the level countdown in Update; set when the driving camera comes on and cleared by
    /// StopTime.
    /// </summary>
    bool StartTimer;
    public Image Resumefillimg;
    /// <summary>
    /// While true, FixedUpdate drains timervalue from 5 to 0 and the fill image with it.
    /// </summary>
    public bool Isresumepageopened;
    float timervalue = 5f;
    public int RandomScore;
    public int GeneratedScore;
    int RewardScore;
    int CoinsEarned;

    /// <summary>
    /// Seconds left per level, indexed by LevelToLoad minus one; the countdown writes into it, so
    /// it holds the remaining time rather than the limit.
    /// </summary>
    public float[] LevelTime;
    public GameObject TimerText;
    /// <summary>
    /// Set once when the countdown reaches 0 and cleared when a watched video grants more time; it
    /// tells WatchVideoSuccessEvent which case it is resolving.
    /// </summary>
    public bool timerEnd;

    int CamCount;
    public GameObject Cockpit;
    void Awake()
    {
        mee = this;
    }
    void Start()
    {
        // timeScale is global and survives scene loads, and StopTime sets it to 0, so it is reset
        // here.
        Time.timeScale = 1;
        if (isTesting)
        {
            // Inspector numbers are 1-based: ThemeNumber 1 spawns Themes[0].
            GameObject Theme = Instantiate(Themes[ThemeNumber - 1].gameObject, Vector3.zero, Quaternion.identity) as GameObject;
            GameObject Level = Instantiate(Levels[LevelNum - 1], Vector3.zero, Quaternion.identity) as GameObject;
            // The tagged objects come from the theme and level just spawned, so these lookups must
            // follow the Instantiate calls.
            CarSpawnPoint = GameObject.FindGameObjectWithTag("StartPos");
            StartCamera = GameObject.FindGameObjectWithTag("StartCamera");
            SecondCamera = GameObject.FindGameObjectWithTag("SecondCamera");
            GameObject NewCar = Instantiate(playerCars[CarNum - 1].gameObject, CarSpawnPoint.transform.position, CarSpawnPoint.transform.rotation) as GameObject;
            NewCar.gameObject.name = "PlayerCar";
            GoodsSpawnPoint = GameObject.FindGameObjectWithTag("GoodsSpawnPoint");
            GameObject GoodsInstance = Instantiate(GoodsObj[GoodsNum - 1].gameObject, GoodsSpawnPoint.transform.position, GoodsSpawnPoint.transform.rotation) as GameObject;
            GoodsInstance.gameObject.name = "Goods";
            // Testing skips SecondCamera; normal play shows StartCamera for 1 second and
            // SecondCamera for 2 more before the driving camera.
            Invoke("EnableRealCamera", 3.5f);
            StartTimer = true;
           
            
        }
        else
        {
            SpawnTheme();
            SpawnLevels();
            CarSpawnPoint = GameObject.FindGameObjectWithTag("StartPos");
            // Invoke fires a second later, after StartCamera and SecondCamera have been looked up
            // further down in this method.
            Invoke("EnableOtherCamera", 1);
            SpawnPlayerCar();
            GoodsSpawnPoint = GameObject.FindGameObjectWithTag("GoodsSpawnPoint");

            StartCamera = GameObject.FindGameObjectWithTag("StartCamera");
            SecondCamera = GameObject.FindGameObjectWithTag("SecondCamera");
            Debug.Log("GooodsSpawnPoint Position::" + GoodsSpawnPoint.transform.position);
            SpawnGoods();
        }
        Pause_TotalScoreText.GetComponent<Text>().text = PlayerPrefs.GetInt(GameEnums.TotalCoins).ToString();
		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.InGame, 1, 0);
		}

        // A Tutorial value of 1 marks it as seen; any other value, including 0 when the key is
        // missing, shows it.
        if (PlayerPrefs.GetInt(GameEnums.Tutorial) == 1)
        {
            TutorialObj.SetActive(false);
        }
        else
        {
            TutorialObj.SetActive(true);
            TutorialScript.mee.ChangeTutorial();
        }
    }
    public void CloseTutorial()
    {
        TutorialObj.SetActive(false);
    }
    void EnableOtherCamera()
    {
        StartCamera.SetActive(false);
        SecondCamera.SetActive(true);
        Invoke("EnableRealCamera", 2);
    }

    void EnableRealCamera()
    {
        RccCamera.SetActive(true);
        SecondCamera.SetActive(false);
        Debug.Log("Camera ON");
        // The level countdown starts only once the driving camera is on.
        StartTimer = true;
    }
    void Update()
    {
        if (StartTimer)
        {
            
            StartLevelTime();
        }
    }
    public void Watchvideobuttonclicked()
    {
        if (AdManager.instance) {
			// Play resumes only when the callback reports true; a skipped or failed video leaves
			// the popup and its countdown running.
			AdManager.instance.ShowRewardVideoWithCallback (delegate(bool result) {
				if (result) {
					WatchVideoSuccessEvent();
				}
			});
		}
    }
    void FixedUpdate()
    {
        if (Isresumepageopened)
        {
            timervalue -= Time.deltaTime;
            // Example: with 2.5 seconds left the image is half filled.
            Resumefillimg.fillAmount = timervalue / 5f;

            // At 0 the continue popup is replaced by the fail popup.
            if (timervalue <= 0)
            {
                timervalue = 5;
                HideResumePage();
                LevelFailPopup.SetActive(true);
            }
        }
    }

    void SpawnLevels()
    {
        // LevelToLoad is 1-based: level 1 spawns Levels[0].
        GameObject Level = Instantiate(Levels[LevelSelectionHandler.LevelToLoad - 1], Vector3.zero, Quaternion.identity) as GameObject;
    }
    void SpawnPlayerCar()
    {
        GameObject NewCar = Instantiate(playerCars[CarSelectionHandler.carIndex].gameObject, CarSpawnPoint.transform.position, CarSpawnPoint.transform.rotation) as GameObject;
        // The name PlayerCar is what WatchVideoSuccessEvent and StartLevelTime find the car by.
        NewCar.gameObject.name = "PlayerCar";
        ApplyTextureForPlayerCar();
    }

    void ApplyTextureForPlayerCar()
    {
        // Takes the first object tagged CarTexture, which the car just spawned must provide; a
        // carIndex outside 0 to 9 changes nothing. Example: carIndex 2 with Tex3_Index 1 applies
        // Car3Texture[1].
        CarsForTexChange = GameObject.FindGameObjectWithTag("CarTexture");
        Debug.LogError("Playarea CarIndex::::" + CarSelectionHandler.carIndex);
        Debug.LogError("Playarea texture index::::" + CarSelectionHandler.Tex1_Index);
        if (CarSelectionHandler.carIndex == 0)
        {
            CarsForTexChange.gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car1Texture[CarSelectionHandler.Tex1_Index];
        }
        if (CarSelectionHandler.carIndex == 1)
        {
            CarsForTexChange.gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car2Texture[CarSelectionHandler.Tex2_Index];
        }
        if (CarSelectionHandler.carIndex == 2)
        {
            CarsForTexChange.gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car3Texture[CarSelectionHandler.Tex3_Index];
        }
        if (CarSelectionHandler.carIndex == 3)
        {
            CarsForTexChange.gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car4Texture[CarSelectionHandler.Tex4_Index];
        }
        if (CarSelectionHandler.carIndex == 4)
        {
            CarsForTexChange.gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car5Texture[CarSelectionHandler.Tex5_Index];
        }
        if (CarSelectionHandler.carIndex == 5)
        {
            CarsForTexChange.gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car6Texture[CarSelectionHandler.Tex6_Index];
        }
        if (CarSelectionHandler.carIndex == 6)
        {
            CarsForTexChange.gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car7Texture[CarSelectionHandler.Tex7_Index];
        }
        if (CarSelectionHandler.carIndex == 7)
        {
            CarsForTexChange.gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car8Texture[CarSelectionHandler.Tex8_Index];
        }
        if (CarSelectionHandler.carIndex == 8)
        {
            CarsForTexChange.gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car9Texture[CarSelectionHandler.Tex9_Index];
        }
        if (CarSelectionHandler.carIndex == 9)
        {
            CarsForTexChange.gameObject.GetComponent<MeshRenderer>().material.mainTexture = Car10Texture[CarSelectionHandler.Tex10_Index];
        }
    }

    void SpawnGoods()
    {
        // Looked up again because the method also runs by Invoke after a continue; the goods
        // prefab is chosen by level, so GoodsNum applies only in testing.
        GoodsSpawnPoint = GameObject.FindGameObjectWithTag("GoodsSpawnPoint");
        GameObject GoodsInstance = Instantiate(GoodsObj[LevelSelectionHandler.LevelToLoad - 1].gameObject, GoodsSpawnPoint.transform.position, GoodsSpawnPoint.transform.rotation) as GameObject;
        // LevelFailScript destroys the goods by this name.
        GoodsInstance.gameObject.name = "Goods";
        Debug.Log("Goods Instance Spawn POsition::" + GoodsInstance.transform.position);
    }
    void SpawnTheme()
    {
        // Levels 1, 4, 5 and 9 use Themes[0], levels 2, 6 and 10 Themes[1], levels 3, 7 and 8
        // Themes[2]; any other value spawns no theme.
        if (LevelSelectionHandler.LevelToLoad == 1 || LevelSelectionHandler.LevelToLoad == 4 || LevelSelectionHandler.LevelToLoad == 5 || LevelSelectionHandler.LevelToLoad == 9)
        {
            GameObject Theme = Instantiate(Themes[0].gameObject, Vector3.zero, Quaternion.identity) as GameObject;
        }
        if (LevelSelectionHandler.LevelToLoad == 2 || LevelSelectionHandler.LevelToLoad == 6 || LevelSelectionHandler.LevelToLoad == 10)
        {
            GameObject Theme = Instantiate(Themes[1].gameObject, Vector3.zero, Quaternion.identity) as GameObject;
        }
        if (LevelSelectionHandler.LevelToLoad == 3 || LevelSelectionHandler.LevelToLoad == 7 || LevelSelectionHandler.LevelToLoad == 8)
        {
            GameObject Theme = Instantiate(Themes[2].gameObject, Vector3.zero, Quaternion.identity) as GameObject;
        }
    }
    public void StartTime()
    {
        Time.timeScale = 1;
        StartTimer = true;
    }
    /// <summary>
    /// Freezing timeScale pauses physics and scaled timers; clearing StartTimer also stops
    /// StartLevelTime from calling StartTime and undoing the pause.
    /// </summary>
    public void StopTime()
    {
        Time.timeScale = 0;
        StartTimer = false;
    }

    public void LoadLevelComplete()
    {
        LevelCompletePopup.SetActive(true);

		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.LC, PlayerPrefs.GetInt (GameEnums.LevelsUnlocked,1), PlayerPrefs.GetInt(GameEnums.TotalCoins));
		}

        // At 10 every level is open, so the unlock-all offer is hidden.
        if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) == 10)
        {
            LC_UnlockAllLevels.SetActive(false);
        }

        // The flag is cleared by AssignScore, so a second call to this method does not pay the
        // score again.
        if (RCC_CarControllerV3.mee.IsLevelCompleted)
        {
            AssignScore();
        }

        // Unlocks the next level only when the played level is the highest unlocked; replaying an
        // earlier level leaves the count alone, and the count stops at the last level, 10.
        if (LevelSelectionHandler.LevelToLoad >= PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) < 10)
        {
            PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) + 1);
        }
        Debug.Log("Levels Unlocked in level complete is::"+PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
    
    }


    public void WatchVideoSuccessEvent()
    {
        StartTime();
        Debug.Log("watch video success:");
        // timerEnd set means the countdown ran out; otherwise the continue came from the goods
        // hitting LevelFailScript's object, which left the timer running.
        if (timerEnd)
        {
            Debug.Log("timer starts again from 30 seconds." + timerEnd + " Time.timescale is::" + Time.timeScale);
            GameObject.Find("PlayerCar").GetComponent<Rigidbody>().isKinematic = true;

            // The remaining time becomes 30 seconds whatever the level's original limit, so a
            // level finished after this always earns the 1000 reward.
            LevelTime[LevelSelectionHandler.LevelToLoad - 1] = 30;

            GameObject.Find("PlayerCar").GetComponent<Rigidbody>().isKinematic = false;

            Time.timeScale = 1;

            timerEnd = false;
        }
        else
        {
            // The car goes back to the last respawn point if a checkpoint was hit, else to the
            // level start.
            if (RCC_CarControllerV3.mee.isCheckpointHit)
            {
                Debug.Log("Hitted chekcpoint");
                if (GameObject.FindWithTag("Player"))
                {
                    GameObject.FindWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
                    GameObject.FindWithTag("Player").transform.position = RCC_CarControllerV3.mee.RespawnPoint.transform.position;
                    GameObject.FindWithTag("Player").transform.rotation = RCC_CarControllerV3.mee.RespawnPoint.transform.rotation;
                }
            }
            else
            {
                Debug.Log("Not Hitted chekcpoint");
                if (GameObject.FindWithTag("Player"))
                {
                    GameObject.FindWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
                    GameObject.FindWithTag("Player").transform.position = CarSpawnPoint.transform.position;
                    GameObject.FindWithTag("Player").transform.rotation = CarSpawnPoint.transform.rotation;
                }
            }
            // The goods respawn 0.7 seconds later at their spawn point, after the car has moved
            // back.
            Invoke("SpawnGoods", 0.7f);
            GameObject.FindWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
        }
        // Closing the popup also stops its five-second countdown in FixedUpdate.
        HideResumePage();
    }
    void AssignScore()
    {
        // Random.Range with int bounds excludes the upper one, so every entry, including the last,
        // can be picked.
        RandomScore = ScoreArray[Random.Range(0, ScoreArray.Length)];
        GeneratedScore = RandomScore;
        Debug.Log("generated score::" + GeneratedScore);
        LevelsScoreText.GetComponent<Text>().text = GeneratedScore.ToString();
        AssignLevelRewards();
        AssignCoins();
        RCC_CarControllerV3.mee.IsLevelCompleted = false; 
    }

    /// <summary>
    /// Time left decides the bonus: 45.2 seconds gives 1500 and 12 seconds gives 1000; at exactly
    /// 30 both tests pass and the second wins, giving 1000.
    /// </summary>
    void AssignLevelRewards()
    {
        if (LevelTime[LevelSelectionHandler.LevelToLoad - 1] >= 30)
        {
            RewardScore = 1500;
            LC_LevelRewardsText.GetComponent<Text>().text =RewardScore.ToString();
        }
        if(LevelTime[LevelSelectionHandler.LevelToLoad - 1] <=30)
        {
            RewardScore = 1000;
            LC_LevelRewardsText.GetComponent<Text>().text = RewardScore.ToString();
        }
    }
    void AssignCoins()
    {
        // Example: a score of 200 and a reward of 1500 add 1700 to the stored TotalCoins.
        CoinsEarned = GeneratedScore + RewardScore;
        Debug.Log("Coins earned::"+GeneratedScore + " " + RewardScore + "==" + CoinsEarned);
        LC_CoinsText.GetComponent<Text>().text = CoinsEarned.ToString();
        PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + CoinsEarned);
        LC_TotalScoreText.GetComponent<Text>().text = PlayerPrefs.GetInt(GameEnums.TotalCoins).ToString();
    }
    /// <summary>
    /// Each name is tested in turn and at most one matches; unknown names do nothing, and some
    /// listed names only log or do nothing.
    /// </summary>
    public void ButtonClickEvents(string BtnName)
    {
        if(BtnName=="PauseBtn")
        {
            PausePopup.SetActive(true);
            // Invoke runs on scaled time, so the popup shows at once and the game freezes one
            // second later.
            Invoke("StopTime", 1);
        }
        if (BtnName == "WatchVideoBtn")
        {
        }
        // Declining to continue: shows the fail popup with the stored coin total and runs the
        // fail-page ad actions.
        if (BtnName == "CloseBtn")
        {
            WatchVideoPopup.SetActive(false);
            LevelFailPopup.SetActive(true);
            StartTime();

            if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) == 10)
            {
                LF_UnlockAllevels.SetActive(false);
            }
            LF_TotalScoreText.GetComponent<Text>().text = PlayerPrefs.GetInt(GameEnums.TotalCoins).ToString();

			if (AdManager.instance) {
				AdManager.instance.RunActions (AdManager.PageType.LF, PlayerPrefs.GetInt (GameEnums.LevelsUnlocked,1), 0);
			}
        }
        if (BtnName == "UnlockResumesBtn")
        {
            Debug.Log("Unlock resumes always");
        }
        // SetWatchVideoBtns shows this button when resumes are unlocked; it resumes play without a
        // video.
        if (BtnName == "ContinueBtn")
        {
            WatchVideoPopup.SetActive(false);
            StartTime();
            WatchVideoSuccessEvent();
        }
        if(BtnName == "NextBtn")
        {
            // Stores the target scene name in GameEnums._SceneToLoad alongside loading
            // LoadingScene.
            SceneManager.LoadScene("LoadingScene");
            GameEnums._SceneToLoad = "LevelsSelection";
        }

        if (BtnName == "GetDoubleCoinsBtn")
        {
            if (AdManager.instance) {
                AdManager.instance.ShowRewardVideoWithCallback (delegate(bool result) {
                    if (result) {
                        GetDoubleCoins();
                    }
                });
            }
        }

        if (BtnName == "ShareBtn")
        {
            Debug.Log("Share btn clicked");
        }

        if (BtnName == "LC_UnlockAllTrucksBtn")
        {
            Debug.Log("Unlock all levels btn clicked");
        }

        if (BtnName == "LC_GetCoinsBtn")
        {
        }

        if (BtnName == "FreeGiftBtnClicked")
        {
            Debug.Log("Free gift btn clicked");
        }

        if(BtnName =="RetryBtn")
        {
            // Goes straight to LevelsSelection without the loading scene.
            SceneManager.LoadScene("LevelsSelection");
        }

        if (BtnName == "LF_UnlockAllLevelsBtn")
        {
            Debug.Log("Unlock all levels btn clicked");
        }
        if (BtnName == "HomeBtn")
        {
            SceneManager.LoadScene("LoadingScene");
            GameEnums._SceneToLoad = "MenuScene";
        }
        if (BtnName == "LF_GetCoinsBtn")
        {
        }
        if (BtnName == "FreeGiftBtn")
        {
            Debug.Log("Free gifts btn clicked");
        }
        if(BtnName =="ResumeBtn")
        {
            PausePopup.SetActive(false);
            StartTime();
        }
        if (BtnName == "Pause_RetryBtn")
        {
            // Pause may have set timeScale to 0, so it is restored before showing the fail popup.
            Time.timeScale = 1;
            PausePopup.SetActive(false);
            LevelFailPopup.SetActive(true);
            if (AdManager.instance)
            {
                AdManager.instance.RunActions(AdManager.PageType.LF, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked, 1), 0);
            }
        }
        if (BtnName == "MoreGamesBtn")
        {
            Debug.Log("More games btn clicked");
            if (AdManager.instance) {
				AdManager.instance.ShowMoreGames ();
			}
        }
        if (BtnName == "Pause_FreeGiftsBtn")
        {
            Debug.Log("Free gifts btn clicked");
        }
        if (BtnName == "Pause_GetCoinsBtn")
        {
        }
    }

    /// <summary>
    /// Adds twice CoinsEarned on top of the CoinsEarned AssignCoins already stored, so 1700 earned
    /// grows the total by 5100 in all; each successful video adds it again.
    /// </summary>
    void GetDoubleCoins()
    {
        PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + (CoinsEarned*2));
        LC_TotalScoreText.GetComponent<Text>().text = PlayerPrefs.GetInt(GameEnums.TotalCoins).ToString();
    }

    /// <summary>
    /// Called every frame while StartTimer is set, and forces timeScale back to 1 each time.
    /// LevelTime is both the countdown and the value AssignLevelRewards reads, so it stays reduced
    /// across a continue. It stops at 0, so a run-out timer shows 00:00.
    /// </summary>
    void StartLevelTime()
    {
        StartTime();
        LevelTime[LevelSelectionHandler.LevelToLoad - 1] = Mathf.Max(LevelTime[LevelSelectionHandler.LevelToLoad - 1] - Time.deltaTime, 0);

        float minutes = Mathf.Floor(Mathf.Round(LevelTime[LevelSelectionHandler.LevelToLoad - 1]) / 60);
        float seconds = Mathf.Round(LevelTime[LevelSelectionHandler.LevelToLoad - 1]) % 60;
        // Example: 95.4 s shows as 01:35, and 59.7 s as 01:00.
        string niceTime = minutes.ToString("00") + ":" + seconds.ToString("00");
        TimerText.GetComponent<Text>().text = niceTime.ToString();

        // Runs once when the time runs out: timerEnd stays set until a watched video gives more
        // time, and a completed level no longer runs out.
        if (LevelTime[LevelSelectionHandler.LevelToLoad - 1] <= 0 && !timerEnd && !LevelCompletePopup.activeSelf)
        {
            timerEnd = true;
            if (AdManager.instance)
            {
                AdManager.instance.RunActions(AdManager.PageType.PreLF, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked, 1), 0);
            }
            ShowresumePage();
            // With resumes unlocked the popup offers ContinueBtn instead of the video buttons.
            if (PlayerPrefs.GetInt(GameEnums.UnlockAllresumes) == 1)
            {
                LevelFailScript.mee.SetWatchVideoBtns();
            }
            // The car stays kinematic, frozen in place, until WatchVideoSuccessEvent releases it.
            GameObject.Find("PlayerCar").GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    public void ShowresumePage()
    {
        WatchVideoPopup.SetActive(true);
        Isresumepageopened = true;
        // Each opening gets the full five seconds.
        timervalue = 5;
    }

    public void HideResumePage()
    {
        WatchVideoPopup.SetActive(false);
        Isresumepageopened = false;
    }

    public void CameraButtonClicked()
    {
        // Clicks alternate: the first targets DriverCam with the cockpit shown, the second returns
        // to the Player-tagged car and resets the count to 0.
        CamCount = CamCount + 1;
        if(CamCount == 1)
        {
            RCC_Camera.mee.Target = GameObject.FindGameObjectWithTag("DriverCam");
            RCC_Camera.mee.SetPlayerCar(RCC_Camera.mee.Target);
            Cockpit.SetActive(true);
        }
        if (CamCount == 2)
        {
            RCC_Camera.mee.Target = GameObject.FindGameObjectWithTag("Player");
            RCC_Camera.mee.SetPlayerCar(RCC_Camera.mee.Target);
            Cockpit.SetActive(false);
            CamCount = 0;
        }
    }
}
