/*
 * Static gameplay constants and per-build switches. Build variants are told apart by comparing
 * Application.identifier with fixed package names. Privacy and agreement pages choose their URL by
 * variant, falling through to a default. Ads and debug mode are decided from platform, variant,
 * config and the audit flag.
 */
using UnityEngine;

public class SettingsData{

    //单词 每次取词数量
    public static int GetPerPackageCount()
    {
        return 500;
    }

    /// <summary>
    /// 获取过关奖励积分
    /// </summary>
    /// <param name="level">关卡数</param>
    /// <returns>积分</returns>
    public static int GetRewardScore(int level)
    {
        // The level argument is ignored; Random.Range with ints excludes the max, so the result is
        // 200 to 799.
        return Random.Range(200, 800);
    }

    /// <summary>
    /// 获取过关奖励现金
    /// </summary>
    /// <param name="level">关卡数</param>
    /// <returns>现金(单位分)</returns>
    public static int GetRewardCash(int level)
    {
        return -1;
    }
	
	/// <summary>
    /// 获取体力上限
    /// </summary>
    public static int GetMaxEnergyCount()
    {
        return 99;
    }
    /// <summary>
    /// 获取初始体力
    /// </summary>
    public static int GetDefaultEnergyCount()
    {
        return 1;
    }
	/// <summary>
    /// 每隔多少时间，恢复1次体力
    /// </summary>
    public static int GetRestoreTimePerEnergy()
    {
        // Seconds: 10 minutes per restored energy point.
        return 10*60;
    }

    public static bool IsDebug()
    {
        // Debug when the config's release flag is absent or false, or when the ad switch list
        // marks this as an audit version.
        return !Config.GetConfig("release", false) || AdwSwitchListEntity.GetInstance().IsAuditVersion();
    }

    public static void OpenPrivacy()
    {
        // Checks run in order and the first match wins; the third variant opens the external
        // browser, the others an in-app web view.
        if(IsProductionZhuangYuan())
        {
            UIPanelWebview.openUI("http://static.puzzle-cdn.example/cyxzy/privacy_cyxzy.html", "隐私政策");
        }else if(IsProductionCrazy())
        {
            UIPanelWebview.openUI("https://www.brightdocs.example/doc/privacy_crazy.html", "隐私政策");
        }else if(IsCrazyBrainStepByStep())
        {
            Application.OpenURL("https://www.docscenter.example/doc/privacy_brain.html?t=20220110");
        }else
        {
            UIPanelWebview.openUI("https://www.docscenter.example/doc/privacy.html", "隐私政策");
        }
    }
    public static void OpenAgreement()
    {
        // Unlike OpenPrivacy there is no separate case for the third variant: it and all other
        // builds open the default page externally.
        if (IsProductionZhuangYuan())
        {
            UIPanelWebview.openUI("http://static.puzzle-cdn.example/cyxzy/agreement_cyxzy.html", "用户协议");
        }else if(IsProductionCrazy())
        {
            UIPanelWebview.openUI("https://www.brightdocs.example/doc/agreement_crazy.html", "用户协议");
            
        }
        else
        {
            Application.OpenURL("https://www.docscenter.example/doc/agreement.html");
        }
    }

    public static bool IsProductionCrazy()
    {
        return Application.identifier.Equals("com.pelviza.idiom.crazy");
    }

    public static bool IsProductionZhuangYuan()
    {
        return Application.identifier.Equals("com.pelviza.idiom.zhuangyuan");
    }

    public static bool IsProductionShenTong()
    {
        return Application.identifier.Equals("com.pelviza.idiom.xiaoshentong");
    }

    public static bool IsProcutionXiaoBaWang()
    {
        return Application.identifier.Equals("com.pelviza.idiom.conqueror");
    }

    public static bool IsCrazyBrainLanvenex()
    {
        return Application.identifier.Equals("com.pelviza.crazybrain");
    }

    public static bool IsCrazyBrainStepByStep()
    {
        return Application.identifier.Equals("com.daldevel.crazybrain");
    }

    public static bool IsOpenAD()
    {
        // Editor play never opens ads, nor does the variant checked below; every other case
        // returns true.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return false;
        }
        else if(IsProductionShenTong())
        {
            return false;
        }
        return true;
    }

    public static int GetDefaultCountHint()
    {
        return 1;
    }
}
