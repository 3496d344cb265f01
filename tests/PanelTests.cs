/*
 * Runs the game's UI panels end to end in the test engine. Each test opens panels through
 * UIManager, calls their click handlers and steps frames with EngineLoop, then checks what is
 * under the Canvas, in UserData and in PlayerPrefs. The constructor runs after Stage's reset and
 * builds the child views that the main panel and level-select prefabs bind to. LevelPrefab
 * registers level prefabs under Levels/ for tests that play a level. The static helpers find
 * panels by their path under the Canvas, so a panel counts as open exactly while GameObject.Find
 * locates it. Most clicks are followed by EngineLoop.Frame before anything is asserted.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;
using UnityEditor.Events;
using Xunit;

/// <summary>
/// Stage's constructor runs before this one, so the views added here land on a freshly reset
/// engine, Canvas and prefab set.
/// </summary>
public class PanelTests : Stage
{
    public PanelTests()
    {
        // Each child is named as the tests later look it up, for example PanelMain/hero/title and
        // PanelMain/keys.
        UIPanelMain main = Prefab<UIPanelMain>("UI/PanelMain");
        GameObject m = main.gameObject;
        LevelHeroComponent hero = Child<LevelHeroComponent>(m, "hero");
        hero.imageHero = Child<Image>(hero.gameObject, "image");
        hero.textTitle = Child<Text>(hero.gameObject, "title");
        KeyAmount keys = Child<KeyAmount>(m, "keys");
        keys.textKeyAmount = Child<Text>(keys.gameObject, "text");
        // The key icon sits away from the origin so the shop test can check that a flying key lies
        // strictly between x = Pixel and this icon's x.
        keys.objImageKey = Child<Image>(keys.gameObject, "key", 300, 900).gameObject;
        // The shop and task children start inactive; the shop test asserts the shop is inactive
        // again after a video.
        main.objPanelShop = Child(m, "shop", false);
        main.objPanelShop.AddComponent<UIPanelShop>().textAmount = Child<Text>(main.objPanelShop, "amount");
        main.objPanelTask = Child(m, "task", false);
        UIPanelTask task = main.objPanelTask.AddComponent<UIPanelTask>();
        task.btnSign = Child<Button>(task.gameObject, "sign");
        // There are seven sign-in days, named day0 to day6. Signed counts those whose ok image is
        // active.
        task.itemArraySevenDays = new UIPanelTaskSignItem[7];
        for (int i = 0; i < 7; i++)
        {
            UIPanelTaskSignItem day = task.itemArraySevenDays[i] = Child<UIPanelTaskSignItem>(task.gameObject, "day" + i);
            day.imageFrame = Child<Image>(day.gameObject, "frame");
            day.imageOK = Child<Image>(day.gameObject, "ok");
            day.imageLock = Child<Image>(day.gameObject, "lock");
            day.textWaitGet = Child<Text>(day.gameObject, "wait");
        }

        UIPanelLevelSelect select = Prefab<UIPanelLevelSelect>("UI/PanelLevelSelect");
        select.transParentGrid = Child(select.gameObject, "grid").transform;
        select.inputFieldLevelSkip = Child<InputField>(select.gameObject, "skip");
        // The row prefab stays inactive and holds two grid items, which matches Item's two-per-row
        // indexing.
        select.prefabRowObj = Child(select.gameObject, "row", false);
        for (int i = 0; i < 2; i++)
        {
            UIPanelLevelSelectGridItem item = Child<UIPanelLevelSelectGridItem>(select.prefabRowObj, "item");
            item.textLevel = Child<Text>(item.gameObject, "text");
            item.imageBG = item.gameObject.AddComponent<Image>();
            item.objStateLock = Child(item.gameObject, "locked");
            item.objStateReady = Child(item.gameObject, "ready");
            item.objStatePassed = Child(item.gameObject, "passed");
        }
    }

    /// <summary>
    /// Registers Levels/ plus the type name, or plus name when one is given. For example,
    /// LevelPrefab&lt;GameBase&gt;("Game7") registers Levels/Game7 with a plain GameBase. The
    /// "question" child is where tests read texts such as "第2关".
    /// </summary>
    static T LevelPrefab<T>(string name = null) where T : GameBase
    {
        T level = Prefab<T>("Levels/" + (name ?? typeof(T).Name));
        level.textQuestion = Child<Text>(level.gameObject, "question");
        return level;
    }

    /// <summary>
    /// The game panel's last child is taken as the running level. GetComponent yields null if that
    /// child lacks T, and GetChild throws if the panel has no children.
    /// </summary>
    static T Running<T>() where T : Component
    {
        Transform game = UIPanelGame.Instance.transform;
        return game.GetChild(game.childCount - 1).GetComponent<T>();
    }

    /// <summary>
    /// Starts the given level directly on the game panel, without going through the main or
    /// level-select panels.
    /// </summary>
    static void Play(int level)
    {
        UIManager.OpenUI("PanelGame").GetComponent<UIPanelGame>().StartLevel(level);
        EngineLoop.Frame();
    }

    static UIPanelMain OpenMain()
    {
        return UIManager.OpenUI("PanelMain").GetComponent<UIPanelMain>();
    }

    static UIPanelLevelSelect Select()
    {
        // The frame after opening lets the panel fill its grid before callers read it; the grid
        // test checks 50 rows right after this.
        GameObject select = UIManager.OpenUI("PanelLevelSelect");
        EngineLoop.Frame();
        return select.GetComponent<UIPanelLevelSelect>();
    }

    static UIPanelLevelSelectGridItem Item(int level)
    {
        // Rows hold two levels each. Level 100 gives row (99)/2 = 49 and column 99%2 = 1, matching
        // the row named "99-100" at index 49. Level 1 gives row 0, column 0.
        return Find<Transform>("PanelLevelSelect/grid").GetChild((level - 1) / 2).GetChild((level - 1) % 2).GetComponent<UIPanelLevelSelectGridItem>();
    }

    static T Find<T>(string path) where T : Component
    {
        // GameObject.Find returns only active objects, so a hidden panel reads as null here, just
        // as a closed one does.
        GameObject obj = GameObject.Find("Canvas/" + path);
        return obj == null ? null : obj.GetComponent<T>();
    }

    static string Message()
    {
        // Returns null while no message box is found, which tests use to mean that none is
        // showing.
        return Find<UIMessage>("PanelMessage")?.textContent.text;
    }

    static string Toast()
    {
        return Find<UIHintMessage>("PanelHintMessage")?.textHint.text;
    }

    static void Back()
    {
        // The simulated Escape press needs the following frame for any script to see it.
        Input.PressKey(KeyCode.Escape);
        EngineLoop.Frame();
    }

    static UIPanelTask Task()
    {
        OpenMain().ClickTask();
        // The task panel is found only while it is active, so this returns null if ClickTask did
        // not show it.
        return Find<UIPanelTask>("PanelMain/task");
    }

    static int Signed(UIPanelTask task)
    {
        return task.itemArraySevenDays.Count(d => d.imageOK.gameObject.activeSelf);
    }

    [Fact]
    public void MainPlayRunsTheCurrentLevelAndLevelSelectOpens()
    {
        // Game5 is registered because the level started for level 2 is expected to be built from
        // it.
        LevelPrefab<Game5>();
        UserData.SetCurrentLevel(2);
        UIPanelMain main = OpenMain();
        main.ClickPlay();
        EngineLoop.Frame();
        // Play uses the current level, 2, which shows up in the running level's question text.
        Assert.Equal("第2关", Running<Game5>().textQuestion.text);
        main.ClickLevelSelect();
        EngineLoop.Frame();
        Assert.True(IsOpen("PanelLevelSelect"));
    }

    [Fact]
    public void LevelSelectListsTwoLevelsARowAndAReadyItemStartsItsLevel()
    {
        LevelPrefab<Game5>();
        UserData.SetCurrentLevel(2);
        Select();
        Transform grid = Find<Transform>("PanelLevelSelect/grid");
        // 100 levels in rows of two give 50 rows, each named "first-last".
        Assert.Equal(50, grid.childCount);
        Assert.Equal("1-2", grid.GetChild(0).name);
        Assert.Equal("99-100", grid.GetChild(49).name);
        Assert.Equal("100", Item(100).textLevel.text);
        Item(2).ClickPlay();
        EngineLoop.Frame();
        Assert.Equal("第2关", Running<Game5>().textQuestion.text);
    }

    /// <summary>
    /// With current level 5, level 4 is below it (passed), 5 equals it (ready) and 6 is above it
    /// (locked). Each row also gives the expected text colour.
    /// </summary>
    [Theory]
    [InlineData(4, "passed", 0.298f, 0.749f, 0.459f)]
    [InlineData(5, "ready", 1f, 0.839f, 0f)]
    [InlineData(6, "locked", 0.5f, 0.5f, 0.5f)]
    public void GridItemIsPassedReadyOrLockedAgainstTheCurrentLevel(int level, string state, float r, float g, float b)
    {
        UserData.SetCurrentLevel(5);
        Select();
        UIPanelLevelSelectGridItem item = Item(level);
        // Single checks that exactly one state object is active and returns its name.
        Assert.Equal(state, new[] { item.objStateLock, item.objStateReady, item.objStatePassed }.Single(o => o.activeSelf).name);
        Color c = item.textLevel.color;
        // The colour channels are compared within 0.002 rather than exactly.
        Assert.Equal(new[] { r, g, b }, new[] { c.r, c.g, c.b }, (x, y) => Math.Abs(x - y) < 0.002f);
    }

    [Fact]
    public void LockedItemSaysUnlockTheEarlierLevelsFirst()
    {
        // No current level is set, and the test relies on the starting level leaving level 2
        // locked.
        Select();
        Item(2).ClickPlay();
        EngineLoop.Frame();
        Assert.Equal("您还未解锁前面关卡", Message());
        // The locked click shows a message instead of opening the game panel.
        Assert.False(IsOpen("PanelGame"));
    }

    [Fact]
    public void SkipToLevelStartsTheTypedLevel()
    {
        LevelPrefab<Game5>();
        UIPanelLevelSelect select = Select();
        select.inputFieldLevelSkip.text = "2";
        // The typed "2" must start level 2, which the question text confirms.
        select.ClickSkipToLevel();
        EngineLoop.Frame();
        Assert.Equal("第2关", Running<Game5>().textQuestion.text);
    }

    [Fact]
    public void ExtraButtonToastsComingSoonAndCloseClosesLevelSelect()
    {
        UIPanelLevelSelect select = Select();
        select.ClickStateExtra();
        EngineLoop.Frame();
        Assert.Equal("敬请期待", Toast());
        // After 1.1 s the toast is expected to be gone.
        Run(1.1f);
        Assert.Null(Toast());
        select.ClickClose();
        EngineLoop.Frame();
        Assert.False(IsOpen("PanelLevelSelect"));
    }

    [Fact]
    public void RightAnswerShowsOkThenWinAndMakesTheNextLevelCurrent()
    {
        // The prefab gets an image at (100, 200) so the OK mark's position can be compared with
        // it.
        Game37_cn prefab = LevelPrefab<Game37_cn>();
        prefab.image = Child<Image>(prefab.gameObject, "image", 100, 200);
        prefab.successImg = Child<Image>(prefab.gameObject, "success");
        UserData.SetCurrentLevel(20);
        UIPanelMain main = OpenMain();
        main.ClickLevelSelect();
        // Both clicks happen before a frame runs, and the game still starts, as the running level
        // found afterwards shows.
        main.ClickPlay();
        EngineLoop.Frame();
        Game37_cn level = Running<Game37_cn>();
        level.RightClick(level.image.gameObject);
        // The OK mark appears at once, at the clicked image's world position, while PanelWin waits
        // for the win delay that Won runs.
        Assert.True(UIPanelGame.Instance.objOK.activeSelf);
        Assert.Equal(level.image.transform.position, UIPanelGame.Instance.objOK.transform.position);
        Assert.False(IsOpen("PanelWin"));
        Assert.True(Won());
        Assert.Equal("第20关", Find<Text>("PanelWin/textLevel").text);
        // Winning the current level 20 advances the current level to 21. The grid then marks 20
        // passed and 21 ready, and the hero title moves to grade 2.
        Assert.Equal(21, UserData.GetCurrentLevel());
        Assert.True(Item(20).objStatePassed.activeSelf);
        Assert.True(Item(21).objStateReady.activeSelf);
        Assert.Equal("Lv.2 等级2", Find<Text>("PanelMain/hero/title").text);
    }

    [Fact]
    public void ReplayWinKeepsTheCurrentLevelAndNextStartsTheFollowingOne()
    {
        LevelPrefab<Game5>();
        // Level 3 is expected to use the Game7 prefab, registered here as a plain GameBase.
        LevelPrefab<GameBase>("Game7");
        UserData.SetCurrentLevel(9);
        Play(2);
        Running<Game5>().ClickOK(Running<Game5>().gameObject);
        Assert.True(Won());
        // Replaying level 2 below current level 9 leaves the current level at 9.
        Assert.Equal(9, UserData.GetCurrentLevel());
        Find<UIPanelWin>("PanelWin").ClickNext();
        EngineLoop.Frame();
        Assert.False(IsOpen("PanelWin"));
        // Next starts level 2 + 1 = 3.
        Assert.Equal("第3关", Running<GameBase>().textQuestion.text);
    }

    [Fact]
    public void WrongAnswerShowsTheErrorMarkAtTheObjectAndVibrates()
    {
        // Level builds the level directly under the game panel, without Play.
        Game5 level = Level<Game5>();
        Image wrong = Child<Image>(level.gameObject, "wrong", -50, 80);
        level.ClickError(wrong.gameObject);
        Assert.True(ErrorShown);
        Assert.Equal(wrong.transform.position, UIPanelGame.Instance.objError.transform.position);
        // Handheld.vibrateCount counts vibrations, and one wrong click gives exactly one.
        Assert.Equal(1, Handheld.vibrateCount);
        // After one second the error mark is hidden again.
        Run(1);
        Assert.False(ErrorShown);
    }

    [Fact]
    public void HintWithEnoughKeysTakesThemAndOpensTheLevelsHintOverAMessage()
    {
        Game102 level = Level<Game102>(l => l.objHintPanel = Child(l.gameObject, "hint", false));
        // Energy starts at 1, as the no-keys test shows, so 1 + 2 = 3. The hint takes 2, leaving
        // the asserted 1.
        UserData.AddEnergy(2);
        // A message box is shown first; after the hint it is no longer found.
        UIMessage.ShowMiddle("", "box", null, false);
        UIPanelGame.Instance.ClickHint();
        EngineLoop.Frame();
        Assert.Equal(1, UserData.GetEnergy());
        Assert.True(level.objHintPanel.activeSelf);
        Assert.Null(Message());
    }

    [Theory]
    [InlineData(typeof(Game107))]
    [InlineData(typeof(Game143))]
    [InlineData(typeof(Game148))]
    [InlineData(typeof(Game149))]
    [InlineData(typeof(Game159))]
    [InlineData(typeof(HintPanelComponent))]
    public void HintOpensEachLevelsOwnHintPanel(Type type)
    {
        // Builds a Levels/Game5 prefab with the level type under test, so Play(2) runs that type.
        GameObject p = Resources.NewPrefab("Levels/Game5");
        // For HintPanelComponent the hint starts active with that component on a plain GameBase
        // level. The test then expects it hidden once the level runs.
        GameObject hint = Child(p, "hint", type == typeof(HintPanelComponent));
        if (type == typeof(HintPanelComponent))
        {
            hint.AddComponent(type);
            type = typeof(GameBase);
        }
        GameBase level = (GameBase)p.AddComponent(type);
        level.textQuestion = Child<Text>(p, "question");
        // Types without a public objHintPanel field get null from GetField, so nothing is set for
        // them.
        type.GetField("objHintPanel")?.SetValue(level, hint);
        (level as Game107)?.itemObjs = new GameObject[0];
        (level as Game159)?.itemParent = p.transform;
        // 1 + 1 = 2 keys, all of which the hint takes, leaving 0.
        UserData.AddEnergy(1);
        Play(2);
        // The hint is looked up on the running copy, not on the prefab.
        GameObject shown = Running<Transform>().Find("hint").gameObject;
        Assert.False(shown.activeSelf);
        UIPanelGame.Instance.ClickHint();
        EngineLoop.Frame();
        Assert.True(shown.activeSelf);
        Assert.Equal(0, UserData.GetEnergy());
    }

    [Fact]
    public void HintWithoutEnoughKeysTakesNoneAndSaysSo()
    {
        Game102 level = Level<Game102>(l => l.objHintPanel = Child(l.gameObject, "hint", false));
        UIPanelGame.Instance.ClickHint();
        EngineLoop.Frame();
        Assert.Equal(1, UserData.GetEnergy());
        Assert.False(level.objHintPanel.activeSelf);
        Assert.Equal("钥匙不足，去商店看视频领取吧", Toast());
    }

    [Fact]
    public void RestartGameRunsAFreshInstanceOfTheLevel()
    {
        // The running copy's "right" button moves the girl through this persistent listener.
        Game64 prefab = LevelPrefab<Game64>();
        prefab.objGirl = Child(prefab.gameObject, "girl");
        UnityEventTools.AddPersistentListener(Child<ButtonMultiTouch>(prefab.gameObject, "right").onEventPointDown, prefab.OnEventPointDownRight);
        UserData.SetCurrentLevel(37);
        OpenMain().ClickPlay();
        EngineLoop.Frame();
        Game64 first = Running<Game64>();
        first.transform.Find("right").GetComponent<ButtonMultiTouch>().OnPointerDown(Pointer());
        Run(0.5f);
        Assert.True(first.objGirl.transform.localPosition.x > 4);
        // The prefab's girl stays at zero while the copy's girl moves past x = 4, so the running
        // level is a separate instance.
        Assert.Equal(Vector3.zero, prefab.objGirl.transform.localPosition);
        // Hitting the wall shows the error mark. After 0.6 s a fresh instance of level 37 runs
        // from the start, and its button works again.
        first.OnColliderWall();
        Assert.True(ErrorShown);
        Run(0.6f);
        Game64 fresh = Running<Game64>();
        // The old instance has been destroyed, and Unity's bool conversion of a destroyed object
        // is false.
        Assert.False(first);
        Assert.Equal(Vector3.zero, fresh.objGirl.transform.localPosition);
        Assert.Equal("第37关", fresh.textQuestion.text);
        fresh.transform.Find("right").GetComponent<ButtonMultiTouch>().OnPointerDown(Pointer());
        Run(0.5f);
        Assert.True(fresh.objGirl.transform.localPosition.x > 4);
    }

    static void StartGame()
    {
        // Creates the GameManager and sends CONFIG_INIT_OK. The back-key tests call this first;
        // the other tests run without it.
        new GameObject("GameManager", typeof(GameManager));
        MessageDispatcher.SendMessage(Events.CONFIG_INIT_OK, 0);
        EngineLoop.Frame();
    }

    [Fact]
    public void BackKeyHidesTheMessageBoxFirstThenClosesTheTopPanel()
    {
        StartGame();
        OpenMain().ClickLevelSelect();
        UIMessage.ShowMiddle("", "box", null, false);
        // The first Back only hides the message box; the second closes the top panel, level
        // select, and leaves PanelMain open.
        Back();
        Assert.Null(Message());
        Assert.True(IsOpen("PanelLevelSelect"));
        Back();
        Assert.False(IsOpen("PanelLevelSelect"));
        Assert.True(IsOpen("PanelMain"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void BackKeyOnTheMainPanelAsksBeforeQuitting(bool quit)
    {
        StartGame();
        // Back on the main panel opens a confirm box instead of quitting.
        Back();
        UIMessage box = Find<UIMessage>("PanelMessage");
        Assert.Equal("确定要退出游戏吗", box.textContent.text);
        Assert.Equal("退出", box.textOK.text);
        Assert.Equal("再玩会", box.textCancel.text);
        (quit ? (Action)box.ClickOK : box.ClickCancel)();
        Assert.Equal(quit, Application.quitCalled);
        Assert.Null(Message());
    }

    [Fact]
    public void ShopShowsTheBannerAndAVideoClosesItAndFliesAKeyToTheCount()
    {
        // The Config resource is re-registered with its release flag set to true and re-read by
        // Config.Init before the shop opens.
        Resources.Register("Config", new TextAsset(Resources.Load<TextAsset>("Config").text.Replace("\"release\": false", "\"release\": true")));
        Config.Init();
        // 1 + 4 = 5 keys, which the count shows.
        UserData.AddEnergy(4);
        UIPanelMain main = OpenMain();
        KeyAmount keys = Find<KeyAmount>("PanelMain/keys");
        Assert.Equal("5", keys.textKeyAmount.text);
        EngineLoop.Frame();
        main.ClickShop();
        UIPanelShop shop = main.objPanelShop.GetComponent<UIPanelShop>();
        Assert.Equal("+ 1", shop.textAmount.text);
        Assert.True(MyByteCode.GetInstance().bannerShown);
        shop.ClickWatchVideo();
        Assert.False(main.objPanelShop.activeSelf);
        Assert.False(MyByteCode.GetInstance().bannerShown);
        // The video closes the shop, hides the banner and adds one key, so 5 becomes 6.
        Assert.Equal(6, UserData.GetEnergy());
        Run(0.25f);
        // Child 2 is the flying key, after the constructor's text and key icon. At 0.25 s it is
        // between the panel's left and the icon.
        Assert.InRange(keys.transform.GetChild(2).position.x, Pixel, keys.objImageKey.transform.position.x - Pixel);
        // The count still reads 5 while the key is in flight.
        Assert.Equal("5", keys.textKeyAmount.text);
        Run(0.3f);
        // By 0.55 s the key has landed: the count reads 6 and only the text and icon children
        // remain.
        Assert.Equal("6", keys.textKeyAmount.text);
        Assert.Equal(2, keys.transform.childCount);
        UserData.RemoveEnergy(UserData.ENERGY_COUNT_PER_TIME);
        // The count follows later changes: 6 minus ENERGY_COUNT_PER_TIME reads 4, so that constant
        // is 2, which is also the hint cost above.
        Assert.Equal("4", keys.textKeyAmount.text);
    }

    [Fact]
    public void NewPlayerSignsDayOneAndTheButtonHidesForTheDay()
    {
        UIPanelTask task = Task();
        Assert.True(task.btnSign.gameObject.activeSelf);
        // A new player starts with all seven days locked.
        Assert.All(task.itemArraySevenDays, day => Assert.True(day.imageLock.gameObject.activeSelf));
        task.OnBtnGetRewordClick();
        // Signing day one adds one key, so 1 becomes 2.
        Assert.Equal(2, UserData.GetEnergy());
        Assert.Equal(1, Signed(task));
        Assert.False(task.btnSign.gameObject.activeSelf);
        task.ClickClose();
        // The reopened panel's result is ignored; the assertion reuses the first reference.
        Task();
        Assert.False(task.btnSign.gameObject.activeSelf);
    }

    /// <summary>
    /// Signing yesterday after 6 days gives day 7: reward 3, with 7 days shown. A gap of two days,
    /// or a completed week of 7, starts over: reward 1, with 1 day shown.
    /// </summary>
    [Theory]
    [InlineData(1, 6, 3, 7)]
    [InlineData(2, 3, 1, 1)]
    [InlineData(1, 7, 1, 1)]
    public void SigningGrantsTheDaysRewardOrStartsTheStreakOver(int daysAgo, int signed, int reward, int signedAfter)
    {
        // PlayerPrefs hold the streak length under "signNum" and the last sign date under
        // "signData".
        PlayerPrefs.SetInt("signNum", signed);
        PlayerPrefs.SetString("signData", DateTime.Now.AddDays(-daysAgo).ToString());
        UIPanelTask task = Task();
        Assert.True(task.btnSign.gameObject.activeSelf);
        task.OnBtnGetRewordClick();
        Assert.Equal(1 + reward, UserData.GetEnergy());
        Assert.Equal(signedAfter, Signed(task));
        Assert.False(task.btnSign.gameObject.activeSelf);
    }

    [Fact]
    public void OnceButtonGrantsOneKeyAndLeavesTheSignIn()
    {
        UIPanelTask task = Task();
        // The once button adds one key (1 to 2) but leaves today's sign-in available and marks no
        // day.
        task.ClickGetRewordOnce();
        Assert.Equal(2, UserData.GetEnergy());
        Assert.True(task.btnSign.gameObject.activeSelf);
        Assert.Equal(0, Signed(task));
    }

    [Fact]
    public void HeroShowsTheGradeTitleAndPictureAndOpensGrades()
    {
        Texture2D own = new Texture2D(64, 64);
        // A texture registered under grade_2 should become the hero picture once grade 2 is
        // reached.
        Resources.Register("Textures/Grade/grade_2", own);
        OpenMain();
        EngineLoop.Frame();
        LevelHeroComponent hero = Find<LevelHeroComponent>("PanelMain/hero");
        Assert.Equal("Lv.1 等级1", hero.textTitle.text);
        Assert.Same(Resources.Load<Texture2D>("Textures/Grade/grade_default"), hero.imageHero.sprite.texture);
        // Raising the current level to 21 updates the title and picture without reopening the
        // panel.
        UserData.SetCurrentLevel(21);
        Assert.Equal("Lv.2 等级2", hero.textTitle.text);
        Assert.Same(own, hero.imageHero.sprite.texture);
        hero.ClickPanelLevelInfo();
        EngineLoop.Frame();
        Assert.True(IsOpen("PanelGrade"));
    }

    /// <summary>
    /// For each application identifier, privacy or agreement either opens the webview panel with
    /// that title and address, or, where the title is null, opens the address outside the app.
    /// </summary>
    [Theory]
    [InlineData("com.pelviza.idiom.zhuangyuan", true, "http://static.puzzle-cdn.example/cyxzy/privacy_cyxzy.html", "隐私政策")]
    [InlineData("com.pelviza.idiom.crazy", true, "https://www.brightdocs.example/doc/privacy_crazy.html", "隐私政策")]
    [InlineData("com.daldevel.crazybrain", true, "https://www.docscenter.example/doc/privacy_brain.html?t=20220110", null)]
    [InlineData("com.example.game", true, "https://www.docscenter.example/doc/privacy.html", "隐私政策")]
    [InlineData("com.pelviza.idiom.zhuangyuan", false, "http://static.puzzle-cdn.example/cyxzy/agreement_cyxzy.html", "用户协议")]
    [InlineData("com.pelviza.idiom.crazy", false, "https://www.brightdocs.example/doc/agreement_crazy.html", "用户协议")]
    [InlineData("com.example.game", false, "https://www.docscenter.example/doc/agreement.html", null)]
    public void PrivacyAndAgreementOpenEachVariantsPage(string id, bool privacy, string url, string webviewTitle)
    {
        Application.SetIdentifier(id);
        (privacy ? (Action)SettingsData.OpenPrivacy : SettingsData.OpenAgreement)();
        EngineLoop.Frame();
        UIPanelWebview web = Find<UIPanelWebview>("PanelWebview");
        Assert.Equal(webviewTitle, web == null ? null : web.textTitle.text);
        Assert.Equal(url, web == null ? Application.lastOpenedURL : web.Url);
        // Exactly one of the two happens: either a webview panel is found or
        // Application.lastOpenedURL was set.
        Assert.Equal(web == null, Application.lastOpenedURL != null);
    }
}
