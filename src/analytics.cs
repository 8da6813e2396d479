/*
 * Wraps GameAnalytics. Screens and custom events become colon-joined design event ids, and level
 * start, complete and fail become GamePlay/Level progression events.
 */
using UnityEngine;
using GameAnalyticsSDK;


public static class Analytics
{
    public static void init()
    {
        GameAnalytics.Initialize();
    }

    public static void LogScreen(string screenName)
    {
        GameAnalytics.NewDesignEvent("screenName:" + screenName);
    }

    /// <summary>
    /// The value goes into the id as text. For example, "ui", "tap" and 2 give "ui:tap:2".
    /// </summary>
    public static void LogEvent(string eventCategory, string eventName, float value)
    {
        GameAnalytics.NewDesignEvent(eventCategory + ":" + eventName + ":" + value);
    }


    public static void LogLevelStart(int levelNo)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "GamePlay", "Level", levelNo);
    }

    public static void LogLevelComplete(int levelNo)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "GamePlay", "Level", levelNo);
    }

    public static void LogLevelFail(int levelNo)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "GamePlay", "Level", levelNo);
    }
}
