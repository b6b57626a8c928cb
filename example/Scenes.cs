/*
 * Assembles each screen's object tree in code, under one root that stays inactive until GameScreen
 * activates it. Open picks a builder by screen name. Each builder creates objects through Node and
 * the small helpers below, fills in the scripts' public fields and hooks button and slider events
 * to script methods. The garage also registers a placeholder prefab per car with Resources so it
 * can be spawned by path. Every screen gets a RALVENIXGameConstants object; the settings screen
 * has nothing else.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each screen the way its scene would: the objects, the scripts with their public fields
/// filled in and the buttons wired to the methods they call. Art is a blank placeholder: sprites and
/// materials carry only a name or a colour.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program checks its argument against this list. Open treats any name that is not one of the
    /// three builders as the settings screen.
    /// </summary>
    public static readonly string[] Names = { "garage", "instructor", "levels", "settings" };

    /// <summary>
    /// The four palette colours given to every car, in the order of the colour buttons: index 0 is
    /// red, 3 yellow.
    /// </summary>
    static readonly Color[] Swatches = { new Color(1f, 0f, 0f, 1f), new Color(0f, 0f, 1f, 1f), new Color(0f, 0f, 0f, 1f), new Color(1f, 1f, 0f, 1f) };
    static readonly Color White = new Color(1f, 1f, 1f, 1f);

    /// <summary>Builds the screen inactive, as a scene is loaded, and hands it to a GameScreen.</summary>
    public static GameScreen Open(string screen, TextWriter output)
    {
        var root = Node(null, char.ToUpper(screen[0]) + screen.Substring(1));
        // Deactivated before anything is attached, so the scripts below wake only when GameScreen
        // activates the root, after every field is set, as in a scene load.
        root.SetActive(false);
        Add<RALVENIXGameConstants>(root, "GameConstants");
        if (screen == "garage")
            Garage(root);
        else if (screen == "instructor")
            Instructor(root);
        else if (screen == "levels")
            Levels(root);
        return new GameScreen(root, screen == "settings", output);
    }

    static void Garage(GameObject root)
    {
        var properties = Add<CarProperties>(root, "CarProperties");
        // Only the first car, sold neither for coins nor in-app, starts unlocked; the Koenigsegg
        // is sold both ways. Only the bus overrides coins and bonus (60000, 250); the rest keep 0
        // and 100.
        properties.Cars = new[]
        {
            Car(0, "Bmw_M6_GT3", 3, 120, false, null),
            Car(1, "Beetle", 2, 90, true, null),
            Car(2, "Zonvord_Wraith", 3, 130, true, null),
            Car(3, "Monster_Bus", 6, 60, true, null, 60000, 250),
            Car(4, "Mclaren_MP4", 4, 190, true, null),
            Car(5, "GMC_Yukov", 5, 110, false, RALVENIXGameConstants.IAP_GY002_CAR),
            Car(6, "Koenigsegg_Agera_R", 4, 240, true, RALVENIXGameConstants.IAP_KA003_CAR),
        };
        // Registering takes each prefab out of the scene, so its Cars script does not run here. It
        // stores the prefab under "CarsPrefab/<name>", e.g. "CarsPrefab/Beetle", for
        // Resources.Load.
        foreach (var car in properties.Cars)
            Resources.Register("CarsPrefab/" + car._CarName, CarPrefab(car));

        var turntable = Node(root, "Turntable");
        // The camera sits under the root and orbits the turntable; Camera.main finds it as the
        // first camera on an active object.
        Add<Camera>(root, "Main Camera").gameObject.AddComponent<MouseOrbitImproved>().garageBaseObject = turntable.transform;
        var g = Add<BaseGarage>(root, "Screen");
        var ui = g.gameObject;
        g.carSpawnPoint = Node(root, "CarSpawnPoint").transform;
        g.barON = new Sprite { name = "barON" };
        g.barOFF = new Sprite { name = "barOFF" };
        g.WhiteSelected = new Sprite { name = "WhiteSelected" };
        g.YellowUnselected = new Sprite { name = "YellowUnselected" };
        // Both sliders start at 0, whose colour is red.
        g.ColorFromSlider = g.DemoColorFromSlider = Swatches[0];

        g.coinBalance = Label(ui, "CoinBalance", "");
        g.CarNumber = Label(ui, "CarNumber", "");
        g.CarSpeed = Label(ui, "CarSpeed", "");
        g.CarHealth = Label(ui, "CarHealth", "HEALTH");
        g.CarBonus = Label(ui, "CarBonus", "");
        g.healthBars = Bars(ui, "HealthBars", g.barOFF);
        g.speedBars = Bars(ui, "SpeedBars", g.barOFF);
        g.PreviousButton = Button(ui, "PreviousButton", g._Previous);
        g.NextButton = Button(ui, "NextButton", g._Next);
        g.CoinsButton = Button(ui, "CoinsButton", g.CoinPurchaseButton);
        g.CoinButtonText = Label(g.CoinsButton.gameObject, "Price", "");
        g.OrText = Label(ui, "OrText", "OR").gameObject;
        // Node leaves a new object active, so the OR label is switched off here explicitly.
        g.OrText.SetActive(false);
        g.IAPButton = Button(ui, "IAPButton", g.IAPPurchaseButton);
        g.IAPButtonText = Label(g.IAPButton.gameObject, "Price", "");
        g.SelectCurrentCar = Button(ui, "SelectCurrentCar", g.SelectCar);
        Label(g.SelectCurrentCar.gameObject, "Label", "DRIVE");
        g.PoliceCarPackButton = Button(ui, "PoliceCarPackButton", g.OpenPoliceCarPack);
        g.ComboButton = Button(ui, "ComboButton", g.IAP_Combo).gameObject;
        g.ComboPrice = Label(g.ComboButton, "ComboPrice", "");
        g.dealsButton = Button(ui, "dealsButton", g.OpenDeals).gameObject;
        Button(ui, "BackToChapterSelectButton", g.BackToChapterSelectButton);
        Button(ui, "OpenStore", g.OpenStore);

        // The swatches sit one to a frame beside the slider button, which the bus moves over them.
        g.ColorButtonParent = Node(ui, "ColorButtonParent");
        // Each swatch button passes its palette index, 0 to 3, matching the car's first four
        // materials. The slider button passes 4, the fifth, mixed material, and sits directly
        // under ColorButtonParent rather than in a frame.
        g.ColorButton_1 = Button(Node(g.ColorButtonParent, "Frame1"), "ColorButton_1", () => g.ColorButton_MultipleColor_func(0));
        g.ColorButton_2 = Button(Node(g.ColorButtonParent, "Frame2"), "ColorButton_2", () => g.ColorButton_MultipleColor_func(1));
        g.ColorButton_3 = Button(Node(g.ColorButtonParent, "Frame3"), "ColorButton_3", () => g.ColorButton_MultipleColor_func(2));
        g.ColorButton_4 = Button(Node(g.ColorButtonParent, "Frame4"), "ColorButton_4", () => g.ColorButton_MultipleColor_func(3));
        g.ColorSliderButton = Button(g.ColorButtonParent, "ColorSliderButton", () => g.ColorButton_MultipleColor_func(4));

        // This panel and the three below start inactive. They print as hidden, and their buttons
        // answer as hidden until something activates them.
        g.ColorSliderParent = Node(ui, "ColorSliderParent", false);
        g.ColorSlider = Slider(g.ColorSliderParent, "ColorSlider", g.ColorSliderValueChange);
        Button(g.ColorSliderParent, "CloseSlider", g.CloseSlider);

        // The offer of the colour slider, where the player tries the colours first.
        g.ColorSliderPurchase = Node(ui, "ColorSliderPurchase", false);
        g.DemoSlider = Slider(g.ColorSliderPurchase, "DemoSlider", g.Demo_ColorSliderValueChange);
        g.ColorSliderDynamic = Label(g.ColorSliderPurchase, "ColorSliderDynamic", "");
        Button(g.ColorSliderPurchase, "ColorSliderPurchaseButton", g.ColorSliderPurchaseButton);
        Button(g.ColorSliderPurchase, "CloseSliderPurchaseButton", g.CloseSliderPurchaseButton);

        g.CarLockedPopUp = Node(ui, "CarLockedPopUp", false);
        Button(g.CarLockedPopUp, "LaterCar", g.LaterCar);
        Button(g.CarLockedPopUp, "CarPopUpStore", g.CarPopUpStore);
        g.NotEnoughCoinsSlider = Node(ui, "NotEnoughCoinsSlider", false);
        Button(g.NotEnoughCoinsSlider, "LaterColorSlider", g.LaterColorSlider);
        Button(g.NotEnoughCoinsSlider, "ColorSliderStore", g.ColorSliderStore);
    }

    /// <summary>A car of the garage: unlocked unless it is sold for coins or in-app.</summary>
    static _CarProperties Car(int place, string name, int health, int speed, bool byCoin, string iapId, int coins = 0, int bonus = 100)
    {
        // ToArray gives _PalleteColor its own copy of Swatches, so changing one car's palette
        // leaves the others and Swatches alone. A car is free only when sold neither by coin nor
        // by in-app id.
        return new _CarProperties
        {
            _CarName = name, _CarNumbInGarage = place, _Health = health, _Speed = speed,
            _IsCarUnlocked = !byCoin && iapId == null, _UnlockByCoin = byCoin, _UnlockByIAP = iapId != null, _IAP_id = iapId,
            CoinValue = coins, BonusValue = bonus, _PalleteColor = Swatches.ToArray(),
        };
    }

    /// <summary>A blank placeholder car: its script with five materials, and a body to show them.</summary>
    static GameObject CarPrefab(_CarProperties car)
    {
        var prefab = new GameObject(car._CarName);
        var script = prefab.AddComponent<Cars>();
        script.carName = car._CarName;
        // Five materials: the four palette colours, then white, each named after the car. Index 4
        // is the one Cars.Start may recolour from saved values.
        script.myMaterials = car._PalleteColor.Concat(new[] { White }).Select(c => new Material { name = car._CarName, color = c }).ToArray();
        var body = new GameObject("Body");
        body.transform.parent = prefab.transform;
        // The body shows material 0, red, until Cars.Start switches to the saved colour index (0
        // when none is saved). SwitchColor finds this renderer through GetComponentInChildren.
        body.AddComponent<Renderer>().material = script.myMaterials[0];
        return prefab;
    }

    static void Instructor(GameObject root)
    {
        string[] names = { "Katie", "Owen", "Beckie", "Lucas" };
        var manager = Add<UIManager>(root, "UIManager");
        // Characters are inactive children of the UIManager object, named exactly after the
        // instructors, because UpdateCharacter shows the one whose name equals the chosen
        // character.
        manager.Characters = names.Select(n => Node(manager.gameObject, n, false)).ToArray();
        var picker = Add<SelectInstructor>(root, "SelectInstructor");
        picker.Chosen_CharacterTick = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Copy of the loop index for the lambda: a for loop has one shared variable, so
            // capturing i would hand every button the value 4 left after the loop.
            int tick = i;
            // Each name button gets a hidden Tick child, stored at the same index as its
            // instructor.
            picker.Chosen_CharacterTick[i] = Node(Button(picker.gameObject, names[i], () => picker.SelectCharacter(tick)).gameObject, "Tick", false);
        }
        picker.ContinueCharacterSelection = Button(picker.gameObject, "Continue", null);
        picker.ContinueBtnText = Label(picker.ContinueCharacterSelection.gameObject, "ContinueText", "CONTINUE");
    }

    static void Levels(GameObject root)
    {
        var star = new Sprite { name = "star" };
        var noStar = new Sprite { name = "noStar" };
        var lockIcon = new Sprite { name = "lock" };
        var panel = Node(root, "LevelButtons");
        // Five level buttons named "1" to "5". Each has an Animator, so the printout shows any
        // state it plays, and its own SelectLevelButtons sharing one set of sprites, with every
        // star starting empty.
        for (int number = 1; number <= 5; number++)
        {
            var button = Button(panel, number.ToString(), null).gameObject;
            button.AddComponent<Animator>();
            var level = button.AddComponent<SelectLevelButtons>();
            level.star = star;
            level.noStar = noStar;
            level.lockIcon = lockIcon;
            level.star1 = Picture(button, "Star1", noStar);
            level.star2 = Picture(button, "Star2", noStar);
            level.star3 = Picture(button, "Star3", noStar);
            level.locksprite = Picture(button, "Lock", lockIcon).gameObject;
            level.text = Label(button, "Text", number.ToString()).gameObject;
        }
    }

    static GameObject Node(GameObject parent, string name, bool active = true)
    {
        // Every object gets a RectTransform. The active flag sets only the object's own state; a
        // child of an inactive root stays inactive in the hierarchy.
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject parent, string name) where T : Component, new()
    {
        return Node(parent, name).AddComponent<T>();
    }

    static Text Label(GameObject parent, string name, string text)
    {
        var label = Add<Text>(parent, name);
        label.text = text;
        return label;
    }

    static Image Picture(GameObject parent, string name, Sprite sprite)
    {
        var image = Add<Image>(parent, name);
        image.sprite = sprite;
        return image;
    }

    static Button Button(GameObject parent, string name, UnityAction click)
    {
        var button = Add<Button>(parent, name);
        // An Image is added beside each Button; Part describes it only if it gets a sprite or a
        // non-white colour.
        button.gameObject.AddComponent<Image>();
        if (click != null)
            button.onClick.AddListener(click);
        return button;
    }

    static Slider Slider(GameObject parent, string name, UnityAction changed)
    {
        var slider = Add<Slider>(parent, name);
        // The slider's float is dropped; the handlers take no arguments.
        slider.onValueChanged.AddListener(value => changed());
        return slider;
    }

    static GameObject[] Bars(GameObject parent, string name, Sprite sprite)
    {
        var bars = Node(parent, name);
        // Bar names drop the last four letters of the group name, so "HealthBars" yields Health1
        // through Health6, all on the given sprite.
        return Enumerable.Range(1, 6).Select(i => Picture(bars, name.Substring(0, name.Length - 4) + i, sprite).gameObject).ToArray();
    }
}
