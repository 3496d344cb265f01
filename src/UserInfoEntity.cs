using LitJson;
using UnityEngine;

/// <summary>
/// The player's account on the game server, kept in PlayerPrefs as JSON. remark carries the game
/// progress; the balances are the server's.
/// </summary>
public class UserInfoEntity
{
    private const string PREFS_KEY = "USER_INFO";

    private static UserInfoEntity instance;
    // The stored JSON that instance was loaded from or saved as.
    private static string instanceJson = "";

    public string userId;
    public string nickName;
    public string headImgUrl;
    public string sex;
    public string province;
    public string city;
    public string country;
    public GameInfoEntity remark = new GameInfoEntity();
    public int pointBalance;
    public int cashBalance;

    public static UserInfoEntity GetInstance()
    {
        string json = PlayerPrefs.GetString(PREFS_KEY, "");
        // Reloads when the stored copy changed underneath, e.g. after the prefs were cleared.
        if (instance == null || json != instanceJson)
        {
            if (json == "")
            {
                instance = new UserInfoEntity();
                instance.userId = UserData.GetUserID();
            }
            else
            {
                instance = JsonMapper.ToObject<UserInfoEntity>(json);
            }
            instanceJson = json;
        }
        return instance;
    }

    /// <summary>
    /// Replaces the local account with the server's copy and stores it.
    /// </summary>
    public static void SetInstance(UserInfoEntity entity)
    {
        instance = entity;
        entity.SaveToLocal();
    }

    public int GetLevel()
    {
        return remark.rank;
    }

    public void SaveToLocal()
    {
        string json = JsonMapper.ToJson(this);
        if (this == instance)
        {
            instanceJson = json;
        }
        PlayerPrefs.SetString(PREFS_KEY, json);
    }
}
