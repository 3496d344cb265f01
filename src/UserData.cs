/*
 * Static store of player progress and settings, kept mostly in PlayerPrefs under fixed keys. For
 * one build variant, level, points and cash instead come from or go to the UserInfoEntity
 * singleton and the server through HttpConst, with returned balances mirrored locally. Every
 * change to level, score, cash or energy is announced through MessageDispatcher so listeners can
 * refresh. Per-day counters use keys prefixed with today's date, so they restart at zero each new
 * day.
 */
using UnityEngine;
using com.ootii.Messages;

public class UserData {
    //每次消耗体力数量
    public const int ENERGY_COUNT_PER_TIME = 2;
    /// <summary>
    /// 记录当前关卡已有的积分
    /// </summary>
    /// <param name="level">关卡数</param>
    /// <param name="score">积分</param>
    public static void AddLevelScore(int level, int score)
    {
        GetLevelScore(level);
        // Overwrites, not adds: the level's stored score becomes score.
        PlayerPrefs.SetInt("LEVEL_SCORE_" + level, score);
    }

    /// <summary>
    /// 获得当前关卡已有的积分
    /// </summary>
    /// <param name="level">关卡数</param>
    /// <returns></returns>
    public static int GetLevelScore(int level)
    { 
        return PlayerPrefs.GetInt("LEVEL_SCORE_" + level, 0);
    }
    /// <summary>
    /// 清除当前关卡已有的积分记录
    /// </summary>
    /// <param name="level">关卡数</param>
    public static void ClearLevelScore(int level)
    {
        PlayerPrefs.DeleteKey("LEVEL_SCORE_" + level);
    }

