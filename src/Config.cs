/*
 * Loads key/value settings from the "Config" text asset in Resources as a JSON object and serves
 * them through typed getters. Init must run before any getter, since the dictionary is only
 * created there. Each getter returns the caller's default when the key is absent and casts the
 * stored object to the requested type when present. A key whose JSON value has another type
 * therefore throws InvalidCastException. The string constants are the key names, used by ADManager
 * and ConfigManager among others.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Config
{
    public const string VersionBuild = "buildCode";
    public const string ChannelId = "channelId";
    public const string Release = "release";

    public const string csjSplashID = "csjSplashID";
    public const string csjFullID = "csjFullID";
    public const string csjBannerID = "csjBannerID";
    public const string csjRewardID = "csjRewardID";
    public const string tdGAAppId = "tdGAAppId";
    public const string mtaKey = "mtaKey";
    public const string umengAppKey = "umengAppKey";
    public const string gdtRewardID = "gdtRewardID";
    public const string gdtBannerID = "gdtBannerID";
    public const string joomobBannerID = "joomobBannerID";
    public const string joomobRewardID = "joomobRewardID";
    public const string wxAppId = "wxAppId";
    public const string wxAppSecret = "wxAppSecret";
    public const string ksAppId = "ksAppId";
    public const string ksRewardID = "ksRewardID";
    public const string ksFullID = "ksFullID";
    public const string ksBannerID = "ksBannerID";


    public const string bUseTopOnSDK = "bUseTopOnSDK";
    public const string topOnAppId = "topOnAppId";
    public const string topOnAppKey = "topOnAppKey";
    public const string topOnSplashId = "topOnSplashId";
    public const string topOnRewardId = "topOnRewardId";
    public const string topOnFullId = "topOnFullId";
    public const string topOnBannerId = "topOnBannerId";

    public const string configUrl = "configUrl";
    public const string switchUrl = "switchUrl";

    private static Dictionary<string, object> configDict;

    public static void Init()
    {
        TextAsset textAsset = Resources.Load<TextAsset>("Config");
        // Replaces any earlier dictionary; a second Init reloads the asset.
        configDict = LitJson.JsonMapper.ToObject<Dictionary<string, object>>(Encoding.UTF8.GetString(textAsset.bytes));
    }

    public static int GetConfig(string key, int def)
    {
        object value;
        if (configDict.TryGetValue(key, out value))
        {
            // Unboxing cast: the stored value must be a boxed int, not a long or double.
            return (int)value;
        }
        return def;
    }
    public static string GetConfig(string key, string def)
    {
        object value;
        if (configDict.TryGetValue(key, out value))
        {
            return (string)value;
        }
        return def;
    }
    public static bool GetConfig(string key, bool def)
    {
        object value;
        if (configDict.TryGetValue(key, out value))
        {
            return (bool)value;
        }
        return def;
    }

    public static string GetChannelId()
    {
        // "NONE" is returned when the key is absent, for this and the two URL getters below.
        return GetConfig(ChannelId, "NONE");
    }
    public static string GetConfigUrl()
    {
        return GetConfig(configUrl, "NONE");
    }
    public static string GetSwitchUrl()
    {
        return GetConfig(switchUrl, "NONE");
    }
}
