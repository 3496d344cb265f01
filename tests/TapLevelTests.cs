/*
 * Drives tap, drag, press and timed puzzles through their public handlers and checks the shared
 * feedback: the error marker, the OK marker and the win. Each test builds a level through
 * Stage.Level and wires, in the setup callback, the views a prefab would hold. It then calls
 * handlers directly or through UI pointer events, and advances time with Run or Won to check
 * delays. Theories name levels and handlers as strings, so Make and Tap resolve them by
 * reflection. Marked views carry hidden child marks, and Lit reads the first mark to see whether a
 * level circled the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TapLevelTests : Stage
{
    /// <summary>
    /// Looks the level type up by name in the assembly that holds GameBase and calls the generic
    /// Stage.Level for it, so theory data can name levels as strings; setup is handed to Level as
    /// it is.
    /// </summary>
    static T Make<T>(string name, Action<T> setup = null) where T : GameBase
    {
        Type type = typeof(GameBase).Assembly.GetType(name);
        return (T)typeof(Stage).GetMethod("Level").MakeGenericMethod(type).Invoke(null, new object[] { setup });
    }

    /// <summary>
    /// Calls the handler as its button would (with the object when it takes one); says whether it did.
    /// </summary>
    static bool Tap(GameBase level, string handler, object arg)
    {
        MethodInfo m = level.GetType().GetMethod(handler);
        // A handler with a parameter receives the tapped object and one without gets no arguments;
        // the result tells the caller where the level is expected to place its marker.
        bool takes = m.GetParameters().Length > 0;
        m.Invoke(level, takes ? new object[] { arg } : null);
        return takes;
    }

    /// <summary>
    /// A view with hidden "circle" children (marks), as the prefabs hold them.
    /// </summary>
    static T Marked<T>(GameObject parent, string name, float x = 0, int marks = 1) where T : Component
    {
        // Marks start hidden, so Lit reports true only after the level activates one.
        T t = Child<T>(parent, name, x, 0);
        for (int i = 0; i < marks; i++)
        {
            Child(t.gameObject, "circle", false);
        }
        return t;
    }

    static Sprite NewSprite()
    {
        // A new 1x1 sprite on each call, so tests can tell sprites apart by reference with
        // Assert.Same.
        return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
    }

    static string Toast()
    {
        // GameObject.Find only sees active objects, so this expects the hint message panel to be
        // showing.
        return GameObject.Find("Canvas/PanelHintMessage").GetComponent<UIHintMessage>().textHint.text;
    }

    static bool Lit(GameObject obj)
    {
        // True when the view's first child, its first mark, is active.
        return obj.transform.GetChild(0).gameObject.activeSelf;
    }

    [Theory]
    [InlineData("Game5", "ClickOK", "ClickError", 0.8f)]
    [InlineData("Game21", "ClickRight", "ClickError", 0.8f)]
    [InlineData("Game25", "SuccessClick", "ErrorClick", 0.8f)]
    [InlineData("Game48", "ClickOK", "ClickError", 0.8f)]
    [InlineData("Game122", "ClickRight", "ClickError", 0.8f)]
    [InlineData("Game58", "OnLongPress", null, 0.8f)]
    [InlineData("Game49", "ClickRight", "ClickError", 0.5f)]
    [InlineData("Game146", "ClickSun", "ClickDog", 0.5f)]
    [InlineData("Game156", "ClickWaterMelon", "ClickApple", 0.5f)]
    [InlineData("Game157", "ClickNum8", "ClickNum9", 0.5f)]
    public void RightObjectShowsOkThenWinsAndAWrongOneErrors(string name, string right, string wrong, float delay)
    {
        // Each row names a level, its right and wrong handlers and the win delay; a null wrong
        // handler skips the error half.
        GameBase level = Make<GameBase>(name);
        GameObject ok = Child<Image>(level.gameObject, "ok", 100, 50).gameObject;
        GameObject bad = Child<Image>(level.gameObject, "bad", -100, 50).gameObject;
        if (wrong != null)
        {
            // The marker is expected at the tapped object when the handler takes it and at the
            // level's own position otherwise; for example, a wrong handler that takes bad puts the
            // error marker at x -100.
            Assert.Equal(Tap(level, wrong, bad) ? bad.transform.position : level.transform.position, UIPanelGame.Instance.objError.transform.position);
            Assert.True(ErrorShown);
            Assert.False(Won());
        }
        Assert.Equal(Tap(level, right, ok) ? ok.transform.position : level.transform.position, UIPanelGame.Instance.objOK.transform.position);
        Assert.True(UIPanelGame.Instance.objOK.activeSelf);
        // The two checks bracket the win delay: the first waits delay minus 0.05 s and expects no
        // win, and the second waits 0.1 s more and expects one.
        Assert.False(Won(delay - 0.05f));
        Assert.True(Won(0.1f));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Tapping100AsksToRateAndEitherAnswerWins(bool ok)
    {
        // With ok false, a wrong tap comes first and must show the error before 100 is tapped.
        Gamerate level = Level<Gamerate>();
        if (!ok)
        {
            level.ClickError(Child(level.gameObject, "99"));
            Assert.True(ErrorShown);
        }
        level.Click100(Child(level.gameObject, "100"));
        // Tapping 100 opens the message panel, and the level must not be won while it shows.
        UIMessage box = GameObject.Find("Canvas/PanelMessage").GetComponent<UIMessage>();
        Assert.False(Won());
        if (ok)
        {
            box.ClickOK();
            // Confirming shows this toast text. Cancelling shows no hint message, and both answers
            // still end in a win.
            Assert.Equal("正在去往应用市场...", Toast());
        }
        else
        {
            box.ClickCancel();
            Assert.False(IsOpen("PanelHintMessage"));
        }
        Assert.True(Won());
    }

    [Fact]
    public void SixDogTapsInARowWinAndAWrongTapStartsOver()
    {
        Game153 level = Level<Game153>(l =>
        {
            // Both dog views are wired before the level starts; the frame after Level lets the
            // level hide the rip view.
            l.objDog = Child(l.gameObject, "dog");
            l.objDogRip = Child(l.gameObject, "rip");
        });
        EngineLoop.Frame();
        Assert.False(level.objDogRip.activeSelf);
        // Five dog taps, then a wrong tap: the streak must restart, so five more taps leave it one
        // short and only the sixth of the new run wins.
        for (int i = 0; i < 5; i++)
        {
            level.ClickDog();
        }
        level.ClickError(Child(level.gameObject, "cat"));
        Assert.True(ErrorShown);
        for (int i = 0; i < 5; i++)
        {
            level.ClickDog();
        }
        Assert.False(Won());
        level.ClickDog();
        Assert.True(Won());
        // The win swaps the dog view for the rip view.
        Assert.False(level.objDog.activeSelf);
        Assert.True(level.objDogRip.activeSelf);
    }

    [Theory]
    [InlineData("Game153", "OnPointUpObj")]
    [InlineData("Game97", "OnPointUpButterFly")]
    public void DraggedObjectGoesBackWithAnError(string name, string handler)
    {
        // Only the dog level gets its two views wired; the butterfly level gets none.
        GameBase level = Make<GameBase>(name, l =>
        {
            Game153 dogs = l as Game153;
            if (dogs != null)
            {
                dogs.objDog = Child(l.gameObject, "dog");
                dogs.objDogRip = Child(l.gameObject, "rip");
            }
        });
        DragCom drag = Child<DragCom>(level.gameObject, "fly", 50, 60);
        // The drag's pointer-up goes to the level handler named in the row, with the drag
        // component as its argument.
        drag.onEventPointUp.AddListener(() => Tap(level, handler, drag));
        EngineLoop.Frame();
        // Press at the start spot (50, 60), drag to (300, 400), where the object follows the
        // pointer, then release; the handler must send it back to (50, 60) and show the error.
        drag.OnPointerDown(Pointer(drag.gameObject, 50, 60));
        drag.OnDrag(Pointer(drag.gameObject, 300, 400));
        Assert.Equal(new Vector3(300, 400, 0), drag.transform.localPosition);
        drag.OnPointerUp(Pointer(drag.gameObject, 300, 400));
        Assert.Equal(new Vector3(50, 60, 0), drag.transform.localPosition);
        Assert.True(ErrorShown);
        Assert.False(Won());
    }

    [Theory]
    [InlineData("Game26")]
    [InlineData("Game160")]
    public void EachCircledObjectCountsOnceAndAllFoundWin(string name)
    {
        // successCount is set to 2 through reflection, so finding a and b is enough to win.
        GameBase level = Make<GameBase>(name, l => l.GetType().GetField("successCount").SetValue(l, 2));
        GameObject a = Marked<Image>(level.gameObject, "a").gameObject;
        GameObject b = Marked<Image>(level.gameObject, "b").gameObject;
        // The first tap on a lights its mark with no error.
        Tap(level, "OnClick", a);
        Assert.True(Lit(a));
        Assert.False(ErrorShown);
        // A repeat tap on a must not count again, and a tap on an unmarked object errors; two
        // vibrations are expected by now, and there is still no win until b is found.
        Tap(level, "OnClick", a);
        Tap(level, "OnClick", Child(level.gameObject, "plain"));
        Assert.True(ErrorShown);
        Assert.Equal(2, Handheld.vibrateCount);
        Assert.False(Won());
        Tap(level, "OnClick", b);
        Assert.True(Won());
    }

    [Fact]
    public void RainSwapsTheCloudThenRainsThenMovesTheWorm()
    {
        // The cloud and worm start shown, while the rain cloud, rain and water start hidden, so
        // the test can see each one appear.
        Game160 level = Level<Game160>(l =>
        {
            l.nomalCloudImg = Child<Image>(l.gameObject, "cloud");
            l.rainCloudImg = Child(l.gameObject, "rainCloud", false).AddComponent<Image>();
            l.rainImg = Child(l.gameObject, "rain", false).AddComponent<Image>();
            l.waterImg = Child(l.gameObject, "water", false).AddComponent<Image>();
            l.earthwormImg = Child<Image>(l.gameObject, "worm", 0, -300);
            l.earthShowImg = Child<Image>(l.gameObject, "show", 0, -100);
        });
        level.RainClick();
        // The timeline as checked: at 0.25 s the clouds have swapped but the rain is still hidden,
        // by 0.45 s rain and water show, and by 0.95 s the worm stands at the show spot.
        Run(0.25f);
        Assert.True(level.rainCloudImg.gameObject.activeSelf);
        Assert.False(level.nomalCloudImg.gameObject.activeSelf);
        Assert.False(level.rainImg.gameObject.activeSelf);
        Run(0.2f);
        Assert.True(level.rainImg.gameObject.activeSelf && level.waterImg.gameObject.activeSelf);
        Run(0.5f);
        Assert.Equal(level.earthShowImg.transform.position, level.earthwormImg.transform.position);
    }

    [Fact]
    public void EachButtonFindsItsItemOnceAllFoundWinAndTheHintOpensItsPanel()
    {
        List<UIButton> btns = new List<UIButton>();
        Game159 level = Level<Game159>(l =>
        {
            // Each button shares its name, "a" or "b", with an item under itemParent.
            l.itemParent = Child(l.gameObject, "items").transform;
            l.objHintPanel = Child(l.gameObject, "hint", false);
            foreach (string n in new[] { "a", "b" })
            {
                Child(l.itemParent.gameObject, n);
                UIButton btn = Marked<UIButton>(l.gameObject, n);
                btn.onClick.AddListener(() => l.ButtonClick(btn.gameObject));
                btns.Add(btn);
            }
        });
        // One frame lets the level start before the buttons are clicked through their UI events.
        EngineLoop.Frame();
        // A second click on the same button must not count again: item a is hidden and the button
        // lit, yet there is no win until b is found.
        btns[0].OnPointerClick(Pointer(btns[0].gameObject));
        btns[0].OnPointerClick(Pointer(btns[0].gameObject));
        Assert.False(level.itemParent.Find("a").gameObject.activeSelf);
        Assert.True(Lit(btns[0].gameObject));
        Assert.False(Won());
        btns[1].OnPointerClick(Pointer(btns[1].gameObject));
        Assert.True(Won());
        // Energy is stored before the hint is asked for, and the hint must open the level's own
        // hint panel.
        PlayerPrefs.SetInt("ENERGY", 2);
        UIPanelGame.Instance.ClickHint();
        Assert.True(level.objHintPanel.activeSelf);
    }

    [Fact]
    public void ARightButtonLocksAndMarksItsPairAndTheSecondPairWins()
    {
        Game99 level = Level<Game99>(l =>
        {
            // All four marked buttons call ClickRight; the test treats b0 with b1, and b2 with b3,
            // as pairs.
            l.btns = new Button[4];
            for (int i = 0; i < 4; i++)
            {
                Button btn = l.btns[i] = Marked<Button>(l.gameObject, "b" + i);
                btn.onClick.AddListener(() => l.ClickRight(btn.gameObject));
            }
        });
        Button[] b = level.btns;
        // Clicking b1 and then b0 lights both and locks b0, while the other pair stays unlit.
        b[1].OnPointerClick(Pointer(b[1].gameObject));
        b[0].OnPointerClick(Pointer(b[0].gameObject));
        Assert.True(Lit(b[0].gameObject) && Lit(b[1].gameObject) && !b[0].interactable);
        Assert.False(Lit(b[3].gameObject));
        Assert.False(Won());
        // Clicking b3 alone marks and locks its partner b2; the win then comes between 0.45 and
        // 0.55 s later.
        b[3].OnPointerClick(Pointer(b[3].gameObject));
        Assert.True(Lit(b[2].gameObject) && !b[2].interactable);
        Assert.False(Won(0.45f));
        Assert.True(Won(0.1f));
    }

    [Theory]
    [InlineData(0.05f, true)]
    [InlineData(0.3f, false)]
    public void MomAndGfTappedTogetherWinAndOneAloneErrors(float gap, bool win)
    {
        // bg2 starts hidden, and a win shows it and hides bg1.
        Game41 level = Level<Game41>(l =>
        {
            l.bg1 = Child(l.gameObject, "bg1");
            l.bg2 = Child(l.gameObject, "bg2", false);
        });
        // Mom and gf are tapped gap seconds apart: 0.05 s counts as together and wins, while 0.3 s
        // leaves one tap alone and errors; the 0.15 s run afterwards lets the level settle before
        // the checks.
        level.MomClick();
        Run(gap);
        level.gfClick();
        Run(0.15f);
        Assert.Equal(!win, ErrorShown);
        Assert.Equal(win, level.bg2.activeSelf && !level.bg1.activeSelf);
        Assert.Equal(win, Won());
    }

    static Game76 Play76(string taps)
    {
        // Builds the orange-and-green counter level and lets it start for one frame, then replays
        // the taps: 'o' taps orange and any other char taps green.
        Game76 level = Level<Game76>(l =>
        {
            l.spriteOrange = NewSprite();
            l.spriteGreen = NewSprite();
            l.textCountClickOrange = Child<Text>(l.gameObject, "orange");
            l.textCountClickGreen = Child<Text>(l.gameObject, "green");
            l.imageGreen = Child<Image>(l.gameObject, "image");
        });
        EngineLoop.Frame();
        foreach (char c in taps)
        {
            if (c == 'o')
            {
                level.ClickOrange();
            }
            else
            {
                level.ClickGreen();
            }
        }
        return level;
    }

    [Fact]
    public void ThirdGreenTurnsOrangeForTwoSecondsAndTheFifthAfterWins()
    {
        // Three oranges then three greens: the third green puts the orange sprite on the green
        // image for two seconds, and then it turns back.
        Game76 level = Play76("oooggg");
        Assert.Same(level.spriteOrange, level.imageGreen.sprite);
        Run(2.1f);
        Assert.Same(level.spriteGreen, level.imageGreen.sprite);
        level.ClickGreen();
        Assert.False(Won());
        // After that spell, two more greens bring the green count to 5, and only this fifth one
        // wins.
        level.ClickGreen();
        Assert.Equal("5", level.textCountClickGreen.text);
        Assert.True(Won());
    }

    [Theory]
    [InlineData("oog")]
    [InlineData("ooogggg")]
    [InlineData("ooooooooo")]
    public void GreenTooEarlyDuringTheSpellOrANinthOrangeErrorsAndResets(string taps)
    {
        // The three rows are a green after only two oranges, a fourth green during the two-second
        // spell, and a ninth orange; each errors, and 0.6 s later both counts are blank and the
        // image is green again.
        Game76 level = Play76(taps);
        Assert.True(ErrorShown);
        Run(0.6f);
        Assert.Equal("", level.textCountClickOrange.text);
        Assert.Equal("", level.textCountClickGreen.text);
        Assert.Same(level.spriteGreen, level.imageGreen.sprite);
        Assert.False(Won());
    }

    [Theory]
    [InlineData("6336", true)]
    [InlineData("361", false)]
    public void ThreeThreeAndSixInAnyOrderWinElseTheItemsResetAndMove(string taps, bool win)
    {
        // Items 1, 3 and 6 sit at x 0, 200 and 400, each with three hidden marks.
        Game7 level = Level<Game7>(l => l.items = "136".Select((c, i) => Marked<Image>(l.gameObject, c.ToString(), i * 200, 3).transform).ToArray());
        EngineLoop.Frame();
        float[] xs = level.items.Select(t => t.position.x).ToArray();
        foreach (char c in taps)
        {
            // Each char taps the item of that name; "6336" taps 3 and 6 twice each, while "361"
            // taps each item once.
            level.OnPointUpline(level.items.First(t => t.name == c.ToString()).gameObject);
        }
        // Item 3 is tapped in both rows, so its first mark must be lit.
        Assert.True(Lit(level.items[1].gameObject));
        // Confirming wins for "6336" and errors for "361" within 0.25 s.
        level.ButtonClick();
        Run(0.25f);
        Assert.Equal(!win, ErrorShown);
        Assert.Equal(win, Won());
        if (!win)
        {
            // On a wrong answer every mark is hidden again, and the sorted x positions equal the
            // start ones, so the items may trade places but keep the same three spots.
            Assert.DoesNotContain(level.items, t => Enumerable.Range(0, 3).Any(i => t.GetChild(i).gameObject.activeSelf));
            Assert.Equal(xs, level.items.Select(t => t.position.x).OrderBy(x => x));
        }
    }

    [Fact]
    public void NumbersInOrderWinAndAWrongOneErrorsAndResets()
    {
        // Only the "1" and "6" number buttons are wired; the other numbers are entered with
        // ClickNum alone.
        Game67 level = Level<Game67>(l => l.listNumsObj = new List<GameObject> { Child(l.gameObject, "1"), Child(l.gameObject, "6") });
        EngineLoop.Frame();
        Assert.Equal("第39关\n1 6 8 2 20 17 60 33", level.textQuestion.text);
        level.ClickNum(1);
        // Hiding button "1" lets the reset check below see it shown again.
        level.ClickHideBtn(level.listNumsObj[0]);
        level.ClickNum(6);
        // After 1 and 6, the question text is only its first line.
        Assert.Equal("第39关", level.textQuestion.text);
        // 2 is out of order after 1 and 6, so it errors, and 0.6 s later the full text and button
        // "1" are back.
        level.ClickNum(2);
        Assert.True(ErrorShown);
        Run(0.6f);
        Assert.Equal("第39关\n1 6 8 2 20 17 60 33", level.textQuestion.text);
        Assert.True(level.listNumsObj[0].activeSelf);
        // Entering the numbers in the question's order wins, but only on the last one, 33.
        foreach (int n in new[] { 1, 6, 8, 2, 20, 17, 60 })
        {
            level.ClickNum(n);
        }
        Assert.False(Won());
        level.ClickNum(33);
        Assert.True(Won());
    }

    [Theory]
    [InlineData("Game148", true)]
    [InlineData("Game149", true)]
    [InlineData("Game147", false)]
    public void RightButtonTurnsWhiteAndWinsAndTheHintPanelAnswersWhenWired(string name, bool wired)
    {
        // The cast means Game149 and Game147 are Game148 or derive from it, so all three use its
        // fields; the hint panel starts shown and the cycle image gray.
        Game148 level = Make<Game148>(name, l =>
        {
            l.objHintPanel = Child(l.gameObject, "hint");
            l.imageBtnCycle = Child<Image>(l.gameObject, "cycle");
            l.imageBtnCycle.color = Color.gray;
        });
        EngineLoop.Frame();
        // Wired levels hide the hint panel when they start and open it on ClickHint, while Game147
        // leaves it shown at start and hidden once the test hides it.
        Assert.Equal(!wired, level.objHintPanel.activeSelf);
        level.objHintPanel.SetActive(false);
        PlayerPrefs.SetInt("ENERGY", 2);
        UIPanelGame.Instance.ClickHint();
        Assert.Equal(wired, level.objHintPanel.activeSelf);
        level.ClickError();
        Assert.True(ErrorShown);
        Assert.False(Won());
        // The right tap turns the cycle image white, and the win follows between 1.25 and 1.35 s
        // later.
        level.ClickRight();
        Assert.Equal(Color.white, level.imageBtnCycle.color);
        Assert.False(Won(1.25f));
        Assert.True(Won(0.1f));
    }

    [Fact]
    public void VideoToastsThenCopySplitsTheElephantAndWins()
    {
        Game81 level = Level<Game81>(l =>
        {
            // The elephant sits under its own parent, so the copies can be checked as that
            // parent's children.
            l.objElephent = Child(Child(l.gameObject, "zoo"), "elephant");
            l.objElephentLeft = Child<Image>(l.gameObject, "left", -200, 0).gameObject;
            l.objElephentRight = Child<Image>(l.gameObject, "right", 200, 0).gameObject;
            l.objBtnCopy = Child(l.gameObject, "copy");
        });
        EngineLoop.Frame();
        // The copy button stays hidden until ShowCopyButton, and watching the video only shows a
        // toast.
        Assert.False(level.objBtnCopy.activeSelf);
        level.ClickWatchVideo();
        Assert.Equal("看视频，我依旧孤单..", Toast());
        level.ShowCopyButton();
        Assert.True(level.objBtnCopy.activeSelf);
        level.StartCopy();
        // Within 1.2 s of StartCopy the level wins, and the elephant's parent then holds two
        // children, at the left and right views' positions.
        Assert.True(Won(1.2f));
        Transform zoo = level.objElephent.transform.parent;
        Assert.Equal(2, zoo.childCount);
        Assert.Equal(level.objElephentLeft.transform.position, zoo.GetChild(0).position);
        Assert.Equal(level.objElephentRight.transform.position, zoo.GetChild(1).position);
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(1, false)]
    public void StoppingWhenTheThirdLightHasLitWins(int lit, bool win)
    {
        Game117 level = Level<Game117>(l =>
        {
            // There are four lights, lightSpr[1] is the lit sprite, and the stop button starts
            // hidden.
            l.startBtn = Child<Button>(l.gameObject, "start");
            l.stopBtn = Child(l.gameObject, "stop", false).AddComponent<Button>();
            l.lightSpr = new[] { NewSprite(), NewSprite() };
            l.image = Enumerable.Range(0, 4).Select(i => Child<Image>(l.gameObject, "light" + i)).ToArray();
        });
        EngineLoop.Frame(900f);
        level.StartClick();
        // Starting swaps the start button for the stop button.
        Assert.True(level.stopBtn.gameObject.activeSelf && !level.startBtn.gameObject.activeSelf);
        float started = Time.time;
        // Frames run until light lit shows the lit sprite, for at most 5000 frames.
        for (int i = 0; i < 5000 && level.image[lit].sprite != level.lightSpr[1]; i++)
        {
            EngineLoop.Frame();
        }
        // 1000 ms to the first light, 500 ms to the second, 1000 ms to the third, long after the start.
        Assert.InRange(Time.time - started, lit + 0.45f, lit + 0.6f);
        // Only one light shows the lit sprite at a time.
        Assert.Equal(1, level.image.Count(i => i.sprite == level.lightSpr[1]));
        // Stopping swaps the buttons back and wins with light 2 lit, but not with light 1.
        level.StopClick();
        Assert.True(level.startBtn.gameObject.activeSelf && !level.stopBtn.gameObject.activeSelf);
        Assert.Equal(win, Won());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void HoldingThroughWinsAndLettingGoEarlyBlowsTheEarthForASecond(bool through)
    {
        Game242 level = Level<Game242>(l =>
        {
            // Separate sprites mark the normal and pressed button; the time text starts hidden.
            l.imageButton = Child<Image>(l.gameObject, "button");
            l.imageButtonNormal = NewSprite();
            l.imageButtonPress = NewSprite();
            l.objEarth = Child(l.gameObject, "earth");
            l.objBomb = Child(l.gameObject, "bomb");
            l.textTime = Child(l.gameObject, "time", false).AddComponent<Text>();
        });
        // One frame lets the level set its start state, which the last check expects again at the
        // end: earth shown and bomb hidden.
        EngineLoop.Frame();
        // Pressing shows the press sprite, and after 1.5 s held the time text reads "2".
        level.pointDown();
        Assert.Same(level.imageButtonPress, level.imageButton.sprite);
        Run(1.5f);
        Assert.Equal("2", level.textTime.text);
        if (through)
        {
            // With pointPressOver called before release the hold wins; without it, release errors
            // and shows the bomb in place of the earth.
            level.pointPressOver();
        }
        level.pointUp();
        Assert.False(level.textTime.gameObject.activeSelf);
        Assert.Equal(!through, ErrorShown);
        Assert.Equal(!through, level.objBomb.activeSelf && !level.objEarth.activeSelf);
        // Within 1.1 s either the level has won or, after an early release, the earth is back and
        // the bomb hidden.
        Assert.Equal(through, Won(1.1f));
        Assert.True(level.objEarth.activeSelf && !level.objBomb.activeSelf);
    }

    [Fact]
    public void LongPressFadesInTheChangeOverThreeSecondsThenWinsAndLettingGoResets()
    {
        Game97 level = Level<Game97>(l =>
        {
            l.objPigState = Child(l.gameObject, "pig");
            l.objPigState1 = Child(l.gameObject, "pig1", false);
            l.objPigState1.AddComponent<Image>();
            l.objPigState2 = Child(l.gameObject, "pig2", false);
        });
        // A tap on the pig itself errors.
        level.ClickError(level.objPigState);
        Assert.True(ErrorShown);
        // A one-second press shows the first change; letting go hides it, and no win comes in the
        // next 2.5 s.
        level.OnLongPress();
        Run(1f);
        Assert.True(level.objPigState1.activeSelf);
        level.PressUp();
        Assert.False(level.objPigState1.activeSelf);
        Assert.False(Won(2.5f));
        // A fresh press fades the change in: halfway through three seconds its alpha is about 0.5.
        level.OnLongPress();
        Run(1.5f);
        Assert.InRange(level.objPigState1.GetComponent<Image>().color.a, 0.45f, 0.55f);
        // Another long-press call 1.5 s in, then 1.55 s more, passes the three-second mark: the
        // last state replaces the other two and the level wins.
        level.OnLongPress();
        Run(1.55f);
        Assert.True(level.objPigState2.activeSelf && !level.objPigState1.activeSelf && !level.objPigState.activeSelf);
        Assert.True(Won());
    }
}