    /// <summary>
    /// 检查是否需要从总积分中扣除当前关卡已有的积分
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static bool CheckNeedRevertTotalScore(int level)
    {
        // Undoes a level's earlier score: e.g. a stored 300 clears the key and calls
        // AddTotalScore(-300); a stored 0 leaves everything unchanged and returns false.
        int  currentScore=UserData.GetLevelScore(level);
        if (currentScore > 0)
        {
            UserData.ClearLevelScore(level);
            UserData.AddTotalScore(-currentScore);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获取关卡数
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentLevel()
    {
        // That variant reads the level from the user entity; others use the local key, defaulting
        // to 1.
        if(SettingsData.IsProductionZhuangYuan())
        {
            return UserInfoEntity.GetInstance().GetLevel();
        }
        return PlayerPrefs.GetInt("USER_LEVEL", 1);
    }

    /// <summary>
    /// 设置关卡
    /// </summary>
    /// <param name="level"></param>
    public static void SetCurrentLevel(int level)
    {
        // The local key is written for every variant; the variant branch additionally replaces
        // remark with a fresh GameInfoEntity holding the level, saves the user entity and sends
        // the serialized remark to the server, ignoring the response.
        PlayerPrefs.SetInt("USER_LEVEL", level);
        if (SettingsData.IsProductionZhuangYuan())
        {
            UserInfoEntity.GetInstance().remark = new GameInfoEntity();
            UserInfoEntity.GetInstance().remark.rank = level;
            string json = LitJson.JsonMapper.ToJson(UserInfoEntity.GetInstance().remark);
            UserInfoEntity.GetInstance().SaveToLocal();
            HttpConst.UpdateUserInfo("", "", "", "", "", "", json, (string s, UserInfoEntity entity) =>
            {

            });
        }
        // Sent after both storage paths so listeners read the new value.
        MessageDispatcher.SendMessage(Events.LEVEL_CHANGED, 0);
    }

    /// <summary>
    /// 增加答对的总数量
    /// </summary>
    public static void AddWordTotalNum()
    {
        int oldWordNum = GetWordTotalNum();
        PlayerPrefs.SetInt("USER_WORD_TOTAL", oldWordNum + 1);
    }

    /// <summary>
    /// 获取当前答对的总数
    /// </summary>
    /// <returns></returns>
    public static int GetWordTotalNum()
    {
        return PlayerPrefs.GetInt("USER_WORD_TOTAL", 0);
    }


    /// <summary>
    /// 增加今日答对的题数
    /// </summary>
    public static void AddTodayTotalNum()
    {
        int num = GetTodayTotalNum();
        // The key is today's date plus ':Word', so yesterday's count stays under its own key and
        // today's starts at 0.
        PlayerPrefs.SetInt(DateUtil.GetTodayDate() + ":Word", num + 1);
    }

    /// <summary>
    /// 获取今日答对的总数
    /// </summary>
    /// <returns></returns>
    public static int GetTodayTotalNum()
    {
        return PlayerPrefs.GetInt(DateUtil.GetTodayDate() + ":Word", 0);
    }

    /// <summary>
    /// 获取今日通关题数
    /// </summary>
    /// <returns>通关题数</returns>
    public static int GetTodayLevelCount()
    {
        // Same date-keyed scheme with the ':Level' suffix.
        return PlayerPrefs.GetInt(DateUtil.GetTodayDate() + ":Level", 0);
    }

    /// <summary>
    /// 增加一个通关题数
    /// </summary>
    public static void AddTodayLevelCount()
    {
        int levelCount = GetTodayLevelCount();
        PlayerPrefs.SetInt(DateUtil.GetTodayDate() + ":Level", levelCount + 1);
    }
 

    /// <summary>
    /// 获取使用天数
    /// </summary>
    /// <returns></returns>
    public static int GetDaysHasPlay()
    {
        // Calling this also fixes the first play date on first use, via GetFirstPlayDate.
        System.DateTime firstDate = DateUtil.DateStringToDateTime(GetFirstPlayDate());
        System.DateTime currentDate = DateUtil.DateStringToDateTime(DateUtil.GetTodayDate());

        return DateUtil.DateDiff(firstDate, currentDate);
    }

    /// <summary>
    /// 获取首次玩日期
    /// </summary>
    /// <returns></returns>
    public static string GetFirstPlayDate()
    {
        // Empty means never recorded: today's date is stored once and returned on this and later
        // calls.
        string temp = PlayerPrefs.GetString("FIRST_DATE","");
        if(temp == "")
        {
            temp = DateUtil.GetTodayDate();
            PlayerPrefs.SetString("FIRST_DATE", temp);
        }

        return temp;
    }

    /// <summary>
    /// 积分总数
    /// </summary>
    /// <returns></returns>
    public static int GetTotalScore()
    {
        if (SettingsData.IsProductionZhuangYuan())
        {
            // That variant reports the server-backed balance held in the user entity, not the
            // local key.
            return UserInfoEntity.GetInstance().pointBalance;
        }
        return PlayerPrefs.GetInt("TOTAL_SCORE", 0);
    }

    /// <summary>
    /// 增加总分数
    /// </summary>
    /// <param name="score"></param>
    public static void AddTotalScore(int score)
    {
        if (SettingsData.IsProductionZhuangYuan())
        {
            // Only positive amounts go to the server, with the fixed code 6010; on reply the
            // returned point balance is mirrored into TOTAL_SCORE and SCORE_CHANGED is sent. Zero
            // or negative amounts just send SCORE_CHANGED without changing any stored value.
            if(score > 0)
            {
                HttpConst.AddBalance("6010", score, 0, (string s, AddBalanceEntity entity) =>
                {
                    PlayerPrefs.SetInt("TOTAL_SCORE", entity.pointBalance);
                    MessageDispatcher.SendMessage(Events.SCORE_CHANGED,  0);
                });
            }else
            {
                MessageDispatcher.SendMessage(Events.SCORE_CHANGED, 0);
            }
        }
        else
        {
            // The local path clamps at 0: a total of 100 with score -150 stores 0, not -50.
            int totalScore = GetTotalScore() + score;
            PlayerPrefs.SetInt("TOTAL_SCORE", totalScore > 0 ? totalScore : 0);
            MessageDispatcher.SendMessage(Events.SCORE_CHANGED, 0);
        }
    }

    public static void RemoveTotalScore(int score)
    {
        // Subtracts from GetTotalScore and writes the local key with the same clamp at 0 for every
        // variant; e.g. 100 minus 30 stores 70.
        int totalScore = GetTotalScore() - score;
        PlayerPrefs.SetInt("TOTAL_SCORE", totalScore > 0 ? totalScore : 0);
        MessageDispatcher.SendMessage(Events.SCORE_CHANGED, 0);
    }

    public static void AddTotalCash(int cash)
    {
        if (SettingsData.IsProductionZhuangYuan())
        {
            // Mirrors AddTotalScore: positive amounts go to the server as cash, and the returned
            // cash balance is stored locally before CASH_CHANGED.
            if(cash > 0)
            {
                HttpConst.AddBalance("6010",  0, cash, (string s, AddBalanceEntity entity) =>
                {
                    PlayerPrefs.SetInt("TOTAL_CASH", entity.cashBalance);
                    MessageDispatcher.SendMessage(Events.CASH_CHANGED, 0);
                });
            }else
            {
                MessageDispatcher.SendMessage(Events.CASH_CHANGED, 0);
            }
           
        }
        else
        {
            // Unlike the score path, the local cash total is not clamped, so a negative cash can
            // drive it below 0.
            int oldCash = GetTotalCash();
            PlayerPrefs.SetInt("TOTAL_CASH", oldCash + cash);
            MessageDispatcher.SendMessage(Events.CASH_CHANGED, 0);
        }
    }

    public static int GetTotalCash()
    {
        if (SettingsData.IsProductionZhuangYuan())
        {
            return UserInfoEntity.GetInstance().cashBalance;
        }
        return  PlayerPrefs.GetInt("TOTAL_CASH", 0);
    }

    /// <summary>
    /// 清除地址数据
    /// </summary>
    public static void ClearAddressData()
    {
        PlayerPrefs.DeleteKey("ORDER_NAME");
        PlayerPrefs.DeleteKey("ORDER_PHONE");
        PlayerPrefs.DeleteKey("ORDER_ADDRESS");
    }

    public static void SetName(string name)
    {
        PlayerPrefs.SetString("ORDER_NAME", name);
    }

    public static string GetName()
    {
        return PlayerPrefs.GetString("ORDER_NAME", "");
    }

    /// <summary>
    /// 获取电话号码
    /// </summary>
    /// <returns></returns>
    public static string GetPhone()
    {
        return PlayerPrefs.GetString("ORDER_PHONE", "");
    }

    /// <summary>
    /// 设置手机号码
    /// </summary>
    /// <param name="phone"></param>
    public static void SetPhone(string phone)
    {
        PlayerPrefs.SetString("ORDER_PHONE", phone);
    }

    public static void SetAddress(string address)
    {
        PlayerPrefs.SetString("ORDER_ADDRESS", address);
    }

    public static string GetAddress()
    {
        return PlayerPrefs.GetString("ORDER_ADDRESS");
    }

    /// <summary>
    /// 获取用户ID
    /// </summary>
    /// <returns>ID</returns>
    public static string GetUserID()
    {
        // Derived from the device identifier with every '-' removed; nothing is stored.
        return SystemInfo.deviceUniqueIdentifier.Replace("-", "");
    }

    /// <summary>
    /// 增加体力
    /// </summary>
    /// <param name="count"></param>
    public static void AddEnergy(int count)
    {
        // Clamped to 0..GetMaxEnergyCount (99): e.g. 98 + 5 stores 99. Reaching the cap deletes
        // LAST_ENERGY_TIME, so the next GetLastRestoreTime falls back to the current time.
        int currentCount = GetEnergy() + count;
        if (currentCount >= SettingsData.GetMaxEnergyCount())
        {
            currentCount = SettingsData.GetMaxEnergyCount();
            PlayerPrefs.DeleteKey("LAST_ENERGY_TIME");
        }
        else if (currentCount < 0)
        {
            currentCount = 0;
        }
        PlayerPrefs.SetInt("ENERGY", currentCount);
        MessageDispatcher.SendMessage(Events.ENERGY_CHANGED_ADD, 0);

    }

    /// <summary>
    /// 消耗体力
    /// </summary>
    /// <param name="count"></param>
    public static void RemoveEnergy(int count)
    {
        // Same 0..99 clamp, e.g. energy 1 minus 2 stores 0, but the restore timestamp is left
        // alone.
        int currentCount = GetEnergy() - count;
        if (currentCount > SettingsData.GetMaxEnergyCount())
        {
            currentCount = SettingsData.GetMaxEnergyCount();
        }
        else if (currentCount < 0)
        {
            currentCount = 0;
        }
        PlayerPrefs.SetInt("ENERGY", currentCount);
        MessageDispatcher.SendMessage(Events.ENERGY_CHANGED_REDUCE, 0);
    }

    /// <summary>
    /// 当前体力
    /// </summary>
    /// <returns></returns>
    public static int GetEnergy()
    {
        // A player with no stored value starts at GetDefaultEnergyCount, i.e. 1.
        return PlayerPrefs.GetInt("ENERGY", SettingsData.GetDefaultEnergyCount());
    }

    /// <summary>
    /// 是否体力满了
    /// </summary>
    /// <returns></returns>
    public static bool IsFullEnergy()
    {
        // Exact equality with the cap; AddEnergy and RemoveEnergy both clamp to it.
        if (GetEnergy() == SettingsData.GetMaxEnergyCount())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取上一次体力恢复时间
    /// </summary>
    /// <returns></returns>
    public static float GetLastRestoreTime()
    {
        // When no time is stored (none yet, or cleared at full energy) the current time is
        // returned, so elapsed restore time counts from now.
        return PlayerPrefs.GetFloat("LAST_ENERGY_TIME", MyUtility.currentTimeSeconds());
    }

    /// <summary>
    /// 设置上一次体力恢复时间
    /// </summary>
    /// <param name="ticks"></param>
    public static void SetLastRestoreTime(float ticks)
    {
        PlayerPrefs.SetFloat("LAST_ENERGY_TIME", ticks);
    }

    /// <summary>
    /// 设置背景音乐
    /// </summary>
    /// <param name="bOpen"></param>
    public static void SetMusic(bool bOpen)
    {
        PlayerPrefs.SetInt("MUSIC_SWITCH", bOpen?1:0);
    }

    /// <summary>
    /// 是否开背景音乐
    /// </summary>
    /// <returns></returns>
    public static bool GetMusic()
    {
        // Music, sound and shock switches are stored as 1/0 and default to on.
        return PlayerPrefs.GetInt("MUSIC_SWITCH", 1) == 1;
    }

    public static void SetSound(bool bOpen)
    {
        PlayerPrefs.SetInt("SOUND_SWITCH", bOpen ? 1 : 0);
    }

    public static bool GetSound()
    {
        return PlayerPrefs.GetInt("SOUND_SWITCH", 1) == 1;
    }

    /// <summary>
    /// 开启震动
    /// </summary>
    /// <returns></returns>
    public static bool GetShock()
    {
        return PlayerPrefs.GetInt("SHOCK", 1) == 1;
    }

    /// <summary>
    /// 是否开启震动
    /// </summary>
    /// <param name="bShock"></param>
    public static void SetShock(bool bShock)
    {
        PlayerPrefs.SetInt("SHOCK", bShock ? 1 : 0);
    }

    /// <summary>
    /// 是否已经同意隐私
    /// </summary>
    /// <returns></returns>
    public static bool HasAgreePrivacy()
    {
        return PlayerPrefs.GetInt("PRIVACY_AGREE", 0) == 1;
    }

    /// <summary>
    /// 是否需要显示隐私政策
    /// </summary>
    /// <returns>True is not Agree</returns>
    public static bool IsShowPrivacy()
    {
        // A saved version that differs from the running app version, including none saved, always
        // shows the dialog again, even after an earlier choice. For the same version, a stored 1
        // (agreed) or 2 (declined) suppresses it; anything else shows it.
        string savedVersion = PlayerPrefs.GetString("VERSION_CODE", "NONE");
        if(!Application.version.Equals(savedVersion))
        {
            return true;
        }
        if (PlayerPrefs.GetInt("PRIVACY_AGREE", 0) == 1)
        {
            return false;
        }
        else if (PlayerPrefs.GetInt("PRIVACY_AGREE", 0) == 2)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 已同意隐私
    /// </summary>
    public static void AgreePrivacy()
    {
        // Saving the version makes the choice apply to this app version only; see IsShowPrivacy.
        PlayerPrefs.SetInt("PRIVACY_AGREE", 1);
        PlayerPrefs.SetString("VERSION_CODE", Application.version);
        SyncAgreePrivacy();
    }

    /// <summary>
    /// 不同意隐私
    /// </summary>
    public static void DisAgreePrivacy()
    {
        // Records refusal as 2 for this version; unlike AgreePrivacy, nothing is sent to the
        // native side.
        PlayerPrefs.SetInt("PRIVACY_AGREE", 2);
        PlayerPrefs.SetString("VERSION_CODE", Application.version);
    }

    /// <summary>
    /// 同步至聚合SDK
    /// </summary>
    public static void SyncAgreePrivacy()
    {
        // Calls a static Java method through the Android bridge with the app version, then
        // disposes the class handle.
        AndroidJavaClass myJavaClass = new AndroidJavaClass("com.pelviza.utils.UtilSystem");
        myJavaClass.CallStatic("agreePrivacy", Application.version);
        myJavaClass.Dispose();
    }

    public static int GetHouseLevel()
    {
        return PlayerPrefs.GetInt("HOUSE_LEVEL", 1);
    }
    /// <summary>
    /// House and hero levels start at 1 and only ever increase by 1 per upgrade call.
    /// </summary>
    public static void UpgradeHouseLevel()
    {
        int oldLevel = GetHouseLevel();   
        PlayerPrefs.SetInt("HOUSE_LEVEL", oldLevel+1);
    }

    public static int GetHeroLevel()
    {
        return PlayerPrefs.GetInt("HERO_LEVEL", 1);
    }
    public static void UpgradeHeroLevel()
    {
        int oldLevel = GetHeroLevel();
        PlayerPrefs.SetInt("HERO_LEVEL", oldLevel + 1);
    }
}
