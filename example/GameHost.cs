// Plays the engine's part for the game and no more: it builds the four scenes that the scripts
// name, in code, as the scene files would hold them (only the objects and inspector values that
// the scripts use; missing art is blank placeholders), creates the AdManager stand-in once, starts
// on the menu and runs the player's commands. Tests build the very same scenes through this class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Keeps per-scene bookkeeping (buttons, lock covers, listed objects, the canvas) that Begin clears
/// at the start of every scene build, so the lists describe only the scene built last; the commands
/// act only on what those lists and the engine's active objects hold.
/// </summary>
public class GameHost
{
    /// <summary>The paints of the ten cars, five each: assets that both scenes with cars use.</summary>
    static readonly Texture[][] Paints = Enumerable.Range(1, 10)
        .Select(c => Enumerable.Range(1, 5).Select(k => new Texture { name = "Car" + c + "Paint" + k }).ToArray()).ToArray();

    /// <summary>
    /// Every button made by Btn in the current scene, with the action its tap runs. Tap takes the
    /// first active entry with the name, so a name that repeats across pages (BackBtn,
    /// MoreGamesBtn) resolves to whichever page is shown, or to the earliest built if several are
    /// shown.
    /// </summary>
    readonly List<(GameObject button, Action click)> buttons = new List<(GameObject, Action)>();
    /// <summary>Lock icons that lie over paint buttons.</summary>
    readonly Dictionary<GameObject, GameObject> covers = new Dictionary<GameObject, GameObject>();
    /// <summary>Pages, popups and cars, which show lists by name.</summary>
    readonly HashSet<GameObject> listed = new HashSet<GameObject>();
    /// <summary>
    /// ui is the canvas root that Show prints from. ground is assigned only in Playarea; after
    /// another scene loads it still refers to the killed object, which the implicit bool conversion
    /// treats as false, so drop refuses.
    /// </summary>
    GameObject ui, ground;
    /// <summary>
    /// Set only in Playarea; after a scene change its component is marked destroyed, so the check
    /// in swipe fails as it does for ground.
    /// </summary>
    FirstPersonCamera look;

    public GameHost()
    {
        // Builders must be registered before the first load, because Load looks the name up and
        // only logs an error when it is missing.
        Engine.RegisterScene("MenuScene", MenuScene);
        Engine.RegisterScene("LoadingScene", LoadingScene);
        Engine.RegisterScene("LevelsSelection", LevelsSelection);
        Engine.RegisterScene("Playarea", Playarea);
        // AdManager's Awake stores the static instance and marks the object kept, so it outlives
        // every scene load; the check stops a second GameHost, as tests may make, from adding
        // another.
        if (!AdManager.instance) new GameObject("AdManager").AddComponent<AdManager>();
        // LoadScene only records the name; Run(0) still runs one frame, at whose end the menu is
        // built and its behaviours get Awake and Start.
        SceneManager.LoadScene("MenuScene");
        Engine.Run(0);
    }

