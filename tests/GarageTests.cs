/*
 * Drives the garage screen through ScreenTest's Open and Touch, then checks what it shows and
 * stores: which car is on display, how each car can be unlocked, coin and in-app purchases, paint
 * from swatches and the slider, where the back button goes, and the hand-off to the store and
 * deals. Each test sets up its state before Open by writing PlayerPrefs keys and static game
 * constants. Purchases go through the IAP stub's internal paidForTests and purchasedForTests
 * members. The Garage, Car and Body helpers look up their values again on every use, so each
 * assertion sees the scene as it is at that moment.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : ScreenTest
{
    /// <summary>
    /// Read on each use, so it gives whatever instance BaseGarage._inst holds after the latest
    /// Open.
    /// </summary>
    static BaseGarage Garage { get { return BaseGarage._inst; } }
    /// <summary>
    /// Looked up on each use, so it always gives the first live Cars component on an active object,
    /// as the stub's FindObjectOfType finds it.
    /// </summary>
    static Cars Car { get { return UnityEngine.Object.FindObjectOfType<Cars>(); } }
    /// <summary>
    /// The colour of the first Renderer on the car or its active children, searched depth first;
    /// this is the paint that the swatch and slider tests compare.
    /// </summary>
    static Color Body { get { return Car.GetComponentInChildren<Renderer>().material.color; } }
    static Color Rgb(float r, float g, float b) { return new Color(r, g, b, 1f); }
    /// <summary>
    /// Shown means active in the hierarchy: the object is in the scene and it and every parent are
    /// active.
    /// </summary>
    static bool Shown(Component component) { return component.gameObject.activeInHierarchy; }
    static bool Shown(GameObject go) { return go.activeInHierarchy; }

    /// <summary>
    /// Adds a bought item to the list that the stub's androidPurchasedItems returns; the restore
    /// tests rely on code reading that list.
    /// </summary>
    static void Purchased(string productId)
    {
        IAP.purchasedForTests.Add(new GooglePurchase { productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
    }

    [Fact]
    public void OpensOnTheSavedCarOrElseCarZero()
    {
        Open("garage");
        Assert.Equal("Bmw_M6_GT3", Car.carName);

        // The saved car is also marked unlocked, and a distinct balance makes the coin label easy
        // to check.
        PlayerPrefs.SetString("CurrentCar", "Zonvord_Wraith");
        PlayerPrefs.SetInt("CarIsUnlock_Zonvord_Wraith", 1);
        PlayerPrefs.SetInt(RALVENIXGameConstants.KEY_COINBALANCE, 7777);
        Open("garage");
        Assert.Equal("Zonvord_Wraith", Car.carName);
        // The car on display is parented to the orbit camera's turntable.
        Assert.Same(UnityEngine.Object.FindObjectOfType<MouseOrbitImproved>().garageBaseObject, Car.transform.parent);
        Assert.Equal("3", Garage.CarNumber.text);
        Assert.Equal("130mph", Garage.CarSpeed.text);
        Assert.Equal("100", Garage.CarBonus.text);
        // Six bars with the first three lit; the sprite names tell lit bars from unlit ones.
        Assert.Equal(new[] { "barON", "barON", "barON", "barOFF", "barOFF", "barOFF" }, Garage.healthBars.Select(b => b.GetComponent<Image>().sprite.name));
        // ColorButton_2 is the blue swatch; the colour slider test later paints with it.
        Assert.Equal(Rgb(0, 0, 1), Garage.ColorButton_2.GetComponent<Image>().color);
        Assert.Equal("7777", Garage.coinBalance.text);
        Assert.Equal("$ 1.99", Garage.ComboPrice.text);
        Assert.True(Shown(Garage.SelectCurrentCar));
    }

    [Fact]
    public void NextAndPreviousShowEachCarsWayToUnlock()
    {
        // A price saved under the car's name plus _IAP is what the in-app button shows for
        // GMC_Yukov; Koenigsegg_Agera_R has no such key here and shows $ 1.99.
        PlayerPrefs.SetString("GMC_Yukov_IAP", "$ 2.99");
        Open("garage");
        Assert.False(Garage.PreviousButton.interactable);
        // Beetle, one step on, is a coin-only car at 30000. While it is locked it shows no in-app
        // button, no "or" text and no select button.
        Touch("NextButton");
        Assert.Equal("Beetle", Car.carName);
        Assert.True(Shown(Garage.CoinsButton) && !Shown(Garage.IAPButton) && !Shown(Garage.SelectCurrentCar) && !Shown(Garage.OrText));
        Assert.Equal("30000", Garage.CoinButtonText.text);
        // Four more steps reach GMC_Yukov, which can only be bought in-app.
        Touch("NextButton", "NextButton", "NextButton", "NextButton");
        Assert.Equal("GMC_Yukov", Car.carName);
        Assert.True(!Shown(Garage.CoinsButton) && Shown(Garage.IAPButton) && !Shown(Garage.OrText));
        Assert.Equal("$ 2.99", Garage.IAPButtonText.text);
        // Koenigsegg_Agera_R is the last car. It offers both ways, coins at 160000 or in-app at $
        // 1.99, joined by the "or" text, and Next is off.
        Touch("NextButton");
        Assert.True(Shown(Garage.CoinsButton) && Shown(Garage.IAPButton) && Shown(Garage.OrText));
        Assert.Equal("160000", Garage.CoinButtonText.text);
        Assert.Equal("$ 1.99", Garage.IAPButtonText.text);
        Assert.False(Garage.NextButton.interactable);
        // Touching a disabled button leaves the car in place; only the notice in Out records the
        // touch.
        Touch("NextButton");
        Assert.Equal("Koenigsegg_Agera_R", Car.carName);
        Assert.Contains("NextButton is disabled; nothing changes.", Out.ToString());
        Touch("PreviousButton");
        Assert.Equal("$ 2.99", Garage.IAPButtonText.text);
        // Five steps back from GMC_Yukov reach car zero. There only the select button shows,
        // Previous is off and Next is on again.
        Touch(Enumerable.Repeat("PreviousButton", 5).ToArray());
        Assert.Equal("Bmw_M6_GT3", Car.carName);
        Assert.True(Shown(Garage.SelectCurrentCar) && !Shown(Garage.CoinsButton) && !Shown(Garage.IAPButton));
        Assert.False(Garage.PreviousButton.interactable);
        Assert.True(Garage.NextButton.interactable);
    }

    [Fact]
    public void BuyingACarWithCoins()
    {
        Open("garage");
        // With the starting balance of 1000 against Beetle's 30000, the purchase is refused: the
        // locked pop-up opens and no coins move.
        Touch("NextButton", "CoinsButton");
        Assert.True(Shown(Garage.CarLockedPopUp));
        Assert.Equal(1000, ScoreManager.GetCoinBalance());
        Touch("LaterCar");
        Assert.False(Shown(Garage.CarLockedPopUp));
        // The pop-up's store button closes it and loads the store additively, on top of the
        // garage.
        Touch("CoinsButton", "CarPopUpStore");
        Assert.False(Shown(Garage.CarLockedPopUp));
        Assert.Equal("Store (additive)", LastLoad);

        PlayerPrefs.SetInt(RALVENIXGameConstants.KEY_COINBALANCE, 40000);
        // 40000 - 30000 = 10000. The price comes off the balance, the label follows, and the car
        // is both unlocked and saved as current.
        Touch("CoinsButton");
        Assert.Equal(10000, ScoreManager.GetCoinBalance());
        Assert.Equal("10000", Garage.coinBalance.text);
        Assert.True(P31Prefs.getBool("CarIsUnlock_Beetle"));
        Assert.Equal("Beetle", PlayerPrefs.GetString("CurrentCar"));
        Assert.True(Shown(Garage.SelectCurrentCar) && !Shown(Garage.CoinsButton));
    }

    [Fact]
    public void AFirstPurchaseSpendsTheStartingCoins()
    {
        // A price below the starting 1000 shows that the starting coins can be spent: 1000 - 600 =
        // 400.
        RALVENIXGameConstants.Beetle_coins = 600;
        Open("garage");
        Touch("NextButton", "CoinsButton");
        Assert.Equal(400, ScoreManager.GetCoinBalance());
        Assert.True(P31Prefs.getBool("CarIsUnlock_Beetle"));
    }

    [Fact]
    public void BuyingACarInApp()
    {
        Open("garage");
        // Online but unpaid, the stub's billing answers false with an error text. The garage shows
        // no alert and keeps the car locked.
        Touch("NextButton", "NextButton", "NextButton", "NextButton", "NextButton", "IAPButton");
        Assert.Equal("GMC_Yukov", Car.carName);
        Assert.True(Shown(Garage.IAPButton) && !Shown(Garage.SelectCurrentCar));
        Assert.DoesNotContain("[alert]", Out.ToString());
        // After the "offline" touch, the same button brings up the no-internet alert, which the
        // EtceteraAndroid stub prints as "[alert] ...".
        Touch("offline", "IAPButton");
        Assert.Contains("[alert] NO INTERNET CONNECTION.", Out.ToString());
        Assert.False(P31Prefs.getBool("CarIsUnlock_GMC_Yukov"));

        // paidForTests makes the stub's purchase report success. GMC_Yukov is then unlocked, and
        // the buy button gives way to the select button.
        IAP.paidForTests = true;
        Touch("online", "IAPButton");
        Assert.True(P31Prefs.getBool("CarIsUnlock_GMC_Yukov"));
        Assert.True(Shown(Garage.SelectCurrentCar) && !Shown(Garage.IAPButton));
    }

    [Fact]
    public void BuyingTheComboPack()
    {
        Open("garage");
        Touch("ComboButton");
        Assert.False(RALVENIXGameConstants.ComboPurchased);
        Assert.True(Shown(Garage.ComboButton));
        Assert.DoesNotContain("[alert]", Out.ToString());
        Touch("offline", "ComboButton");
        Assert.Contains("[alert] NO INTERNET CONNECTION.", Out.ToString());
        Assert.False(RALVENIXGameConstants.ComboPurchased);

        IAP.paidForTests = true;
        Touch("online", "ComboButton");
        // A paid combo also counts as the no-ads purchase and unlocks every car in CarProperties'
        // list. Beetle, next, is therefore selectable rather than for sale.
        Assert.True(RALVENIXGameConstants.ComboPurchased && RALVENIXGameConstants.NoAdsPurchased);
        Assert.False(Shown(Garage.ComboButton));
        Assert.All(CarProperties._instance.Cars, car => Assert.True(P31Prefs.getBool("CarIsUnlock_" + car._CarName)));
        Touch("NextButton");
        Assert.True(Shown(Garage.SelectCurrentCar) && !Shown(Garage.CoinsButton));
    }

    [Fact]
    public void SelectingACarSavesItAndItsBonus()
    {
        PlayerPrefs.SetInt("CarIsUnlock_Monster_Bus", 1);
        Open("garage");
        // Three steps from car zero reach Monster_Bus. Selecting it saves it as current, records
        // its 250 bonus and switches the button to its selected text and sprite.
        Touch("NextButton", "NextButton", "NextButton", "SelectCurrentCar");
        Assert.Equal("Monster_Bus", PlayerPrefs.GetString("CurrentCar"));
        Assert.Equal(250, RALVENIXGameConstants.CarBonusAwarded);
        Assert.Equal("SELECTED", Garage.SelectCurrentCar.GetComponentInChildren<Text>().text);
        Assert.Equal("WhiteSelected", Garage.SelectCurrentCar.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void PaintingWithASwatch()
    {
        Open("garage");
        // ColorButton_3 paints black and saves 2, so swatch n is saved as colour index n - 1.
        Touch("ColorButton_3");
        Assert.Equal(Rgb(0, 0, 0), Body);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentColorOf_Bmw_M6_GT3"));
        // Beetle comes up red, and stepping back restores Bmw_M6_GT3's black, so each car keeps
        // its own saved colour.
        Touch("NextButton");
        Assert.Equal(Rgb(1, 0, 0), Body);
        Touch("PreviousButton");
        Assert.Equal(Rgb(0, 0, 0), Body);
    }

    [Fact]
    public void ACarShowsItsSavedFifthColour()
    {
        // Colour index 4 is the fifth, custom colour; its channels come from three floats keyed by
        // channel and car name.
        PlayerPrefs.SetInt("CurrentColorOf_Bmw_M6_GT3", 4);
        PlayerPrefs.SetFloat("ColorCodeOf5thMat_red_Bmw_M6_GT3", 0.25f);
        PlayerPrefs.SetFloat("ColorCodeOf5thMat_green_Bmw_M6_GT3", 0.5f);
        PlayerPrefs.SetFloat("ColorCodeOf5thMat_blue_Bmw_M6_GT3", 0.75f);
        Open("garage");
        Assert.Equal(Rgb(0.25f, 0.5f, 0.75f), Body);
    }

    [Fact]
    public void UnlockingTheColourSlider()
    {
        Open("garage");
        // Blue is picked first so that closing the panel later shows the demo colour was not kept.
        Touch("ColorButton_2", "ColorSliderButton");
        Assert.True(Shown(Garage.ColorSliderPurchase));
        Assert.Equal("3000", Garage.ColorSliderDynamic.text);
        // 1000 coins are short of the 3000 price, so this opens the not-enough-coins panel and
        // leaves the slider unbought.
        Touch("ColorSliderPurchaseButton");
        Assert.True(Shown(Garage.NotEnoughCoinsSlider));
        Assert.False(RALVENIXGameConstants.IsColorPickerPurchased);
        Touch("ColorSliderStore");
        Assert.False(Shown(Garage.NotEnoughCoinsSlider));
        Assert.Equal("Store (additive)", LastLoad);
        // A touch that names a slider and a number drags that slider to the value; the demo at 2.5
        // paints purple (0.5, 0, 0.5) before any purchase.
        Touch("DemoSlider 2.5");
        Assert.Equal(Rgb(0.5f, 0, 0.5f), Body);
        // Closing the panel drops the preview and brings back the saved blue.
        Touch("CloseSliderPurchaseButton");
        Assert.False(Shown(Garage.ColorSliderPurchase));
        Assert.Equal(Rgb(0, 0, 1), Body);

        PlayerPrefs.SetInt(RALVENIXGameConstants.KEY_COINBALANCE, 5000);
        // 5000 - 3000 = 2000. Once bought, the slider parent shows and the swatch row hides.
        Touch("ColorSliderButton", "ColorSliderPurchaseButton");
        Assert.Equal(2000, ScoreManager.GetCoinBalance());
        Assert.True(RALVENIXGameConstants.IsColorPickerPurchased);
        Assert.True(Shown(Garage.ColorSliderParent) && !Shown(Garage.ColorSliderPurchase) && !Shown(Garage.ColorButtonParent));
    }

    [Fact]
    public void PaintingWithTheSlider()
    {
        RALVENIXGameConstants.IsColorPickerPurchased = true;
        Open("garage");
        // Worked values along the slider: 0.5 gives (0.5, 0.5, 0), 1.5 gives (0, 0.5, 0.5), 2.5
        // gives (0.5, 0, 0.5), 3.5 gives (0.5, 0, 0) and 4.5 gives (0.5, 0.5, 0.5).
        Touch("ColorSlider 0.5");
        Assert.Equal(Rgb(0.5f, 0.5f, 0), Body);
        Touch("ColorSlider 1.5");
        Assert.Equal(Rgb(0, 0.5f, 0.5f), Body);
        Touch("ColorSlider 3.5");
        Assert.Equal(Rgb(0.5f, 0, 0), Body);
        Touch("ColorSlider 4.5");
        Assert.Equal(Rgb(0.5f, 0.5f, 0.5f), Body);
        Touch("ColorSlider 2.5");
        Assert.Equal(Rgb(0.5f, 0, 0.5f), Body);
        // The last drag is saved as colour index 4, together with its three channels and the raw
        // slider value, under keys built from the car name.
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentColorOf_Bmw_M6_GT3"));
        Assert.Equal(new[] { 0.5f, 0f, 0.5f }, new[] { "red", "green", "blue" }.Select(c => PlayerPrefs.GetFloat("ColorCodeOf5thMat_" + c + "_Bmw_M6_GT3")));
        Assert.Equal(2.5f, PlayerPrefs.GetFloat("Bmw_M6_GT3ColoSliderVal"));

        // The next car takes its own saved slider colour; the car going away keeps its own.
        PlayerPrefs.SetFloat("BeetleColoSliderVal", 0.5f);
        Touch("NextButton");
        // Beetle's saved 0.5 gives the same (0.5, 0.5, 0) as a drag to 0.5, while Bmw_M6_GT3's
        // channels stay at 2.5's (0.5, 0, 0.5).
        Assert.Equal(Rgb(0.5f, 0.5f, 0), Body);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("ColorCodeOf5thMat_red_Bmw_M6_GT3"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("ColorCodeOf5thMat_green_Bmw_M6_GT3"));
    }

    [Fact]
    public void OnlyTheShownSliderPaintsAndTheDemoSavesNothing()
    {
        PlayerPrefs.SetFloat("BeetleColoSliderVal", 2.5f);
        Open("garage");
        Touch("NextButton");
        // The saved 2.5 is loaded into the slider, yet Beetle stays red; the saved slider value
        // alone does not repaint the car here.
        Assert.Equal(2.5f, Garage.ColorSlider.value);
        Assert.Equal(Rgb(1, 0, 0), Body);
        // The colour slider is hidden while it is unbought, so this drag is refused like a touch
        // on any hidden control.
        Touch("ColorSlider 1");
        Assert.Contains("ColorSlider is hidden; nothing changes.", Out.ToString());
        // The demo slider previews 1.5 as (0, 0.5, 0.5) but saves neither a colour index nor
        // channels for Beetle.
        Touch("ColorSliderButton", "DemoSlider 1.5");
        Assert.Equal(Rgb(0, 0.5f, 0.5f), Body);
        Assert.False(PlayerPrefs.HasKey("CurrentColorOf_Beetle"));
        Assert.False(PlayerPrefs.HasKey("ColorCodeOf5thMat_red_Beetle"));
    }

    [Theory]
    [InlineData(1, RALVENIXGameConstants.ChapterMode.NIGHT, "LevelSelect_night", GameStates.LEVEL_SELECT)]
    [InlineData(2, RALVENIXGameConstants.ChapterMode.CHALLENGES, "LevelSelect_missions", GameStates.LEVEL_SELECT)]
    [InlineData(1, RALVENIXGameConstants.ChapterMode.ACADEMY, "ChapterSelect", GameStates.LEVEL_SELECT)]
    [InlineData(3, RALVENIXGameConstants.ChapterMode.NIGHT, "ChapterSelect", GameStates.ACADEMY_PAGE)]
    [InlineData(0, RALVENIXGameConstants.ChapterMode.NIGHT, "ChapterSelect", GameStates.CHAPTER_SELECT)]
    public void BackLoadsTheScreenItsFlagsAndModeSay(int from, RALVENIXGameConstants.ChapterMode mode, string scene, GameStates state)
    {
        // from sets at most one origin flag: 1 level select, 2 level end, 3 academy, 0 none. For
        // example, 1 with ACADEMY mode goes to ChapterSelect with state LEVEL_SELECT, while 1 with
        // NIGHT goes to LevelSelect_night.
        RALVENIXGameConstants.GarageFromLevelSelect = from == 1;
        RALVENIXGameConstants.GarageFromLevelEnd = from == 2;
        RALVENIXGameConstants.GarageFromAcademy = from == 3;
        RALVENIXGameConstants.curMode = mode;
        Open("garage");
        Touch("BackToChapterSelectButton");
        Assert.Equal(scene, LastLoad);
        Assert.Equal(state, RALVENIXGameConstants.gameState);
        Assert.True(Screen.Ended);
        // All three origin flags are clear after leaving, whichever one was set.
        Assert.False(RALVENIXGameConstants.GarageFromLevelSelect || RALVENIXGameConstants.GarageFromLevelEnd || RALVENIXGameConstants.GarageFromAcademy);
    }

    [Fact]
    public void StoreDealsAndThePolicePackLeaveWithWhatTheyPass()
    {
        Open("garage");
        Touch("NextButton", "OpenStore");
        // The store loads on top, so the garage stays open. Only going on to deals ends the
        // screen, and it carries the shown car's place, 1 for Beetle.
        Assert.Equal("Store (additive)", LastLoad);
        Assert.Equal(GameStates.STORE, RALVENIXGameConstants.gameState);
        Assert.False(Screen.Ended);
        Touch("dealsButton");
        Assert.Equal("Deals", LastLoad);
        Assert.True(Screen.Ended);
        Assert.Equal(1, BaseGarage.CarNumberFromGarageToDeals);

        Open("garage");
        Assert.Equal("Beetle", Car.carName);
        Assert.False(BaseGarage.DealsFromGarage);
        Touch("NextButton");
        Assert.False(Shown(Garage.PoliceCarPackButton));
        // The police pack button is hidden on this car, so the method is called directly. This
        // route opens pack 3, passes place 2 and, unlike the deals button, sets DealsFromGarage.
        Garage.OpenPoliceCarPack();
        Assert.Equal("Deals", LastLoad);
        Assert.Equal(3, Deals.LastOpenPack);
        Assert.Equal(2, BaseGarage.CarNumberFromGarageToDeals);
        Assert.True(BaseGarage.DealsFromGarage);
    }

    [Fact]
    public void AnUnlockPopUpOpensOnItsCarWithThePriceOfItsPlaceLessFive()
    {
        string[] prices = G2WIAPHelper.DynamicPrices;
        // Prices become "$ 0.99" to "$ 9.99" by position, so a shown price names the entry it came
        // from; the finally block puts the shared array back.
        G2WIAPHelper.DynamicPrices = Enumerable.Range(0, 10).Select(i => "$ " + i + ".99").ToArray();
        try
        {
            PlayerPrefs.SetString("CurrentCar", "Bmw_M6_GT3");
            PlayerPrefs.SetInt("CarIsUnlock_Bmw_M6_GT3", 1);
            RALVENIXGameConstants.CarUnlockBlip = true;
            RALVENIXGameConstants.CarUnlockPopUpNumber = 6;
            Open("garage");
            Assert.Equal("Koenigsegg_Agera_R", Car.carName);
            Assert.False(RALVENIXGameConstants.CarUnlockBlip);
            // Pop-up number 6 opens on Koenigsegg_Agera_R, whose in-app price is entry 6 - 5 = 1,
            // "$ 1.99", and the blip flag is cleared; the combo price reads entry 3.
            Assert.Equal("$ 1.99", Garage.IAPButtonText.text);
            Assert.Equal("$ 3.99", Garage.ComboPrice.text);
        }
        finally
        {
            G2WIAPHelper.DynamicPrices = prices;
        }
    }

    [Fact]
    public void CarPropertiesRestoresPricesBonusesAndPurchases()
    {
        RALVENIXGameConstants.Beetle_coins = 12345;
        DynamicConstants.Beetle_bonus = 321;
        // Price and bonus come from the static constants, so Beetle shows 12345 and 321. A GY002
        // item in the purchase list comes back as GMC_Yukov unlocked.
        Purchased(RALVENIXGameConstants.IAP_GY002_CAR);
        Open("garage");
        Touch("NextButton");
        Assert.Equal("12345", Garage.CoinButtonText.text);
        Assert.Equal("321", Garage.CarBonus.text);
        Touch("NextButton", "NextButton", "NextButton", "NextButton");
        Assert.Equal("GMC_Yukov", Car.carName);
        Assert.True(Shown(Garage.SelectCurrentCar) && !Shown(Garage.IAPButton));

        // With purchases and prefs wiped, UnlockEveryCar alone marks every car unlocked and clears
        // both ways to buy it.
        IAP.purchasedForTests.Clear();
        PlayerPrefs.DeleteAll();
        RALVENIXGameConstants.UnlockEveryCar = true;
        Open("garage");
        Assert.All(CarProperties._instance.Cars, car => Assert.True(car._IsCarUnlocked && !car._UnlockByCoin && !car._UnlockByIAP));
        Touch("NextButton");
        Assert.True(Shown(Garage.SelectCurrentCar) && !Shown(Garage.CoinsButton));
    }

    [Fact]
    public void ARestoredComboUnlocksEveryCarAndHidesTheComboButton()
    {
        // A combo item among restored purchases has the same effect as buying it: both flags are
        // set, the combo button hides and GMC_Yukov is selectable.
        Purchased(RALVENIXGameConstants.IAP_Combo_MegaPack);
        Open("garage");
        Assert.True(RALVENIXGameConstants.ComboPurchased && RALVENIXGameConstants.NoAdsPurchased);
        Assert.False(Shown(Garage.ComboButton));
        Touch("NextButton", "NextButton", "NextButton", "NextButton", "NextButton");
        Assert.Equal("GMC_Yukov", Car.carName);
        Assert.True(Shown(Garage.SelectCurrentCar) && !Shown(Garage.IAPButton));
    }

    [Fact]
    public void TheBusSitsHigherAndHidesTheSwatches()
    {
        Open("garage");
        Assert.Equal(1.5f, Garage.carSpawnPoint.position.y);
        Assert.Equal(BaseGarage.vehicleType.car, Garage.currentVehicleType);
        Touch("NextButton", "NextButton", "NextButton");
        Assert.Equal("Monster_Bus", Car.carName);
        // The bus sits at 2.75 against the spawn point's 1.5. As a bus it hides the swatch row but
        // keeps the slider button.
        Assert.Equal(2.75f, Car.transform.position.y);
        Assert.Equal(BaseGarage.vehicleType.bus, Garage.currentVehicleType);
        Assert.False(Shown(Garage.ColorButton_1));
        Assert.True(Shown(Garage.ColorSliderButton));
        Touch("NextButton");
        // The next vehicle is a car again, so it returns to the spawn height and gets the swatches
        // back.
        Assert.Equal(1.5f, Car.transform.position.y);
        Assert.Equal(BaseGarage.vehicleType.car, Garage.currentVehicleType);
        Assert.True(Shown(Garage.ColorButton_1));
    }
}
