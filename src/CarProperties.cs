/*
 * Holds the per-car data array and fills in each car's price and unlock state when the scene
 * starts. Awake stores the first instance in a shared static and, when a global flag is set, marks
 * every car unlocked. Start looks up each car's name in a static table to copy its coin and bonus
 * values from constants. It then restores unlocks saved under "CarIsUnlock_" plus the car name,
 * and walks the Android purchase list to set the ad-free and combo flags, remove banners and save
 * per-car unlock keys. A combo purchase finally unlocks and saves every car.
 */
using UnityEngine;
using System.Collections.Generic;


//this holds information about all cars
public class CarProperties : MonoBehaviour
{

	public _CarProperties[] Cars;
	/// <summary>
	/// Only the first instance to run Awake is stored here; later instances still run their own
	/// Awake and Start but never replace it.
	/// </summary>
	public static CarProperties _instance;

	/// <summary>
	/// Shared by all instances and built once, on the first pass of Start's loop. Keys are car
	/// names with "_coins" appended and must match _CarName exactly, spaces and case included.
	/// </summary>
	static Dictionary<string ,int> carIndexByCoinsKey ;

	void Awake()
	{
		if(_instance == null) //singleton
		{
			_instance = this;
		}
		// Awake runs before any Start, so the coin and IAP unlock routes are already cleared when
		// prices and saved unlocks are applied.
		if(RALVENIXGameConstants.UnlockEveryCar)
		{
			for(int i = 0 ; i < Cars.Length ; ++i)
			{
				Cars[i]._IsCarUnlocked = true;
				Cars[i]._UnlockByCoin = false;
				Cars[i]._UnlockByIAP = false;
			}
		}
	}

