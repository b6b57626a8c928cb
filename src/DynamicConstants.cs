/*
 * Exposes fifteen cars' bonus values as static properties over PlayerPrefs, each stored under a
 * key equal to its own name. Reading an absent key gives 100 without storing it, and setting
 * writes the value and saves PlayerPrefs at once. Six of the names match cars built in the garage
 * scene; the bus there has no property.
 */
using UnityEngine;

/// <summary>
/// Bonus coins each car awards, as the stored settings give them.
/// </summary>
public class DynamicConstants
{
    /// <summary>
    /// Key and property name must stay identical, since the key is the only link to stored values:
    /// a stored 250 reads back as 250, and nothing stored reads 100.
    /// </summary>
    public static int Ford_Mustang_bonus
    {
        get{return PlayerPrefs.GetInt("Ford_Mustang_bonus", 100);}
        // Saving on every set means a run of changes triggers one save per change.
        set{PlayerPrefs.SetInt("Ford_Mustang_bonus", value); PlayerPrefs.Save();}
    }

    public static int Zonvord_Wraith_bonus
    {
        get{return PlayerPrefs.GetInt("Zonvord_Wraith_bonus", 100);}
        set{PlayerPrefs.SetInt("Zonvord_Wraith_bonus", value); PlayerPrefs.Save();}
    }

    public static int Jeep_Compass_bonus
    {
        get{return PlayerPrefs.GetInt("Jeep_Compass_bonus", 100);}
        set{PlayerPrefs.SetInt("Jeep_Compass_bonus", value); PlayerPrefs.Save();}
    }

    public static int Dodge_Charger_bonus
    {
        get{return PlayerPrefs.GetInt("Dodge_Charger_bonus", 100);}
        set{PlayerPrefs.SetInt("Dodge_Charger_bonus", value); PlayerPrefs.Save();}
    }

    public static int Mclaren_MP4_bonus
    {
        get{return PlayerPrefs.GetInt("Mclaren_MP4_bonus", 100);}
        set{PlayerPrefs.SetInt("Mclaren_MP4_bonus", value); PlayerPrefs.Save();}
    }

    public static int GMC_Yukov_bonus
    {
        get{return PlayerPrefs.GetInt("GMC_Yukov_bonus", 100);}
        set{PlayerPrefs.SetInt("GMC_Yukov_bonus", value); PlayerPrefs.Save();}
    }

    public static int Koenigsegg_Agera_R_bonus
    {
        get{return PlayerPrefs.GetInt("Koenigsegg_Agera_R_bonus", 100);}
        set{PlayerPrefs.SetInt("Koenigsegg_Agera_R_bonus", value); PlayerPrefs.Save();}
    }

    /// <summary>
    /// The garage's one car that starts unlocked; its bonus still defaults to 100 like the rest.
    /// </summary>
    public static int Bmw_M6_GT3_bonus
    {
        get{return PlayerPrefs.GetInt("Bmw_M6_GT3_bonus", 100);}
        set{PlayerPrefs.SetInt("Bmw_M6_GT3_bonus", value); PlayerPrefs.Save();}
    }

    public static int Aston_Martin_DB11_bonus
    {
        get{return PlayerPrefs.GetInt("Aston_Martin_DB11_bonus", 100);}
        set{PlayerPrefs.SetInt("Aston_Martin_DB11_bonus", value); PlayerPrefs.Save();}
    }

    public static int Ferrari_Enzo_bonus
    {
        get{return PlayerPrefs.GetInt("Ferrari_Enzo_bonus", 100);}
        set{PlayerPrefs.SetInt("Ferrari_Enzo_bonus", value); PlayerPrefs.Save();}
    }

    public static int Jaguar_XJ_220_bonus
    {
        get{return PlayerPrefs.GetInt("Jaguar_XJ_220_bonus", 100);}
        set{PlayerPrefs.SetInt("Jaguar_XJ_220_bonus", value); PlayerPrefs.Save();}
    }

    public static int Nissan_Murano_bonus
    {
        get{return PlayerPrefs.GetInt("Nissan_Murano_bonus", 100);}
        set{PlayerPrefs.SetInt("Nissan_Murano_bonus", value); PlayerPrefs.Save();}
    }

    public static int Beetle_bonus
    {
        get{return PlayerPrefs.GetInt("Beetle_bonus", 100);}
        set{PlayerPrefs.SetInt("Beetle_bonus", value); PlayerPrefs.Save();}
    }

    public static int Hummer_H3_bonus
    {
        get{return PlayerPrefs.GetInt("Hummer_H3_bonus", 100);}
        set{PlayerPrefs.SetInt("Hummer_H3_bonus", value); PlayerPrefs.Save();}
    }

    public static int Aston_Martin_DB5_bonus
    {
        get{return PlayerPrefs.GetInt("Aston_Martin_DB5_bonus", 100);}
        // The last of fifteen; another car's bonus needs a property of the same pattern, key
        // included.
        set{PlayerPrefs.SetInt("Aston_Martin_DB5_bonus", value); PlayerPrefs.Save();}
    }
}
