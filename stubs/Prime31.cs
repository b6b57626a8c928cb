// Stand-ins for the Prime31 plug-ins: P31Prefs (stored in PlayerPrefs under the same key, bools as
// 1/0 ints, as PlayerPrefsX stores them), IAP (billing: every purchase answers unpaid; only the
// tests, through internal members, can make one succeed or add a purchased item) and
// EtceteraAndroid (a native dialog, printed).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

namespace Prime31
{
    public static class P31Prefs
    {
        public static bool getBool(string key) { return PlayerPrefs.GetInt(key, 0) == 1; }
        public static void setBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
        public static void setInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
    }

    public class GooglePurchase
    {
        public enum GooglePurchaseState { Purchased }

        public string productId;
        public GooglePurchaseState purchaseState;
    }

    public static class IAP
    {
        internal static bool paidForTests;
        internal static readonly List<GooglePurchase> purchasedForTests = new List<GooglePurchase>();

        public static IReadOnlyList<GooglePurchase> androidPurchasedItems { get { return purchasedForTests; } }

        public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completion)
        {
            Console.WriteLine("[billing] purchase " + productId + (paidForTests ? ": paid" : ": unpaid"));
            completion(paidForTests, paidForTests ? string.Empty : "billing is not available");
        }
    }

    public static class EtceteraAndroid
    {
        public static void showAlert(string title, string message, string positiveButton)
        {
            Console.WriteLine("[alert] " + title + " " + message + " [" + positiveButton + "]");
        }
    }
}