    /// <summary>Runs one command line and returns what it prints.</summary>
    public string Do(string line)
    {
        // Runs of spaces collapse, so "tap  PlayBtn" works; words after the second are ignored.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            // A blank or all-space line has no words, so FirstOrDefault gives null.
            case null: return "";
            case "tap": return Tap(arg);
            // "wait 1.5" runs ceil(1.5 / 0.02) = 75 frames, and the invariant culture reads the
            // dot on any locale; a missing argument leaves arg empty, float.Parse throws, and
            // Program prints the exception.
            case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); return "";
            case "drop":
                var goods = GameObject.Find("Goods");
                if (!goods || !ground) return "no goods to drop\n";
                // With no physics, the goods landing is delivered as an OnCollisionEnter message
                // to the ground's behaviours, with the goods as the Collision's other object.
                ground.SendMessage("OnCollisionEnter", new Collision(goods));
                return "";
            case "checkpoint": return Reach("Checkpoint");
            case "finish": return Reach("Finish");
            case "swipe":
                // swipe needs the Playarea camera; in any other scene look is null or destroyed.
                if (!look) return "no cockpit view here\n";
                // Enables the swipe, then runs exactly one frame with Mouse X at the given value,
                // so anything reading Input.GetAxis("Mouse X") in that frame sees it; the axis is
                // reset to 0 before the swipe is disabled, so later frames see no motion.
                look.SwipeEnabler();
                Engine.SetAxis("Mouse X", float.Parse(arg, CultureInfo.InvariantCulture));
                Engine.Run(0);
                Engine.SetAxis("Mouse X", 0);
                look.SwipeDisable();
                return "";
            case "show": return Show();
        }
        // Commands are matched case-sensitively, so "Tap" also lands here.
        return "unknown command: " + line + "\n";
    }

    string Tap(string name)
    {
        // FirstOrDefault on the tuple list gives (null, null) when nothing matches. The button
        // must be active in the hierarchy, so a button on a hidden page or popup counts as not
        // shown.
        var (button, click) = buttons.FirstOrDefault(b => b.button.name == name && b.button.activeInHierarchy);
        if (button == null) return name + " is not shown\n";
        // A paint button under an active lock icon is not reached; the tap goes to the lock, as
        // the icon lying over it would catch a real touch. For example, tap Car2Paint3 while
        // Car2Lock3 shows sends UnlockTexture2 with index 2.
        if (covers.TryGetValue(button, out var cover) && cover.activeInHierarchy) return Tap(cover.name);
        // Checked only after the cover, so a covered paint never reports its own interactable
        // state.
        if (!button.GetComponent<Button>().interactable) return name + " is not interactable\n";
        click();
        return "";
    }

    string Reach(string tag)
    {
        // Both lookups give the first active object with the tag. The prefab cars and levels sit
        // under the inactive Prefabs object, so only copies placed in the scene are found.
        var car = GameObject.FindGameObjectWithTag("Player");
        var mark = GameObject.FindGameObjectWithTag(tag);
        if (!car || !mark) return "no car or " + tag + " here\n";
        // The engine has no triggers, so the car receives OnTriggerEnter with the mark's Collider,
        // which Playarea adds to every Checkpoint and Finish.
        car.SendMessage("OnTriggerEnter", mark.GetComponent<Collider>());
        return "";
    }

    string Show()
    {
        // Prints the scene name, then the canvas tree, then the skybox if one is set; Load clears
        // the skybox on each scene change.
        var text = new StringBuilder(SceneManager.GetActiveScene().name + "\n");
        Print(ui, "", text);
        if (RenderSettings.skybox) text.Append("Skybox: " + RenderSettings.skybox.name + "\n");
        return text.ToString();
    }

    void Print(GameObject go, string indent, StringBuilder text)
    {
        // An inactive object hides its whole subtree; activeSelf is enough because the recursion
        // never goes below an inactive ancestor.
        if (!go.activeSelf) return;
        // Only panels (pages, popups, cars) print as headings and push their contents two spaces
        // deeper; plain groups such as CarsGroup or levelsContent add no line and no indent.
        if (listed.Contains(go))
        {
            text.Append(indent + go.name + "\n");
            indent += "  ";
        }
        var button = go.GetComponent<Button>();
        // A button prints in brackets, with " (locked)" when not interactable, e.g. "  [BuyBtn]
        // (locked)".
        if (button) text.Append(indent + "[" + go.name + "]" + (button.interactable ? "" : " (locked)") + "\n");
        var label = go.GetComponent<Text>();
        if (label) text.Append(indent + go.name + ": " + label.text + "\n");
        var image = go.GetComponent<Image>();
        // Fill prints with two decimals, e.g. 0.5 prints 0.50 and a fresh image 1.00.
        if (image) text.Append(indent + go.name + ": " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + "\n");
        // Children print in the order they were parented, which is build order here.
        for (int i = 0; i < go.transform.childCount; i++) Print(go.transform.GetChild(i).gameObject, indent, text);
    }

    public void MenuScene()
    {
        Begin();
        // Add makes a root object, so the next scene load destroys it with the rest of the scene.
        var menu = Add<MenuPageHandler>("MenuPageHandler");
        var page = menu.MenuPage = Panel("MenuPage", ui);
        // The settings page starts hidden, so its buttons are "not shown" until the menu handler
        // activates it.
        menu.SettingsPage = Panel("SettingsPage", ui, false);
        Btn(page, "PlayBtn", menu.OnButtonClicked).AddComponent<PingPongEffect>();
        // Every menu button passes its own name to OnButtonClicked, which tells them apart.
        foreach (var name in new[] { "SettingBtn", "MoreGameBtn", "GiftCoinsBtn", "FreeGiftBtn", "AchievementBtn", "LeaderboardBtn", "RateUsBtn", "FShareBtn", "GShareBtn" })
            Btn(page, name, menu.OnButtonClicked);
        menu.UnlockAllLevelsBtn = Btn(page, "UnlockAllLevelsBtn", menu.OnButtonClicked);
        menu.TotalCoinsText = Add<Text>("TotalCoinsText", page).gameObject;
        foreach (var name in new[] { "HomeBtn", "MoreGamesBtn", "Settings_ShareBtn", "PromocodeBtn", "GsignOutBtn" })
            Btn(menu.SettingsPage, name, menu.OnButtonClicked);
    }

    public void LoadingScene()
    {
        Begin();
        Panel("LoadingPage", ui);
        // LoadingHandler's Start runs inside Load, so the target scene is requested in the frame
        // that built this one and is only built at the end of the next frame; e.g. after "wait
        // 0.02" lands here, a further wait is needed.
        Add<LoadingHandler>("LoadingHandler");
    }

    public void LevelsSelection()
    {
        Begin();
        var car = Add<CarSelectionHandler>("CarSelectionHandler");
        var levels = Add<LevelSelectionHandler>("LevelSelectionHandler");
        // Both handlers share the same three page objects; the store page starts hidden.
        var carPage = car.CarSelectionPage = levels.CarSelectionPage = Panel("CarSelectionPage", ui);
        var levelPage = car.LevelSelectionPage = levels.LevelSelectionPage = Panel("LevelSelectionPage", ui);
        var storePage = car.StorePage = levels.StorePage = Panel("StorePage", ui, false);

        car.CarsGroup = Obj("CarsGroup", carPage);
        car.carArray = new GameObject[10];
        car.CarMesh = new GameObject[10];
        car.TextureIconGroup = new GameObject[10];
        car.CarPrice = new[] { 0, 500, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500 };
        for (int c = 0; c < 10; c++)
        {
            string n = (c + 1).ToString();
            // Only car 1 and its paint group start active.
            car.carArray[c] = Panel("Car" + n, car.CarsGroup, c == 0);
            car.CarMesh[c] = Add<MeshRenderer>("CarMesh", car.carArray[c]).gameObject;
            // The first read of this material gives the renderer its own copy.
            car.CarMesh[c].GetComponent<MeshRenderer>().material = new Material { name = "CarPaint" };
            var group = car.TextureIconGroup[c] = Panel("Car" + n + "Paints", carPage, c == 0);
            var locks = new GameObject[5];
            for (int k = 0; k < 5; k++)
            {
                // Copies k for the closure; capturing k itself would give 5 to every button,
                // because the lambdas run after the loop ends.
                int index = k;
                // Car 1's message has no number and the others end in theirs: ApplyCarTexture for
                // car 1, ApplyCarTexture7 for car 7.
                string apply = c == 0 ? "ApplyCarTexture" : "ApplyCarTexture" + n;
                var paint = Btn(group, "Car" + n + "Paint" + (k + 1), () => car.gameObject.SendMessage(apply, index));
                // Each paint is covered by the lock with the same index; Tap uses this map to
                // redirect taps.
                covers[paint] = locks[k] = Btn(group, "Car" + n + "Lock" + (k + 1), () => car.gameObject.SendMessage("UnlockTexture" + n, index));
            }
            // The handler has one pair of fields per car, told apart by number, so they are set by
            // reflection; GetField gives null for a name it lacks, and SetValue then throws during
            // the build.
            typeof(CarSelectionHandler).GetField("Car" + n + "TexturesLock").SetValue(car, locks);
            typeof(CarSelectionHandler).GetField("Car" + n + "Textures").SetValue(car, Paints[c]);
        }
        car.NextBtn = Btn(carPage, "NextBtn", car.NextBtnClicked);
        // PrevBtn starts hidden because car 1, the first, is shown.
        car.PrevBtn = Btn(carPage, "PrevBtn", car.PrevBtnClicked, false);
        // Both fields of each pair refer to one button.
        car.buyBtn = car.BuyBtn = Btn(carPage, "BuyBtn", car.OnButtonClick);
        car.selectBtn = car.SelectBtn = Btn(carPage, "SelectBtn", car.OnButtonClick);
        car.ShareToUnlockBtn = Btn(carPage, "ShareToUnlockCarBtn", car.OnButtonClick);
        car.unlockAllCarsBtn = Btn(carPage, "UnlockAllCarsBtn", car.OnButtonClick);
        // These names repeat on the level page; while both pages are shown, the car page's buttons
        // answer first.
        foreach (var name in new[] { "BackBtn", "StoreBtn", "MoreGamesBtn", "GetCoinsBtn", "FreeGiftBtn" })
            Btn(carPage, name, car.OnButtonClick);
        car.CarPriceText = Add<Text>("CarPriceText", carPage).gameObject;
        car.coinsText = Add<Text>("CoinsText", carPage);
        car.WatchVideoToUnlockTexturePopup = Panel("WatchVideoToUnlockTexturePopup", carPage, false);
        Btn(car.WatchVideoToUnlockTexturePopup, "YesBtn", car.OnButtonClick);
        Btn(car.WatchVideoToUnlockTexturePopup, "NoBtn", car.OnButtonClick);
        car.UnlockAllCarsPopup = Panel("UnlockAllCarsPopup", carPage, false);
        Btn(car.UnlockAllCarsPopup, "UnlockCars_YesBtn", car.OnButtonClick);
        Btn(car.UnlockAllCarsPopup, "UnlockCars_NoBtn", car.OnButtonClick);

        levels.levelsContent = Obj("levelsContent", levelPage);
        levels.Levels = new GameObject[10];
        levels.DummyLevelICons = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Level number 1 to 10, copied for the closure as with index above.
            int level = i + 1;
            levels.Levels[i] = Btn(levels.levelsContent, "Level" + level, () => levels.LevelIconClicked(level));
            // Each level has a playable icon and a locked icon, both active at first; which one is
            // shown is left to the handler.
            levels.DummyLevelICons[i] = Btn(levels.levelsContent, "LockedLevel" + level, levels.DummyLevelIconClicked);
        }
        levels.UnlockAllLevelsBtn = Btn(levelPage, "UnlockAllLevelsBtn", levels.OnButtonClick);
        foreach (var name in new[] { "BackBtn", "StoreBtn", "MoreGamesBtn", "GetCoinsBtn", "FreeGiftBtn" })
            Btn(levelPage, name, levels.OnButtonClick);
        levels.TotalCoinsText = Add<Text>("TotalCoinsText", levelPage).gameObject;
        levels.UnlockAllLevelsPopup = Panel("UnlockAllLevelsPopup", levelPage, false);
        Btn(levels.UnlockAllLevelsPopup, "UnlockLevels_NoBtn", levels.UnlockLevelsPopup_NoClicked);

        // The store page is hidden, so StoreHandler's Awake waits until the page is shown;
        // AddComponent wakes nothing under an inactive object.
        var store = storePage.AddComponent<StoreHandler>();
        store.StorePage = storePage;
        store.CarselectionPage = carPage;
        store.LevelSelectionPage = levelPage;
        store.NoadsBtn = Btn(storePage, "NoadsBtn", store.OnButtonClick);
        store.UnlockLevelsBtn = Btn(storePage, "UnlockLevelsBtn", store.OnButtonClick);
        store.UnlockcarsBtn = Btn(storePage, "UnlockCarsBtn", store.OnButtonClick);
        store.UnlockAllBtn = Btn(storePage, "UnlockAllBtn", store.OnButtonClick);
        // One Animator per offer, in the order of the four offer fields.
        store.AllAnims = new[] { store.NoadsBtn, store.UnlockLevelsBtn, store.UnlockcarsBtn, store.UnlockAllBtn }
            .Select(offer => offer.AddComponent<Animator>()).ToArray();
        foreach (var name in new[] { "BackBtn", "MoreGamesBtn", "GetCoinsBtn", "FreeGiftBtn" })
            Btn(storePage, name, store.OnButtonClick);
        store.TotalCoinsText = Add<Text>("StoreCoinsText", storePage).gameObject;
    }

    public void Playarea()
    {
        Begin();
        // Everything under the inactive Prefabs root gets no Awake and is invisible to Find and
        // tag lookups; Instantiate copies keep their own active flags, become roots and wake.
        var prefabs = Obj("Prefabs", null, false);
        var game = Add<GameManager>("GameManager");
        game.Themes = Enumerable.Range(1, 3).Select(t =>
        {
            var theme = Obj("Theme" + t, prefabs);
            Add<MeshRenderer>("Hill", theme, "Hills");
            Add<MeshRenderer>("Tree", theme, "Trees");
            return theme;
        }).ToArray();
        game.Levels = Enumerable.Range(1, 10).Select(n =>
        {
            var level = Obj("Level" + n, prefabs);
            // Offsets along z place StartPos at 1, Checkpoint at 50 and Finish at 100 from the
            // level's origin.
            Obj("StartPos", level, true, "StartPos").transform.localPosition = new Vector3(0, 0, 1);
            Obj("StartCamera", level, true, "StartCamera");
            Obj("SecondCamera", level, true, "SecondCamera");
            Add<Collider>("Checkpoint", level, "Checkpoint").transform.localPosition = new Vector3(0, 0, 50);
            Add<Collider>("Finish", level, "Finish").transform.localPosition = new Vector3(0, 0, 100);
            return level;
        }).ToArray();
        game.playerCars = Enumerable.Range(1, 10).Select(n =>
        {
            // Prefab cars are tagged Player too, but tag lookups skip them while Prefabs stays
            // inactive.
            var car = Obj("Car" + n, prefabs, true, "Player");
            car.AddComponent<Rigidbody>();
            car.AddComponent<RCC_CarControllerV3>();
            Add<MeshRenderer>("Car" + n + "Body", car, "CarTexture").material = new Material { name = "CarPaint" };
            Obj("DriverCam", car, true, "DriverCam");
            Obj("GoodsSpawnPoint", car, true, "GoodsSpawnPoint").transform.localPosition = new Vector3(0, 1, -2);
            return car;
        }).ToArray();
        game.GoodsObj = Enumerable.Range(1, 10).Select(n =>
        {
            var goods = Obj("Goods" + n, prefabs, true, "Goods");
            Obj("Cargo" + n, goods);
            return goods;
        }).ToArray();
        // The same Paints array that LevelsSelection gives CarSelectionHandler, set on fields
        // Car1Texture to Car10Texture.
        for (int c = 0; c < 10; c++) typeof(GameManager).GetField("Car" + (c + 1) + "Texture").SetValue(game, Paints[c]);
        // Numbers count from 1, matching the 1-based object names.
        game.ThemeNumber = game.LevelNum = game.CarNum = game.GoodsNum = 1;
        // One time per level, in seconds: levels 1 and 2 get 60, levels 9 and 10 get 100.
        game.LevelTime = new float[] { 60, 60, 70, 70, 80, 80, 90, 90, 100, 100 };
        game.ScoreArray = new[] { 100, 200, 300, 400, 500 };

        var hud = Panel("HUD", ui);
        game.TimerText = Add<Text>("TimerText", hud).gameObject;
        Btn(hud, "PauseBtn", game.ButtonClickEvents);
        Btn(hud, "CameraBtn", game.CameraButtonClicked);
        game.Cockpit = Panel("Cockpit", ui, false);

        var resume = game.WatchVideoPopup = Panel("WatchVideoPopup", ui, false);
        game.WatchVideoBtn = Btn(resume, "WatchVideoBtn", game.Watchvideobuttonclicked);
        game.UnlockResumesAlwaysBTn = Btn(resume, "UnlockResumesBtn", game.ButtonClickEvents);
        // ContinueBtn starts hidden inside the hidden popup.
        game.ContinueBtn = Btn(resume, "ContinueBtn", game.ButtonClickEvents, false);
        Btn(resume, "CloseBtn", game.ButtonClickEvents);
        game.Resumefillimg = Add<Image>("Resumefillimg", resume);

        var complete = game.LevelCompletePopup = Panel("LevelCompletePopup", ui, false);
        game.LevelsScoreText = Add<Text>("LevelsScoreText", complete).gameObject;
        game.LC_LevelRewardsText = Add<Text>("LC_LevelRewardsText", complete).gameObject;
        game.LC_CoinsText = Add<Text>("LC_CoinsText", complete).gameObject;
        game.LC_TotalScoreText = Add<Text>("LC_TotalScoreText", complete).gameObject;
        // The field and the object's name differ; ButtonClickEvents receives the name
        // "LC_UnlockAllTrucksBtn".
        game.LC_UnlockAllLevels = Btn(complete, "LC_UnlockAllTrucksBtn", game.ButtonClickEvents);
        foreach (var name in new[] { "NextBtn", "HomeBtn", "RetryBtn", "GetDoubleCoinsBtn", "ShareBtn", "LC_GetCoinsBtn", "FreeGiftBtnClicked", "MoreGamesBtn" })
            Btn(complete, name, game.ButtonClickEvents);

        var fail = game.LevelFailPopup = Panel("LevelFailPopup", ui, false);
        game.LF_TotalScoreText = Add<Text>("LF_TotalScoreText", fail).gameObject;
        game.LF_UnlockAllevels = Btn(fail, "LF_UnlockAllLevelsBtn", game.ButtonClickEvents);
        foreach (var name in new[] { "RetryBtn", "HomeBtn", "LF_GetCoinsBtn", "FreeGiftBtn", "MoreGamesBtn" })
            Btn(fail, name, game.ButtonClickEvents);

        var pause = game.PausePopup = Panel("PausePopup", ui, false);
        game.Pause_TotalScoreText = Add<Text>("Pause_TotalScoreText", pause).gameObject;
        foreach (var name in new[] { "ResumeBtn", "Pause_RetryBtn", "HomeBtn", "Pause_FreeGiftsBtn", "Pause_GetCoinsBtn", "MoreGamesBtn" })
            Btn(pause, name, game.ButtonClickEvents);

        // TutorialScript sits on the hidden TutorialObj, so its Awake, which sets
        // TutorialScript.mee, runs only once the object is shown.
        var tutorial = Panel("TutorialObj", ui, false).AddComponent<TutorialScript>();
        game.TutorialObj = tutorial.gameObject;
        tutorial.TutorialPages = Enumerable.Range(1, 3).Select(p => Panel("TutorialPage" + p, game.TutorialObj, false)).ToArray();
        // Pages start hidden: the first tap shows page 1, and the fourth hides page 3, saves
        // GameEnums.Tutorial as 1 and calls GameManager.mee.CloseTutorial.
        Btn(game.TutorialObj, "TutorialBtn", tutorial.ChangeTutorial);
        // An inactive root, so RCC_Camera's Awake waits until the camera is switched on.
        game.RccCamera = Obj("RccCamera", null, false);
        game.RccCamera.AddComponent<RCC_Camera>();

        // Kept in a field so drop can send it collisions.
        ground = Add<MeshRenderer>("Ground").gameObject;
        ground.AddComponent<LevelFailScript>();
        var road = Add<MeshRenderer>("Road");
        // The road has two material slots, named Road and Wall.
        road.materials = new[] { new Material { name = "Road" }, new Material { name = "Wall" } };
        var textures = Add<ChangeTexture>("ChangeTexture");
        textures.GroundObj = ground;
        textures.RoadObj = road.gameObject;
        // Every public Material field of ChangeTexture gets a material named after the field, so a
        // new field of that type is filled without a change here.
        foreach (var field in typeof(ChangeTexture).GetFields().Where(f => f.FieldType == typeof(Material)))
            field.SetValue(textures, new Material { name = field.Name });
        look = Add<FirstPersonCamera>("FirstPersonCamera");
        // MParent is an empty root object.
        look.MParent = Obj("MParent");
    }

    void Begin()
    {
        // The engine has already killed the old scene's root objects, the old canvas included,
        // before a builder runs.
        buttons.Clear();
        covers.Clear();
        listed.Clear();
        ui = Obj("Canvas");
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // A null parent makes a root object, which the next scene load destroys.
        go.transform.parent = parent?.transform;
        // Parenting comes first, so later AddComponent calls see the parent's active state.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component, new()
    {
        // AddComponent sends Awake at once on an object active in the hierarchy, before the
        // builder fills the component's fields; only Start, which the engine sends after the
        // builder returns, sees them.
        return Obj(name, parent, true, tag).AddComponent<T>();
    }

    GameObject Panel(string name, GameObject parent, bool active = true)
    {
        var go = Obj(name, parent, active);
        // Listed objects print as headings in Show.
        listed.Add(go);
        return go;
    }

    /// <summary>A button whose tap calls click, as the scene's button would.</summary>
    GameObject Btn(GameObject parent, string name, Action click, bool active = true)
    {
        var go = Obj(name, parent, active);
        // Tap reads this Button's interactable flag, so every entry in buttons needs one.
        go.AddComponent<Button>();
        buttons.Add((go, click));
        return go;
    }

    /// <summary>A button whose tap hands its own name to the handler.</summary>
    GameObject Btn(GameObject parent, string name, Action<string> handler, bool active = true)
    {
        // The name is captured per button, so a shared handler can tell which of its buttons was
        // tapped.
        return Btn(parent, name, () => handler(name), active);
    }
}
