/*
 * Keeps one ConfigEntity for the whole game and answers ad and H5 weighted draws from it. On Start
 * it requests the config URL from Config, adding a timestamp plus device ID as a query value. It
 * then replaces the entity with the parsed response and sends CONFIG_INIT_OK. Until that response
 * arrives, the draws come from an empty entity, so ad draws return 1 and H5 draws return null. The
 * object survives scene loads.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using com.ootii.Messages;

public class ConfigManager : MonoBehaviour
{
    private static ConfigManager instance;

    public static ConfigManager getInstance()
    {
        // Creates a host GameObject on first use; AddComponent runs Awake at once, which sets
        // instance.
        if (instance == null)
        {
            GameObject m = new GameObject("ConfigManager");
            instance = m.AddComponent<ConfigManager>();
        }
        return instance;
    }

    private ConfigEntity _configEntity = new ConfigEntity();

    private void Awake()
    {
        // Also covers a ConfigManager placed in a scene, which becomes the instance when it wakes.
        instance = this;
        GameObject.DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    private void Start()
    {
        Init();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    void Init()
    {
        string url = Config.GetConfigUrl();
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        // The time and device ID make each request's query differ.
        string random = MyUtility.TimestampNow() + SystemInfo.deviceUniqueIdentifier;
        dictionary.Add("random", random);
        UnityEngine.Debug.Log("request url:" + url + " random:" + random);
        MyHttpClient.Get(url, dictionary, (string ret, string response) =>
        {
            Debug.Log("Response:" + response);
            try
            {
                // An empty ret marks success; any other value keeps the previous entity.
                if (ret.Equals(""))
                {
                    _configEntity = JsonMapper.ToObject<ConfigEntity>(response);
                }
                else
                {
                    Debug.LogError("获取配置错误");
                }

                // Sent on success and on an error ret alike.
                MessageDispatcher.SendMessage(Events.CONFIG_INIT_OK, 0.0f);
            }
            catch (Exception)
            {
                // Sent before rethrowing, so a parse error still raises CONFIG_INIT_OK.
                MessageDispatcher.SendMessage(Events.CONFIG_INIT_OK, 0.0f);
                Debug.LogError("解析错误");
                throw;
            }
        });
    }

    public int getSplashKeyByWeight()
    {
        return _configEntity.getSplashKeyByWeight();
    }

    public int getRewardKeyByWeight()
    {
        return _configEntity.getRewardKeyByWeight();
    }

    public int getFullKeyByWeight()
    {
        return _configEntity.getFullKeyByWeight();
    }

    public int getBannerKeyByWeight()
    {
        return _configEntity.getBannerKeyByWeight();
    }

    public H5Entity getH5EntityByWeight()
    {
        // iPhone players draw from the iOS H5 list; all other platforms use the default one.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return _configEntity.getH5EntityIOSByWeight();
        }

        return _configEntity.getH5EntityByWeight();
    }
}
