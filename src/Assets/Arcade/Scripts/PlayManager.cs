/*
 * Runs the game's UI and flow across the "Home", "garage" and "PlayOne" scenes. On Start it
 * restores saved progress from PlayerPrefs: the last scene index, the spawn point, the truck, the
 * tutorial flag and the gold. It then picks a panel layout through PanelSettings and, in
 * "PlayOne", places the selected truck at its spawn point and fills the job list. During play,
 * LateUpdate polls the truck controller each frame to drive the fine, distance, fuel, camera and
 * steering checks. Other methods handle UI buttons: scene loads, mission accept and delivery,
 * truck buying and selection, trailers, indicators and Google Play Games sign-in and achievements.
 * Most state is shared through the static instance, PlayerPrefs keys and NewGameManager's current
 * city and mission indices. CheckReference has to run before anything that uses playerIns,
 * PlayerControle, TManager or PlayerRB in "PlayOne".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using System;
using DG.Tweening;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Sits on one object per scene. Other scripts reach it through the static instance rather than
/// through a scene reference.
/// </summary>
public class PlayManager : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so it points at the PlayManager of the scene that woke most recently.
    /// This class also reads its own fields through it, as in instance.EffectSlider and
    /// instance.ShowPreview.
    /// </summary>
    public static PlayManager instance;


    [Separator("UI Settings")]
    public GameObject JobPanel, TimerPanel, MiniMap, MiniButton, PlayPanel, CompletePanel, PausePanel, ExitPanel, SettingPanel, InfoPanel, StorePanel, HomeGarage, GarageMiddlePanel, GoodsPanel, TimeOutPanel, ProfileTopPanel, ProfileBottomPanel, TruckPanel, TrailerPanel, GearBack, GearForward, GBI, GFI, SettingBack, FinePanel, GoodsInfoPanel;
    /// <summary>
    /// GearUp is reset to true in Awake and flipped by GearChange. cangoreverse is flipped by
    /// getDirection.
    /// </summary>
    public bool GearUp = true, cangoreverse;
    public GameObject PassLightOB;
    public Sprite PassLightOn, PassLightOff;
    public GameObject CityMapPanel, LoadingScreen, ModeSelectPanel;
    public Slider EffectSlider, MusicSlider;
    public GameObject LeftIn, RightIn, HeadLight_On_UI, EngineStart_UI, HandBrake_UI;
    public Slider FuelSlider;
    public GameObject SteerOn, TouchOn, AccelerometerOn, Meter1, Meter2, Meter3, Meter4, Meter5, MinMapObj, MapTransform;
    public float MapHight_T = 1f;
    public Text VersionText;

    [Separator("Map Settings")]
    public GameObject[] Mission;
    public GameObject[] PickPoints;

    [Separator("PlayerXP Settings")]
    public float xp;
    public float GoodsDamage, NewDistace;
    public string InCityFine = "Regular speed limit = 100 KMPH\nTotal Fine = 100 $", OutCityFine = "Regular speed limit = 100 KMPH\nTotal Fine = 100 $";

    public Image PlayerImage;
    public Sprite PlayerGuestImage;
    public Text PlayerNameText, NameText, PriceText, DistaceText, SpeedText, GoldText, SpeedFineText, GoodsFineText, GoodsInfoText;
    /// <summary>
    /// The 200 is only the first-run default. GetGold replaces it with the saved "MyMoney" value,
    /// and SetGold, GetMoreGold, BuyTruck and the speed fines write it back.
    /// </summary>
    public int Gold = 200;
    public float[] speedlimit = new float[5] { 50, 50, 50, 50, 80 };
    /// <summary>
    /// GetSpeedFine sets this to 100 or 500 before building the fine text. Between fines it keeps
    /// the last amount charged.
    /// </summary>
    public float CurruntFine = 100;
    public string PlayerName;
    public int fuelTank = 100;
    public string[] TruckName;
    public Slider GoodsDamageSlider;
    public int[] TruckPrice;
    public float speed;
    /// <summary>
    /// These limits only appear in the fine message. The speed bands that actually trigger a fine
    /// are the literals 60 and 80 in GetSpeedFine.
    /// </summary>
    public float InCityLimit, OutCityLimit;
    public GameObject BuyInGarage, PriceTextButton, QualityPanel;
    public Button DriveButton;

    [Separator("Real Time Settings")]
    public GameObject playerIns;

    [Separator("Real Time Settings")]
    public GameObject SpawnPoint;

    /// <summary>
    /// Indexed by the saved "SpawnPoint" value that CitySelected writes. GameStart and SpawnOnStart
    /// both read that key, so the array order has to match the city buttons' numbers.
    /// </summary>
    public GameObject[] SpawnPoints;

    public GameObject currentMissionTrigger;
    /// <summary>
    /// playerTruck is indexed by CurrentTruck. PlayerTrailer is indexed by NewGameManager's current
    /// city number, not by CurrentTrailer.
    /// </summary>
    public GameObject[] playerTruck, PlayerTrailer;
    public int CurrentTrailer, CurrentTruck;
    /// <summary>
    /// Written to the "Preview" key just before a scene load. It is 1 when leaving Home or garage,
    /// and 0 when SceneThree is called from any other scene.
    /// </summary>
    public int ShowPreview = 1;
    public int MissionNum;
    /// <summary>
    /// Gates the speed fines and fuel refill, the distance readout in GetDistance, and the
    /// QualityPanel in several PanelSettings cases. AcceptMission sets it; MissionUiTrigger and
    /// SceneThree clear it.
    /// </summary>
    public bool MissionActive;
    /// <summary>
    /// Only PanelSettings(4) sets this, and GameContinue clears it. Cases 13 to 15 read it to
    /// decide whether the settings screen sits over the pause panel, and CheckCamView reads it to
    /// skip restoring the HUD while paused.
    /// </summary>
    public bool PauseGame;
    /// <summary>
    /// Not changed in this class. CheckCamView treats 6 as the view that hides the HUD and driver,
    /// and StartCameraUI treats 1 as the view with no gameplay panels.
    /// </summary>
    public int CameraCount;
    /// <summary>
    /// 1 means tutorial steps are triggered at their points in the flow. On first run this default
    /// is saved under "Tutorial"; after that the saved value wins.
    /// </summary>
    public int TutorialOn = 1;

    /// <summary>
    /// Normalized anchors that put the minimap in the top-right corner: x from 0.7 to 0.995 of the
    /// screen width, y from 0.75 to 0.995 of the height.
    /// </summary>
    Vector2 MapMin = new Vector2(0.7f, 0.75f), MapMax = new Vector2(0.995f, 0.995f);

    /// <summary>
    /// The indicator flags are polled by the blink loops in IndecatorOn, which stop when the flag
    /// they watch turns false. EngineStartOn is copied from the controller every frame in
    /// "PlayOne".
    /// </summary>
    bool turnLeftOn, turnRightOn, turnBothOn, EngineStartOn;

    /// <summary>
    /// InfoPanelON tracks the info panel state across PanelSettings calls, because PanelSettings
    /// hides the panel before case 11 reads it. AccelActive makes the accelerator tutorial step
    /// fire only once per GameStart.
    /// </summary>
    bool InfoPanelON = false, AccelActive = false;
    /// <summary>
    /// Cached copy of the "ThisScene" key. SceneTwo stores 1, SceneThree stores 2 and HomeCallAfter
    /// stores 0; each matches the build index that method loads.
    /// </summary>
    int ActiveScene;


    [Separator("Tutorial Settings")]
    public GameObject TutorialPanel;
    public GameObject StartTut, AcceleratorTut, TrailerTut, MapTut, NewTut;


    [Separator("Achievements Setup")]
    public bool firstCargoKey;
    public bool FirstSpeedKey;
    public bool FiveKey;
    public bool TenKey, TwoCargoKey, FiveCargoKey, FourCityKey;
    public bool FirstPerchaseKey;
    public bool ThreeNoDamageKey;
    public bool TwoCityCargo;
    public bool SecondSpeedKey;
    /// <summary>
    /// Records which speed band has already been fined, so GetSpeedFine charges only when entering
    /// a band from below 60. Both flags are cleared in the else branch once speed drops out of the
    /// bands.
    /// </summary>
    bool SpeedLimitFifty, SpeedLimitEighty;
    [Separator("Job Settings")]

    public Text[] CourierCompany;
    public Text[] CourierName;
    public Text[] CourierType;
    public Text[] TypeName;
    public Text[] CourierDest;
    public Text[] CourierTime;
    public Text[] CostText;

    public Text CityNameText;
    public string CityName;
    /// <summary>
    /// City display names, indexed by NewGameManager's current city number in JobStatus.
    /// </summary>
    public string[] CurCityName;
    public Image[] TrailerImage;
    public Sprite[] TrailerSprite;

    [Separator("Start Camera Setup")]
    public Transform[] T1;
    public Transform[] T2;
    public Transform[] T3;
    public Transform[] T4;

    [Header("FreeMode")]
    public int ModeSelectNum = 0;
    /// <summary>
    /// Shown or hidden together by ActiveFreeModeObject according to the saved "FreeMode" value.
    /// </summary>
    public List<GameObject> FreeModeObjects;
    [Separator("Purchase Setup")]
    public GameObject SpacialOfferButton;
    public GameObject SpacialOfferPanel;
    public Text SpacialOfferTimer;
    public GameObject unclockTrucksButton;
    public GameObject unclockJobsButton;
    public GameObject NoCoinPromptPanel;
    public GameObject IAPSuccesPrompt;
    public bool AdAvailable = false;

    [Separator("Scene Settings")]
    public Rigidbody PlayerRB;

    public ManagerOnTruck TruckManager;
    public RCCCamManager CamManager;
    public RCCCarControllerV2 PlayerControle;
    public TrailerManager TManager;
    RCCCameraOrbit CamOrbit;
    [Separator("Process Update")]
    public bool debugOn;
    public Button DoubleClaim;
    public GameObject DoublePrompt, FreeCoinPrompt, NoAdNotification;
    /// <summary>
    /// Scratch value for the delivery counters. It is reused for "DropCount" and then
    /// "DropCountCity", so after MissionUiTrigger it holds the city count.
    /// </summary>
    public int dropCount;
    /// <summary>
    /// Set true by PanelSettings(13) and false by PanelSettings(14). LateUpdate turns on the
    /// controller's steering wheel only while this is true and the pause panel is hidden.
    /// </summary>
    bool SteeringGet;
    Sprite _myImage;
    [HideInInspector]
    public int DoublePromptCase;


    float timetaken;
    float seconds = 60;
    float minutes;

    GameObject Driver;
    /// <summary>
    /// Awake runs before any Start in the scene, so the instance is ready for other scripts' Start
    /// methods. GearUp is reset here so GearChange starts from the forward gear.
    /// </summary>
    void Awake()
    {
        instance = this;
        GearUp = true;
    }
    void Start()
    {
        GameStart();
    }
    /// <summary>
    /// Start-up sequence. It restores saved keys, chooses the panel layout, binds and shows the
    /// saved truck, then applies scene-specific setup. Gameplay placement runs in "PlayOne"; the
    /// player name and avatar are set in other scenes.
    /// </summary>
    public void GameStart()
    {

        SpacialPurchaseCheck();
        ExitPanel.SetActive(false);
        LoadingScreen.SetActive(false);
        // The handbrake state is stored as whether this image is enabled, which HandBreackButton
        // reads. So the object must be active with its image off at start, meaning the brake is
        // released.
        if (!HandBrake_UI.activeInHierarchy)
        {
            HandBrake_UI.SetActive(true);
            HandBrake_UI.GetComponent<Image>().enabled = false;
        }
        // On first run 0 is stored, which is the same value HomeCallAfter writes when returning to
        // the menu.
        if (!PlayerPrefs.HasKey("ThisScene"))
        {
            ActiveScene = 0;
            PlayerPrefs.SetInt("ThisScene", ActiveScene);
        }
        else
        {
            ActiveScene = PlayerPrefs.GetInt("ThisScene");
        }
        // On first run the first spawn point is stored, so that later reads of "SpawnPoint" here
        // and in SpawnOnStart resolve to index 0 instead of an unset key.
        if (!PlayerPrefs.HasKey("SpawnPoint"))
        {
            SpawnPoint = SpawnPoints[0];
            PlayerPrefs.SetInt("SpawnPoint", 0);

        }
        else
        {
            int PN = PlayerPrefs.GetInt("SpawnPoint");
            SpawnPoint = SpawnPoints[PN];
            if (debugOn)
            {
                Debug.Log("SpawnPoint " + PN);
            }
        }
        if (debugOn)
        {

            Debug.Log("Active Scene" + ActiveScene);
        }
        // Saved scene index 1 selects the gameplay HUD, 2 selects case 16 (profile plus truck
        // panel), and anything else selects the garage layout.
        if (ActiveScene == 1)
        {
            PanelSettings(1);
        }
        else if (ActiveScene == 2)
        {
            PanelSettings(16);
        }
        else
        {
            PanelSettings(0);
        }
        // The scene-name check runs after the ActiveScene choice. Each PanelSettings call first
        // hides every panel, so this second call sets the final layout; in "Home", for example,
        // case 16 replaces whatever the previous branch showed.
        if (SceneManager.GetActiveScene().name == "Home")
        {
            PanelSettings(16);
        }
        else if (SceneManager.GetActiveScene().name == "garage")
        {
            PanelSettings(0);
        }
        else
        {
            PanelSettings(1);
        }

        // A fresh save starts on truck index 3, so playerTruck needs at least four entries. The
        // key is stored and read straight back.
        if (!PlayerPrefs.HasKey("ThisTruck"))
        {
            CurrentTruck = 3;

            PlayerPrefs.SetInt("ThisTruck", CurrentTruck);
            CurrentTruck = PlayerPrefs.GetInt("ThisTruck");
            if (debugOn)
            {
                Debug.Log("Truck Pref Set");
            }
        }
        else
        {
            CurrentTruck = PlayerPrefs.GetInt("ThisTruck");

        }
        if (!PlayerPrefs.HasKey("Tutorial"))
        {
            PlayerPrefs.SetInt("Tutorial", TutorialOn);
        }
        else
        {
            TutorialOn = PlayerPrefs.GetInt("Tutorial");
        }
        // PlayerUpdate runs CheckReference first, binding playerIns and its components in
        // "PlayOne". CurrentSelectTruck and GetMapTartget rely on that binding. GameContinue then
        // makes sure time is running, and GetPlayerProfile loads the gold.
        PlayerUpdate();
        CurrentSelectTruck();
        GetMapTartget();
        GameContinue();
        GetPlayerProfile();
        AccelActive = false;
        // Gameplay setup: show all pick points, move the saved truck to the saved spawn transform,
        // fill the job list for the current city, then apply the free-mode setting.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            PickPointActive(0, 1);
            int PN = PlayerPrefs.GetInt("SpawnPoint");
            playerIns.transform.position = SpawnPoints[PN].transform.position;
            playerIns.transform.rotation = SpawnPoints[PN].transform.rotation;
            JobStatus();
            IsFreeMode();
        }
        if (SceneManager.GetActiveScene().name == "garage")
        {
            VersionText.text = "Version " + Application.version;
        }
        // Outside gameplay the name label comes from the signed-in user. If no one is signed in,
        // sign-in is attempted and a failure falls back to the saved name, or to "Guest" when none
        // is saved.
        if (SceneManager.GetActiveScene().name != "PlayOne")
        {
            if (Social.localUser.authenticated)
            {
                PlayerPrefs.SetString("name", Social.localUser.userName);
                PlayerName = PlayerPrefs.GetString("name");
                PlayerNameText.text = PlayerName;
            }
            else
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    if (Social.localUser.authenticated)
                    {
                        PlayerPrefs.SetString("name", Social.localUser.userName);
                        PlayerName = PlayerPrefs.GetString("name");
                        PlayerNameText.text = PlayerName;
                    }
                    else
                    {
                        PlayerName = PlayerPrefs.GetString("name");
                        PlayerNameText.text = PlayerName;
                        // PlayerPrefs.GetString returns an empty string for a missing key, so a
                        // player who never signed in lands in the "Guest" branch.
                        if (PlayerPrefs.GetString("name") == string.Empty || PlayerPrefs.GetString("name") == null)
                        {
                            PlayerName = "Guest";
                            PlayerNameText.text = PlayerName;

                        }
                        else
                        {
                            PlayerName = PlayerPrefs.GetString("name");
                            PlayerNameText.text = PlayerName;

                        }
                    }
                });
            }
            // The avatar download starts immediately instead of in the sign-in callback.
            // downloadImg checks the sign-in state when it starts and again after the download.
            StartCoroutine(downloadImg());
        }

        SpeedLimitFifty = false;
        SpeedLimitEighty = false;
    }
    /// <summary>
    /// Reads the saved "FreeMode" value after TManager.GameStart. A value of 2 hides the free-mode
    /// objects and attaches trailer 1. Every other value, including 0 for a missing key, shows
    /// them. TManager must already be bound by CheckReference.
    /// </summary>
    public void IsFreeMode()
    {
        int saveMode = PlayerPrefs.GetInt("FreeMode");
        TManager.GameStart();
        if (saveMode == 1)
        {

            ActiveFreeModeObject(true);
        }
        else if (saveMode == 2)
        {
            ActiveFreeModeObject(false);
            TrailerSet(1);
        }
        else if (saveMode == 3)
        {
            ActiveFreeModeObject(true);
        }
        else
        {

            ActiveFreeModeObject(true);
        }
    }
    /// <summary>
    /// Applies the same active state to every entry in FreeModeObjects.
    /// </summary>
    void ActiveFreeModeObject(bool Active)
    {
        for (int a = 0; a < FreeModeObjects.Count; a++)
        {
            FreeModeObjects[a].SetActive(Active);
        }
    }
    // Update is called once per frame
    void LateUpdate()
    {
        // Everything in this block assumes a gameplay scene where PlayerControle, TruckManager and
        // the HUD references are bound.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            if (playerIns != null)
            {
                EngineStartOn = PlayerControle.engineRunning;
            }
            if (EngineStartOn)
            {

                // While paused only the engine icon's image is hidden; the object itself stays
                // active.
                if (PausePanel.activeInHierarchy)
                {
                    EngineStart_UI.GetComponent<Image>().enabled = false;
                }
                else
                {
                    EngineStart_UI.SetActive(true);
                    EngineStart_UI.GetComponent<Image>().enabled = true;
                }
                // With the tutorial on, the first frame the engine is running triggers step 2. The
                // AccelActive latch keeps it from firing again every frame.
                if (TutorialOn == 1)
                {
                    if (!AccelActive)
                    {
                        AccelActive = true;
                        TutorialSetting(2);
                    }
                }
            }
            else
            {
                EngineStart_UI.GetComponent<Image>().enabled = false;
            }
            if (playerIns != null)
            {
                speed = PlayerControle.speed;

            }
            // Runs the fine, distance and fuel logic, then the camera-view HUD toggle, once per
            // frame after all Update calls.
            CheckMissionStatus();
            CheckCamView();
            // steeringWheelControl is rewritten every frame here, so in "PlayOne" this block
            // decides the final value. It is on only when wheel steering was chosen and the pause
            // panel is hidden.
            if (SteeringGet)
            {
                if (!PausePanel.activeInHierarchy)
                {
                    PlayerControle.steeringWheelControl = true;
                }
                else
                {
                    PlayerControle.steeringWheelControl = false;
                }
            }
            else
            {
                PlayerControle.steeringWheelControl = false;
            }
        }
        // Runs in any scene. While the truck panel is open, the displayed price, buttons and gold
        // are refreshed from PlayerPrefs on every frame.
        if (TruckPanel.activeInHierarchy)
        {
            CheckTruckPrice();
        }
    }
    public void getDirection()
    {
        cangoreverse = !cangoreverse;
    }
    /// <summary>
    /// Configures and activates Google Play Games with saved games, email, server auth code and ID
    /// token requested. It then refreshes the name label and copies the settings sliders into the
    /// horn and music volumes.
    /// </summary>
    void AchivementCheck()
    {
        PlayGamesClientConfiguration config =
        new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .RequestEmail()
            .RequestServerAuthCode(false)
            .RequestIdToken()
            .Build();

        // InitializeInstance registers the configuration and Activate installs the platform, so
        // this order applies the config built above.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        if (Social.localUser.authenticated)
        {

            //is connected
            PlayerPrefs.SetString("name", Social.localUser.userName);
            PlayerNameText.text = PlayerPrefs.GetString("name");
            // When the signed-in user's name comes back empty, a fixed guest label is shown
            // instead; the non-signed-in branch below does the same with a different label.
            if (PlayerNameText.text == string.Empty)
            {
                PlayerName = "Guest_2";
                PlayerNameText.text = PlayerName;
            }
        }
        else
        {

            PlayerNameText.text = PlayerPrefs.GetString("name");
            if (PlayerNameText.text == string.Empty || PlayerNameText.text == null)
            {
                PlayerName = "Guest_3";
                PlayerNameText.text = PlayerName;
            }
        }
        // Volumes go to the current truck's SoundManager when a truck is bound. Otherwise they go
        // to the first SoundManager found in the scene.
        if (playerIns)
        {
            if (playerIns.GetComponent<SoundManager>().Horn)
            {
                playerIns.GetComponent<SoundManager>().Horn.volume = instance.EffectSlider.value;
            }
            if (playerIns.GetComponent<SoundManager>().BGMusic)
            {
                playerIns.GetComponent<SoundManager>().BGMusic.volume = instance.MusicSlider.value;
            }
        }
        else
        {
            if (FindObjectOfType<SoundManager>().Horn)
            {
                FindObjectOfType<SoundManager>().Horn.volume = instance.EffectSlider.value;
            }
            FindObjectOfType<SoundManager>().BGMusic.volume = instance.MusicSlider.value;

        }

    }
    public void GoogleIniti()
    {
        AchivementCheck();
    }
    /// <summary>
    /// If signed in, opens the achievements screen and refreshes the name. If not, it tries to sign
    /// in and, on success, calls itself again so the signed-in branch opens the screen. A failed
    /// sign-in shows the welcome-guest label. The avatar is refreshed in the callback either way.
    /// </summary>
    public void showMyAchievement()
    {

        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
            PlayerPrefs.SetString("name", Social.localUser.userName);
            PlayerNameText.text = PlayerPrefs.GetString("name");
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (Social.localUser.authenticated)
                {
                    showMyAchievement();
                    PlayerPrefs.SetString("name", Social.localUser.userName);
                    PlayerName = PlayerPrefs.GetString("name");
                    PlayerNameText.text = PlayerName;
                }
                else
                {
                    PlayerName = "Walcome Guest";
                    PlayerNameText.text = PlayerName;

                }
                StartCoroutine(downloadImg());

            });
        }
    }


    /// <summary>
    /// Downloads the signed-in player's avatar from the URL Google Play Games reports. The image is
    /// loaded into the texture, which LoadImageIntoTexture resizes from its 1x1 start, and wrapped
    /// in a sprite with a centred pivot. When not signed in, the guest sprite is used instead.
    /// </summary>
    IEnumerator downloadImg()
    {

        if (Social.localUser.authenticated)
        {
            Texture2D texture = new Texture2D(1, 1);

            WWW www = new WWW(PlayGamesPlatform.Activate().GetUserImageUrl());
            yield return www;

            if (www != null && Social.localUser.authenticated)
            {
                Debug.Log("Downloading12345...");
                www.LoadImageIntoTexture(texture);
            }
            else
            {
                Debug.Log("Downloading5555555...");
            }

            if (texture != null)
            {
                _myImage = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(.5f, .5f));
            }

            // Sign-in is checked again after the download, because the coroutine yields across
            // frames and the user may have signed out meanwhile.
            if (_myImage != null && Social.localUser.authenticated)
            {
                PlayerImage.sprite = _myImage;

            }
            else
            {
                PlayerImage.sprite = PlayerGuestImage;
            }
        }
        else
        {
            PlayerImage.sprite = PlayerGuestImage;
        }
        StopCoroutine(downloadImg());
    }
    public void ResetSaveData()
    {
        // Deletes every PlayerPrefs key, including gold, truck prices, scene and spawn indices and
        // the achievement flags. The next GameStart reseeds the first-run defaults.
        PlayerPrefs.DeleteAll();
        Debug.Log("Data Reset Done");
    }
    public void MoreGames(string AppLink)
    {
        Application.OpenURL(AppLink);
    }
    public void SceneOne()
    {
        // Only switches the main camera to clear with solid black; no scene is loaded here.
        Camera.main.clearFlags = CameraClearFlags.SolidColor;
        Camera.main.backgroundColor = Color.black;
    }
    /// <summary>
    /// Goes to gameplay: it stores scene index 1, shows the loading screen and starts its
    /// animation, sets "Preview" to 1 when leaving Home or garage, and loads build index 1.
    /// </summary>
    public void SceneTwo()
    {
        PlayerPrefs.SetInt("ThisScene", 1);
        ActiveScene = PlayerPrefs.GetInt("ThisScene");
        PanelSettings(26);
        StartCoroutine(LoadingImage());
        if (SceneManager.GetActiveScene().name == "Home" || SceneManager.GetActiveScene().name == "garage")
        {
            instance.ShowPreview = 1;
            PlayerPrefs.SetInt("Preview", instance.ShowPreview);
        }
        SceneManager.LoadScene(1);
    }
    public void SceneThree()
    {
        PlayerPrefs.SetInt("ThisScene", 2);
        ActiveScene = PlayerPrefs.GetInt("ThisScene");
        // When leaving gameplay the mission is ended, and ChartBoostOnE.CheckChartBoost is called
        // whether or not the time-out panel is showing.
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            MissionActive = false;
            if (TimeOutPanel.activeInHierarchy)
            {

                ChartBoostOnE.instance.CheckChartBoost();
            }
            else
            {

                ChartBoostOnE.instance.CheckChartBoost();
            }
        }
        PanelSettings(26);
        StartCoroutine(LoadingImage());
        if (SceneManager.GetActiveScene().name == "Home" || SceneManager.GetActiveScene().name == "garage")
        {
            instance.ShowPreview = 1;
            PlayerPrefs.SetInt("Preview", instance.ShowPreview);
        }
        else
        {
            instance.ShowPreview = 0;
            PlayerPrefs.SetInt("Preview", instance.ShowPreview);
        }
        SceneManager.LoadScene(2);


    }
    /// <summary>
    /// Loading animation: after a one-second blank, the first three children of LoadingScreen
    /// appear one per second. The coroutine then starts itself again, so the cycle repeats until
    /// the object is destroyed or its coroutines stop. LoadingScreen needs at least three children.
    /// </summary>
    IEnumerator LoadingImage()
    {

        yield return new WaitForSeconds(1);
        LoadingScreen.transform.GetChild(0).gameObject.SetActive(false);
        LoadingScreen.transform.GetChild(1).gameObject.SetActive(false);
        LoadingScreen.transform.GetChild(2).gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        LoadingScreen.transform.GetChild(0).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(1).gameObject.SetActive(false);
        LoadingScreen.transform.GetChild(2).gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        LoadingScreen.transform.GetChild(0).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(1).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(2).gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        LoadingScreen.transform.GetChild(0).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(1).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(2).gameObject.SetActive(true);
        StartCoroutine(LoadingImage());

    }
    /// <summary>
    /// Reloads the gameplay scene by going through SceneTwo, which resets "ThisScene" to 1.
    /// </summary>
    public void Retry()
    {

        SceneTwo();
    }
    /// <summary>
    /// Case 2 is stored first, so closing the double-reward prompt continues to CompleteToGamePage.
    /// The prompt only appears while the complete panel is up and the double-claim button is still
    /// usable; otherwise it goes straight back to the game.
    /// </summary>
    public void MissionContinue()
    {

        DoublePromptCase = 2;
        if (CompletePanel.activeInHierarchy)
        {
            if (DoubleClaim.interactable)
            {
                DoublePromptActive(true);
            }
            else
            {
                CompleteToGamePage();

            }
        }
        else
        {
            CompleteToGamePage();
        }
    }
    // Loading Complete Panel to Game Page

    public void CompleteToGamePage()
    {
        UIAnimation.instance.CompleteToGame();  //Complete to go in game
        QualityPanel.SetActive(false);
        MiniMap.SetActive(true);
        MiniButton.SetActive(true);
        instance.currentMissionTrigger.SetActive(true);
        instance.PlayerHoltGo();
        TrailerUnload();

        if (TutorialOn == 1)
        {
            TutorialSetting(5);
        }
        PickPointActive(0, 1);
    }

    //On Trigger of Taking Point 
    public void MissionUiTrigger()
    {
        MissionActive = false;
        DoubleClaim.interactable = true;
        UIAnimation.instance.CompleteJob(); //Complete job Screen Appears
        MiniMap.SetActive(false);
        MiniButton.SetActive(false);
        TManager.TrailerOff();
        NewAcceptButtonScript.instance.ThisButton.interactable = false;
        // On a fresh save the key is created at 0; each later delivery stores the previous value
        // plus 1. For example, the third delivery on a fresh save stores 2.
        if (!PlayerPrefs.HasKey("DropCount"))
        {
            PlayerPrefs.SetInt("DropCount", 0);
        }
        else
        {
            dropCount = PlayerPrefs.GetInt("DropCount") + 1;
            PlayerPrefs.SetInt("DropCount", dropCount);

        }
        if (!PlayerPrefs.HasKey("DropCountCity"))
        {
            PlayerPrefs.SetInt("DropCountCity", 0);
        }
        else
        {
            dropCount = PlayerPrefs.GetInt("DropCountCity") + 1;
            PlayerPrefs.SetInt("DropCountCity", dropCount);

        }


        // Each achievement is guarded by its own PlayerPrefs flag, which is set only in the
        // success callback. A report that fails or is skipped because no one is signed in is tried
        // again on the next call.
        if (!PlayerPrefs.HasKey("FirstJobDone") || PlayerPrefs.GetInt("FirstJobDone") == 0)
        {
            if (Social.localUser.authenticated)
            {

                Social.ReportProgress("ACHIEVEMENT_ID_1", 100, (bool success) =>
                {
                    if (success)
                    {
                        PlayerPrefs.SetInt("FirstJobDone", 1);
                    }
                });
            }
        }



        // Depends on "FirstJobDone" already being 1 from an earlier successful report. That flag
        // is written asynchronously in a callback, so this check sees whatever value is stored at
        // this moment.
        if (PlayerPrefs.GetInt("FirstJobDone") == 1)
        {
            {
                if (!PlayerPrefs.HasKey("drop2") || PlayerPrefs.GetInt("drop2") == 0)
                {
                    if (Social.localUser.authenticated)
                    {
                        Social.ReportProgress("ACHIEVEMENT_ID_2", 100, (bool success) =>
                        {
                            if (success)
                            {
                                PlayerPrefs.SetInt("drop2", 1);
                            }
                        });
                    }
                }
            }
        }

        // The count checks use equality, so each one only has a chance on the delivery where the
        // counter holds exactly that value. A report skipped at that count is not tried again at
        // higher counts.
        if (PlayerPrefs.GetInt("DropCountCity") == 4)
        {
            if (!PlayerPrefs.HasKey("dropcity4") || PlayerPrefs.GetInt("dropcity4") == 0)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_3", 100, (bool success) =>
                    {
                        if (success)
                        {
                            PlayerPrefs.SetInt("dropcity4", 1);
                        }
                    });
                }

            }
        }
        if (PlayerPrefs.GetInt("DropCount") == 5)
        {
            if (!PlayerPrefs.HasKey("drop5") || PlayerPrefs.GetInt("drop5") == 0)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_2", 100, (bool success) =>
                    {
                        if (success)
                        {
                            PlayerPrefs.SetInt("drop5", 1);
                        }

                    });
                }
            }
        }

        if (PlayerPrefs.GetInt("DropCount") == 3)
        {
            if (!PlayerPrefs.HasKey("twin") || PlayerPrefs.GetInt("twin") == 0)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_4", 100, (bool success) =>
                    {
                        if (success)
                        {
                            PlayerPrefs.SetInt("twin", 1);
                        }
                    });
                }
            }
        }

    }
    /// <summary>
    /// Puts the current truck back on the saved spawn point through SpawnOnStart.
    /// </summary>
    public void RetryTransform()
    {
        SpawnOnStart();
    }

    //Continue
    public void GameContinue()
    {
        // The single place in this class that unpauses: it restores normal time and clears
        // PauseGame. It is called at start and by the home and exit flows.
        Time.timeScale = 1;
        PauseGame = false;
    }
    /// <summary>
    /// In gameplay, case 1 is stored so a closed double-reward prompt continues home. If the
    /// time-out panel is up, an interstitial is shown before leaving. If the complete panel has an
    /// unclaimed double reward, the prompt opens instead of leaving. Otherwise ChartBoostOnE is
    /// checked and the game leaves. Outside gameplay it leaves directly.
    /// </summary>
    public void HomeCall()
    {
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            DoublePromptCase = 1;

            if (TimeOutPanel.activeInHierarchy)
            {
                adMobManager.instance.ShowInterAdPlay();
                HomeCallAfter();
            }
            else if (CompletePanel.activeInHierarchy)
            {
                if (DoubleClaim.interactable)
                {
                    DoublePromptActive(true);
                }
                else
                {
                    ChartBoostOnE.instance.CheckChartBoost();
                    HomeCallAfter();
                }
            }
            else
            {
                ChartBoostOnE.instance.CheckChartBoost();
                HomeCallAfter();
            }

        }
        else
        {
            HomeCallAfter();
        }
    }
    public void HomeCallAfter()
    {
        GameContinue();

        // The previous scene index is read before it is overwritten with 0. That lets the tutorial
        // check below tell whether the player came from gameplay.
        ActiveScene = PlayerPrefs.GetInt("ThisScene");
        PlayerPrefs.SetInt("ThisScene", 0);
        UIAnimation.instance.FadePanel.DOPlayBackwards();
        // Coming back from gameplay with the tutorial off runs TutorialSetting(6), which hides
        // every tutorial element.
        if (ActiveScene == 1)
        {
            if (TutorialOn == 0)
            {
                TutorialSetting(6);
            }
        }
        PanelSettings(26);
        StartCoroutine(LoadingImage());
        // Unlike SceneTwo and SceneThree, this loads asynchronously, so the loading screen and its
        // animation stay visible while build index 0 loads.
        SceneManager.LoadSceneAsync(0);
    }
    public void QuitGame()
    {
        // Stores the "ChartBoostOn" flag before quitting; it is read outside this class.
        PlayerPrefs.SetInt("ChartBoostOn", 1);
        Application.Quit();

    }
    /// <summary>
    /// Closes the exit dialog, then replays the screen transition that matches
    /// UIAnimation.screenNum. Values 0 and 2 both go to StoreToGarage, and values outside 0 to 5
    /// replay nothing. Finally it rewinds the settings fade and exit-menu tweens and unpauses.
    /// </summary>
    public void ExitToGame()
    {

        ExitPanel.SetActive(false);
        UIAnimation.instance.DoReset();
        if (UIAnimation.instance.screenNum == 0)
        {
            UIAnimation.instance.StoreToGarage();
        }
        else if (UIAnimation.instance.screenNum == 1)
        {
            UIAnimation.instance.GarageToStore();

        }
        else if (UIAnimation.instance.screenNum == 2)
        {
            UIAnimation.instance.StoreToGarage();
        }
        else if (UIAnimation.instance.screenNum == 3)
        {
            UIAnimation.instance.GarageToCityMap();
        }
        else if (UIAnimation.instance.screenNum == 4)
        {
            UIAnimation.instance.GameToJobPage();
        }
        else if (UIAnimation.instance.screenNum == 5)
        {
            UIAnimation.instance.CompleteJob();
        }
        UIAnimation.instance.FadeSettingPanel.gameObject.SetActive(false);
        UIAnimation.instance.FadeSettingPanel.DOPlayBackwards();
        foreach (DOTweenAnimation da in UIAnimation.instance.ExitMenu)
        {
            da.DOPlayBackwards();
        }

        GameContinue();
    }
    /// <summary>
    /// Opening only shows the prompt. Closing hands off to the flow chosen earlier through
    /// DoublePromptCase.
    /// </summary>
    public void DoublePromptActive(bool Active)
    {
        DoublePrompt.SetActive(Active);
        if (Active == false)
        {
            if (DoublePromptCase == 1)
            {
                HomeCallAfter();
            }
            else if (DoublePromptCase == 2)
            {
                CompleteToGamePage();
            }
        }
    }
    /// <summary>
    /// Closing the free-coin prompt also resets the mode selection to 0 through UIAnimation.
    /// </summary>
    public void FreeCoinPromptActive(bool Active)
    {
        FreeCoinPrompt.SetActive(Active);
        if (Active == false)
        {
            UIAnimation.instance.ModeSelectNum(0);
        }
    }
    public void NoAdNotificationActive(bool Active)
    {
        NoAdNotification.SetActive(Active);
        UIAnimation.instance.NoAdPromptAnimate();
    }
    void GetPlayerProfile()
    {
        GetGold();
    }
    /// <summary>
    /// Loads gold from "MyMoney", seeding 200 on first run. The label is refreshed in both
    /// branches, so after this call the screen matches the saved value.
    /// </summary>
    public void GetGold()
    {
        if (!PlayerPrefs.HasKey("MyMoney"))
        {
            Gold = 200;
            PlayerPrefs.SetInt("MyMoney", Gold);
            Gold = PlayerPrefs.GetInt("MyMoney");
            GoldText.text = Gold.ToString();
        }
        else
        {
            Gold = PlayerPrefs.GetInt("MyMoney");
            GoldText.text = Gold.ToString();
        }
        if (debugOn)
        {
            Debug.Log("Save Gold = " + Gold);
        }
    }
    /// <summary>
    /// Adds money, which can be negative, saves the total, then reloads it through GetGold to
    /// refresh the label. For example, 200 plus 150 saves and shows 350.
    /// </summary>
    public void GetMoreGold(int money)
    {
        Gold = Gold + money;
        PlayerPrefs.SetInt("MyMoney", Gold);
        GetGold();
    }
    /// <summary>
    /// Saves and shows the current field without reloading it, for callers that already changed
    /// Gold directly.
    /// </summary>
    public void SetGold()
    {
        PlayerPrefs.SetInt("MyMoney", Gold);
        GoldText.text = Gold.ToString();
    }
    /// <summary>
    /// Shows the name and price of CurrentTruck after merging in saved prices. A price of 0 means
    /// the truck is owned, so buying is hidden and driving is allowed. "AdRemove" equal to 1 also
    /// unlocks the truck named "Giant Defender", and "UnlockAllTruck" equal to 1 unlocks every
    /// truck. These overrides only change the buttons; TruckPrice keeps its value.
    /// </summary>
    void CheckTruckPrice()
    {
        if (TruckPanel.activeInHierarchy)
        {
            GetGold();
            CheckTruckPrefs(false);
            NameText.text = TruckName[CurrentTruck];
            PriceText.text = "$ " + TruckPrice[CurrentTruck].ToString();
            if (TruckPrice[CurrentTruck] != 0)
            {
                BuyInGarage.SetActive(true);
                PriceTextButton.SetActive(true);
                DriveButton.interactable = false;
            }
            else
            {
                BuyInGarage.SetActive(false);
                PriceTextButton.SetActive(false);
                DriveButton.interactable = true;
            }
            if (PlayerPrefs.GetInt("AdRemove") == 1)
            {
                if (TruckName[CurrentTruck] == "Giant Defender")
                {
                    BuyInGarage.SetActive(false);
                    PriceTextButton.SetActive(false);
                    DriveButton.interactable = true;
                }
            }
            if (PlayerPrefs.HasKey("UnlockAllTruck"))
            {
                if (PlayerPrefs.GetInt("UnlockAllTruck") == 1)
                {
                    BuyInGarage.SetActive(false);
                    PriceTextButton.SetActive(false);
                    DriveButton.interactable = true;

                }
            }

        }
    }
    /// <summary>
    /// When affordable, the price is deducted and the truck's price set to 0, then both are saved.
    /// For example, 1200 gold and a price of 800 leave 400 gold and an owned truck. Otherwise the
    /// no-coin prompt opens.
    /// </summary>
    public void BuyTruck()
    {
        if (Gold >= TruckPrice[CurrentTruck])
        {
            Gold = Gold - TruckPrice[CurrentTruck];
            TruckPrice[CurrentTruck] = 0;

            SetGold();
            CheckTruckPrefs(true);

        }
        else
        {
            NoCoinPromptPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Links truck indices 0 to 3 to the keys "Truck0" to "Truck3". With CheckOn true, every
    /// current price is written out, as after a purchase. With it false, saved prices are loaded
    /// into TruckPrice, and missing keys are seeded from the inspector prices.
    /// </summary>
    void CheckTruckPrefs(bool CheckOn)
    {
        if (CheckOn)
        {
            for (int a = 0; a < TruckPrice.Length; a++)
            {
                string TruckKey = string.Empty;
                if (a == 0)
                {
                    TruckKey = "Truck0";
                }
                else if (a == 1)
                {
                    TruckKey = "Truck1";
                }
                else if (a == 2)
                {
                    TruckKey = "Truck2";
                }
                else if (a == 3)
                {
                    TruckKey = "Truck3";
                }
                if (debugOn)
                {
                    Debug.Log("New key is set");
                }
                if (!PlayerPrefs.HasKey(TruckKey))
                {
                    PlayerPrefs.SetInt(TruckKey, TruckPrice[a]);
                }
                else
                {
                    PlayerPrefs.SetInt(TruckKey, TruckPrice[a]);
                }

            }
        }
        else
        {
            for (int a = 0; a < TruckPrice.Length; a++)
            {
                string TruckKey = string.Empty;
                if (a == 0)
                {
                    TruckKey = "Truck0";
                }
                else if (a == 1)
                {
                    TruckKey = "Truck1";
                }
                else if (a == 2)
                {
                    TruckKey = "Truck2";
                }
                else if (a == 3)
                {
                    TruckKey = "Truck3";
                }
                if (!PlayerPrefs.HasKey(TruckKey))
                {
                    PlayerPrefs.SetInt(TruckKey, TruckPrice[a]);
                }
                else
                {
                    TruckPrice[a] = PlayerPrefs.GetInt(TruckKey);
                }
            }
        }

        // The first-purchase achievement is checked against the saved prices of the first three
        // trucks. The "FirstBuy" flag is set only on a successful report, which stops further
        // reports.
        if (!PlayerPrefs.HasKey("FirstBuy") || PlayerPrefs.GetInt("FirstBuy") == 0)
        {
            if (PlayerPrefs.GetInt("FirstBuy") == 0 || !PlayerPrefs.HasKey("FirstBuy"))
            {
                if (PlayerPrefs.GetInt("Truck0") == 1)
                {
                    if (Social.localUser.authenticated)
                    {

                        Social.ReportProgress("ACHIEVEMENT_ID_1", 100, (bool success) =>
                        {
                            if (success)
                            {
                                PlayerPrefs.SetInt("FirstBuy", 1);
                            }
                        });
                    }
                }
                else if (PlayerPrefs.GetInt("Truck1") == 0)
                {
                    if (Social.localUser.authenticated)
                    {

                        Social.ReportProgress("ACHIEVEMENT_ID_1", 100, (bool success) =>
                        {
                            if (success)
                            {
                                PlayerPrefs.SetInt("FirstBuy", 1);
                            }
                        });
                    }
                }
                else if (PlayerPrefs.GetInt("Truck2") == 0)
                {
                    if (Social.localUser.authenticated)
                    {

                        Social.ReportProgress("ACHIEVEMENT_ID_1", 100, (bool success) =>
                        {
                            if (success)
                            {
                                PlayerPrefs.SetInt("FirstBuy", 1);
                            }
                        });
                    }
                }
            }
        }
    }
    // Update Player Status
    public void GetMapTartget()
    {
        // Runs after PlayerUpdate in GameStart. The minimap target that PlayerUpdate set to
        // playerIns is replaced here by the object tagged "Player".
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            bl_MiniMap.instance.m_Target = GameObject.FindGameObjectWithTag("Player");
        }
    }
    public void PlayGame()
    {
        RCCCarChange.instance.SelectClick();
    }
    /// <summary>
    /// In full screen both anchors collapse to the centre point, so the map's size comes from its
    /// own size settings. Otherwise it is stretched back into the MapMin to MapMax corner.
    /// MiniMapCall below does the same.
    /// </summary>
    public void MapClick()
    {
        if (bl_MiniMap.isFullScreen == true)
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            MiniMap.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
        }
        else
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = MapMin;
            MiniMap.GetComponent<RectTransform>().anchorMax = MapMax;
        }
    }
    /// <summary>
    /// The visibility of the forward icon is used as the current gear, so the icons and GearUp
    /// always flip together.
    /// </summary>
    public void GearChange()
    {

        if (GFI.activeInHierarchy)
        {
            GBI.SetActive(true);
            GFI.SetActive(false);
            instance.GearUp = false;
        }
        else
        {
            GBI.SetActive(false);
            GFI.SetActive(true);
            instance.GearUp = true;
        }
    }
    /// <summary>
    /// Closes the job page and resumes play. If the job panel was open, the HUD comes back and the
    /// mission trigger is re-enabled only after the delay in MissionTriggerActive, so the trigger
    /// stays off while the truck is still inside it.
    /// </summary>
    public void DeclineMission()
    {
        Time.timeScale = 1;

        PlayerHoltGo();
        if (JobPanel.gameObject.activeInHierarchy)
        {
            MiniMap.SetActive(true);
            MiniButton.SetActive(true);
            StartCoroutine(MissionTriggerActive());
        }
        UIAnimation.instance.JobPageToGame();
    }
    IEnumerator MissionTriggerActive()
    {
        // WaitForSeconds uses scaled time, so pausing during these 10 seconds delays re-enabling
        // the trigger by the same amount.
        yield return new WaitForSeconds(10);
        currentMissionTrigger.SetActive(true);
        StopCoroutine(MissionTriggerActive());
    }

    /// <summary>
    /// Starts the chosen job. The goods meter is filled to 100, the full-condition value
    /// GetDamageFine treats as a percentage. The HUD is shown, the mission's trailer is attached,
    /// the mission is marked active, and the countdown starts.
    /// </summary>
    public void AcceptMission()
    {
        TutorialSetting(3);
        GoodsDamageSlider.maxValue = 100;
        GoodsDamageSlider.value = 100;
        QualityPanel.SetActive(true);
        if (JobPanel.gameObject.activeInHierarchy)
        {
            JobPanel.SetActive(false);
            MiniMap.SetActive(true);
            MiniButton.SetActive(true);
            PlayPanel.SetActive(true);
            MinMapObj.SetActive(true);
        }
        ActiveOnMissionTrailer();
        MissionActive = true;
        // The mission timer is stored in minutes and converted to seconds here; for example,
        // _timers 5 starts a 300-second countdown.
        TImerScript.instance.ConvertSecondsToMinutes(NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._timers * 60);
        TImerScript.instance.startCounter = true;
        UIAnimation.instance.JobPageToGame();  // JobPage To Game

    }

    /// <summary>
    /// Opens the job page from gameplay if it isn't already open. The first-job achievement is also
    /// tried here, under the same "FirstJobDone" flag that MissionUiTrigger uses.
    /// </summary>
    public void MissionPanelActivate()
    {
        if (!JobPanel.gameObject.activeInHierarchy)
        {
            MiniMap.SetActive(false);
            MiniButton.SetActive(false);
            UIAnimation.instance.GameToJobPage(); // Game to Job Page

            if (!PlayerPrefs.HasKey("FirstJobDone") || PlayerPrefs.GetInt("FirstJobDone") == 0)
            {
                if (Social.localUser.authenticated)
                {

                    Social.ReportProgress("ACHIEVEMENT_ID_1", 100, (bool success) =>
                    {
                        if (success)
                        {
                            PlayerPrefs.SetInt("FirstJobDone", 1);
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// The trailer object is chosen by the current city number, and the variant on it by the
    /// current mission's _trailerIndex.
    /// </summary>
    void ActiveOnMissionTrailer()
    {
        if (debugOn)
        {
            Debug.Log("Loading Trailer Active Number = " + MissionNum);
        }
        int Currentcityno = NewGameManager.instance._currentCityNo;

        int TrailerActive = NewGameManager.instance._gmMissionsLevels[Currentcityno]._missions[NewGameManager.instance._currMissionIndex]._trailerIndex;

        PlayerTrailer[Currentcityno].SetActive(true);
        PlayerTrailer[Currentcityno].GetComponent<TrailerManager>().GetTrailer(TrailerActive);
    }
    /// <summary>
    /// Hides the tutorial panel and all five step objects.
    /// </summary>
    public void TutorialSetting(int num)
    {

        if (debugOn)
        {
            Debug.Log("Tutorial Time");
        }
        TutorialPanel.SetActive(false);
        StartTut.SetActive(false);
        AcceleratorTut.SetActive(false);
        TrailerTut.SetActive(false);
        MapTut.SetActive(false);
        NewTut.SetActive(false);


    }
    /// <summary>
    /// Central layout switch. It hides the banner and every listed panel, re-shows the settings
    /// back button, then turns on what the case needs. QualityPanel is not in the reset list, so it
    /// keeps its state unless a case sets it. Numbers without a case, and the empty cases, leave
    /// everything hidden.
    /// </summary>
    public void PanelSettings(int Num)
    {
        if (debugOn)
        {

            Debug.Log("All Panel DeActive And On = " + Num);
        }
        adMobManager.instance.HideBanner();
        PlayPanel.SetActive(false);
        TimerPanel.SetActive(false);
        MiniMap.SetActive(false);
        MiniButton.SetActive(false);
        GoodsPanel.SetActive(false);
        TimeOutPanel.SetActive(false);
        PausePanel.SetActive(false);
        SettingPanel.SetActive(false);
        InfoPanel.SetActive(false);
        StorePanel.SetActive(false);
        CompletePanel.SetActive(false);
        HomeGarage.SetActive(false);
        GarageMiddlePanel.SetActive(false);
        JobPanel.SetActive(false);
        ProfileTopPanel.SetActive(false);
        ProfileBottomPanel.SetActive(false);
        FinePanel.SetActive(false);
        GoodsInfoPanel.SetActive(false);
        CityMapPanel.SetActive(false);
        LoadingScreen.SetActive(false);
        MinMapObj.SetActive(false);
        SettingBack.SetActive(true);
        TruckPanel.SetActive(false);
        TrailerPanel.SetActive(false);

        switch (Num)
        {
            case 0:
                HomeGarage.SetActive(true);
                GarageMiddlePanel.SetActive(true);
                ProfileTopPanel.SetActive(true);
                ProfileBottomPanel.SetActive(true);

                break;
            case 1:

                // Gameplay HUD. The goods-quality panel is shown only during a mission, and the
                // gameplay banner is shown.
                if (TutorialOn == 1)
                {
                    TutorialSetting(1);
                }
                if (MissionActive)
                {
                    QualityPanel.SetActive(true);

                }
                else
                {
                    QualityPanel.SetActive(false);
                }
                MinMapObj.SetActive(true);
                PlayPanel.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                adMobManager.instance.BannerGamePlay();
                break;
            case 3:
                break;
            case 4:
                // Pause: time stops and PauseGame is set; only GameContinue undoes both.
                Time.timeScale = 0;
                PauseGame = true;
                SettingPanel.SetActive(true);
                SettingBack.SetActive(false);
                PausePanel.SetActive(true);

                break;
            case 5:
                SettingPanel.SetActive(true);
                break;
            case 6:
                Time.timeScale = 0;
                TimeOutPanel.SetActive(true);
                break;
            case 7:
                Time.timeScale = 0;
                GoodsPanel.SetActive(true);
                break;
            case 8:
                break;
            case 9:
                JobPanel.SetActive(true);
                //Job Panel On
                break;
            case 10:
                StorePanel.SetActive(true);
                break;
            case 11:
                // PanelSettings has just hidden the info panel, so the saved flag, not the panel,
                // decides whether this call opens or closes it.
                if (!InfoPanelON)
                {
                    InfoPanelON = true;
                    InfoPanel.SetActive(true);
                }
                else
                {
                    InfoPanelON = false;
                    InfoPanel.SetActive(false);
                }

                GarageMiddlePanel.SetActive(true);
                HomeGarage.SetActive(true);
                ProfileTopPanel.SetActive(true);
                ProfileBottomPanel.SetActive(true);
                break;
            case 12:
                break;
            case 13:
                SettingPanel.SetActive(true);
                // Cases 13 to 15 pick a steering mode. The settings screen opens over the pause
                // panel when paused, and with its own back button otherwise.
                if (PauseGame)
                {
                    SettingBack.SetActive(false);
                    PausePanel.SetActive(true);
                }
                else
                {
                    SettingBack.SetActive(true);
                    PausePanel.SetActive(false);
                }

                SteerOn.SetActive(true);
                TouchOn.SetActive(false);
                AccelerometerOn.SetActive(false);
                // Wheel steering: SteeringGet lets LateUpdate keep the wheel on while unpaused.
                PlayerControle.useAccelerometerForSteer = false;
                PlayerControle.steeringWheelControl = true;
                SteeringGet = true;

                break;
            case 14:
                SettingPanel.SetActive(true);
                if (PauseGame)
                {
                    SettingBack.SetActive(false);
                    PausePanel.SetActive(true);
                }
                else
                {
                    SettingBack.SetActive(true);
                    PausePanel.SetActive(false);
                }

                // Touch steering: the wheel and the accelerometer are both turned off, and
                // SteeringGet is cleared so LateUpdate keeps the wheel off.
                SteerOn.SetActive(false);
                TouchOn.SetActive(true);
                AccelerometerOn.SetActive(false);
                PlayerControle.steeringWheelControl = false;
                PlayerControle.useAccelerometerForSteer = false;
                SteeringGet = false;
                break;
            case 15:
                SettingPanel.SetActive(true);
                if (PauseGame)
                {
                    SettingBack.SetActive(false);
                    PausePanel.SetActive(true);
                }
                else
                {
                    SettingBack.SetActive(true);
                    PausePanel.SetActive(false);
                }
                // Accelerometer steering only turns on the accelerometer flag and swaps the
                // selection icons.
                SteerOn.SetActive(false);
                TouchOn.SetActive(false);
                AccelerometerOn.SetActive(true);
                PlayerControle.useAccelerometerForSteer = true;
                break;
            case 16:
                ProfileTopPanel.SetActive(true);
                TruckPanelC();
                break;
            case 17:
                break;
            case 18:
                SettingPanel.SetActive(true);
                break;
            case 19:
                // Goods panel. During a mission, time stops only when the goods meter has reached
                // 0. Outside a mission, time runs and the quality panel is hidden.
                if (MissionActive)
                {
                    if (instance.GoodsDamageSlider.value <= 0)
                    {
                        Time.timeScale = 0;
                        QualityPanel.SetActive(true);
                    }
                }
                else
                {
                    Time.timeScale = 1;
                    QualityPanel.SetActive(false);
                }
                GoodsPanel.SetActive(true);
                PlayPanel.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(false);
                MiniButton.SetActive(false);
                MinMapObj.SetActive(false);
                adMobManager.instance.BannerOnTransitions();
                break;
            case 20:
                // Time-out screen. Time stops if a mission is active; otherwise time runs.
                if (MissionActive)
                {
                    Time.timeScale = 0;
                    QualityPanel.SetActive(true);
                }
                else
                {
                    Time.timeScale = 1;
                    QualityPanel.SetActive(false);
                }
                TimeOutPanel.SetActive(true);
                PlayPanel.SetActive(true);
                MinMapObj.SetActive(true);
                TimerPanel.SetActive(false);
                MiniMap.SetActive(false);
                MiniButton.SetActive(false);
                adMobManager.instance.BannerOnTransitions();
                break;
            case 21:
                if (MissionActive)
                {
                    QualityPanel.SetActive(true);

                }
                else
                {
                    QualityPanel.SetActive(false);
                }
                PlayPanel.SetActive(true);
                MinMapObj.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;
            case 22:
                Time.timeScale = 1;
                // Refuel reward: half the tank is added. For example, with a maximum of 100 and 30
                // left, the slider goes to 80. The Slider clamps to its maximum, so 70 becomes
                // 100.
                float fuelget = FuelSlider.maxValue / 2;
                FuelSlider.value = FuelSlider.value + fuelget;
                if (MissionActive)
                {
                    QualityPanel.SetActive(true);

                }
                else
                {
                    QualityPanel.SetActive(false);
                }
                PlayPanel.SetActive(true);
                MinMapObj.SetActive(true);
                TimerPanel.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;
            case 23:
                Time.timeScale = 1;
                // Extra-time reward: the timer's minutes are set to a quarter of the mission's
                // full time, so an 8-minute job gets 2 minutes, and the countdown restarts.
                float jobTime = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._timers;
                jobTime = jobTime / 4;
                TImerScript.instance.minutes = jobTime;
                TImerScript.instance.startCounter = true;
                if (MissionActive)
                {
                    QualityPanel.SetActive(true);

                }
                else
                {
                    QualityPanel.SetActive(false);
                }
                PlayPanel.SetActive(true);
                TimerPanel.SetActive(true);
                MinMapObj.SetActive(true);
                MiniMap.SetActive(true);
                MiniButton.SetActive(true);
                break;

            case 24:
                CityMapPanel.SetActive(true);
                break;
            case 25:
                break;
            case 26:
                LoadingScreen.SetActive(true);
                break;
        }
    }
    //while moving player should get the fuel
    public void GetFuel()
    {

        // Adds one slider unit per second of game time, because Time.deltaTime is added each
        // frame, and only during a mission.
        if (MissionActive)
        {
            if (instance.FuelSlider.value <= instance.FuelSlider.maxValue)
            {
                instance.FuelSlider.value = instance.FuelSlider.value + Time.deltaTime;
            }
            else
            {
                instance.FuelSlider.value = instance.FuelSlider.maxValue;
            }
        }
    }
    // this will show distance from loading point to drop point
    void GetDistance()
    {
        if (MissionActive)
        {
            Transform Start = playerIns.transform;
            Transform End = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._dropPoint;
            float _Distance = Vector3.Distance(Start.position, End.position);
            if (debugOn)
            {
                Debug.Log("Distance = " + _Distance);
            }
            NewDistace = _Distance;
            // For example, 600 units gives 600 / 250 = 2.4, shown as "2 km", and 100 units gives
            // 400, shown as "400 m". The int cast drops the fraction first, so 249.7 units shows
            // "996 m".
            if (_Distance >= 250)
            {
                NewDistace = (int)_Distance / 250f;
                DistaceText.text = Mathf.Round(NewDistace).ToString() + " km";
            }
            else
            {
                NewDistace = (int)_Distance * 4f;
                DistaceText.text = Mathf.Round(NewDistace).ToString() + " m";
            }

        }
        else
        {
        }
        SpeedText.text = Mathf.Round(speed).ToString() + " Km/h";

    }

    // this will show checking mission status called in for loop
    void CheckMissionStatus()
    {

        if (MissionActive)
        {
            GetSpeedFine();
            GetDistance();
            GetFuel();
        }
        else
        {
            GetDistance();
        }
    }


    // this function will call when player got damage 
    public void GetDamageFine()
    {
        float Totalpayble = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex]._cashPoints;

        float GoodsLeft = (instance.GoodsDamageSlider.value * Totalpayble) / 100;

        GoodsLeft = GoodsLeft - Totalpayble;

        GoodsDamage = GoodsLeft;

    }

    //this function will give limit to player drive to limit;
    void GetSpeedFine()
    {

        if (MissionActive)
        {
            if (speed > 60 && speed < 80)
            {

                if (!FinePanel.activeInHierarchy)
                {
                    if (!SpeedLimitFifty && !SpeedLimitEighty)
                    {
                        CurruntFine = 100;

                        // Gold never goes below 0: a player who can't cover the fine is set to 0.
                        // The result is saved, but the gold label is not refreshed here.
                        if (Gold >= CurruntFine)
                        {
                            Gold -= int.Parse(CurruntFine.ToString());
                        }
                        else
                        {
                            Gold = 0;
                        }
                        PlayerPrefs.SetInt("MyMoney", Gold);
                        if (debugOn)
                        {
                            Debug.Log("Limit Fine Current Gold = " + Gold);
                        }

                        // The speed achievement can only fire together with a fine charged above
                        // 70.
                        if (speed > 70)
                        {
                            if (!PlayerPrefs.HasKey("whizz") || PlayerPrefs.GetInt("whizz") == 0)
                            {
                                if (Social.localUser.authenticated)
                                {

                                    Social.ReportProgress("ACHIEVEMENT_ID_5", 100, (bool success) =>
                                    {
                                        if (success)
                                        {
                                            PlayerPrefs.SetInt("whizz", 1);
                                        }

                                    });
                                }
                            }
                        }
                    }
                    SpeedLimitFifty = true;
                    SpeedLimitEighty = false;
                    FinePanel.SetActive(true);
                    SpeedFineText.text = "Regular speed limit = " + InCityLimit + " KMPH" + "\nTotal Fine = " + CurruntFine + " $";
                }
            }
            else if (speed > 80)
            {
                if (!FinePanel.activeInHierarchy)
                {
                    if (!SpeedLimitEighty && !SpeedLimitFifty)
                    {
                        CurruntFine = 500;
                        if (Gold >= CurruntFine)
                        {
                            Gold -= int.Parse(CurruntFine.ToString());
                        }
                        else
                        {
                            Gold = 0;
                        }
                        PlayerPrefs.SetInt("MyMoney", Gold);
                        if (debugOn)
                        {
                            Debug.Log("Limit Fine Current Gold = " + Gold);
                        }
                    }
                    SpeedLimitFifty = false;
                    SpeedLimitEighty = true;
                    FinePanel.SetActive(true);
                    SpeedFineText.text = "Regular speed limit = " + OutCityLimit + " KMPH" + "\nTotal Fine = " + CurruntFine + " $";
                }
            }
            else
            {
                SpeedLimitFifty = false;
                SpeedLimitEighty = false;
                FinePanel.SetActive(false);
                SpeedFineText.text = "No Mission Active Now";
            }
        }
        // The top-speed achievement is checked at 100 or more whether or not a mission is active.
        if (speed >= 100)
        {
            if (!PlayerPrefs.HasKey("expert") || PlayerPrefs.GetInt("expert") == 0)
            {
                if (Social.localUser.authenticated)
                {

                    Social.ReportProgress("ACHIEVEMENT_ID_6", 100, (bool success) =>
                    {
                        if (success)
                        {
                            PlayerPrefs.SetInt("expert", 1);
                        }
                    });
                }
            }
        }

    }

    // shows the details of the goods on the current job
    public void GetGoodsInfo()
    {
        if (!GoodsInfoPanel.activeInHierarchy)
        {
            GoodsInfoPanel.SetActive(true);
        }
        else
        {
            GoodsInfoPanel.SetActive(false);
        }
        if (MissionActive)
        {
            var CurrentJob = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions[NewGameManager.instance._currMissionIndex];
            string Company = CurrentJob.CouriorCompany;
            string Product = CurrentJob.CouriorType;
            string Destination = CurrentJob.CouriorCity;
            string Earnings = CurrentJob._cashPoints.ToString();
            string Distance = CurrentJob.ShowDistance;
            string TravelTime = CurrentJob.ShowTime;
            GoodsInfoText.text = "Logistics = " + Company + "\nProduct = " + Product + "\nDestination = " + Destination + "\nEarnings = " + Earnings + " $\nTravel Distance = " + Distance + "\n" + TravelTime;
        }
    }


    // Luncher Singnals Script
    public void HeadLightON()
    {
        // The headlight icon mirrors the controller's headlight flag after each toggle.
        PlayerControle.headLightsOn = !PlayerControle.headLightsOn;
        if (PlayerControle.headLightsOn)
        {
            HeadLight_On_UI.GetComponent<Image>().enabled = true;
        }
        else
        {
            HeadLight_On_UI.GetComponent<Image>().enabled = false;
        }
    }
    /// <summary>
    /// Switching one side on turns the other side and the hazards off. Each press starts another
    /// IndecatorOn coroutine, and a running loop ends after its current cycle once the flag it
    /// watches is false.
    /// </summary>
    public void TurnLeft()
    {
        turnLeftOn = !turnLeftOn;
        turnRightOn = false;
        turnBothOn = false;
        StartCoroutine(IndecatorOn());
    }
    public void TurnRight()
    {
        turnRightOn = !turnRightOn;
        turnLeftOn = false;
        turnBothOn = false;
        StartCoroutine(IndecatorOn());
    }
    /// <summary>
    /// Hazards set both sides together, or clear both when pressed again.
    /// </summary>
    public void TurnBothOn()
    {
        if (!turnBothOn)
        {
            turnBothOn = true;
            turnLeftOn = true;
            turnRightOn = true;
        }
        else
        {
            turnBothOn = false;
            turnLeftOn = false;
            turnRightOn = false;
        }

        StartCoroutine(IndecatorOn());
    }
    /// <summary>
    /// The mode is chosen once at the start. Each cycle waits 0.5 s, lights the truck lights and
    /// the icon, waits 0.5 s, and turns them off, so lights and icons always end dark. The hazard
    /// loop watches turnLeftOn, so TurnRight, which clears it, also ends the hazards.
    /// </summary>
    IEnumerator IndecatorOn()
    {
        if (turnLeftOn && turnRightOn)
        {
            do
            {
                yield return new WaitForSeconds(0.5f);
                foreach (Light LL in playerIns.GetComponent<LightManager>().LightLeft)
                {
                    LL.enabled = true;
                }
                LeftIn.GetComponent<Image>().enabled = true;
                foreach (Light LR in playerIns.GetComponent<LightManager>().LightRight)
                {
                    LR.enabled = true;
                }
                RightIn.GetComponent<Image>().enabled = true;
                yield return new WaitForSeconds(0.5f);
                foreach (Light LL in playerIns.GetComponent<LightManager>().LightLeft)
                {
                    LL.enabled = false;
                }
                LeftIn.GetComponent<Image>().enabled = false;
                foreach (Light LR in playerIns.GetComponent<LightManager>().LightRight)
                {
                    LR.enabled = false;
                }
                RightIn.GetComponent<Image>().enabled = false;

            }
            while (turnLeftOn);
        }
        else if (turnLeftOn && !turnRightOn)
        {
            do
            {
                yield return new WaitForSeconds(0.5f);
                foreach (Light LL in playerIns.GetComponent<LightManager>().LightLeft)
                {
                    LL.enabled = true;
                }
                LeftIn.GetComponent<Image>().enabled = true;
                yield return new WaitForSeconds(0.5f);
                foreach (Light LL in playerIns.GetComponent<LightManager>().LightLeft)
                {
                    LL.enabled = false;
                }
                LeftIn.GetComponent<Image>().enabled = false;
            }
            while (turnLeftOn);
        }
        else if (turnRightOn && !turnLeftOn)
        {
            do
            {
                yield return new WaitForSeconds(0.5f);
                foreach (Light LR in playerIns.GetComponent<LightManager>().LightRight)
                {
                    LR.enabled = true;
                }
                RightIn.GetComponent<Image>().enabled = true;
                yield return new WaitForSeconds(0.5f);
                foreach (Light LR in playerIns.GetComponent<LightManager>().LightRight)
                {
                    LR.enabled = false;
                }
                RightIn.GetComponent<Image>().enabled = false;
            }
            while (turnRightOn);
        }
    }



    //on Click City Button Call
    public void CitySelected(int num)
    {
        SpawnPoint = SpawnPoints[num];
        PlayerPrefs.SetInt("SpawnPoint", num);
    }

    // For minimap check compatible
    public void MiniMapCall()
    {

        if (bl_MiniMap.isFullScreen == true)
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            MiniMap.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
        }
        else
        {
            MiniMap.GetComponent<RectTransform>().anchorMin = MapMin;
            MiniMap.GetComponent<RectTransform>().anchorMax = MapMax;
        }
    }
    // for Truck changing update player data
    public void CheckReference()
    {

        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            PlayerPrefs.SetInt("ThisTruck", CurrentTruck);
            playerIns = playerTruck[CurrentTruck];

            PlayerRB = playerIns.GetComponent<Rigidbody>();
            TManager = playerIns.GetComponent<TrailerManager>();
            TruckManager = playerIns.GetComponent<ManagerOnTruck>();
            PlayerControle = playerIns.GetComponent<RCCCarControllerV2>();
            CamManager = FindObjectOfType<RCCCamManager>();


        }
    }
    /// <summary>
    /// After rebinding, the minimap, camera and first car-change slot are pointed at the new truck.
    /// The gold achievements are then checked at 5000 and 10000, each under its own flag.
    /// </summary>
    public void PlayerUpdate()
    {
        CheckReference();
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            bl_MiniMap.instance.m_Target = playerIns;
            RCCCarCamera.instance.playerCar = playerIns.transform;
            RCCCarChange.instance.vehicles[0] = PlayerControle;


        }
        if (!PlayerPrefs.HasKey("cash1") || PlayerPrefs.GetInt("cash1") == 0)
        {
            if (Gold >= 5000)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_1", 100, (bool success) =>
                {
                    if (success)
                    {
                        PlayerPrefs.SetInt("cash1", 1);
                    }
                });
            }
        }
        if (!PlayerPrefs.HasKey("cash2") || PlayerPrefs.GetInt("cash2") == 0)
        {
            if (Gold >= 10000)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_7", 100, (bool success) =>
                {
                    if (success)
                    {
                        PlayerPrefs.SetInt("cash2", 1);
                    }
                });
            }
        }

    }
    /// <summary>
    /// A kinematic body ignores physics forces, so this freezes the truck in place until
    /// PlayerHoltGo clears the flag.
    /// </summary>
    public void PlayerHolt()
    {
        PlayerRB.isKinematic = true;
    }
    public void PlayerHoltGo()
    {
        PlayerRB.isKinematic = false;
    }
    /// <summary>
    /// The enabled state of the handbrake image is the brake state. FreezePosition locks all three
    /// position axes but leaves rotation free. None removes every constraint, including any set in
    /// the inspector.
    /// </summary>
    public void HandBreackButton()
    {
        if (!HandBrake_UI.GetComponent<Image>().enabled)
        {
            HandBrake_UI.GetComponent<Image>().enabled = true;
            PlayerRB.constraints = RigidbodyConstraints.FreezePosition;
        }
        else
        {
            HandBrake_UI.GetComponent<Image>().enabled = false;
            PlayerRB.constraints = RigidbodyConstraints.None;
        }

    }

    // load the trailer
    public void TrailerLoad()
    {

        if (debugOn)
        {
            Debug.Log("Load player trailer");
        }
        GameObject currentPlayer = playerIns;
        PlayerUpdate();
        PlayerHolt();
        playerTruck[CurrentTruck].transform.position = currentPlayer.transform.position;
        playerTruck[CurrentTruck].transform.rotation = currentPlayer.transform.rotation;
        if (TutorialOn == 1)
        {
            TutorialSetting(4);
        }
        // Invoke finds the method by name, so renaming HoltGo would silently stop the truck from
        // being released.
        Invoke("HoltGo", 0.5f);
    }
    void HoltGo()
    {
        PlayerHoltGo();
    }
    /// <summary>
    /// Same pose hand-off as TrailerLoad, without freezing; then the current city's trailer object
    /// is hidden.
    /// </summary>
    public void TrailerUnload()
    {
        if (debugOn)
        {
            Debug.Log("Unload player trailer");
        }
        GameObject currentPlayer = playerIns;
        PlayerUpdate();
        playerTruck[CurrentTruck].transform.position = currentPlayer.transform.position;
        playerTruck[CurrentTruck].transform.rotation = currentPlayer.transform.rotation;

        PlayerTrailer[NewGameManager.instance._currentCityNo].SetActive(false);
    }

    //NextTruckSelect For Player 
    public void TrailerNext()
    {
        // Wraps around: from the last index, CurrentTrailer is set to −1 and the call repeats, so
        // the next pick is 0.
        if (CurrentTrailer < TManager.PlayerLoader.Length - 1)
        {
            CurrentTrailer++;
            TManager.GetTrailer(CurrentTrailer);
        }
        else
        {
            CurrentTrailer = -1;
            TrailerNext();
        }

    }
    public void TrailerPre()
    {
        // Wraps the other way: at 0 the index is set to Length, and the repeated call steps down
        // to the last trailer.
        if (CurrentTrailer > 0)
        {
            CurrentTrailer--;
            TManager.GetTrailer(CurrentTrailer);
        }
        else
        {
            CurrentTrailer = TManager.PlayerLoader.Length;
            TrailerPre();
        }
    }
    /// <summary>
    /// The trailer is switched on before the variant is chosen.
    /// </summary>
    public void TrailerSet(int Num)
    {
        CurrentTrailer = Num;
        TManager.TrailerOn();
        TManager.GetTrailer(CurrentTrailer);
    }
    public void TruckNext()
    {
        // Same wrap-around as the trailer methods, over playerTruck, followed by
        // CurrentSelectTruck.
        if (CurrentTruck < playerTruck.Length - 1)
        {
            CurrentTruck++;
            CurrentSelectTruck();
        }
        else
        {
            CurrentTruck = -1;
            TruckNext();
        }

    }
    public void TruckPrev()
    {
        if (CurrentTruck > 0)
        {
            CurrentTruck--;
            CurrentSelectTruck();
        }
        else
        {
            CurrentTruck = playerTruck.Length;
            TruckPrev();
        }
    }
    /// <summary>
    /// Hides every truck, saves the choice and shows the selected one. In gameplay it also rebinds
    /// the references and applies CurrentTrailer to the new truck's TrailerManager.
    /// </summary>
    public void CurrentSelectTruck()
    {
        foreach (GameObject pT in playerTruck)
        {
            pT.SetActive(false);
        }
        PlayerPrefs.SetInt("ThisTruck", CurrentTruck);
        playerTruck[CurrentTruck].SetActive(true);
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            CheckReference();
            TManager.GetTrailer(CurrentTrailer);
        }
    }
    /// <summary>
    /// Toggles the truck panel. When open, PanelSettings(1) closes it back to the gameplay HUD.
    /// When closed, it opens, and outside Home the truck is reset to the spawn point.
    /// </summary>
    public void TruckPanelC()
    {
        if (TruckPanel.activeInHierarchy)
        {
            PanelSettings(1);
        }
        else
        {
            TruckPanel.SetActive(true);
            if (SceneManager.GetActiveScene().name != "Home")
            {
                SpawnOnStart();

            }
        }

    }
    public void TrailerPanelC()
    {
        TrailerPanel.SetActive(true);
    }
    /// <summary>
    /// Closes the truck and trailer panels, restores the HUD and rebinds the references in case the
    /// truck changed.
    /// </summary>
    public void TruckPanelDone()
    {
        TruckPanel.SetActive(false);
        PlayPanel.SetActive(true);
        MiniMap.SetActive(true);
        MiniButton.SetActive(true);
        TrailerPanel.SetActive(false);
        PlayerUpdate();
    }

    /// <summary>
    /// With done 0, only pick point num and its minimap icon are shown. Any other value shows every
    /// pick point and icon and ignores num. Each pick point needs a bl_MiniMapItem in its children.
    /// </summary>
    public void PickPointActive(int num, int done)
    {
        if (done == 0)
        {
            foreach (GameObject PP in PickPoints)
            {
                PP.SetActive(false);
                PP.GetComponentInChildren<bl_MiniMapItem>().HideItem();
            }
            PickPoints[num].SetActive(true);
            PickPoints[num].GetComponentInChildren<bl_MiniMapItem>().ShowItem();
        }
        else
        {
            foreach (GameObject PP in PickPoints)
            {
                PP.SetActive(true);
                PP.GetComponentInChildren<bl_MiniMapItem>().ShowItem();
                if (debugOn)
                {
                    Debug.Log("Point Active true " + PP);
                }
            }
        }
    }
    /// <summary>
    /// playerIns is rebound only if it is already set, and SpawnPoint is refreshed from the saved
    /// index only if it is already set. The truck is then moved to the saved spawn transform.
    /// </summary>
    public void SpawnOnStart()
    {
        if (playerIns)
        {

            playerIns = playerTruck[CurrentTruck];
        }
        else
        {
            if (debugOn)
            {
                Debug.Log("Not Able to Spawn, PlayerIns is empty");
            }
        }
        if (SpawnPoint)
        {
            int PN = PlayerPrefs.GetInt("SpawnPoint");
            SpawnPoint = SpawnPoints[PN];
            if (debugOn)
            {
                Debug.Log("SpawnPoint ", SpawnPoint);
            }
        }
        else
        {
            if (debugOn)
            {
                Debug.Log("Not Able to Spawn, Spawnpoint is empty");
            }
        }
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            int PN = PlayerPrefs.GetInt("SpawnPoint");
            playerIns.transform.position = SpawnPoints[PN].transform.position;
            playerIns.transform.rotation = SpawnPoints[PN].transform.rotation;
            // In gameplay the truck is frozen, time is restored and the HUD shown. The truck is
            // released one second later; Invoke uses scaled time, which was just set to normal.
            PlayerHolt();
            Time.timeScale = 1;
            PanelSettings(1);
            Invoke("PlayerHoltGo", 1);
        }
        else
        {
            int PN = PlayerPrefs.GetInt("SpawnPoint");
            playerIns.transform.position = SpawnPoints[PN].transform.position;
            playerIns.transform.rotation = SpawnPoints[PN].transform.rotation;
        }
    }
    /// <summary>
    /// Activates every pick point without touching its minimap icon, unlike PickPointActive.
    /// </summary>
    public void PickPointsActive()
    {
        foreach (GameObject PP in PickPoints)
        {
            PP.SetActive(true);
        }
    }
    public void HornPlay()
    {
        playerIns.GetComponent<SoundManager>().PlayHorn();
    }
    /// <summary>
    /// CameraCount 6 hides the minimap, all five meters and the driver model. Any other view
    /// restores them, but only when not paused and the play panel is visible, so menus and pauses
    /// keep the HUD hidden.
    /// </summary>
    public void CheckCamView()
    {
        if (CameraCount == 6)
        {
            instance.MiniMap.SetActive(false);
            instance.MiniButton.SetActive(false);
            Meter1.SetActive(false);
            Meter2.SetActive(false);
            Meter3.SetActive(false);
            Meter4.SetActive(false);
            Meter5.SetActive(false);
            if (TruckManager.Driver.activeInHierarchy)
            {
                TruckManager.Driver.SetActive(false);
            }

        }
        else if (!PauseGame && instance.PlayPanel.activeInHierarchy)
        {

            MiniMap.SetActive(true);
            MiniButton.SetActive(true);
            Meter1.SetActive(true);
            Meter2.SetActive(true);
            Meter3.SetActive(true);
            Meter4.SetActive(true);
            Meter5.SetActive(true);
            if (!TruckManager.Driver.activeInHierarchy)
            {
                TruckManager.Driver.SetActive(true);
            }
        }

    }
    /// <summary>
    /// Camera view 1 uses case 25, which leaves every gameplay panel hidden; any other view shows
    /// the normal HUD.
    /// </summary>
    public void StartCameraUI()
    {
        if (CameraCount == 1)
        {
            PanelSettings(25);
        }
        else
        {
            PanelSettings(1);
        }
    }

    //Launching Function
    public void JobStatus()
    {
        int Currentcityno = NewGameManager.instance._currentCityNo;

        int TrailerActive = NewGameManager.instance._gmMissionsLevels[Currentcityno]._missions[NewGameManager.instance._currMissionIndex]._trailerIndex;
        for (int a = 0; a < CourierCompany.Length; a++)
        {

            TrailerImage[a].sprite = TrailerSprite[NewGameManager.instance._gmMissionsLevels[Currentcityno]._missions[a]._trailerIndex];
        }
        for (int a = 0; a < CourierCompany.Length; a++)
        {
            CourierCompany[a].text = NewGameManager.instance._gmMissionsLevels[Currentcityno]._missions[a].CouriorCompany;
            CourierName[a].text = NewGameManager.instance._gmMissionsLevels[Currentcityno]._missions[a].CityName;
            CourierType[a].text = NewGameManager.instance._gmMissionsLevels[Currentcityno]._missions[a].CouriorType;
            TypeName[a].text = NewGameManager.instance._gmMissionsLevels[Currentcityno]._missions[a].CouriorCity;
            CourierDest[a].text = NewGameManager.instance._gmMissionsLevels[Currentcityno]._missions[a].ShowDistance;
            CourierTime[a].text = NewGameManager.instance._gmMissionsLevels[Currentcityno]._missions[a].ShowTime;
            CostText[a].text = "$" + NewGameManager.instance._gmMissionsLevels[Currentcityno]._missions[a]._cashPoints.ToString();
        }
        CityName = CurCityName[NewGameManager.instance._currentCityNo];
        CityNameText.text = "Selected City " + CityName;
    }
    /// <summary>
    /// Each scene has its own purchase flag: "AdRemove" in garage, "UnlockAllTruck" in Home and
    /// "unlockAllJobs" in "PlayOne". A value of 1 hides that scene's offer button. A missing key is
    /// created as 0 and the button is shown.
    /// </summary>
    public void SpacialPurchaseCheck()
    {
        if (SceneManager.GetActiveScene().name == "garage")
        {
            if (PlayerPrefs.HasKey("AdRemove"))
            {
                if (PlayerPrefs.GetInt("AdRemove") == 1)
                {
                    SpacialOfferButton.SetActive(false);
                }
                else
                {
                    SpacialOfferButton.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetInt("AdRemove", 0);
                SpacialOfferButton.SetActive(true);
            }
        }
        if (SceneManager.GetActiveScene().name == "Home")
        {
            if (PlayerPrefs.HasKey("UnlockAllTruck"))
            {
                if (PlayerPrefs.GetInt("UnlockAllTruck") == 1)
                {
                    unclockTrucksButton.SetActive(false);
                }
                else
                {
                    unclockTrucksButton.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetInt("UnlockAllTruck", 0);
                unclockTrucksButton.SetActive(true);
            }
        }
        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            if (PlayerPrefs.HasKey("unlockAllJobs"))
            {
                if (PlayerPrefs.GetInt("unlockAllJobs") == 1)
                {
                    unclockJobsButton.SetActive(false);
                }
                else
                {
                    unclockJobsButton.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetInt("unlockAllJobs", 0);
                unclockJobsButton.SetActive(true);
            }
        }
    }
    public void spacialOfferCall()
    {
        if (SpacialOfferPanel.activeInHierarchy)
        {
            SpacialOfferPanel.SetActive(false);
        }
        else
        {
            SpacialOfferPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Each mission button first runs its own lock check. Any that still show the lock image are
    /// then forced open: child 3 is hidden, the button made clickable, and the title and pay
    /// refreshed from the mission data before the lock icon is swapped and hidden.
    /// </summary>
    public void UnclockAllJobs()
    {
        MissionButtonScript[] MBS = FindObjectsOfType<MissionButtonScript>();
        foreach (MissionButtonScript MSB in MBS)
        {
            MSB.LockUnlockMission();
            if (MSB.LockImage.enabled)
            {
                MSB.clickableTrue = true;
                MSB.gameObject.transform.GetChild(3).gameObject.SetActive(false);
                MSB.gameObject.GetComponent<Button>().interactable = true;
                MSB._shipmentTitles.text = MSB._gmInstance._gmMissionsLevels[MSB._currentCity]._missions[MSB._missionIndex]._shipMentTitle;
                MSB._costs.text = MSB._gmInstance._gmMissionsLevels[MSB._currentCity]._missions[MSB._missionIndex]._cashPoints.ToString();
                MSB.LockImage.sprite = MSB.UnLock;
                MSB.LockImage.enabled = false;
            }
        }
    }
    /// <summary>
    /// Closes the no-coin prompt and moves from the garage to the store.
    /// </summary>
    public void PromptToStore()
    {
        NoCoinPromptPanel.SetActive(false);
        UIAnimation.instance.GarageToStore();
    }
    public void SuccessPromtCall()
    {
        if (IAPSuccesPrompt.activeInHierarchy)
        {
            IAPSuccesPrompt.SetActive(false);
        }
        else
        {
            IAPSuccesPrompt.SetActive(true);
        }
    }
}
