/*
 * Gathers static helpers that the client calls directly: data folder paths for each platform,
 * conversion of millisecond timestamps into local dates, countdowns and localized duration text,
 * typed reads and writes over PlayerPrefs, regex splitting and a device identifier. Every time
 * helper goes through TimeToDateTime. The Server variants measure against
 * GameEntry.Data.Time.serverTime, converted the same way, while the others use the device clock.
 * Duration text is built from the localization keys for day, hour, minute and second. No state is
 * kept between calls.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;
using Zalvevex.RPG.GameClient;

/// <summary>
/// Common function.
/// </summary>
public class CommonUtils
{
    /// <summary>
    /// the data dir
    /// </summary>
    public static string DataPath
    {

        get
        {
            // The lowercased name is used only by the fallback path. That path serves every
            // platform other than Android, iOS and the macOS editor.
            string dataPath = "Throne of Swords".ToLower();
            if (Application.platform == RuntimePlatform.Android)
            {
                // On Android, dataPath points at the installed package file, and appending
                // "!assets/" addresses the assets folder inside that archive.
                return Application.dataPath + "!assets/";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return Application.streamingAssetsPath + "/";
            }
            else if (Application.platform == RuntimePlatform.OSXEditor)
            {
                return Application.dataPath + "/StreamingAssets/";
            }

            // Every remaining platform, the Windows editor included, reads from a fixed folder on
            // drive C named after the lowercased string.
            return "c:/" + dataPath + "/";
        }
    }

    /// <summary>
    /// Converts a server timestamp in milliseconds since 1970-01-01 UTC to the device's local
    /// time. Appending "0000" multiplies by 10000, turning milliseconds into 100 ns ticks; for
    /// example, 1500 ms becomes 15000000 ticks, or 1.5 s. A negative input yields text like
    /// "-50000" and so a negative span.
    /// </summary>
    public static DateTime TimeToDateTime(long time)
    {
        var startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        var ticks = long.Parse(time + "0000");
        var span = new TimeSpan(ticks);
        var targetTime = startTime.Add(span).ToLocalTime();
        return targetTime;
    }

    /// <summary>
    /// Month and day are not padded, so month 3 and day 5 end the text with "-3-5". TimeToYMDValue
    /// gives a fixed-width form.
    /// </summary>
    public static string TimeToYMD(long time)
    {
        var targetTime = TimeToDateTime(time);
        return targetTime.Year + "-" + targetTime.Month + "-" + targetTime.Day;
    }

    /// <summary>
    /// The result is digits only, with month and day padded to two places by TimeShow. For example,
    /// month 3 and day 5 append "0305" to the year, so these strings compare in date order.
    /// </summary>
    public static string TimeToYMDValue(long time)
    {
        var targetTime = TimeToDateTime(time);
        return targetTime.Year + TimeShow(targetTime.Month) + TimeShow(targetTime.Day);
    }

    /// <summary>
    /// Only values below 10 get a leading zero, so 7 becomes "07". Values of 10 and up are returned
    /// unchanged.
    /// </summary>
    private static string TimeShow(int value)
    {
        string ret = value.ToString();
        if (value < 10)
        {
            ret = "0" + ret;
        }
        return ret;
    }

    public static TimeSpan RemainingTime(long time)
    {
        var targetTime = TimeToDateTime(time);
        // Both DateTime.Now and targetTime are local times. The Server variants below compare
        // two converted values instead, so the device's clock plays no part.
        TimeSpan timeSpan = targetTime - DateTime.Now;
        return timeSpan;
    }

    /// <summary>
    /// serverTime is passed through TimeToDateTime, so it must be in the same milliseconds unit as
    /// time. The result is positive while the target still lies ahead of the server clock.
    /// </summary>
    public static TimeSpan RemainingServerTime(long time)
    {
        var targetTime = TimeToDateTime(time);
        var nowTime = TimeToDateTime((long)GameEntry.Data.Time.serverTime);
        TimeSpan timeSpan = targetTime - nowTime;
        return timeSpan;
    }

    /// <summary>
    /// The result is positive when the timestamp lies in the past by the device clock, the reverse
    /// sign of RemainingTime.
    /// </summary>
    public static TimeSpan BygoneTime(long time)
    {
        var targetTime = TimeToDateTime(time);
        TimeSpan timeSpan = DateTime.Now - targetTime;
        return timeSpan;
    }

    public static TimeSpan BygoneServerTime(long time)
    {
        var targetTime = TimeToDateTime(time);
        var nowTime = TimeToDateTime((long)GameEntry.Data.Time.serverTime);
        TimeSpan timeSpan = nowTime - targetTime;
        return timeSpan;
    }

    /// <summary>
    /// Picks the largest nonzero unit and shows at most two units: days with hours, hours alone,
    /// minutes with seconds, or seconds alone. A span of 1 day 5 hours 30 minutes shows only the
    /// day and hour parts. A span of 2 minutes 0 seconds still shows "0" seconds.
    /// </summary>
    public static string TimeSpanDesc(TimeSpan timeSpan)
    {
        string timeDesc = string.Empty;
        if (timeSpan.Days > 0)
        {
            timeDesc = timeSpan.Days + GameEntry.Localization.GetString("D_UI_Common_Day") + timeSpan.Hours + GameEntry.Localization.GetString("D_UI_Common_Hour");
        }
        else
        {
            if (timeSpan.Hours > 0)
            {
                timeDesc = timeSpan.Hours + GameEntry.Localization.GetString("D_UI_Common_Hour");
            }
            else
            {
                if (timeSpan.Minutes > 0)
                {
                    timeDesc = timeSpan.Minutes + GameEntry.Localization.GetString("D_UI_Common_Min") + " " + timeSpan.Seconds + GameEntry.Localization.GetString("D_UI_Common_Second");
                }
                else
                {
                    timeDesc = timeSpan.Seconds + GameEntry.Localization.GetString("D_UI_Common_Second");
                }
            }
        }
        return timeDesc;
    }

    public static string TimeSpanDesc(long time)
    {
        // time is a count of whole seconds. For example, 3725 splits into day 0, hour 1, min 2 and
        // second 5.
        int day = (int)(time / 86400);
        int hour = (int)(time % 86400 / 3600);
        int min = (int)(time % 86400 % 3600 / 60);
        int second = (int)(time % 86400 % 3600 % 60);
       
        string timeDesc = string.Empty;
        if (day > 0)
        {
            timeDesc = day + GameEntry.Localization.GetString("D_UI_Common_Day") + hour + GameEntry.Localization.GetString("D_UI_Common_Hour");
        }
        else
        {
            if (hour > 0)
            {
                
                // When hours are present, seconds are dropped: 3725 shows 1 hour 2 minutes, and
                // 3600 shows the hour alone.
                if (min > 0)
                {
                    timeDesc = hour + GameEntry.Localization.GetString("D_UI_Common_Hour") + " " + min + GameEntry.Localization.GetString("D_UI_Common_Min");
                }
                else
                {
                    timeDesc = hour + GameEntry.Localization.GetString("D_UI_Common_Hour");
                }
              
            }
            else
            {
                if (min > 0)
                {
                    // Unlike the TimeSpan overload, zero seconds are left out here. So 120 shows
                    // only "2" minutes, while 125 shows 2 minutes and 5 seconds.
                    if (second == 0)
                    {
                        timeDesc = min + GameEntry.Localization.GetString("D_UI_Common_Min");
                    }
                    else
                    {
                        timeDesc = min + GameEntry.Localization.GetString("D_UI_Common_Min") + " " + second + GameEntry.Localization.GetString("D_UI_Common_Second");
                    }
                }
                else
                {
                    timeDesc = second + GameEntry.Localization.GetString("D_UI_Common_Second");
                }
            }
        }
        return timeDesc;
    }

    /// <summary>
    /// The default true returns seconds and false returns milliseconds.
    /// </summary>
    public static long GetLocalTime(bool inSeconds=true)
    {
        // The epoch here has no kind set, but DateTime subtraction compares raw ticks. The span is
        // therefore time since the UTC epoch.
        TimeSpan timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
		
		long  timeStamp=0;
		if(!inSeconds)
		{
            // Convert.ToInt64 rounds to the nearest whole number rather than truncating, so 1.6
            // seconds gives 2.
            timeStamp = Convert.ToInt64(timeSpan.TotalMilliseconds);
        }
        else
        {
            timeStamp = Convert.ToInt64(timeSpan.TotalSeconds);
        }
		return timeStamp;
    }

    /// <summary>
    /// A missing key returns defaultValue. A stored 1 reads as true and any other number as false,
    /// which matches the 1 or 0 that SetLocalData writes.
    /// </summary>
    public static bool GetLocalData(string key, bool defaultValue)
    {
        bool ret = defaultValue;
        if (PlayerPrefs.HasKey(key))
        {
            ret = PlayerPrefs.GetInt(key) == 1;
        }
        return ret;
    }

    public static int GetLocalData(string key, int defaultValue)
    {
        int ret = defaultValue;
        if (PlayerPrefs.HasKey(key))
        {
            ret = PlayerPrefs.GetInt(key);
        }
        return ret;
    }

    public static string GetLocalData(string key, string defaultValue)
    {
        string ret = defaultValue;
        if (PlayerPrefs.HasKey(key))
        {
            ret = PlayerPrefs.GetString(key);
        }
        return ret;
    }

    /// <summary>
    /// PlayerPrefs has no bool type, so the flag is stored as an int.
    /// </summary>
    public static void SetLocalData(string key, bool value)
    {
        if (value)
        {
            PlayerPrefs.SetInt(key, 1);
        }
        else
        {
            PlayerPrefs.SetInt(key, 0);
        }
    }

    public static void SetLocalData(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SetLocalData(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static string[] SplitString(string baseString, string param)
    {
        // param is a regular expression, so characters such as '.', '|' or '+' must be escaped to
        // split on them literally. A new Regex is built on every call.
        Regex regex = new Regex(param);
        string[] values = regex.Split(baseString);
        return values;
    }
	
	public static string GetUdid()
	{	
		string udid=string.Empty;
		// Only Android asks the native Java class for an identifier. On other platforms, and when
		// the call returns null or empty, the value comes from SystemInfo.deviceUniqueIdentifier.
		if(Application.platform==RuntimePlatform.Android)
		{
			 AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.zalvevex.hcg.adapter.Udid"); 
			 udid = unityPlayer.CallStatic<string>( "getUid" );
		}
		
		return string.IsNullOrEmpty(udid)? SystemInfo.deviceUniqueIdentifier : udid;
	}
}
