/*
 * Runs the garage scene, where the player browses vehicles, buys them with coins or in-app
 * purchases, picks one to drive and repaints it. Start picks a starting value for the shared
 * RALVENIXGameConstants.Last_Current_Index. _PreInitializing then fills LocalGarageOrder from
 * CarProperties, sorted by _CarNumbInGarage, and spawns the matching prefab. _Next and _Previous
 * move that index and respawn the car. Unlock state is saved under per-car keys
 * "CarIsUnlock_<name>"; after a purchase, ReInit reads those keys back into CarProperties,
 * rebuilds the list and calls Init to refresh buttons and stats. Each frame, Update refreshes the
 * drive label, coin text, camera position and colour-panel layout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using Prime31;
using UnityEngine.SceneManagement;

/// <summary>
/// Every method here indexes LocalGarageOrder with Last_Current_Index, so that index must lie
/// inside the list before any of them run. _inst exposes the first instance to other code.
/// </summary>
public class BaseGarage : MonoBehaviour {
    /// <summary>
    /// Sets the camera target that Update eases toward. The spawned car's name decides the value:
    /// three named buses map to bus, one name maps to miniBus and every other name maps to car.
    /// </summary>
    public enum vehicleType
    {
        car,
        bus,
        miniBus
    }

    /// <summary>
    /// The prefab instance now on show. It is destroyed and replaced whenever the index changes,
    /// and it is parented under the orbit camera's garageBaseObject.
    /// </summary>
    [HideInInspector]
    public GameObject CurrentVisibleCar;
    /// <summary>
    /// Set in Awake by the first instance only; later instances leave it unchanged.
    /// </summary>
    public static BaseGarage _inst;
    /// <summary>
    /// Its y is rewritten before every spawn: 2.75 for Monster_Bus and 1.5 for every other car,
    /// with x and z kept.
    /// </summary>
    public Transform carSpawnPoint;
    public Text CarSpeed;
    public Text CarHealth;
    public Text CarBonus;
    public Text IAPButtonText;
    public Text CoinButtonText;

    /// <summary>
    /// The code switches among three colour panels: this four-swatch group, the slider group once
    /// the picker is bought, and the purchase prompt for the picker.
    /// </summary>
    public GameObject ColorButtonParent;
    public GameObject ColorSliderParent;
    public GameObject ColorSliderPurchase;
    /// <summary>
    /// Anchored slot for whichever purchase button is shown alone, and for the IAP button when both
    /// are shown.
    /// </summary>
    Vector3 IAPButtonPosition = new Vector3(222f, -126f);
    /// <summary>
    /// Slot for the coin button only when both buttons are shown; it sits 114 units above the IAP
    /// slot (-12 against -126).
    /// </summary>
    Vector3 CoinButtonPosition = new Vector3(222f, -12f);

    public Button ColorButton_1;
    public Button ColorButton_2;
    public Button ColorButton_3;
    public Button ColorButton_4;
    public Button ColorSliderButton;
    /// <summary>
    /// Scratch colour rebuilt by ColorSliderValueChange. Only r, g and b are written, so alpha
    /// keeps the field's existing value.
    /// </summary>
    public Color ColorFromSlider;
    public Slider ColorSlider;

    /// <summary>
    /// Plays the same scratch role for the demo slider; its colour is applied but never saved.
    /// </summary>
    public Color DemoColorFromSlider;
    public Slider DemoSlider;


    public Button IAPButton;
    public Button CoinsButton;
    public Button SelectCurrentCar;
    /// <summary>
    /// Holds cars from CarProperties sorted by _CarNumbInGarage. A position in this list is what
    /// Last_Current_Index counts, and it is shown to the player as index + 1.
    /// </summary>
    public List<_CarProperties> LocalGarageOrder = new List<_CarProperties>();
    public Button PoliceCarPackButton;
    public Button NextButton, PreviousButton;

    /// <summary>
    /// The car count, captured after _PreInitializing's first frame wait. It bounds the unlock
    /// scans in Reiterate_Cars and ReInit and stays 0 until then.
    /// </summary>
    int CurrentListSize;
    /// <summary>
    /// Each Reiterate_Cars pass that finds this non-negative starts one more pass and decrements
    /// it. _PreInitializing sets it to the car count.
    /// </summary>
    int counter = 0; // For recalling Reiterate

    public GameObject dealsButton;

    public Text coinBalance;
    /// <summary>
    /// The health loops read healthBars[0] to healthBars[5], so that array needs at least six
    /// entries.
    /// </summary>
    public GameObject[] healthBars, speedBars;
    public Sprite barON, barOFF;
    /// <summary>
    /// Shown when a coin purchase lacks balance. LaterCar hides it; CarPopUpStore hides it and
    /// opens the store.
    /// </summary>
    public GameObject CarLockedPopUp;
    public Text CarNumber;
    public vehicleType currentVehicleType = vehicleType.car;

    /// <summary>
    /// Both fields are static so the flag and index survive loading the Deals scene; Start consumes
    /// the flag to return to the same car.
    /// </summary>
    public static bool DealsFromGarage = false;
    public static int CarNumberFromGarageToDeals = 0;

    /// <summary>
    /// Update swaps between these sprites every frame, depending on whether the shown car is the
    /// saved current car.
    /// </summary>
    public Sprite WhiteSelected, YellowUnselected;
    /// <summary>
    /// The first Cars found in the scene, cached for Update's colour layout. A destroyed Unity
    /// object compares equal to null, so after a respawn Update finds the new car.
    /// </summary>
    Cars TempCarForColorPallete;
    /// <summary>
    /// Shown only while both the coin and IAP buttons are visible.
    /// </summary>
    public GameObject OrText;

    // Not Enough Coins Slider POP PUP
    public GameObject NotEnoughCoinsSlider;

    /// <summary>
    /// ComboPrice is filled once in Start; ComboButton is hidden once ComboPurchased is set.
    /// </summary>
    public Text ComboPrice;
    public Text ColorSliderDynamic;
    public GameObject ComboButton;

    void Awake()
    {
        // Keeps the first garage instance as the static handle; a second instance leaves it
        // untouched.
        if (_inst == null)
        {
            _inst = this;
        }

        // Resets time scale so the scaled WaitForSeconds in ReInit and the deltaTime-based camera
        // easing in Update run at normal speed, even if the previous scene changed it.
        Time.timeScale = 1f;
    }

    // Use this for initialization
    public void Start() {
        // Start shows the balance, chooses the starting index, builds the list, then sets up the
        // colour panels and combo button.
        coinBalance.text = ScoreManager.GetCoinBalance().ToString();

        // The combo price label shows DynamicPrices[3].
        ComboPrice.text = G2WIAPHelper.DynamicPrices[3].ToString();

        // Coming back from Deals: restore the index saved by OpenDeals or OpenPoliceCarPack, and
        // clear the flag so a later visit uses the saved-car branch.
        if ( DealsFromGarage ) {    // From Deals
            DealsFromGarage = false;
            RALVENIXGameConstants.Last_Current_Index = CarNumberFromGarageToDeals;
        } else if ( PlayerPrefs.HasKey( "CurrentCar" ) && !RALVENIXGameConstants.CarUnlockBlip ) {
            // Looks up the saved current car by name and takes its _CarNumbInGarage. If several
            // names match, the last one wins; if none match, the index keeps whatever value the
            // static already held.
            for ( int i = 0; i < CarProperties._instance.Cars.Length; i++ ) // According to Current Car
            {
                if ( PlayerPrefs.GetString( "CurrentCar" ) == CarProperties._instance.Cars[ i ]._CarName ) {
                    RALVENIXGameConstants.Last_Current_Index = CarProperties._instance.Cars[ i ]._CarNumbInGarage;
                }
            }
        } else if ( PlayerPrefs.HasKey( "CurrentCar" ) && RALVENIXGameConstants.CarUnlockBlip ) {
            // A pending unlock notice sets the index to CarUnlockPopUpNumber and is cleared here,
            // so it applies once. It is honoured only when a current car has been saved.
            RALVENIXGameConstants.Last_Current_Index = RALVENIXGameConstants.CarUnlockPopUpNumber;
            RALVENIXGameConstants.CarUnlockBlip = false;
        } else {
            // No current car was ever saved, so start at the first garage slot.
            RALVENIXGameConstants.Last_Current_Index = 0;   // If Not Exists
        }

        // _PreInitializing runs synchronously up to its first yield, so LocalGarageOrder is
        // already filled when the lines below index it. The car prefab itself is spawned a frame
        // later.
        StartCoroutine( _PreInitializing() );

        // With the picker bought, the slider panel replaces both the swatches and the purchase
        // prompt.
        if ( RALVENIXGameConstants.IsColorPickerPurchased ) {
            ColorButtonParent.SetActive( false );
            ColorSliderPurchase.SetActive( false );
            ColorSliderParent.SetActive( true );
        }

        // Restores this car's saved slider position, written by ColorSliderValueChange under
        // "<name>ColoSliderVal". PlayerPrefs.GetFloat returns 0 when the key is absent.
        ColorSlider.value = PlayerPrefs.GetFloat( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName + "ColoSliderVal" );
        ColorSliderDynamic.text = RALVENIXGameConstants.colorsliderunlock_coins.ToString();

        // The combo button stays visible until the combo pack has been bought.
        if ( RALVENIXGameConstants.ComboPurchased ) {
            ComboButton.SetActive( false );
        } else {
            ComboButton.SetActive( true );
        }

        // Registers in-app billing validation callbacks with the AppsFlyer plugin, routed by
        // object name and method names.
        AppsFlyer.createValidateInAppListener( "AppsFlyerTrackerCallbacks", "onInAppBillingSuccess", "onInAppBillingFailure" );
    }

    public void PreInit()
    {
        // Rebuilds the view for the current index. It destroys the shown car, restarts
        // _PreInitializing, spawns the prefab at once, and applies the same buttons, stats and
        // colour layout as _Next. _PreInitializing destroys and respawns the car after its
        // end-of-frame wait, so the instance made here is replaced then.
        Destroy(CurrentVisibleCar);
        StartCoroutine(_PreInitializing());
        // Monster_Bus spawns higher (y 2.75) than every other vehicle (y 1.5).
        if (LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName == "Monster_Bus")
        {
            carSpawnPoint.position = new Vector3(carSpawnPoint.position.x, 2.75f, carSpawnPoint.position.z);
        }
        else
        {
            carSpawnPoint.position = new Vector3(carSpawnPoint.position.x, 1.5f, carSpawnPoint.position.z);
        }

        // The prefab is loaded from Resources/CarsPrefab using the entry's _CarName. It must carry
        // a Cars component, because the checks below read its carName.
        CurrentVisibleCar= Instantiate(Resources.Load("CarsPrefab/" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName), carSpawnPoint.position, carSpawnPoint.rotation) as GameObject;
        // Parenting under the orbit camera's base object lets the camera script rotate the car
        // with it.
        CurrentVisibleCar.transform.parent = Camera.main.GetComponent<MouseOrbitImproved>().garageBaseObject;
        // Three bus names select the bus camera offset and Gaz_Tiger the miniBus offset; any other
        // name selects car.
        if (CurrentVisibleCar.GetComponent<Cars>().carName == "Topsy_Turvy_Bus" || CurrentVisibleCar.GetComponent<Cars>().carName == "Minibird_Bus" || CurrentVisibleCar.GetComponent<Cars>().carName == "Monster_Bus")
        {
            currentVehicleType = vehicleType.bus;
        }
        else if (CurrentVisibleCar.GetComponent<Cars>().carName == "Gaz_Tiger")
        {
            currentVehicleType = vehicleType.miniBus;
        }
        else
        {
            currentVehicleType = vehicleType.car;
        }

        // For buses without the picker, the four swatches are hidden and the slider button moves
        // left to (-54, -125). For cars without the picker, the swatches show and the slider
        // button sits at (100, -125).
        if (CurrentVisibleCar.GetComponent<Cars>().carName == "Topsy_Turvy_Bus" || CurrentVisibleCar.GetComponent<Cars>().carName == "Minibird_Bus" || CurrentVisibleCar.GetComponent<Cars>().carName == "Monster_Bus")
        {
            if (RALVENIXGameConstants.IsColorPickerPurchased)
            {
                ColorButtonParent.SetActive(false);
                ColorSliderPurchase.SetActive(false);
                ColorSliderParent.SetActive(true);
            }
            else
            {
                ColorButton_1.transform.parent.gameObject.SetActive(false);
                ColorButton_2.transform.parent.gameObject.SetActive(false);
                ColorButton_3.transform.parent.gameObject.SetActive(false);
                ColorButton_4.transform.parent.gameObject.SetActive(false);
                ColorSliderButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-54f, -125f);
                ColorSliderButton.gameObject.SetActive(true);
            }
        }
        else
        {
            if (RALVENIXGameConstants.IsColorPickerPurchased)
            {
                ColorButtonParent.SetActive(false);
                ColorSliderPurchase.SetActive(false);
                ColorSliderParent.SetActive(true);
            }
            else
            {
                ColorButtonParent.SetActive(true);
                ColorButton_1.transform.parent.gameObject.SetActive(true);
                ColorButton_2.transform.parent.gameObject.SetActive(true);
                ColorButton_3.transform.parent.gameObject.SetActive(true);
                ColorButton_4.transform.parent.gameObject.SetActive(true);
                ColorSliderButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(100f, -125f);
                ColorSliderButton.gameObject.SetActive(true);
                ColorSliderParent.SetActive(false);
                ColorSliderPurchase.SetActive(false);

            }
        }

        // Four exclusive purchase states come from the entry's flags: coin only, IAP only, both,
        // or unlocked. A locked entry with neither purchase flag set matches none of them, and the
        // buttons keep their previous state.
        if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) { // Unlocking by Coin ONLY (IAP_id = null by default)
            CoinsButton.gameObject.SetActive( true );
            IAPButton.gameObject.SetActive( false );
            SelectCurrentCar.gameObject.SetActive( false );
            CoinButtonText.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue.ToString();
            // A lone coin button takes the IAP slot, so the single button always appears in the
            // same place.
            CoinsButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
            OrText.SetActive( false );
        } else if ( !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) // Unlock by IAP ONLY
          {
            CoinsButton.gameObject.SetActive( false );
            IAPButton.gameObject.SetActive( true );
            SelectCurrentCar.gameObject.SetActive( false );
            // The IAP price label reads the per-car "<carName>_IAP" pref here with no fallback
            // price, unlike the branch for both purchase routes.
            IAPButtonText.text = PlayerPrefs.GetString( CurrentVisibleCar.GetComponent<Cars>().carName + "_IAP" );
            IAPButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
            OrText.SetActive( false );
        } else if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) // Unlocking by both
          {
            CoinsButton.gameObject.SetActive( true );
            IAPButton.gameObject.SetActive( true );
            SelectCurrentCar.gameObject.SetActive( false );
            CoinButtonText.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue.ToString();
            // The fallback price is the DynamicPrices entry five below the garage index; for
            // example, index 7 reads DynamicPrices[2].
            IAPButtonText.text = PlayerPrefs.GetString( CurrentVisibleCar.GetComponent<Cars>().carName + "_IAP", G2WIAPHelper.DynamicPrices[ RALVENIXGameConstants.Last_Current_Index - 5 ] );
            IAPButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
            CoinsButton.GetComponent<RectTransform>().anchoredPosition = CoinButtonPosition;
            OrText.SetActive( true );
        } else if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) {// Car is Unlocked
            CoinsButton.gameObject.SetActive( false );
            IAPButton.gameObject.SetActive( false );
            SelectCurrentCar.gameObject.SetActive( true );
            // Writes the unlock key for a car shown as unlocked, so later ReInit and
            // Reiterate_Cars scans keep it unlocked.
            P31Prefs.setBool( "CarIsUnlock_" + LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName, true );
        }


        // Stats and swatches are filled only for an index inside the list.
        if ( RALVENIXGameConstants.Last_Current_Index >= 0 && RALVENIXGameConstants.Last_Current_Index < LocalGarageOrder.Count ) {

            // Bar i is lit when i < _Health. With _Health 4, bars 0 to 3 use barON and bars 4 and
            // 5 use barOFF; a value of 6 or more lights all six.
            for ( int i = 0; i < 6; i++ ) {
                if ( i < LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._Health ) {
                    healthBars[ i ].GetComponent<Image>().sprite = barON;
                } else {
                    healthBars[ i ].GetComponent<Image>().sprite = barOFF;
                }
            }
            CarSpeed.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._Speed.ToString() + "mph";
            CarBonus.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].BonusValue.ToString();
            // The four swatch buttons take _PalleteColor[0] to [3], so each entry needs at least
            // four colours.
            ColorButton_1.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 0 ];
            ColorButton_2.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 1 ];
            ColorButton_3.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 2 ];
            ColorButton_4.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 3 ];
        }

        // Index 0 disables Previous and enables Next. Any positive index enables Next and leaves
        // Previous as it was.
        if ( RALVENIXGameConstants.Last_Current_Index == 0 ) {
            PreviousButton.interactable = false;
            NextButton.interactable = true;
        } else if ( RALVENIXGameConstants.Last_Current_Index > 0 ) {
            NextButton.interactable = true;
        } else {
            PreviousButton.interactable = true;
        }

        // Reapplied after the purchase-state block so a bought picker always ends with the slider
        // panel showing.
        if ( RALVENIXGameConstants.IsColorPickerPurchased ) {
            ColorButtonParent.SetActive( false );
            ColorSliderPurchase.SetActive( false );
            ColorSliderParent.SetActive( true );
        }

        // Sets the slider again, after the list may have changed, to match the current entry.
        ColorSlider.value = PlayerPrefs.GetFloat( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName + "ColoSliderVal" );
    }

    IEnumerator _PreInitializing()
    {
        // Appends every CarProperties car to the local list before sorting.
        for (int i = 0; i < CarProperties._instance.Cars.Length; i++)// Creating a local copy of Cars in Prefs
        {
            LocalGarageOrder.Add(CarProperties._instance.Cars[i]);
        }
        // OrderBy is a stable sort, so entries with equal _CarNumbInGarage keep their array order.
        LocalGarageOrder = LocalGarageOrder.OrderBy(x => x._CarNumbInGarage).ToList();

        //Reload Purchased Cars

        for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
        {
            // At the first car whose unlock key is set, its flags become unlocked and a
            // Reiterate_Cars chain starts. The break ends this scan, and the chain's own scans
            // handle the remaining cars.
            if (P31Prefs.getBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName))
            {
                CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                CarProperties._instance.Cars[i]._UnlockByCoin = false;
                CarProperties._instance.Cars[i]._UnlockByIAP = false;

                //Re - sorting
                StartCoroutine(Reiterate_Cars());
                break;
            }
        }
        // Reload Coroutines and resort them according to new cars
        yield return new WaitForEndOfFrame();
        // After one frame, the car count is captured, the chain length is set from it, and Init
        // refreshes buttons and stats for the chosen index.
        CurrentListSize = CarProperties._instance.Cars.Length;
        counter = CurrentListSize;
        Init();

        // Replaces any car shown earlier, such as the one PreInit spawned, with a fresh spawn of
        // the current entry.
        Destroy(CurrentVisibleCar);
        if (LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName == "Monster_Bus")
        {
            carSpawnPoint.position = new Vector3(carSpawnPoint.position.x, 2.75f, carSpawnPoint.position.z);
        }
        else
        {
            carSpawnPoint.position = new Vector3(carSpawnPoint.position.x, 1.5f, carSpawnPoint.position.z);
        }
        CurrentVisibleCar = Instantiate(Resources.Load("CarsPrefab/" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName), carSpawnPoint.position, carSpawnPoint.rotation) as GameObject;
        CurrentVisibleCar.transform.parent = Camera.main.GetComponent<MouseOrbitImproved>().garageBaseObject;
        // Same vehicle-type mapping as in PreInit, so Update's camera easing follows the respawned
        // car.
        if (CurrentVisibleCar.GetComponent<Cars>().carName == "Topsy_Turvy_Bus" || CurrentVisibleCar.GetComponent<Cars>().carName == "Minibird_Bus" || CurrentVisibleCar.GetComponent<Cars>().carName == "Monster_Bus")
        {
            currentVehicleType = vehicleType.bus;
        }
        else if (CurrentVisibleCar.GetComponent<Cars>().carName == "Gaz_Tiger")
        {
            currentVehicleType = vehicleType.miniBus;
        }
        else
        {
            currentVehicleType = vehicleType.car;
        }
        yield return new WaitForEndOfFrame();
    }

    IEnumerator Reiterate_Cars()
    {
        // Each pass marks every car with a saved unlock key as unlocked, then clears and rebuilds
        // LocalGarageOrder. It waits a frame, may start another pass and then calls Init. With
        // counter at N, passes keep chaining until one sees -1, which starts N + 1 more passes in
        // total.
        LocalGarageOrder.Clear();

        //Reload Purchased Cars

        for (int i = 0; i < CurrentListSize; i++)
        {
            // The scan stops at CurrentListSize, so a pass that runs while it is still 0 only
            // rebuilds the list.
            if (P31Prefs.getBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName))
            {
                CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                CarProperties._instance.Cars[i]._UnlockByCoin = false;
                CarProperties._instance.Cars[i]._UnlockByIAP = false;
            }
        }

        for (int i = 0; i < CarProperties._instance.Cars.Length; i++)// Creating a local copy of Cars in Prefs
        {
            LocalGarageOrder.Add(CarProperties._instance.Cars[i]);
        }
        // The rebuilt list is sorted by _CarNumbInGarage again, so indexes keep matching garage
        // positions.
        LocalGarageOrder = LocalGarageOrder.OrderBy(x => x._CarNumbInGarage).ToList();
        yield return new WaitForEndOfFrame();

        // The new pass runs up to its own frame wait before counter drops here, and it does not
        // read counter until after that wait.
        if (counter >= 0)
        {
            StartCoroutine(Reiterate_Cars());
            counter--;
        }

        // Each pass ends by refreshing the buttons and stats from the freshly rebuilt list.
        Init();
    }

    public IEnumerator ReInit()
    {
        // Every purchase path calls this. It rebuilds the list the same way as Reiterate_Cars, but
        // without chaining, and calls Init after a quarter-second wait in scaled time.
        LocalGarageOrder.Clear();

        //Reload Purchased Cars
        for (int i = 0; i < CurrentListSize; i++)
        {
            // Reloads saved unlock keys into CarProperties, so a car bought just before shows as
            // unlocked.
            if (P31Prefs.getBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName))
            {
                CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                CarProperties._instance.Cars[i]._UnlockByCoin = false;
                CarProperties._instance.Cars[i]._UnlockByIAP = false;
            }
        }

        for (int i = 0; i < CarProperties._instance.Cars.Length; i++)// Creating a local copy of Cars in Prefs
        {
            LocalGarageOrder.Add(CarProperties._instance.Cars[i]);
        }
        LocalGarageOrder = LocalGarageOrder.OrderBy(x => x._CarNumbInGarage).ToList();

        // The wait uses scaled time, so with time scale 0 Init would not run until time resumes.
        yield return new WaitForSeconds(0.25f);
        Init();
    }


    void Init( ) {

        // Refreshes only the purchase buttons, stats, swatch colours and navigation buttons for
        // the current index. It neither respawns the car nor changes the colour panels, and it
        // hides the police pack button each time.
        PoliceCarPackButton.gameObject.SetActive( false );

        // Uses the same four-state purchase logic as PreInit, but without toggling OrText.
        if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) { // Unlocking by Coin ONLY (IAP_id = null by default)
            CoinsButton.gameObject.SetActive( true );
            IAPButton.gameObject.SetActive( false );
            SelectCurrentCar.gameObject.SetActive( false );
            CoinButtonText.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue.ToString();
            CoinsButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
        } else if ( !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) // Unlock by IAP ONLY
          {
            CoinsButton.gameObject.SetActive( false );
            IAPButton.gameObject.SetActive( true );
            SelectCurrentCar.gameObject.SetActive( false );
            // The price key comes from the first Cars found in the scene rather than from
            // CurrentVisibleCar. With no car spawned, the label keeps its old text.
            if ( FindObjectOfType<Cars>() != null ) {
                IAPButtonText.text = PlayerPrefs.GetString( FindObjectOfType<Cars>().carName + "_IAP" );
            }
            IAPButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
        } else if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) // Unlocking by both
          {
            CoinsButton.gameObject.SetActive( true );
            IAPButton.gameObject.SetActive( true );
            SelectCurrentCar.gameObject.SetActive( false );
            CoinButtonText.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue.ToString();
            if ( FindObjectOfType<Cars>() != null ) {
                // The fallback price again sits five entries below the garage index, as in
                // PreInit.
                IAPButtonText.text = PlayerPrefs.GetString( FindObjectOfType<Cars>().carName + "_IAP", G2WIAPHelper.DynamicPrices[ RALVENIXGameConstants.Last_Current_Index - 5 ] );
            }
            IAPButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
            CoinsButton.GetComponent<RectTransform>().anchoredPosition = CoinButtonPosition;
        } else if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) {// Car is Unlocked
            CoinsButton.gameObject.SetActive( false );
            IAPButton.gameObject.SetActive( false );
            // For an unlocked car, the entry's bonus is recorded in CarBonusAwarded here;
            // SelectCar sets it as well.
            RALVENIXGameConstants.CarBonusAwarded = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].BonusValue;
            SelectCurrentCar.gameObject.SetActive( true );
            P31Prefs.setBool( "CarIsUnlock_" + LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName, true );
        }



        // Lights six health bars from the entry's _Health, the same way PreInit does.
        for ( int i = 0; i < 6; i++ ) {
            if ( i < LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._Health ) {
                healthBars[ i ].GetComponent<Image>().sprite = barON;
            } else {
                healthBars[ i ].GetComponent<Image>().sprite = barOFF;
            }
        }

        CarSpeed.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._Speed.ToString() + "mph";
        CarBonus.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].BonusValue.ToString();
        ColorButton_1.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 0 ];
        ColorButton_2.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 1 ];
        ColorButton_3.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 2 ];
        ColorButton_4.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 3 ];

        // Index 0 disables Previous. An index at or past the last entry disables Next and enables
        // Previous. A middle index changes neither button.
        if ( RALVENIXGameConstants.Last_Current_Index == 0 ) {
            PreviousButton.interactable = false;
            NextButton.interactable = true;
        } else if ( RALVENIXGameConstants.Last_Current_Index >= LocalGarageOrder.Count - 1 ) {
            NextButton.interactable = false;
            PreviousButton.interactable = true;
        } else if ( RALVENIXGameConstants.Last_Current_Index == 0 ) {
            PreviousButton.interactable = false;
            NextButton.interactable = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame, the drive button reads SELECTED with the white sprite only when the saved
        // CurrentCar equals this entry and the entry is unlocked. Otherwise it reads DRIVE with
        // the yellow sprite, which overrides the text SelectCar sets.
        if ( PlayerPrefs.GetString( "CurrentCar" ) == LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName && LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) {
            SelectCurrentCar.GetComponentInChildren<Text>().text = "SELECTED";
            SelectCurrentCar.GetComponent<Image>().sprite = WhiteSelected;
        } else {
            SelectCurrentCar.GetComponentInChildren<Text>().text = "DRIVE";
            SelectCurrentCar.GetComponent<Image>().sprite = YellowUnselected;
        }

        // Shown 1-based: index 0 displays 1.
        CarNumber.text = ( RALVENIXGameConstants.Last_Current_Index + 1 ).ToString();

        // Refreshed every frame, so balance changes made in the additively loaded Store scene
        // appear here.
        coinBalance.text = ScoreManager.GetCoinBalance().ToString();

        // Eases the camera toward a per-type offset. Each frame it covers deltaTime of the
        // remaining gap, about 1/60 of the distance at 60 fps, so it slows as it nears the target.
        if (currentVehicleType == vehicleType.bus)
        {
            Camera.main.transform.localPosition = Vector3.Lerp(Camera.main.transform.localPosition, new Vector3(-1.6f, 0, -10.7f), 1f * Time.deltaTime);
        }
        else if(currentVehicleType == vehicleType.miniBus)
        {
            Camera.main.transform.localPosition = Vector3.Lerp(Camera.main.transform.localPosition, new Vector3(-0.8f, -1.4f, -11.5f), 1f * Time.deltaTime);
        }
        else if(currentVehicleType == vehicleType.car)
        {
            Camera.main.transform.localPosition = Vector3.Lerp(Camera.main.transform.localPosition, new Vector3(-0.43f, -2.06f, -11.95f), 1f * Time.deltaTime);
        }

        // Searches only while nothing is cached, or after the cached car has been destroyed.
        if (TempCarForColorPallete == null)
        {
            if (FindObjectOfType<Cars>() != null)
            {
                TempCarForColorPallete = FindObjectOfType<Cars>();
            }

        }
        if (TempCarForColorPallete != null)
        {
            // Same bus and car panel layout as in PreInit, reapplied every frame so the panels
            // follow the current vehicle.
            if (TempCarForColorPallete.carName == "Topsy_Turvy_Bus" || TempCarForColorPallete.carName == "Minibird_Bus" || TempCarForColorPallete.carName == "Monster_Bus")
            {
                if (RALVENIXGameConstants.IsColorPickerPurchased)
                {
                    ColorButtonParent.SetActive(false);
                    ColorSliderPurchase.SetActive(false);
                    ColorSliderParent.SetActive(true);
                }
                else
                {
                    ColorButton_1.transform.parent.gameObject.SetActive(false);
                    ColorButton_2.transform.parent.gameObject.SetActive(false);
                    ColorButton_3.transform.parent.gameObject.SetActive(false);
                    ColorButton_4.transform.parent.gameObject.SetActive(false);
                    ColorSliderButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-54f, -125f);
                    ColorSliderButton.gameObject.SetActive(true);
                }
            }
            else
            {
                if (RALVENIXGameConstants.IsColorPickerPurchased)
                {
                    ColorButtonParent.SetActive(false);
                    ColorSliderPurchase.SetActive(false);
                    ColorSliderParent.SetActive(true);
                }
                else
                {
                    // Swatches stay hidden while the purchase prompt is open, so a prompt opened
                    // by ColorButton_MultipleColor_func is not undone on the next frame.
                    ColorButtonParent.SetActive(!ColorSliderPurchase.activeSelf);
                    ColorButton_1.transform.parent.gameObject.SetActive(true);
                    ColorButton_2.transform.parent.gameObject.SetActive(true);
                    ColorButton_3.transform.parent.gameObject.SetActive(true);
                    ColorButton_4.transform.parent.gameObject.SetActive(true);
                    ColorSliderButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(100f, -125f);
                    ColorSliderButton.gameObject.SetActive(true);

                }
            }
        }
    }

    public void _Next( )
    {
        // Restores the old car's saved colour before the index moves, because
        // FindObjectOfType<Cars> still finds the car being replaced. It also reopens the swatches
        // and closes the purchase prompt.
        CloseSliderPurchaseButton();
        // The list is indexed right after this increment, before the range check below, so this
        // relies on the Next button being disabled at the last entry.
        RALVENIXGameConstants.Last_Current_Index++;
        PoliceCarPackButton.gameObject.SetActive( false );
        Debug.Log( "last index next : " + RALVENIXGameConstants.Last_Current_Index );

        Destroy( CurrentVisibleCar );

        // Same spawn-height rule as PreInit, applied before the new prefab is created.
        if (LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName == "Monster_Bus")
        {
            carSpawnPoint.position = new Vector3(carSpawnPoint.position.x, 2.75f, carSpawnPoint.position.z);
        }
        else
        {
            carSpawnPoint.position = new Vector3(carSpawnPoint.position.x, 1.5f, carSpawnPoint.position.z);
        }
        // Destroy takes effect at the end of the frame, so the old and new cars coexist until
        // then.
        CurrentVisibleCar = Instantiate( Resources.Load( "CarsPrefab/" + LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName ), carSpawnPoint.position, carSpawnPoint.rotation ) as GameObject;
        CurrentVisibleCar.transform.parent = Camera.main.GetComponent<MouseOrbitImproved>().garageBaseObject;
        if (CurrentVisibleCar.GetComponent<Cars>().carName == "Topsy_Turvy_Bus" || CurrentVisibleCar.GetComponent<Cars>().carName == "Minibird_Bus" || CurrentVisibleCar.GetComponent<Cars>().carName == "Monster_Bus")
        {
            currentVehicleType = vehicleType.bus;
        }
        else if (CurrentVisibleCar.GetComponent<Cars>().carName == "Gaz_Tiger")
        {
            currentVehicleType = vehicleType.miniBus;
        }
        else
        {
            currentVehicleType = vehicleType.car;
        }

        // Logs a view event labelled with the new garage index.
        GAHelper.LogEvent("view_car", "view_car_" + RALVENIXGameConstants.Last_Current_Index.ToString());

        // Purchase buttons, stats and swatches are refreshed only when the new index is inside the
        // list.
        if ( RALVENIXGameConstants.Last_Current_Index < LocalGarageOrder.Count ) {
            if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) { // Unlocking by Coin ONLY (IAP_id = null by default)
                CoinsButton.gameObject.SetActive( true );
                IAPButton.gameObject.SetActive( false );
                SelectCurrentCar.gameObject.SetActive( false );
                CoinButtonText.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue.ToString();
                CoinsButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
                OrText.SetActive( false );
            } else if ( !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) // Unlock by IAP ONLY
              {
                CoinsButton.gameObject.SetActive( false );
                IAPButton.gameObject.SetActive( true );
                SelectCurrentCar.gameObject.SetActive( false );
                // IAP-only cars here do fall back to DynamicPrices at index - 5, unlike PreInit.
                IAPButtonText.text = PlayerPrefs.GetString( CurrentVisibleCar.GetComponent<Cars>().carName + "_IAP", G2WIAPHelper.DynamicPrices[ RALVENIXGameConstants.Last_Current_Index - 5 ] );
                IAPButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
                OrText.SetActive( false );
            } else if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) // Unlocking by both
              {
                CoinsButton.gameObject.SetActive( true );
                IAPButton.gameObject.SetActive( true );
                SelectCurrentCar.gameObject.SetActive( false );
                MonoBehaviour.print( "car name :" );
                CoinButtonText.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue.ToString();
                MonoBehaviour.print( "car name : " + CurrentVisibleCar.GetComponent<Cars>().carName + "_IAP" );
                string priceKey = CurrentVisibleCar.GetComponent<Cars>().carName + "_IAP";
                MonoBehaviour.print( "IAP_Name : " + priceKey + "playerprefs : " + PlayerPrefs.GetString( priceKey ) );
                // With no "<carName>_IAP" pref saved, the text comes from DynamicPrices five
                // entries below the index; for example, index 9 reads DynamicPrices[4].
                IAPButtonText.text = PlayerPrefs.GetString( priceKey, G2WIAPHelper.DynamicPrices[ RALVENIXGameConstants.Last_Current_Index - 5 ] );
                IAPButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
                CoinsButton.GetComponent<RectTransform>().anchoredPosition = CoinButtonPosition;
                OrText.SetActive( true );
            } else if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) {// Car is Unlocked
                CoinsButton.gameObject.SetActive( false );
                IAPButton.gameObject.SetActive( false );
                SelectCurrentCar.gameObject.SetActive( true );
                P31Prefs.setBool( "CarIsUnlock_" + LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName, true );
            }

            // Lights six health bars from the entry's _Health.
            for ( int i = 0; i < 6; i++ ) {
                if ( i < LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._Health ) {
                    healthBars[ i ].GetComponent<Image>().sprite = barON;
                } else {
                    healthBars[ i ].GetComponent<Image>().sprite = barOFF;
                }
            }
            CarSpeed.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._Speed.ToString() + "mph";
            CarBonus.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].BonusValue.ToString();
            ColorButton_1.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 0 ];
            ColorButton_2.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 1 ];
            ColorButton_3.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 2 ];
            ColorButton_4.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 3 ];
        }

        // At or past the last entry, Next is disabled and Previous enabled. A middle index enables
        // Previous, and index 0 or below enables Next.
        if ( RALVENIXGameConstants.Last_Current_Index >= LocalGarageOrder.Count - 1 ) {
            NextButton.interactable = false;
            PreviousButton.interactable = true;
        } else if ( RALVENIXGameConstants.Last_Current_Index > 0 ) {
            PreviousButton.interactable = true;
        } else {
            NextButton.interactable = true;
        }

        if ( RALVENIXGameConstants.IsColorPickerPurchased ) {
            ColorButtonParent.SetActive( false );
            ColorSliderPurchase.SetActive( false );
            ColorSliderParent.SetActive( true );
        }

        // Loads the new car's saved slider position.
        ColorSlider.value = PlayerPrefs.GetFloat( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName + "ColoSliderVal" );
    }

    public void _Previous( )
    {
        // Restores the outgoing car's saved colour and closes the purchase prompt before the index
        // moves.
        CloseSliderPurchaseButton();
        // The list is indexed right after the decrement, so this relies on the Previous button
        // being disabled at index 0.
        RALVENIXGameConstants.Last_Current_Index--;
        PoliceCarPackButton.gameObject.SetActive( false );
        Destroy( CurrentVisibleCar );

        if (LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName == "Monster_Bus")
        {
            carSpawnPoint.position = new Vector3(carSpawnPoint.position.x, 2.75f, carSpawnPoint.position.z);
        }
        else
        {
            carSpawnPoint.position = new Vector3(carSpawnPoint.position.x, 1.5f, carSpawnPoint.position.z);
        }
        CurrentVisibleCar = Instantiate( Resources.Load( "CarsPrefab/" + LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName ), carSpawnPoint.position, carSpawnPoint.rotation ) as GameObject;
        CurrentVisibleCar.transform.parent = Camera.main.GetComponent<MouseOrbitImproved>().garageBaseObject;
        if (CurrentVisibleCar.GetComponent<Cars>().carName == "Topsy_Turvy_Bus" || CurrentVisibleCar.GetComponent<Cars>().carName == "Minibird_Bus" || CurrentVisibleCar.GetComponent<Cars>().carName == "Monster_Bus")
        {
            currentVehicleType = vehicleType.bus;
        }
        else if (CurrentVisibleCar.GetComponent<Cars>().carName == "Gaz_Tiger")
        {
            currentVehicleType = vehicleType.miniBus;
        }
        else
        {
            currentVehicleType = vehicleType.car;
        }

        // Logs the same view event as _Next for the new index.
        GAHelper.LogEvent("view_car", "view_car_" + RALVENIXGameConstants.Last_Current_Index.ToString());

        // Uses the same four-state purchase logic as _Next for the car now shown.
        if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) { // Unlocking by Coin ONLY (IAP_id = null by default)
            CoinsButton.gameObject.SetActive( true );
            IAPButton.gameObject.SetActive( false );
            SelectCurrentCar.gameObject.SetActive( false );
            CoinButtonText.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue.ToString();
            CoinsButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
            OrText.SetActive( false );
        } else if ( !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) // Unlock by IAP ONLY
          {
            CoinsButton.gameObject.SetActive( false );
            IAPButton.gameObject.SetActive( true );
            SelectCurrentCar.gameObject.SetActive( false );
            IAPButtonText.text = PlayerPrefs.GetString( CurrentVisibleCar.GetComponent<Cars>().carName + "_IAP", G2WIAPHelper.DynamicPrices[ RALVENIXGameConstants.Last_Current_Index - 5 ] );
            IAPButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
            OrText.SetActive( false );
        } else if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin && LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && !LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) // Unlocking by both
          {
            CoinsButton.gameObject.SetActive( true );
            IAPButton.gameObject.SetActive( true );
            SelectCurrentCar.gameObject.SetActive( false );
            CoinButtonText.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue.ToString();
            IAPButtonText.text = PlayerPrefs.GetString( CurrentVisibleCar.GetComponent<Cars>().carName + "_IAP", G2WIAPHelper.DynamicPrices[ RALVENIXGameConstants.Last_Current_Index - 5 ] );
            IAPButton.GetComponent<RectTransform>().anchoredPosition = IAPButtonPosition;
            CoinsButton.GetComponent<RectTransform>().anchoredPosition = CoinButtonPosition;
            OrText.SetActive( true );
        } else if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IsCarUnlocked ) {// Car is Unlocked
            CoinsButton.gameObject.SetActive( false );
            IAPButton.gameObject.SetActive( false );
            SelectCurrentCar.gameObject.SetActive( true );
            P31Prefs.setBool( "CarIsUnlock_" + LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName, true );
        }


        if ( RALVENIXGameConstants.Last_Current_Index >= 0 && RALVENIXGameConstants.Last_Current_Index < LocalGarageOrder.Count ) {

            for ( int i = 0; i < 6; i++ ) {
                if ( i < LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._Health ) {
                    healthBars[ i ].GetComponent<Image>().sprite = barON;
                } else {
                    healthBars[ i ].GetComponent<Image>().sprite = barOFF;
                }
            }
            CarSpeed.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._Speed.ToString() + "mph";
            CarBonus.text = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].BonusValue.ToString();
            ColorButton_1.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 0 ];
            ColorButton_2.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 1 ];
            ColorButton_3.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 2 ];
            ColorButton_4.GetComponent<Image>().color = LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._PalleteColor[ 3 ];
        }

        // Index 0 disables Previous and enables Next. A positive index enables Next and leaves
        // Previous unchanged.
        if ( RALVENIXGameConstants.Last_Current_Index == 0 ) {
            PreviousButton.interactable = false;
            NextButton.interactable = true;
        } else if ( RALVENIXGameConstants.Last_Current_Index > 0 ) {
            NextButton.interactable = true;
        } else {
            PreviousButton.interactable = true;
        }

        if ( RALVENIXGameConstants.IsColorPickerPurchased ) {
            ColorButtonParent.SetActive( false );
            ColorSliderPurchase.SetActive( false );
            ColorSliderParent.SetActive( true );
        }

        // Loads the newly shown car's saved slider position.
        ColorSlider.value = PlayerPrefs.GetFloat( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName + "ColoSliderVal" );
    }

    public void IAPPurchaseButton( )
    {
        // Logs the tap, then, with connectivity, starts a non-consumable purchase of the entry's
        // _IAP_id. Only entries flagged _UnlockByIAP with a non-null id are sent.
        GAHelper.LogEvent("get_car", "get_car_" + RALVENIXGameConstants.Last_Current_Index.ToString());
        GAHelper.LogRichEvent("Get Car " + RALVENIXGameConstants.Last_Current_Index.ToString());

        if ( Application.internetReachability != NetworkReachability.NotReachable ) {
            if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByIAP && LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IAP_id != null ) {
                IAP.purchaseNonconsumableProduct( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IAP_id, ( didSucceed, error ) => {
                    // A failed purchase only logs the error; no state changes.
                    if ( !didSucceed ) {
                        Debug.Log( "purchase error: " + error );
                    } else {
                        // On success, the unlock key is saved and flushed, and ReInit reads it
                        // back to show the car as unlocked.
                        P31Prefs.setBool( "CarIsUnlock_" + LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName, true );
                        PlayerPrefs.Save();
                        StartCoroutine( ReInit() );
                        Debug.Log( "purchased car" + LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._IAP_id );
                        // Every IAP car purchase grants both achievements.
                        GameServicesHelper.UnlockAchievements( RALVENIXGameConstants.ACH_Collector );
                        GameServicesHelper.UnlockAchievements( RALVENIXGameConstants.ACH_Owned_It );
                        // Four buy_car events share the action and differ only in label: gameplay
                        // count, story and chapter, session, and day.
                        GAHelper.LogEvent("buy_car", "buy_car_" + RALVENIXGameConstants.Last_Current_Index.ToString(), "gplay_" + RALVENIXGameConstants.GetGameplays(), 1);
                        GAHelper.LogEvent("buy_car", "buy_car_" + RALVENIXGameConstants.Last_Current_Index.ToString(), "lul_" + StoryConstants.currentStoryNumber + "_" + StoryConstants.currentChapterNumber, 1);
                        GAHelper.LogEvent("buy_car", "buy_car_" + RALVENIXGameConstants.Last_Current_Index.ToString(), "session_" + RALVENIXGameConstants.SessionCounter, 1);
                        GAHelper.LogEvent("buy_car", "buy_car_" + RALVENIXGameConstants.Last_Current_Index.ToString(), "day_" + DateMaster.instance.returnDays(), 1);
                        GAHelper.LogRichEvent("Buy Car " + RALVENIXGameConstants.Last_Current_Index.ToString());
                    }
                } );
            }
        } else {
            // Offline, an alert is shown and no purchase is attempted.
            EtceteraAndroid.showAlert( "NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK" );
        }
    }

    public void CoinPurchaseButton( )
    {

        // The coin unlock runs only for entries flagged _UnlockByCoin. The balance must cover
        // CoinValue; for example, 1200 coins against a 1000 price stores 200 as the new balance.
        if ( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._UnlockByCoin ) {
            GameServicesHelper.UnlockAchievements( RALVENIXGameConstants.ACH_Collector );
            Debug.Log( "coin blanc :" + PlayerPrefs.GetInt( RALVENIXGameConstants.KEY_COINBALANCE ) + "current coins : " + LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue );
            if ( ScoreManager.GetCoinBalance() >= LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue ) {
                P31Prefs.setInt( RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() - LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ].CoinValue );
                // If coins counted as bought cover the price, the unlock is logged as
                // bought_coins, otherwise as earned_coins. Either way, the price is then taken off
                // storeBoughtCoins.
                if (StoreConstants.storeBoughtCoins >= LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue)
                {
                    GAHelper.LogEvent("unlock_car_coin_source", "unlock_car+" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].ToString(), "bought_coins");
                }
                else
                {
                    GAHelper.LogEvent("unlock_car_coin_source", "unlock_car+" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].ToString(), "earned_coins");
                }
                StoreConstants.storeBoughtCoins -= LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].CoinValue;
                // The unlock key is what ReInit reads to flip the car's flags to unlocked.
                P31Prefs.setBool("CarIsUnlock_" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName, true);
                // A coin unlock also makes the car current, so Update shows SELECTED once ReInit
                // marks it unlocked.
                PlayerPrefs.SetString("CurrentCar", LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName);
                PlayerPrefs.Save();

                // The label is updated at once, without waiting for Update's next frame.
                coinBalance.text = ScoreManager.GetCoinBalance().ToString();

                GAHelper.LogEvent("unlock_car_cumulative", "Tapped");
                GAHelper.LogEvent("unlock_car","unlock_car_" + RALVENIXGameConstants.Last_Current_Index.ToString(), "lul_" + StoryConstants.currentStoryNumber + "_" + StoryConstants.currentChapterNumber, 1);
                GAHelper.LogRichEvent("Unlock Car " + RALVENIXGameConstants.Last_Current_Index.ToString());
                // Achievements depend on the garage index of the car just bought.
                unlockAchievements();
                StartCoroutine(ReInit());
            } else {
                // With too few coins, nothing is deducted and the locked-car popup appears.
                CarLockedPopUp.SetActive( true );
            }
        }
    }

    void unlockAchievements( )
    {
        // Maps the fixed garage indexes 2, 6, 9, 10, 13 and 14 to achievements; any other index
        // unlocks none. Only a coin unlock calls this.
        if ( RALVENIXGameConstants.Last_Current_Index == 2 ) {
            GameServicesHelper.UnlockAchievements( AchievementConstants.SEDAN_EXPERT );
        } else if ( RALVENIXGameConstants.Last_Current_Index == 6 ) {
            GameServicesHelper.UnlockAchievements( AchievementConstants.SUV_EXPLORER );
        } else if ( RALVENIXGameConstants.Last_Current_Index == 10 ) {
            GameServicesHelper.UnlockAchievements( AchievementConstants.SPORTY_ADVENTURER );
        } else if ( RALVENIXGameConstants.Last_Current_Index == 14 ) {
            GameServicesHelper.UnlockAchievements( AchievementConstants.SUPERCAR_SENSATION );
        } else if ( RALVENIXGameConstants.Last_Current_Index == 9 ) {
            GameServicesHelper.UnlockAchievements( AchievementConstants.GRAND_TOURER_STYLE );
        } else if ( RALVENIXGameConstants.Last_Current_Index == 13 ) {
            GameServicesHelper.UnlockAchievements( AchievementConstants.HYPERCAR_SWAG );
        }
    }

    public void LaterCar( )
    {
        // Dismisses the locked-car popup without any other change.
        CarLockedPopUp.SetActive( false );
    }

    public void CarPopUpStore( )
    {
        // Closes the popup before loading the store on top of the garage.
        CarLockedPopUp.SetActive( false );
        OpenStore();
    }

    public void LaterColorSlider( )
    {
        // Dismisses the not-enough-coins popup for the colour slider.
        NotEnoughCoinsSlider.SetActive( false );
    }

    public void ColorSliderStore( )
    {
        // Closes the popup and then opens the store additively.
        NotEnoughCoinsSlider.SetActive( false );
        OpenStore();
    }



    public void SelectCar( )
    {
        // Update overwrites this text on the next frame with SELECTED, because the saved car will
        // then match.
        SelectCurrentCar.GetComponentInChildren<Text>().text = "Selected";
        // Records the bonus of the selected entry and saves the name of the spawned car as
        // CurrentCar.
        RALVENIXGameConstants.CarBonusAwarded = LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index].BonusValue;
        PlayerPrefs.SetString("CurrentCar", FindObjectOfType<Cars>().carName);
        PlayerPrefs.Save();
        MonoBehaviour.print(" car currntly selected " + FindObjectOfType<Cars>().carName+ "CAR BONUS"+ RALVENIXGameConstants.CarBonusAwarded);
        GAHelper.LogEvent("select_car_cumulative", "Tapped");
        GAHelper.LogEvent("select_car","select_car_" + RALVENIXGameConstants.Last_Current_Index.ToString());
        // After the combo pack, each selection also logs which car number was chosen.
        if(RALVENIXGameConstants.ComboPurchased) {
            GAHelper.LogEvent("all_car_iap", "car_number", RALVENIXGameConstants.Last_Current_Index.ToString(), 1);
        }
    }


    public void OpenPoliceCarPack()
    {
        // Opens Deals on pack 3 and stores the index and return flag, so Start restores this car
        // on the way back.
        Deals.LastOpenPack = 3;
        CarNumberFromGarageToDeals = RALVENIXGameConstants.Last_Current_Index;
        DealsFromGarage = true;
        SceneManager.LoadScene("Deals");
    }

    public void ColorSliderValueChange( )
    {
        // Acts only while the slider panel is active in the hierarchy, so value changes made while
        // it is hidden neither recolour nor save.
        if ( ColorSliderParent.activeInHierarchy ) {
            //* :-		is the first color
            if ( ColorSlider.value >= 0 && ColorSlider.value <= 1 ) {
                ColorFromSlider.r = 1 - ColorSlider.value;
                ColorFromSlider.g = ColorSlider.value;
                ColorFromSlider.b = 0;
                SliderColorApplication( ColorFromSlider );
            }
            //* :- 	is the 	second color (starts from -1-)
            else if ( ColorSlider.value > 1 && ColorSlider.value <= 2 ) {
                float blend = ColorSlider.value - 1;
                ColorFromSlider.g = 1 - blend; //Current Green
                ColorFromSlider.b = blend; // Current Blue
                ColorFromSlider.r = 0;
                SliderColorApplication( ColorFromSlider );
            } else if ( ColorSlider.value > 2 && ColorSlider.value <= 3 ) {
                float blend = ColorSlider.value - 2;
                ColorFromSlider.g = 0; //Current Green
                ColorFromSlider.b = 1 - blend; // Current Blue
                ColorFromSlider.r = blend; // Current Red
                SliderColorApplication( ColorFromSlider );
            }
            //* :- 	is the third color
            else if ( ColorSlider.value > 3 && ColorSlider.value <= 4 ) {
                float blend = ColorSlider.value - 3;
                ColorFromSlider.g = 0; // Current Green
                ColorFromSlider.b = 0; // Current Blue
                ColorFromSlider.r = 1 - blend; // Current Red

                SliderColorApplication( ColorFromSlider );
            } else if ( ColorSlider.value > 4 ) {
                float blend = ColorSlider.value - 4;
                ColorFromSlider.g = blend; // Current Green
                ColorFromSlider.b = blend; // Current Blue
                ColorFromSlider.r = blend; // Current Red

                SliderColorApplication( ColorFromSlider );
            }


            // Saves the raw slider value per car, and Start, PreInit, _Next and _Previous load it
            // from this key.
            PlayerPrefs.SetFloat( LocalGarageOrder[ RALVENIXGameConstants.Last_Current_Index ]._CarName + "ColoSliderVal", ColorSlider.value );
            PlayerPrefs.Save();
        }
    }

    public void Demo_ColorSliderValueChange( )
    {
        //* :-		is the first color
        if ( DemoSlider.value >= 0 && DemoSlider.value <= 1 ) {
            DemoColorFromSlider.r = 1 - DemoSlider.value;
            DemoColorFromSlider.g = DemoSlider.value;
            DemoColorFromSlider.b = 0;
            Demo_SliderColorApplication( DemoColorFromSlider );
        }
        //* :- 	is the 	second color (starts from -1-)
        else if ( DemoSlider.value > 1 && DemoSlider.value <= 2 ) {
            float blend = DemoSlider.value - 1;
            DemoColorFromSlider.g = 1 - blend; //Current Green
            DemoColorFromSlider.b = blend; // Current Blue
            DemoColorFromSlider.r = 0;
            Demo_SliderColorApplication( DemoColorFromSlider );
        } else if ( DemoSlider.value > 2 && DemoSlider.value <= 3 ) {
            float blend = DemoSlider.value - 2;
            DemoColorFromSlider.g = 0; //Current Green
            DemoColorFromSlider.b = 1 - blend; // Current Blue
            DemoColorFromSlider.r = blend; // Current Red
            Demo_SliderColorApplication( DemoColorFromSlider );
        }
        //* :- 	is the third color
        else if ( DemoSlider.value > 3 && DemoSlider.value <= 4 ) {
            float blend = DemoSlider.value - 3;
            DemoColorFromSlider.g = 0; // Current Green
            DemoColorFromSlider.b = 0; // Current Blue
            DemoColorFromSlider.r = 1 - blend; // Current Red

            Demo_SliderColorApplication( DemoColorFromSlider );
        } else if ( DemoSlider.value > 4 ) {
            float blend = DemoSlider.value - 4;
            DemoColorFromSlider.g = blend; // Current Green
            DemoColorFromSlider.b = blend; // Current Blue
            DemoColorFromSlider.r = blend; // Current Red

            Demo_SliderColorApplication( DemoColorFromSlider );
        }
    }


    public void ColorButton_MultipleColor_func( int MatNo )
    {
        // The analytics label is one-based: MatNo 0 logs "Select Color 1".
        GAHelper.LogEvent("Select Color " + (MatNo+1), "Tapped");

        // Indexes 0 to 3 switch the car to that material and save it as the car's colour; 4 is the
        // slider slot.
        if ( MatNo != 4 ) {
            FindObjectOfType<Cars>().SwitchColor( MatNo );
            PlayerPrefs.SetInt("CurrentColorOf_" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName,MatNo);
            PlayerPrefs.Save();
        }
        else
        {
            // Without the picker, slot 4 swaps the swatches for the purchase prompt. With it, slot
            // 4 is saved as the current colour.
            if(!RALVENIXGameConstants.IsColorPickerPurchased)
            {
            ColorButtonParent.SetActive(false);
            ColorSliderPurchase.SetActive(true);
                
            }
            else
            {
                PlayerPrefs.SetInt("CurrentColorOf_" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName, MatNo);
                PlayerPrefs.Save();

            }
            
      
        }



    }

    public void CloseSlider( )
    {
        // Hides the slider panel and shows the swatches again.
        ColorSliderParent.SetActive( false );
        ColorButtonParent.SetActive( true );

    }


    public void SliderColorApplication( Color SliderVal )
    {
        // Writes the colour into material slot 4 of the shown car and switches to that slot. It
        // saves slot 4 as current, plus r, g and b under per-car keys; alpha is not stored. With
        // no car shown, it does nothing.
        if ( CurrentVisibleCar != null ) {
            CurrentVisibleCar.GetComponent<Cars>().myMaterials[ 4 ].color = SliderVal;
            CurrentVisibleCar.GetComponent<Cars>().SwitchColor( 4 );

            string carName = CurrentVisibleCar.GetComponent<Cars>().carName;
            MonoBehaviour.print( "Car name " + carName );
            PlayerPrefs.SetInt( "CurrentColorOf_" + CurrentVisibleCar.GetComponent<Cars>().carName, 4 );
            PlayerPrefs.SetFloat( "ColorCodeOf5thMat_red_" + carName, SliderVal.r );
            PlayerPrefs.SetFloat( "ColorCodeOf5thMat_green_" + carName, SliderVal.g );
            PlayerPrefs.SetFloat( "ColorCodeOf5thMat_blue_" + carName, SliderVal.b );
            PlayerPrefs.Save();
        }
    }

    public void Demo_SliderColorApplication( Color DemoSliderVal )
    {

        // Callers pass the demo field, so the colour used is always DemoColorFromSlider.
        DemoSliderVal = DemoColorFromSlider;
        // Applies to the first Cars found; nothing is saved, so the preview does not persist.
        if ( FindObjectOfType<Cars>() != null ) {
            FindObjectOfType<Cars>().myMaterials[ 4 ].color = DemoSliderVal;
            FindObjectOfType<Cars>().SwitchColor( 4 );
        }
    }

    public void BackToChapterSelectButton( )
    {
        // Returns by priority: level-select origin, then level-end origin, then academy, else
        // chapter select. The origin flag used is cleared, and night and challenge modes go to
        // their own level-select scenes.
        if ( RALVENIXGameConstants.GarageFromLevelSelect ) {
            RALVENIXGameConstants.GarageFromLevelSelect = false;
            RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;

            if ( RALVENIXGameConstants.curMode == RALVENIXGameConstants.ChapterMode.NIGHT ) {
                SceneManager.LoadScene( "LevelSelect_night" );
            } else if ( RALVENIXGameConstants.curMode == RALVENIXGameConstants.ChapterMode.CHALLENGES ) {
                SceneManager.LoadScene( "LevelSelect_missions" );
            } else {
                SceneManager.LoadScene( "ChapterSelect" );
            }
        } else if ( RALVENIXGameConstants.GarageFromLevelEnd ) {
            RALVENIXGameConstants.GarageFromLevelEnd = false;
            RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;

            if ( RALVENIXGameConstants.curMode == RALVENIXGameConstants.ChapterMode.NIGHT ) {
                SceneManager.LoadScene( "LevelSelect_night" );
            } else if ( RALVENIXGameConstants.curMode == RALVENIXGameConstants.ChapterMode.CHALLENGES ) {
                SceneManager.LoadScene( "LevelSelect_missions" );
            } else {
                SceneManager.LoadScene( "ChapterSelect" );
            }
        } else if ( RALVENIXGameConstants.GarageFromAcademy ) {
            RALVENIXGameConstants.GarageFromAcademy = false;
            RALVENIXGameConstants.gameState = GameStates.ACADEMY_PAGE;
            SceneManager.LoadScene( "ChapterSelect" );
        } else {
            RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
            SceneManager.LoadScene( "ChapterSelect" );
        }
    }

    public void CloseSliderPurchaseButton()
    {
        // Closes the purchase prompt and reapplies the car's saved colour index, which is 0 when
        // nothing is saved. A Cars component must be in the scene, because its result is used
        // directly.
        ColorButtonParent.SetActive(true);
        ColorSliderPurchase.SetActive(false);
        int CurrentColor = PlayerPrefs.GetInt("CurrentColorOf_" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName);
        Debug.Log("Color code : " + CurrentColor);
        FindObjectOfType<Cars>().SwitchColor(CurrentColor);
    }

    public void ColorSliderPurchaseButton()
    {
        // The purchase attempt is logged with its source before the balance is checked.
        if (RALVENIXGameConstants.openGarageFrom == "chapter_screen")
        {
            GAHelper.LogEvent("Unlock Color Palette", "chapter_screen", RALVENIXGameConstants.colorsliderunlock_coins.ToString());
        }
        else
        {
            GAHelper.LogEvent("Unlock Color Palette", "lul_" + StoryConstants.currentStoryNumber + "_" + StoryConstants.currentChapterNumber, RALVENIXGameConstants.colorsliderunlock_coins.ToString());
        }
        // With 500 coins and a 300 price, the stored balance becomes 200. The price also comes off
        // storeBoughtCoins, and the car is painted pure red through SliderColorApplication.
        if (ScoreManager.GetCoinBalance() >= RALVENIXGameConstants.colorsliderunlock_coins)
        {
            ColorSliderPurchase.SetActive(false);
            ColorButtonParent.SetActive(false);
            ColorSliderParent.SetActive(true);
            // The picker flag makes later PreInit, _Next, _Previous and Update calls show the
            // slider panel.
            RALVENIXGameConstants.IsColorPickerPurchased = true;
            Color color = new Color(1f, 0f, 0f, 1f);
            SliderColorApplication(color);
            P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() - RALVENIXGameConstants.colorsliderunlock_coins);
            StoreConstants.storeBoughtCoins -= RALVENIXGameConstants.colorsliderunlock_coins;
            PlayerPrefs.Save();

            coinBalance.text = ScoreManager.GetCoinBalance().ToString();
            GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Color_It);
            GAHelper.LogEvent("Buy Color Palette", "GamePlayCount", RALVENIXGameConstants.GetGameplays().ToString(), 1);
        }
        else
        {
            //Show popup - not enough coins
            NotEnoughCoinsSlider.SetActive(true);
        }
    }

    public void OpenStore( )
    {
        // Loads Store additively, so the garage scene and its state stay loaded underneath.
        GAHelper.LogEvent("Open Store", "Source", "Garage", 1);
        RALVENIXGameConstants.gameState = GameStates.STORE;
        SceneManager.LoadScene( "Store", LoadSceneMode.Additive );
    }

    public void IAP_Combo( )
    {

        // Offline, an alert is shown instead of starting the combo purchase.
        if ( Application.internetReachability != NetworkReachability.NotReachable ) {

            IAP.purchaseNonconsumableProduct( RALVENIXGameConstants.IAP_Combo_MegaPack, ( didSucceed, error ) => {

                // The purchase-tap events are logged on every result, before success is checked.
                Debug.Log( "Purchasing: " + RALVENIXGameConstants.IAP_Combo_MegaPack );

                GAHelper.LogEvent( "Get IAP 5", "Tapped" );
                GAHelper.LogRichEvent("Get IAP 5");

                if (!didSucceed)
                {
                    // Any failed purchase returns here whatever the error text, because this test
                    // is true for empty, null and non-empty strings alike.
                    if (error != string.Empty || string.IsNullOrEmpty(error))
                    {
                        Debug.Log("Purchase Error: " + error);
                        return;
                    }
                }
               
                // On success, both banner ads are destroyed using the tablet or phone ID, and the
                // combo and no-ads flags are set.
                MoPub.destroyBanner( !DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerTabID : RALVENIXGameConstants.mopubBannerPhoneID );
                MoPub.destroyBanner( !DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdTabID : RALVENIXGameConstants.mopubExitAdPhoneID );
                RALVENIXGameConstants.ComboPurchased = true;
                RALVENIXGameConstants.NoAdsPurchased = true;

                // The last-played-level label comes from missions or from the academy, depending
                // on this flag.
                if ( RALVENIXGameConstants.GA_LastUnlockedLevelOFMission ) {
                    GAHelper.LogEvent("Buy IAP 5", "Last played level", "Mission-" + RALVENIXGameConstants.LastUnlockedLevelMission,1);
                } else {
                    GAHelper.LogEvent("Buy IAP 5", "Last played level", "Academy-" + RALVENIXGameConstants.LastUnlockedLevel.ToString(), 1);
                }

                GAHelper. LogEvent( "buy_iap","buy_iap_5_allcars", "gplay_" + RALVENIXGameConstants.GamePlayCounter, 1 );
                GAHelper.LogEvent("buy_iap","buy_iap_5_allcars", "lul_" + StoryConstants.currentStoryNumber + "_" + StoryConstants.currentChapterNumber, 1);
                GAHelper.LogEvent("buy_iap","buy_iap_5_allcars", "session_" + RALVENIXGameConstants.SessionCounter, 1);
                GAHelper.LogEvent("buy_iap","buy_iap_5_allcars", "day_" + DateMaster.instance.returnDays(), 1);
                GAHelper.LogEvent("buy_iap","buy_iap_5_allcars", "source_garage", 1);
                GAHelper.LogEvent("Buy IAP 5", "Tapped" );

                // Marks every car as unlocked: prefs keys come from LocalGarageOrder entries and
                // flags are set on CarProperties entries, for as many entries as CarProperties has
                // cars. ReInit then rebuilds the list.
                for ( int i = 0; i < CarProperties._instance.Cars.Length; i++ ) {
                    P31Prefs.setBool( "CarIsUnlock_" + LocalGarageOrder[ i ]._CarName, true );
                    PlayerPrefs.Save();
                    CarProperties._instance.Cars[ i ]._IsCarUnlocked = true;
                    CarProperties._instance.Cars[ i ]._UnlockByCoin = false;
                    CarProperties._instance.Cars[ i ]._UnlockByIAP = false;
                }
                StartCoroutine(ReInit());
                // The combo button is hidden once all cars are unlocked.
                ComboButton.SetActive( false );

            } );
        } else {
            EtceteraAndroid.showAlert( "NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK" );
        }
    }



    public void OpenDeals( )
    {
        // Stores the index and return flag, so Start comes back to this car after Deals.
        GAHelper.LogEvent("Select deals", "Tapped");

        CarNumberFromGarageToDeals = RALVENIXGameConstants.Last_Current_Index;
        DealsFromGarage = true;
        SceneManager.LoadScene("Deals");
    }
    
}
