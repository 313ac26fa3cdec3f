// The game's three build scenes, built in code as the editor's scene files would hold them (no scene files here;
// art is a blank sprite). Every scene holds the same objects, as PlayManager needs every reference in each.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Index c of Cities is city c: its spawn point, trailer, pick point and drop points all sit
    /// near x = 10000c, and its jobs deliver to the next city, wrapping from Lakeside back to
    /// Riverton.
    /// </summary>
    static readonly string[] Cities = { "Riverton", "Hillcrest", "Lakeside" };
    /// <summary>
    /// Companies, Goods and DropDistances are indexed by job number m (0 to 3), so every city
    /// offers the same four kinds of job.
    /// </summary>
    static readonly string[] Companies = { "FastFreight", "CargoLine", "BlueHaul", "IronRoad" };
    static readonly string[] Goods = { "Fruit", "Steel", "Fuel", "Timber" };
    /// <summary>
    /// Distances in scene units from the city's spawn point; Mission shows those under 250 as
    /// metres at 4 per unit and the rest as kilometres at 250 per km, so 200 reads 800 m and 2000
    /// reads 8 km.
    /// </summary>
    static readonly float[] DropDistances = { 200, 2000, 3000, 4000 };

    /// <summary>
    /// All three build indices share one Build, so garage and Home get the same full set of
    /// gameplay objects as PlayOne.
    /// </summary>
    public static void Register()
    {
        PlayerLoop.Register(0, "garage", Build);
        PlayerLoop.Register(1, "PlayOne", Build);
        PlayerLoop.Register(2, "Home", Build);
    }

    static GameObject Make(string name, Transform parent = null, float x = 0)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, 0, 0);
        return g;
    }

    /// <summary>
    /// A name already made in this scene gets Tween appended, so where UIAnimation's filled fields
    /// share names with PlayManager's, PlayManager's objects, filled first, keep the plain names.
    /// </summary>
    static GameObject Ui(string name, Transform parent = null)
    {
        if (PlayerLoop.objects.Any(g => g.name == name)) name += "Tween";
        var g = new GameObject(name);
        g.AddComponent<RectTransform>().parent = parent;
        g.AddComponent<Image>();
        return g;
    }

    static T Ui<T>(string name, Transform parent = null) where T : Component, new() => Ui(name, parent).AddComponent<T>();

    static Sprite Blank() => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

    /// <summary>
    /// Load runs this while its loaded flag is false, and PlayerLoop.Wake returns at once in that
    /// state, so no script's Awake runs until every reference below is set.
    /// </summary>
    static void Build()
    {
        var pm = Make("PlayManager").AddComponent<PlayManager>();
        var ui = Make("UIAnimation").AddComponent<UIAnimation>();
        var gm = Make("NewGameManager").AddComponent<NewGameManager>();
        Make("NewUIManager").AddComponent<NewUIManager>();
        var ads = Make("Ads");
        ads.AddComponent<adMobManager>();
        ads.AddComponent<UnityAdsExample>();
        ads.AddComponent<ChartBoostOnE>();
        var mainCamera = Make("MainCamera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        Make("RCCCarCamera").AddComponent<RCCCarCamera>();
        pm.CamManager = Make("RCCCamManager").AddComponent<RCCCamManager>();
        Make("RCCCarChange").AddComponent<RCCCarChange>().vehicles = new RCCCarControllerV2[1];
        Make("bl_MiniMap").AddComponent<bl_MiniMap>();

        pm.TruckName = new[] { "Road Runner", "Heavy Hauler", "Titan", "Giant Defender" };
        pm.TruckPrice = new[] { 0, 500, 1000, 2000 };
        pm.playerTruck = Enumerable.Range(0, pm.TruckName.Length).Select(Truck).ToArray();
        // The player drives Truck3, the Giant Defender priced 2000; the four references below come
        // from its components, so they all point at that one truck.
        pm.playerIns = pm.playerTruck[3];
        pm.PlayerRB = pm.playerIns.GetComponent<Rigidbody>();
        pm.TManager = pm.playerIns.GetComponent<TrailerManager>();
        pm.TruckManager = pm.playerIns.GetComponent<ManagerOnTruck>();
        pm.PlayerControle = pm.playerIns.GetComponent<RCCCarControllerV2>();

        pm.CurCityName = Cities;
        // Spawn point c sits at x = 10000c, e.g. 20000 for Lakeside; the player starts at city 0.
        pm.SpawnPoints = Enumerable.Range(0, Cities.Length).Select(c => Make("SpawnPoint" + c, null, 10000 * c)).ToArray();
        pm.SpawnPoint = pm.SpawnPoints[0];
        // One trailer per city, 20 units past its spawn point; pick points lie 50 units past it,
        // each with a minimap item child.
        pm.PlayerTrailer = Enumerable.Range(0, Cities.Length).Select(Trailer).ToArray();
        pm.PickPoints = Enumerable.Range(0, Cities.Length).Select(c => Make("PickPoint" + c, null, 10000 * c + 50)).ToArray();
        foreach (var pickPoint in pm.PickPoints) Make(pickPoint.name + "Icon", pickPoint.transform).AddComponent<bl_MiniMapItem>();
        pm.currentMissionTrigger = Make("currentMissionTrigger");
        pm.FreeModeObjects = new List<GameObject> { Make("FreeModeObject0"), Make("FreeModeObject1") };
        pm.InCityLimit = 60;
        pm.OutCityLimit = 80;
        // Three mission levels, one per city, each holding that city's four missions.
        gm._gmMissionsLevels = Enumerable.Range(0, Cities.Length).Select(c => new MissionsLevel { _missions = Enumerable.Range(0, 4).Select(m => Mission(c, m)).ToArray() }).ToArray();

        // Fill runs after the fields set above, so it supplies only UI references still null, and
        // filling PlayManager before UIAnimation decides which objects keep plain names.
        Fill(pm);
        Fill(ui);
        // A Slider's maximum starts at 1, so Effect and Music start full; the fuel slider's range
        // is widened to 100 while its value stays 0.
        pm.EffectSlider.value = 1;
        pm.MusicSlider.value = 1;
        pm.FuelSlider.maxValue = 100;
        foreach (var hidden in new[] { pm.GBI, pm.HandBrake_UI, pm.ModeSelectPanel, pm.DoublePrompt, pm.FreeCoinPrompt, pm.NoAdNotification, pm.NoCoinPromptPanel, pm.IAPSuccesPrompt, pm.SpacialOfferPanel })
            hidden.SetActive(false);
        // The headlight and indicator icons start with their Image disabled, which reads as off.
        foreach (var icon in new[] { pm.HeadLight_On_UI, pm.LeftIn, pm.RightIn }) icon.GetComponent<Image>().enabled = false;
        for (int i = 0; i < 3; i++) Make("LoadingDot" + i, pm.LoadingScreen.transform);

        for (int i = 0; i < 4; i++) MissionButton(i, pm.JobPanel.transform);
        Ui<Button>("AcceptButton", pm.JobPanel.transform).gameObject.AddComponent<NewAcceptButtonScript>();
        Ui<Text>("TimerText", pm.TimerPanel.transform).gameObject.AddComponent<TImerScript>();
        Ui<Text>("TotalRevenueBonus", pm.CompletePanel.transform).gameObject.AddComponent<TotalRevenueBonus>();
        Ui<Text>("TotalTImeBonus", pm.CompletePanel.transform).gameObject.AddComponent<TotalTImeBonus>();
        Ui<Text>("TrafficViolationCharges", pm.CompletePanel.transform).gameObject.AddComponent<TrafficViolationCharges>();
        var config = Make("TruckConfig").AddComponent<TruckConfig>();
        config.speed = Bars("Speed", config.transform);
        config.pickup = Bars("Pickup", config.transform);
        config.handling = Bars("Handling", config.transform);
    }

    // The inspector's UI references: an object named after each empty field (arrays: the field's name and index).
    static void Fill(Component owner)
    {
        // Only public instance fields that are still null are filled, so values already assigned,
        // such as CamManager or playerTruck, are kept.
        foreach (var field in owner.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(owner) == null))
        {
            var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            // Filled types are Sprite, Image, Text, Slider, Button and DOTweenAnimation, single or
            // in arrays, plus single GameObject fields; GameObject arrays and all other types are
            // skipped.
            if (type != typeof(Sprite) && type != typeof(Image) && type != typeof(Text) && type != typeof(Slider) && type != typeof(Button)
                && type != typeof(DOTweenAnimation) && (type != typeof(GameObject) || field.FieldType.IsArray)) continue;
            if (!field.FieldType.IsArray)
            {
                field.SetValue(owner, Reference(type, field.Name));
                continue;
            }
            // Arrays hold three sprites, one DOTweenAnimation, or four of any other type; a Text[]
            // field named Labels would get Labels0 to Labels3.
            var items = Array.CreateInstance(type, type == typeof(Sprite) ? 3 : type == typeof(DOTweenAnimation) ? 1 : 4);
            for (int i = 0; i < items.Length; i++) items.SetValue(Reference(type, field.Name + i), i);
            field.SetValue(owner, items);
        }
    }

    /// <summary>
    /// A Sprite field gets a blank sprite and no object; any other type gets a UI object named
    /// after the field, whose Image is reused when an Image is wanted.
    /// </summary>
    static object Reference(Type type, string name)
    {
        if (type == typeof(Sprite)) return Blank();
        var g = Ui(name);
        if (type == typeof(GameObject)) return g;
        if (type == typeof(Image)) return g.GetComponent<Image>();
        // The component type is known only at run time, so the generic AddComponent is closed over
        // it by reflection.
        return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);
    }

    /// <summary>
    /// A truck tagged Player with the components PlayManager reads, a child collider tagged
    /// mainTruck, three loaders, a horn and music source, and one light per side, both off.
    /// </summary>
    static GameObject Truck(int i)
    {
        var truck = Make("Truck" + i);
        truck.tag = "Player";
        truck.AddComponent<Rigidbody>();
        var trailers = truck.AddComponent<TrailerManager>();
        trailers.Trailer = Make(truck.name + "Trailer", truck.transform);
        trailers.PlayerLoader = Loaders(truck);
        truck.AddComponent<ManagerOnTruck>().Driver = Make(truck.name + "Driver", truck.transform);
        truck.AddComponent<RCCCarControllerV2>();
        var sound = truck.AddComponent<SoundManager>();
        sound.Horn = Make(truck.name + "Horn", truck.transform).AddComponent<AudioSource>();
        sound.BGMusic = Make(truck.name + "Music", truck.transform).AddComponent<AudioSource>();
        var lights = truck.AddComponent<LightManager>();
        lights.LightLeft = new[] { Make(truck.name + "LightLeft", truck.transform).AddComponent<Light>() };
        lights.LightRight = new[] { Make(truck.name + "LightRight", truck.transform).AddComponent<Light>() };
        lights.LightLeft[0].enabled = lights.LightRight[0].enabled = false;
        var body = Make(truck.name + "Collider", truck.transform);
        body.tag = "mainTruck";
        body.AddComponent<Collider>();
        return truck;
    }

    /// <summary>
    /// The city's trailer with its own three loaders and a child holding a Collider and a
    /// SelectTrailerTriggerScript.
    /// </summary>
    static GameObject Trailer(int city)
    {
        var trailer = Make("PlayerTrailer" + city, null, 10000 * city + 20);
        trailer.AddComponent<TrailerManager>().PlayerLoader = Loaders(trailer);
        var trigger = Make(trailer.name + "Trigger", trailer.transform);
        trigger.AddComponent<Collider>();
        trigger.AddComponent<SelectTrailerTriggerScript>();
        return trailer;
    }

    static GameObject[] Loaders(GameObject owner) => Enumerable.Range(0, 3).Select(k => Make(owner.name + "Loader" + k, owner.transform)).ToArray();

    static GameObject[] Bars(string name, Transform parent) => Enumerable.Range(0, 5).Select(k => Make(name + k, parent)).ToArray();

    // A city's jobs: job times in whole multiples of 4 minutes, drop points at set distances from the city's spawn point.
    static MissionData Mission(int city, int m) => new MissionData
    {
        _shipMentTitle = Goods[m] + " delivery",
        CouriorCompany = Companies[m],
        CityName = Cities[city],
        CouriorType = Goods[m],
        CouriorCity = Cities[(city + 1) % Cities.Length],
        ShowDistance = DropDistances[m] < 250 ? DropDistances[m] * 4 + " m" : DropDistances[m] / 250 + " km",
        ShowTime = "Time = " + 4 * (m + 1) + " min",
        _cashPoints = 1000 * (m + 1),
        _trailerIndex = m % 3,
        _timers = 4 * (m + 1),
        _dropPoint = Make($"DropPoint{city}_{m}", null, 10000 * city + DropDistances[m]).transform,
    };

    static void MissionButton(int i, Transform jobPanel)
    {
        var button = Ui("MissionButton" + i, jobPanel);
        button.AddComponent<Button>();
        var script = button.AddComponent<MissionButtonScript>();
        script._missionIndex = i;
        script._shipmentTitles = Ui<Text>(button.name + "Title", button.transform);
        script._costs = Ui<Text>(button.name + "Cost", button.transform);
        script.LockImage = Ui(button.name + "Lock", button.transform).GetComponent<Image>();
        // Only buttons 2 and 3 show their lock.
        script.LockImage.enabled = i >= 2;
        script.UnLock = Blank();
        Ui(button.name + "Cover", button.transform);
    }
}
