// Stand-ins for the ad (MoPub), attribution (AppsFlyer), store review (NativeReviewRequest),
// analytics (GAHelper) and game services (GameServicesHelper) plug-ins: each prints what it was asked.
using System;

public static class MoPub
{
    public static void destroyBanner(string adUnitId) { Console.WriteLine("[ads] destroy banner " + adUnitId); }
}

public static class AppsFlyer
{
    public static void createValidateInAppListener(string objectName, string success, string failure)
    {
        Console.WriteLine("[attribution] in-app listener " + objectName + " " + success + " " + failure);
    }
}

public static class NativeReviewRequest
{
    public static void RequestReview() { Console.WriteLine("[review] request review"); }
}

public static class GAHelper
{
    public static void LogEvent(string category, string action) { Console.WriteLine("[analytics] " + category + " / " + action); }
    public static void LogEvent(string category, string action, string label) { LogEvent(category, action + " / " + label); }
    public static void LogEvent(string category, string action, string label, int value) { LogEvent(category, action, label + " / " + value); }
    public static void LogRichEvent(string name) { Console.WriteLine("[analytics] rich " + name); }
}

public static class GameServicesHelper
{
    public static void UnlockAchievements(string id) { Console.WriteLine("[game services] unlock " + id); }
}
