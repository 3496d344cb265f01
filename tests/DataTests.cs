/*
 * Covers the game's saved data and configuration: progress and counters in PlayerPrefs, the Config
 * file and remote config download, weighted picks, ad routing, build and variant checks, word
 * levels, and release-tagged panel objects. Told records the types of dispatched messages in
 * order. LoopbackServer serves a remote config, which the ConfigManager created by Download
 * fetches. UseConfig registers a new Config TextAsset and then calls Config.Init, so it comes
 * before the reads that depend on it. Shown totals ad requests across the network singletons, so a
 * test can check that none or exactly so many were made.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using com.ootii.Messages;
using UnityEngine;
using Xunit;

public class DataTests : Stage
{
    /// <summary>
    /// A fragment beginning with a comma, spliced between the release flag and any extra keys. It
    /// supplies the ad unit ids that later tests expect the picked networks to receive.
    /// </summary>
    const string Ids = ",'csjFullID':'csjF','csjBannerID':'csjB','csjRewardID':'csjR',"
        + "'gdtBannerID':'gdtB','gdtRewardID':'gdtR','joomobBannerID':'jooB','joomobRewardID':'jooR'";

    // JSON with ' for ".
    static string J(string json) => json.Replace('\'', '"');

    /// <summary>
    /// Registers the JSON as the Config resource and reinitialises Config. An empty object leaves
    /// every key to the reader's default or NONE, as the config test shows.
    /// </summary>
    static void UseConfig(string json)
    {
        Resources.Register("Config", new TextAsset(J(json)));
        Config.Init();
    }

    /// <summary>
    /// For example, UseRelease(true, ",'bUseTopOnSDK':true") yields
    /// {"release":true,"csjFullID":"csjF",...,"bUseTopOnSDK":true}. For this reason more must start
    /// with a comma.
    /// </summary>
    static void UseRelease(bool release, string more = "") => UseConfig("{'release':" + (release ? "true" : "false") + Ids + more + "}");

    /// <summary>
    /// Adds one listener per type but returns a single list, so it holds the types in the order
    /// they were dispatched across all given types.
    /// </summary>
    static List<string> Told(params string[] types)
    {
        List<string> told = new List<string>();
        foreach (string type in types)
        {
            MessageDispatcher.AddListener(type, m => told.Add(m.Type));
        }
        return told;
    }

    /// <summary>
    /// Serves the given JSON on LoopbackServer.DefaultPort. Callers wrap the server in using so it
    /// is disposed when the test ends, and its RequestLog shows what the game asked for.
    /// </summary>
    static LoopbackServer Serve(string configJson)
    {
        LoopbackServer server = new LoopbackServer(LoopbackServer.DefaultPort, J(configJson));
        server.Start();
        return server;
    }

    // The scene's ConfigManager downloads; true once it tells.
    static bool Download()
    {
        // The listener is added before the ConfigManager exists, so a CONFIG_INIT_OK sent while it
        // starts is not missed. The result is what RunUntil returns for exactly one such message.
        List<string> told = Told(Events.CONFIG_INIT_OK);
        new GameObject("ConfigManager", typeof(ConfigManager));
        return RunUntil(() => told.Count == 1);
    }

    /// <summary>
    /// Invariant culture keeps the yyyy-MM-dd prefix in step with the dated PlayerPrefs keys, such
    /// as Day(0) + ":Level".
    /// </summary>
    static string Day(int offset) => DateTime.Now.AddDays(offset).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

    // What the ad networks were asked to show.
    static int Shown()
    {
        // Adds every reward and full-screen show counter plus one for each banner currently shown,
        // so hiding a banner lowers the total by one.
        MyByteCode b = MyByteCode.GetInstance();
        GDTCom g = GDTCom.GetInstance();
        JooMobCom j = JooMobCom.GetInstance();
        AnyThinkCom a = AnyThinkCom.GetInstance();
        return b.rewardShownCount + b.fullShownCount + g.rewardShownCount + j.rewardShownCount + MDCom.GetInstance().rewardShownCount
            + a.rewardShownCount + a.fullShownCount + new[] { b.bannerShown, g.bannerShown, j.bannerShown, a.bannerShown }.Count(s => s);
    }

    /// <summary>
    /// Returns dynamic so a test can read lastRewardCodeId or lastBannerCodeId from whichever
    /// singleton without a shared type. Any name other than GDT, Joo or MD, such as Byte, falls to
    /// MyByteCode.
    /// </summary>
    static dynamic Net(string name) => name == "GDT" ? GDTCom.GetInstance() : name == "Joo" ? JooMobCom.GetInstance() : name == "MD" ? MDCom.GetInstance() : (object)MyByteCode.GetInstance();

    [Fact]
    public void AWonLevelMovesOnAndKeepsItsScoreAndCash()
    {
        List<string> told = Told(Events.LEVEL_CHANGED, Events.SCORE_CHANGED, Events.CASH_CHANGED);
        UserData.SetCurrentLevel(4);
        int reward = SettingsData.GetRewardScore(4);
        UserData.AddTotalScore(reward);
        UserData.AddLevelScore(4, reward);
        // Cash has no floor: 10 then -30 leaves -20, unlike the total score.
        UserData.AddTotalCash(10);
        UserData.AddTotalCash(-30);
        Assert.Equal(4, UserData.GetCurrentLevel());
        Assert.Equal(reward, UserData.GetTotalScore());
        Assert.Equal(reward, UserData.GetLevelScore(4));
        Assert.Equal(-20, UserData.GetTotalCash());
        // One level, one score and two cash messages arrive in call order, so AddLevelScore sends
        // none and each AddTotalCash sends one.
        Assert.Equal(new[] { Events.LEVEL_CHANGED, Events.SCORE_CHANGED, Events.CASH_CHANGED, Events.CASH_CHANGED }, told);
    }

    [Fact]
    public void ReplayingALevelTakesItsRecordedScoreOutOnce()
    {
        UserData.SetCurrentLevel(5);
        UserData.AddTotalScore(1000);
        UserData.AddLevelScore(2, 300);
        UserData.AddLevelScore(5, 100);
        // Level 2 is below the current level 5. The first check takes its 300 out of the 1000
        // total, leaving 700, and zeroes its record. The second returns false because nothing is
        // left, and level 5's score is untouched.
        Assert.True(UserData.CheckNeedRevertTotalScore(2));
        Assert.False(UserData.CheckNeedRevertTotalScore(2));
        Assert.Equal(700, UserData.GetTotalScore());
        Assert.Equal(0, UserData.GetLevelScore(2));
        Assert.Equal(100, UserData.GetLevelScore(5));
    }

    [Theory]
    [InlineData(30, 0, 80)]
    [InlineData(-80, 0, 0)]
    [InlineData(0, 20, 30)]
    [InlineData(0, 80, 0)]
    public void TotalScoreStartingAt50IsAddedAndRemovedWithAFloorAt0(int add, int remove, int total)
    {
        // Starting from 50: adding 30 gives 80, adding -80 floors at 0, removing 20 gives 30, and
        // removing 80 floors at 0. Each add or remove call tells SCORE_CHANGED once, even for an
        // amount of zero.
        UserData.AddTotalScore(50);
        List<string> told = Told(Events.SCORE_CHANGED);
        UserData.AddTotalScore(add);
        UserData.RemoveTotalScore(remove);
        Assert.Equal(total, UserData.GetTotalScore());
        Assert.Equal(2, told.Count);
    }

    [Theory]
    [InlineData(true, 3, 4)]
    [InlineData(true, 200, 99)]
    [InlineData(true, -5, 0)]
    [InlineData(false, 1, 0)]
    [InlineData(false, 5, 0)]
    [InlineData(false, -200, 99)]
    public void KeysStartAt1AndStayWithin0To99(bool add, int count, int keys)
    {
        // Seeds LAST_ENERGY_TIME so the later HasKey assert can see whether the call deleted it.
        UserData.SetLastRestoreTime(5f);
        List<string> told = Told(Events.ENERGY_CHANGED_ADD, Events.ENERGY_CHANGED_REDUCE);
        (add ? (Action<int>)UserData.AddEnergy : UserData.RemoveEnergy)(count);
        // Keys start at 1, so adding 3 gives 4. Adding 200 caps at 99 and adding -5 floors at 0.
        // Removing 1 or 5 floors at 0, while removing -200 caps at 99. Only an add that fills to
        // 99 deletes LAST_ENERGY_TIME. Each call sends exactly one message of its own kind even
        // when clamped.
        Assert.Equal(keys, UserData.GetEnergy());
        Assert.Equal(keys == 99, UserData.IsFullEnergy());
        Assert.Equal(!(add && keys == 99), PlayerPrefs.HasKey("LAST_ENERGY_TIME"));
        Assert.Equal(new[] { add ? Events.ENERGY_CHANGED_ADD : Events.ENERGY_CHANGED_REDUCE }, told);
    }

    [Fact]
    public void TodaysCountersUseTodaysKeysAndDaysCountFromTheFirstDate()
    {
        // Yesterday's Word counter of 5 must not leak into today's, which reads 1 after one add.
        PlayerPrefs.SetInt(Day(-1) + ":Word", 5);
        UserData.AddTodayTotalNum();
        UserData.AddTodayLevelCount();
        UserData.AddTodayLevelCount();
        UserData.AddWordTotalNum();
        Assert.Equal(1, UserData.GetTodayTotalNum());
        Assert.Equal(2, PlayerPrefs.GetInt(Day(0) + ":Level"));
        Assert.Equal(1, UserData.GetWordTotalNum());
        // With no earlier FIRST_DATE the days played read 0. A FIRST_DATE three days back gives 3.
        Assert.Equal(0, UserData.GetDaysHasPlay());
        PlayerPrefs.SetString("FIRST_DATE", Day(-3));
        Assert.Equal(3, UserData.GetDaysHasPlay());
    }

    [Fact]
    public void AddressIsKeptUntilClearedAndHouseAndHeroLevelUp()
    {
        UserData.SetName("Li");
        UserData.SetPhone("138");
        UserData.SetAddress("Road 1");
        Assert.Equal(new[] { "Li", "138", "Road 1" }, new[] { UserData.GetName(), UserData.GetPhone(), UserData.GetAddress() });
        // Clearing leaves all three as empty strings. House and hero levels start at 1, so one
        // upgrade each gives 2.
        UserData.ClearAddressData();
        Assert.Equal(new[] { "", "", "" }, new[] { UserData.GetName(), UserData.GetPhone(), UserData.GetAddress() });
        UserData.UpgradeHouseLevel();
        UserData.UpgradeHeroLevel();
        Assert.Equal(new[] { 2, 2 }, new[] { UserData.GetHouseLevel(), UserData.GetHeroLevel() });
    }

    [Theory]
    [InlineData("music")]
    [InlineData("sound")]
    [InlineData("shock")]
    public void EachSwitchIsOnUntilTurnedOff(string name)
    {
        Action<bool> set = name == "music" ? UserData.SetMusic : name == "sound" ? UserData.SetSound : UserData.SetShock;
        set(false);
        // Turning one switch off leaves the other two on, and turning it back on makes all three
        // true again: each starts on.
        Assert.Equal(new[] { name != "music", name != "sound", name != "shock" }, new[] { UserData.GetMusic(), UserData.GetSound(), UserData.GetShock() });
        set(true);
        Assert.True(UserData.GetMusic() && UserData.GetSound() && UserData.GetShock());
    }

    [Theory]
    [InlineData(0, "1.0.0", true)]
    [InlineData(1, "1.0.0", false)]
    [InlineData(2, "1.0.0", false)]
    [InlineData(1, "1.1.0", true)]
    public void PrivacyShowsUntilAnsweredForThisVersion(int answer, string version, bool shown)
    {
        // Answer 0 does nothing, 1 agrees and 2 disagrees, each before SetVersion. The recorded
        // call shows the version at that moment is 1.0.0. Either answer hides the notice for
        // 1.0.0, but after agreeing, version 1.1.0 shows it again. Only agreeing makes the Java
        // call, carrying the version.
        new Action[] { () => { }, UserData.AgreePrivacy, UserData.DisAgreePrivacy }[answer]();
        Application.SetVersion(version);
        Assert.Equal(shown, UserData.IsShowPrivacy());
        Assert.Equal(answer == 1 ? new[] { "com.pelviza.utils.UtilSystem.agreePrivacy(1.0.0)" } : new string[0], AndroidJavaClass.calls);
    }

    [Fact]
    public void ServerVariantTakesScoreCashAndLevelFromTheGameServer()
    {
        using (LoopbackServer server = Serve("{}"))
        {
            Application.SetIdentifier("com.pelviza.idiom.zhuangyuan");
            // The application identifier selects the server variant. Its score and cash messages
            // come only after the server replies, hence a RunUntil after each change. The totals
            // 300 + 200 = 500 and cash 50 are mirrored into TOTAL_SCORE and TOTAL_CASH.
            List<string> told = Told(Events.SCORE_CHANGED, Events.CASH_CHANGED);
            UserData.AddTotalScore(300);
            Assert.True(RunUntil(() => told.Count == 1));
            UserData.AddTotalScore(200);
            Assert.True(RunUntil(() => told.Count == 2));
            UserData.AddTotalCash(50);
            Assert.True(RunUntil(() => told.Count == 3));
            Assert.Equal(new[] { 500, 500, 50, 50 }, new[] { UserData.GetTotalScore(), PlayerPrefs.GetInt("TOTAL_SCORE"), UserData.GetTotalCash(), PlayerPrefs.GetInt("TOTAL_CASH") });

            UserData.SetCurrentLevel(7);
            Assert.Equal(7, UserData.GetCurrentLevel());
            // The level reads 7 at once, while the update request reaches the server's log only as
            // frames run.
            Assert.True(RunUntil(() => server.RequestLog.Contains("POST /api/user/updateUserInfo")));
            // Forget the local account: the server's copy brings the rank back.
            PlayerPrefs.DeleteKey("USER_INFO");
            // With USER_INFO deleted, the level reads 1 until the server's copy is fetched.
            Assert.Equal(1, UserData.GetCurrentLevel());
            bool back = false;
            // The test treats an empty first callback argument as success. After it, level, score
            // and cash are back at 7, 500 and 50 from the server.
            HttpConst.UpdateUserInfo("", "", "", "", "", "", "", (s, u) => back = s == "");
            Assert.True(RunUntil(() => back));
            Assert.Equal(new[] { 7, 500, 50 }, new[] { UserData.GetCurrentLevel(), UserData.GetTotalScore(), UserData.GetTotalCash() });
        }
    }

    [Fact]
    public void ConfigReadsTypedValuesDefaultsAndNoneForUnsetUrls()
    {
        // The config in effect at the start of each test gives build 1, release false, channel
        // local and the loopback config URL, while the switch URL is unset and reads NONE.
        Assert.Equal(1, Config.GetConfig(Config.VersionBuild, 0));
        Assert.False(Config.GetConfig(Config.Release, true));
        Assert.Equal("local", Config.GetChannelId());
        Assert.Equal("http://127.0.0.1:18765/config", Config.GetConfigUrl());
        Assert.Equal("NONE", Config.GetSwitchUrl());
        // A missing key returns the caller's default for int, string and bool alike.
        Assert.Equal(7, Config.GetConfig("missing", 7));
        Assert.Equal("d", Config.GetConfig("missing", "d"));
        Assert.True(Config.GetConfig("missing", true));
        UseConfig("{}");
        Assert.Equal(new[] { "NONE", "NONE" }, new[] { Config.GetChannelId(), Config.GetConfigUrl() });
    }

    [Fact]
    public void RemoteConfigIsDownloadedAndPicksFromItsLists()
    {
        // Only reward and H5 lists are served. The banner pick has no list and falls back to 1,
        // and the H5 pick switches to the iOS list on the iPhone platform.
        using (LoopbackServer server = Serve("{'rewardEntities':[{'key':4,'weight':5}],'h5Entities':[{'key':2,'weight':1,'title':'a'}],"
            + "'h5EntitiesIOS':[{'key':3,'weight':1,'title':'i'}]}"))
        {
            Assert.True(Download());
            // The download adds a random query parameter to the /config request.
            Assert.Contains(server.RequestLog, r => r.StartsWith("GET /config?random="));
            ConfigManager config = ConfigManager.getInstance();
            Assert.Equal(4, config.getRewardKeyByWeight());
            Assert.Equal(1, config.getBannerKeyByWeight());
            Assert.Equal("a", config.getH5EntityByWeight().title);
            Application.SetPlatform(RuntimePlatform.IPhonePlayer);
            Assert.Equal("i", config.getH5EntityByWeight().title);
        }
    }

    [Theory]
    [InlineData(null)]
    [InlineData("not json")]
    public void ConfigInitOkIsToldWhenTheDownloadFails(string served)
    {
        // With nothing served, the config URL points at port 9 on the loopback address, where this
        // test starts no server. Otherwise the served body is not JSON. Either way CONFIG_INIT_OK
        // still arrives and the reward pick falls back to 1.
        if (served == null)
        {
            UseConfig("{'configUrl':'http://127.0.0.1:9/config'}");
        }
        // using accepts the null server and then disposes nothing.
        using (LoopbackServer server = served == null ? null : Serve(served))
        {
            Assert.True(Download());
            Assert.Equal(1, ConfigManager.getInstance().getRewardKeyByWeight());
        }
    }

    [Theory]
    [InlineData(new int[0], 1)]
    [InlineData(new[] { 0, 0 }, 1)]
    [InlineData(new[] { 0, 10 }, 6)]
    public void WeightedPickNeverTakesAZeroWeightAndFallsBackTo1(int[] weights, int key)
    {
        // Keys are index + 5, so key 6 is the weight-10 entry, and with weights [0, 10] it is
        // picked all 50 times. With no entries or only zero weights the pick falls back to 1.
        List<WeightEntity> list = weights.Select((w, i) => new WeightEntity { key = i + 5, weight = w }).ToList();
        Assert.All(Enumerable.Range(0, 50), i => Assert.Equal(key, ConfigEntity.getWeightedRandom(list)));
    }

    [Theory]
    [InlineData(false, "com.example.game", RuntimePlatform.Android)]
    [InlineData(true, "com.pelviza.idiom.xiaoshentong", RuntimePlatform.Android)]
    [InlineData(true, "com.example.game", RuntimePlatform.OSXEditor)]
    [InlineData(true, "com.example.game", RuntimePlatform.WindowsEditor)]
    public void WithoutAdsARewardCallsBackAtOnceAndNoNetworkIsTouched(bool release, string id, RuntimePlatform platform)
    {
        // Covers three ways to have no ads: a non-release build, the listed identifier, or an
        // editor platform. The reward callback then runs at once with the given number and key,
        // giving "3k", and Shown stays 0.
        UseRelease(release);
        Application.SetIdentifier(id);
        Application.SetPlatform(platform);
        List<string> got = new List<string>();
        ADManager.ShowRewardVideo("", 3, "k", (i, s) => got.Add(i + s));
        ADManager.ShowBanner();
        ADManager.ShowFullVideo();
        Assert.Equal(new[] { "3k" }, got);
        Assert.Equal(0, Shown());
    }

    [Theory]
    [InlineData(1, "Byte", "csjR", "Byte", "csjB")]
    [InlineData(2, "GDT", "gdtR", "GDT", "gdtB")]
    [InlineData(3, "Joo", "jooR", "Joo", "jooB")]
    [InlineData(4, "MD", "", "Byte", "csjB")]
    public void ReleaseAdsGoToTheNetworkThePickedKeyNames(int key, string rewardNet, string rewardId, string bannerNet, string bannerId)
    {
        // One single-entry list serves both rewards and banners, so key picks the network for
        // both: 1 MyByteCode, 2 GDT, 3 Joo. Key 4 sends rewards to MD with an empty code id, while
        // banners fall back to MyByteCode with csjB.
        string list = "[{'key':" + key + ",'weight':1}]";
        using (LoopbackServer server = Serve("{'rewardEntities':" + list + ",'bannerEntities':" + list + "}"))
        {
            Assert.True(Download());
            UseRelease(true);
            List<string> got = new List<string>();
            ADManager.ShowRewardVideo("", 3, "k", (i, s) => got.Add(i + s));
            ADManager.ShowBanner();
            ADManager.ShowFullVideo();
            Assert.Equal(new[] { "3k" }, got);
            // Reward, banner and full video count 3. The full video goes to MyByteCode with csjF
            // in every case, and hiding the banner lowers the count to 2.
            Assert.Equal(3, Shown());
            Assert.Equal(rewardId, (string)Net(rewardNet).lastRewardCodeId);
            Assert.Equal(bannerId, (string)Net(bannerNet).lastBannerCodeId);
            Assert.Equal("csjF", MyByteCode.GetInstance().lastFullCodeId);
            ADManager.HideBanner();
            Assert.Equal(2, Shown());
            // Distinct collapses repeated calls: every Android call made sets the type to the
            // picked key.
            Assert.Equal(new[] { "com.pelviza.future.FutureManager.type = " + key }, AndroidJavaClass.calls.Distinct());
        }
    }

    [Fact]
    public void TopOnTakesEveryAdWhenSet()
    {
        // The extra flag sends banners, full videos and both rewards to AnyThinkCom. With the
        // banner hidden again, Shown counts 1 full video plus 2 rewards.
        UseRelease(true, ",'bUseTopOnSDK':true");
        AnyThinkCom topOn = AnyThinkCom.GetInstance();
        List<string> got = new List<string>();
        ADManager.ShowBanner();
        Assert.True(topOn.bannerShown);
        ADManager.HideBanner();
        ADManager.ShowFullVideo();
        ADManager.ShowRewardVideo("", 2, "t", (i, s) => got.Add(i + s));
        ADManager.ShowRewardVideo("", 2, "u", (i, s) => got.Add(i + s));
        Assert.Equal(new[] { "2t", "2u" }, got);
        Assert.Equal(new[] { 1, 2, 3 }, new[] { topOn.fullShownCount, topOn.rewardShownCount, Shown() });
    }

    [Fact]
    public void RewardScoreIs200To799AndThereIsNoCashReward()
    {
        // 20000 draws must cover exactly 200 to 799, and a negative cash reward stands for no cash
        // reward.
        int[] scores = Enumerable.Range(0, 20000).Select(SettingsData.GetRewardScore).ToArray();
        Assert.Equal(new[] { 200, 799 }, new[] { scores.Min(), scores.Max() });
        Assert.True(SettingsData.GetRewardCash(1) < 0);
    }

    [Theory]
    [InlineData(false, false, true)]
    [InlineData(true, false, false)]
    [InlineData(true, true, true)]
    public void DebugUnlessAReleaseBuildOutsideAudit(bool release, bool audit, bool debug)
    {
        // A non-release build reads as debug, while a release build is debug only while its
        // version is in the audit list. The version is removed from that shared singleton list
        // before asserting, so a failing assert cannot leave it there for later tests.
        UseRelease(release);
        Application.SetVersion("9.9.9-audit");
        List<string> audited = AdwSwitchListEntity.GetInstance().auditVersions;
        if (audit)
        {
            audited.Add(Application.version);
        }
        bool isDebug = SettingsData.IsDebug();
        audited.Remove(Application.version);
        Assert.Equal(debug, isDebug);
    }

    [Theory]
    [InlineData("com.pelviza.idiom.crazy", 0)]
    [InlineData("com.pelviza.idiom.zhuangyuan", 1)]
    [InlineData("com.pelviza.idiom.xiaoshentong", 2)]
    [InlineData("com.pelviza.idiom.conqueror", 3)]
    [InlineData("com.pelviza.crazybrain", 4)]
    [InlineData("com.daldevel.crazybrain", 5)]
    [InlineData("com.pelviza.idiom.crazy2", -1)]
    public void EachVariantIsKnownByItsWholeIdentifier(string id, int variant)
    {
        // Exactly one of the six checks must hold per identifier. crazy2 begins like crazy yet
        // matches none, so each check compares the whole identifier.
        Application.SetIdentifier(id);
        bool[] found = { SettingsData.IsProductionCrazy(), SettingsData.IsProductionZhuangYuan(), SettingsData.IsProductionShenTong(),
            SettingsData.IsProcutionXiaoBaWang(), SettingsData.IsCrazyBrainLanvenex(), SettingsData.IsCrazyBrainStepByStep() };
        Assert.Equal(Enumerable.Range(0, 6).Select(i => i == variant), found);
    }

    /// <summary>
    /// Two idioms, four cells along row 2 at x 0 to 3, and cells 1 and 3 as answer cells, with id
    /// 9.
    /// </summary>
    const string WordLevel = "{'idiom':['一心一意','三心二意'],'posx':[0,1,2,3],'posy':[2,2,2,2],'answer':[1,3],'id':9}";

    [Fact]
    public void AWordLevelFromJsonJudgesItsAnswerCellsAndIdioms()
    {
        WordLevelInfo info = WordLevelInfo.JsonToObject(J(WordLevel));
        // IsAnswer looks in the answer list: 3 is there and 2 is not. CheckAnswer is OK when the
        // four characters spell one of the level's idioms, here the second.
        Assert.True(info.IsAnswer(3));
        Assert.False(info.IsAnswer(2));
        Assert.Equal(WordCheckState.OK, info.CheckAnswer("三", "心", "二", "意"));
        // toJsonString then JsonToObject keeps the idioms and the id.
        WordLevelInfo copy = WordLevelInfo.JsonToObject(info.toJsonString());
        Assert.Equal(info.idiom, copy.idiom);
        Assert.Equal(9, copy.id);
    }

    [Theory]
    [InlineData("一", "心", "一", "", WordCheckState.UNSURE)]
    [InlineData("一", "心", "二", "意", WordCheckState.ERROR)]
    public void AnAnswerIsUnsureUntilFourCharactersAndWrongUnlessAnIdiom(string a, string b, string c, string d, WordCheckState state)
    {
        // A missing fourth character gives UNSURE, and four characters spelling neither idiom give
        // ERROR.
        Assert.Equal(state, WordLevelInfo.JsonToObject(J(WordLevel)).CheckAnswer(a, b, c, d));
    }

    [Theory]
    [InlineData("0,1,2,3", "2,2,2,2", 4, 2, 2)]
    [InlineData("1,2,3,4", "3,3,3,3", 4, 2, 2)]
    [InlineData("1,2,3", "0,5,1", 6, 3, 1)]
    public void GridSizeAndCellPositionsFor0And1BasedGrids(string xs, string ys, int size, int x, int y)
    {
        WordLevelInfo info = WordLevelInfo.JsonToObject(J("{'posx':[" + xs + "],'posy':[" + ys + "]}"));
        // The values fit one rule: a 0 in either list marks a 0-based grid of size max + 1.
        // Otherwise positions are 1-based, size is max, and each position reads one less. So xs 0
        // to 3 give size 4 with cell 2 at (2, 2), xs 1 to 4 with ys 3 give 4 and (2, 2), and ys
        // 0,5,1 give 6 and (3, 1).
        Assert.Equal(new[] { size, x, y }, new[] { info.GetMaxRowColumn(), info.GetPosX(2), info.GetPosY(2) });
    }

    [Theory]
    [InlineData(false, "AUDIT")]
    [InlineData(true, "RELEASE")]
    public void APanelShowsOnlyTheObjectsTaggedForTheBuild(bool release, string shown)
    {
        UseRelease(release);
        // Each tagged child gets a ReleaseCheck. After OpenUI and one frame, only the child whose
        // tag matches the build stays open, and the Untagged child is hidden in both builds.
        GameObject prefab = Resources.NewPrefab("UI/PanelTagged");
        string[] tags = { "AUDIT", "RELEASE", "Untagged" };
        foreach (string tag in tags)
        {
            Child(prefab, tag).AddComponent<ReleaseCheck>().tag = tag;
        }
        UIManager.OpenUI("PanelTagged");
        EngineLoop.Frame();
        Assert.Equal(tags.Select(t => t == shown), tags.Select(t => IsOpen("PanelTagged/" + t)));
    }
}