	// Use this for initialization
	void Start () 
	{

		for(int i = 0 ; i < Cars.Length ; ++i )
		{
			string key =Cars[i]._CarName + "_coins";
			int carIndex;
			// The capacity of 15 matches the fifteen entries added below. Add throws on a repeated
			// key, so each name may appear only once.
			if(carIndexByCoinsKey==null){
				carIndexByCoinsKey = new Dictionary<string ,int> (15);
				carIndexByCoinsKey.Add("Ford_Mustang_coins",0);
				carIndexByCoinsKey.Add("Zonvord_Wraith_coins",1);
				carIndexByCoinsKey.Add("Jeep_Compass_coins",2);
				carIndexByCoinsKey.Add("Dodge_Charger_coins",3);
				carIndexByCoinsKey.Add("Mclaren_MP4_coins",4);
				carIndexByCoinsKey.Add("GMC_Yukov_coins",5);
				carIndexByCoinsKey.Add("Koenigsegg_Agera_R_coins",6);
				carIndexByCoinsKey.Add("Bmw_M6_GT3_coins",7);
				carIndexByCoinsKey.Add("Aston_Martin_DB11_coins",8);
				carIndexByCoinsKey.Add("Ferrari_Enzo_coins",9);
				carIndexByCoinsKey.Add("Jaguar_XJ_220_coins",10);
				carIndexByCoinsKey.Add("Nissan_Murano_coins",11);
				carIndexByCoinsKey.Add("Beetle_coins",12);
				carIndexByCoinsKey.Add("Hummer H3_coins",13);
				carIndexByCoinsKey.Add("Aston martin DB5_coins",14);
			}
			// For example, a car named "Ferrari_Enzo" gives the key "Ferrari_Enzo_coins" and index
			// 9, so it takes the Ferrari_Enzo coin and bonus constants. Cars whose names are not
			// in the table keep their Inspector values.
			if(carIndexByCoinsKey.TryGetValue(key,out carIndex)){
				switch (carIndex){
				case 0:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Ford_Mustang_coins;
						Cars[i].BonusValue = DynamicConstants.Ford_Mustang_bonus;
						break;
					}
				case 1:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Zonvord_Wraith_coins;
						Cars[i].BonusValue = DynamicConstants.Zonvord_Wraith_bonus;
						break;
					}
				case 2:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Jeep_Compass_coins;
						Cars[i].BonusValue = DynamicConstants.Jeep_Compass_bonus;
						break;
					}
				case 3:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Dodge_Charger_coins;
						Cars[i].BonusValue = DynamicConstants.Dodge_Charger_bonus;
						break;
					}
				case 4:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Mclaren_MP4_coins;
						Cars[i].BonusValue = DynamicConstants.Mclaren_MP4_bonus;
						break;
					}
				case 5:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.GMC_Yukov_coins;
						Cars[i].BonusValue = DynamicConstants.GMC_Yukov_bonus;
						break;
					}
				case 6:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Koenigsegg_Agera_R_coins;
						Cars[i].BonusValue = DynamicConstants.Koenigsegg_Agera_R_bonus;
						break;
					}
				case 7:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Bmw_M6_GT3_coins;
						Cars[i].BonusValue = DynamicConstants.Bmw_M6_GT3_bonus;
						break;
					}
				case 8:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Aston_Martin_DB11_coins;
						Cars[i].BonusValue = DynamicConstants.Aston_Martin_DB11_bonus;
						break;
					}
				case 9:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Ferrari_Enzo_coins;
						Cars[i].BonusValue = DynamicConstants.Ferrari_Enzo_bonus;
						break;
					}
				case 10:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Jaguar_XJ_220_coins;
						Cars[i].BonusValue = DynamicConstants.Jaguar_XJ_220_bonus;
						break;
					}
				case 11:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Nissan_Murano_coins;
						Cars[i].BonusValue = DynamicConstants.Nissan_Murano_bonus;
						break;
					}
				case 12:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Beetle_coins;
						Cars[i].BonusValue = DynamicConstants.Beetle_bonus;
						break;
					}
				case 13:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Hummer_H3_coins;
						Cars[i].BonusValue = DynamicConstants.Hummer_H3_bonus;
						break;
					}
				case 14:
					{
						Cars[i].CoinValue = RALVENIXGameConstants.Aston_Martin_DB5_coins;  
						Cars[i].BonusValue = DynamicConstants.Aston_Martin_DB5_bonus;
						break;
					}
					default:
						continue;
				}
			}
		}
		// This loop reads the singleton's array, which is this component's own Cars only when this
		// instance is the one stored in Awake. A saved true flag unlocks the car and clears both
		// purchase routes; otherwise the car is left as it was.
		for(int i = 0 ; i < _instance.Cars.Length ; ++i)
		{
			
			if(Prime31.P31Prefs.getBool("CarIsUnlock_"+_instance.Cars[i]._CarName))
			{
				_instance.Cars[i]._IsCarUnlocked = true;
				_instance.Cars[i]._UnlockByCoin = false;
				_instance.Cars[i]._UnlockByIAP = false;
			}
		}
		// Unlock keys written in this loop are not copied into Cars during this Start, because the
		// restore loop above has already run.
		for(int i =0 ; i < Prime31.IAP.androidPurchasedItems.Count; i++){
			
			print("The purchased item are as follows.... "+Prime31.IAP.androidPurchasedItems[i].productId);
			if(Prime31.IAP.androidPurchasedItems[i].purchaseState == Prime31.GooglePurchase.GooglePurchaseState.Purchased){
				if(Prime31.IAP.androidPurchasedItems[i].productId == RALVENIXGameConstants.IAP_Combo_MegaPack){
					RALVENIXGameConstants.ComboPurchased = true;
					RALVENIXGameConstants.NoAdsPurchased = true;
					// Removes both the banner and the exit ad, choosing the phone or tablet ID by
					// device size.
					MoPub.destroyBanner(DeviceSize.isPhone()?RALVENIXGameConstants.mopubBannerPhoneID:RALVENIXGameConstants.mopubBannerTabID);
					MoPub.destroyBanner(DeviceSize.isPhone()?RALVENIXGameConstants.mopubExitAdPhoneID:RALVENIXGameConstants.mopubExitAdTabID);
				
				}
				if(Prime31.IAP.androidPurchasedItems[i].productId == RALVENIXGameConstants.IAP_No_Ads){
					RALVENIXGameConstants.NoAdsPurchased = true;
					MoPub.destroyBanner(DeviceSize.isPhone()?RALVENIXGameConstants.mopubBannerPhoneID:RALVENIXGameConstants.mopubBannerTabID);
					MoPub.destroyBanner(DeviceSize.isPhone()?RALVENIXGameConstants.mopubExitAdPhoneID:RALVENIXGameConstants.mopubExitAdTabID);
				}
				if(Prime31.IAP.androidPurchasedItems[i].productId == RALVENIXGameConstants.IAP_JG2001_CAR){
					PlayerPrefsX.SetBool("CarIsUnlock_Jaguar_XJ_220",true);
					PlayerPrefs.Save();
				}
				if(Prime31.IAP.androidPurchasedItems[i].productId == RALVENIXGameConstants.IAP_GY002_CAR){
				
					PlayerPrefsX.SetBool("CarIsUnlock_GMC_Yukov",true);
					PlayerPrefs.Save();
				
				}
				if(Prime31.IAP.androidPurchasedItems[i].productId == RALVENIXGameConstants.IAP_KA003_CAR){
					
					PlayerPrefsX.SetBool("CarIsUnlock_Koenigsegg_Agera_R",true);
					PlayerPrefs.Save();
					
				}
				if(Prime31.IAP.androidPurchasedItems[i].productId == RALVENIXGameConstants.IAP_H004_CAR){
					
					PlayerPrefsX.SetBool("CarIsUnlock_Hummer H3",true);
					PlayerPrefs.Save();
					
				}
				if(Prime31.IAP.androidPurchasedItems[i].productId == RALVENIXGameConstants.IAP_FE005_CAR){
					
					PlayerPrefsX.SetBool("CarIsUnlock_Ferrari_Enzo",true);
					PlayerPrefs.Save();
					
				}
			}
		}
		// This flag may come from a combo purchase above or may already be true. Each car is
		// unlocked in memory and its key is saved, with Save called once per car.
		if(RALVENIXGameConstants.ComboPurchased)
		{
			for(int i = 0 ; i < Cars.Length ; ++i)
			{
				PlayerPrefsX.SetBool("CarIsUnlock_" + Cars[i]._CarName, true);
				PlayerPrefs.Save();
				
				Cars[i]._IsCarUnlocked = true;
				Cars[i]._UnlockByCoin = false;
				Cars[i]._UnlockByIAP = false;
			}
		}
	}

	
	
}
