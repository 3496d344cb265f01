using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Calls to the game server at the "serverUrl" address of Config, for the user UserData.GetUserID().
/// </summary>
public class HttpConst
{
    public const string SERVER_URL_KEY = "serverUrl";
    public const string PATH_ADD_BALANCE = "/user/addBalance";
    public const string PATH_UPDATE_USER_INFO = "/user/updateUserInfo";

    public static string GetServerUrl()
    {
        return Config.GetConfig(SERVER_URL_KEY, "NONE");
    }

    /// <summary>
    /// Adds points and cash for a task; the returned balances are stored in the local account. On
    /// failure the callback gets the error and the balances as last known locally.
    /// </summary>
    public static void AddBalance(string taskCode, int point, int cash, Action<string, AddBalanceEntity> callback)
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("userId", UserData.GetUserID());
        param.Add("taskCode", taskCode);
        param.Add("point", point);
        param.Add("cash", cash);
        MyHttpClient.Post(GetServerUrl() + PATH_ADD_BALANCE, param, (string ret, string response) =>
        {
            UserInfoEntity user = UserInfoEntity.GetInstance();
            AddBalanceEntity entity;
            if (ret.Equals(""))
            {
                entity = JsonMapper.ToObject<AddBalanceEntity>(response);
                user.pointBalance = entity.pointBalance;
                user.cashBalance = entity.cashBalance;
                user.SaveToLocal();
            }
            else
            {
                Debug.LogError("AddBalance error:" + ret);
                entity = new AddBalanceEntity();
                entity.userId = user.userId;
                entity.taskCode = taskCode;
                entity.pointBalance = user.pointBalance;
                entity.cashBalance = user.cashBalance;
            }
            if (callback != null)
            {
                callback(ret, entity);
            }
        });
    }

    /// <summary>
    /// Sends the profile (empty strings leave a field as it is) and the remark JSON; the server's
    /// copy of the user replaces the local account. On failure the callback gets the local account.
    /// </summary>
    public static void UpdateUserInfo(string nickName, string headImgUrl, string sex, string province, string city, string country, string remark, Action<string, UserInfoEntity> callback)
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("userId", UserData.GetUserID());
        param.Add("nickName", nickName);
        param.Add("headImgUrl", headImgUrl);
        param.Add("sex", sex);
        param.Add("province", province);
        param.Add("city", city);
        param.Add("country", country);
        param.Add("remark", remark);
        MyHttpClient.Post(GetServerUrl() + PATH_UPDATE_USER_INFO, param, (string ret, string response) =>
        {
            if (ret.Equals(""))
            {
                UserInfoEntity.SetInstance(JsonMapper.ToObject<UserInfoEntity>(response));
            }
            else
            {
                Debug.LogError("UpdateUserInfo error:" + ret);
            }
            if (callback != null)
            {
                callback(ret, UserInfoEntity.GetInstance());
            }
        });
    }
}
