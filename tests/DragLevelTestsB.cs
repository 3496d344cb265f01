/*
 * Covers the rest of the drag levels, plus unit checks of DragCom, DragGesture, MyEventTrigger and
 * CircleCom. Each level test builds the level with Wired, adds any component or listener it needs,
 * and plays the press, drag and drop handlers in the order a pointer would. Mouse sets the input
 * position used by drags that read the mouse. At compares local positions, and Err checks for an
 * error shown without a win. The restarted flag records a RESTART_GAME message. PlayButtons plays
 * the shared shake-then-click sequence for Game8 and Game121.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using com.ootii.Messages;
using Xunit;

// Drag and drop levels (issue 10, second half) and the drag components their prefabs wire.
public class DragLevelTestsB : Stage
{
    /// <summary>
    /// xUnit makes a new instance of this class for each test, so the flag only shows a restart
    /// sent during the current test.
    /// </summary>
    bool restarted;

    public DragLevelTestsB()
    {
        // Any RESTART_GAME message sets the flag. The Game241 and Game46 tests expect it only on
        // their losing paths.
        MessageDispatcher.AddListener(Events.RESTART_GAME, m => restarted = true);
    }

    /// <summary>
    /// Pointer data for dragging drag with enter as the entered object, which the drop handlers are
    /// given as the target.
    /// </summary>
    static PointerEventData P(GameObject drag, GameObject enter)
    {
        PointerEventData p = Pointer(drag);
        p.pointerEnter = enter;
        return p;
    }

    /// <summary>
    /// x and y are offsets from the point (540, 960).
    /// </summary>
    static void Mouse(float x, float y)
    {
        Input.SetMouse(new Vector3(540 + x, 960 + y), true);
    }

    // Pressed at the screen origin, then dragged by (x, y).
    static void Drag(Component d, float x, float y)
    {
        ((IPointerDownHandler)d).OnPointerDown(Pointer());
        ((IDragHandler)d).OnDrag(Pointer(null, x, y));
    }

    /// <summary>
    /// Compares only x and y, within 0.01 each, and ignores z. On failure the message prints the
    /// actual position.
    /// </summary>
    static void At(float x, float y, Component c)
    {
        Vector3 p = c.transform.localPosition;
        Assert.True(Mathf.Abs(p.x - x) < 0.01f && Mathf.Abs(p.y - y) < 0.01f, "" + p);
    }

    // The error mark, and no win mark.
    static bool Err
    {
        get { return ErrorShown && !UIPanelGame.Instance.objOK.activeSelf; }
    }

    /// <summary>
    /// Four pieces start at (0, -100) and four slots sit at x = 100, y = 0, 100, 200, 300. Only p0
    /// to p2 are listed as correct, so p3 is the piece that has no place.
    /// </summary>
    [Fact]
    public void Game109TakenSlotSendsBackBoardFreesSlotRightThreeWin()
    {
        DragCom[] p = new DragCom[4];
        Game109 g = Wired<Game109>(l =>
        {
            l.listDropComs = new List<DropCom>();
            l.listCorrect = new List<GameObject>();
            for (int i = 0; i < 4; i++)
            {
                p[i] = Child<DragCom>(l.gameObject, "p", 0, -100);
                l.listDropComs.Add(Child<DropCom>(l.gameObject, "s", 100, 100 * i));
                l.listCorrect.Add(p[i].gameObject);
            }
            l.listCorrect.RemoveAt(3);
        });
        void Put(int s, DragCom c)
        {
            g.listDropComs[s].OnDrop(P(c.gameObject, g.listDropComs[s].gameObject));
        }
        // For i = 1, 2, 3 this puts p1 in slot 1, p2 in slot 2 and p3 in slot 0, which leaves slot
        // 0 taken.
        for (int i = 1; i < 4; i++)
        {
            Put(i % 3, p[i]);
        }
        Drag(p[0], 50, 0);
        // Slot 0 holds p3, so p0 is sent back to (0, -100) and the level is not won.
        Put(0, p[0]);
        At(0, -100, p[0]);
        Assert.False(UIPanelGame.Instance.objOK.activeSelf);
        // Dropping p3 on the board sends it home to (0, -100), which frees slot 0 for p0. p0 then
        // lands at the slot's (100, 0) and the win follows.
        g.OnDrop(P(p[3].gameObject, g.gameObject));
        At(0, -100, p[3]);
        Put(0, p[0]);
        At(100, 0, p[0]);
        Assert.True(Won());
    }

    /// <summary>
    /// For i from -2 to 2 the loop drives item max(i, 0). i = -2 ends over no target, i = -1 puts
    /// item 0 on target 1, and i = 0, 1, 2 put each item on its own target.
    /// </summary>
    [Fact]
    public void Game88WrongDropErrsAndFliesBackItemsOnTheirTargetsWin()
    {
        Game88 g = Wired<Game88>();
        // Dropped over no raycast target, then on a wrong target, then each on its own.
        for (int i = -2; i < 3; i++)
        {
            MyEventTrigger m = g.items[Math.Max(i, 0)].GetComponent<MyEventTrigger>();
            m.OnBeginDrag(P(null, m.gameObject));
            Mouse(0, 300);
            m.OnDrag(Pointer());
            m.OnEndDrag(P(null, i < -1 ? null : g.transTargets[Math.Abs(i)].gameObject));
            if (i < 0)
            {
                Assert.True(Err);
                Run(0.3f);
                At(0, 0, m);
            }
        }
        Assert.True(Won(1.2f));
    }

    /// <summary>
    /// manObj gets the DropCom that the drops use. The box dropped on the man errs and goes back to
    /// the origin, and the bag dropped on him wins.
    /// </summary>
    [Fact]
    public void Game74OtherDropErrsAndFliesBackBagOnManWins()
    {
        Game74 g = Wired<Game74>(l =>
        {
            l.womenSprites = new Sprite[2];
            l.manObj.AddComponent<DropCom>();
        });
        GameObject box = Child(g.gameObject, "box");
        foreach (GameObject o in new[] { box, g.bagObj })
        {
            g.PointDown(o);
            // Each item is moved off its start before the drop, so the box's return to (0, 0) can
            // be seen.
            o.transform.localPosition = Vector3.one;
            g.manObj.GetComponent<DropCom>().OnDrop(P(o, g.manObj));
            g.OnPointUpline(o);
            Run(0.25f);
            Assert.Equal(o == box, Err);
        }
        Assert.True(Won());
        At(0, 0, box.transform);
    }

    /// <summary>
    /// Water poured into bowl 1 before the noodles errs and the water returns to the origin.
    /// Noodles first, then water into bowl 2, shows bowl 3 within 1.1 s, and pressing bowl 3 wins.
    /// </summary>
    [Fact]
    public void Game69WaterTooEarlyErrsNoodlesWaterThenBowlThreeWin()
    {
        Game69 g = Wired<Game69>(l =>
        {
            l.objNoodle.name = "ButtonNoodle";
            l.objWater1.name = "ButtonWater1";
            l.objWater1.AddComponent<DragCom>();
            l.objBow1.AddComponent<DropCom>();
            // Only bowl 2's DropCom is wired to OndrogBow2. Bowl 1's drops reach the level by
            // other means.
            l.objBow2.AddComponent<DropCom>().onDropEvent.AddListener(l.OndrogBow2);
            l.objBow3.SetActive(false);
        });
        DragCom w = g.objWater1.GetComponent<DragCom>();
        DropCom b1 = g.objBow1.GetComponent<DropCom>();
        Drag(w, 0, 300);
        b1.OnDrop(Pointer(w.gameObject));
        Assert.True(Err);
        At(0, 0, w);
        b1.OnDrop(Pointer(g.objNoodle));
        g.objBow2.GetComponent<DropCom>().OnDrop(Pointer(w.gameObject));
        Run(1.1f);
        Assert.True(g.objBow3.activeSelf);
        g.OnPressBow3();
        Assert.True(Won());
    }

    /// <summary>
    /// The arrows are dragged onto ImageNext or ImagePrevious and the pointer is released. Staying
    /// on Next wins, staying on Previous opens the previous level, and leaving Next before the
    /// release errs.
    /// </summary>
    [Theory]
    [InlineData("ImageNext", false)]
    [InlineData("ImagePrevious", false)]
    [InlineData("ImageNext", true)]
    public void Game73ArrowOnNextWinsOnPreviousGoesBackElsewhereErrs(string over, bool left)
    {
        // The level before Game73 is looked up and its prefab is given a Text as textQuestion
        // before play, because the Previous case opens that level.
        string prev = DataManager.Instance.GetLevel(LevelNumber("Game73") - 1).prefab;
        GameBase pb = Prefab<GameBase>("Levels/" + prev);
        pb.textQuestion = pb.gameObject.AddComponent<Text>();
        Game73 g = Wired<Game73>(l =>
        {
            Game73Arrows a = l.arrowsObj.AddComponent<Game73Arrows>();
            a.eventNext.AddListener(l.NextStayLevel);
            a.eventPrevious.AddListener(l.PreviousStayLevel);
            a.evnetNextExit.AddListener(l.NextExitLevel);
            l.moveSpeed = 60 * Pixel;
        });
        MyEventTrigger m = g.mouseObj.GetComponent<MyEventTrigger>();
        m.OnBeginDrag(Pointer());
        Mouse(30, 0);
        m.OnDrag(Pointer(null, 30, 0));
        // With moveSpeed 60 * Pixel, a 30-unit drag moves the arrows to x = 1.
        At(1, 0, g.arrowsObj.transform);
        Collider2D c = Child<Collider2D>(g.gameObject, over);
        g.arrowsObj.SendMessage("OnTriggerStay2D", c);
        if (left)
        {
            g.arrowsObj.SendMessage("OnTriggerExit2D", c);
        }
        g.OnPointerUp();
        Assert.Equal(left, Err);
        Assert.Equal(over == "ImagePrevious", IsOpen("PanelGame/" + prev + "(Clone)"));
        Assert.Equal(over == "ImageNext" && !left, Won());
    }

    /// <summary>
    /// With the right side handed over first (the drop on objRightRoot), holding the left button
    /// moves the right root to x = -10 and the hit wins. Without it, the left root moves instead
    /// and the hit errs, shows game over and restarts.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Game241HitOnLeftWinsOnceYouAreRightElseErrsAndRestarts(bool handed)
    {
        ButtonMultiTouch b = null;
        Game241 g = Wired<Game241>(l =>
        {
            l.objGameOver.SetActive(false);
            l.objRightRoot.AddComponent<DropCom>().onDropEvent.AddListener(l.OnDropRightYou);
            l.objLeftRoot.AddComponent<Game241Hit>().eventHit.AddListener(l.OnHitLeft);
            b = Child<ButtonMultiTouch>(l.gameObject, "left");
            b.onEventPointDown.AddListener(l.OnLeftPointDown);
            b.onEventPointUp.AddListener(l.OnPointUp);
        });
        if (handed)
        {
            g.objRightRoot.GetComponent<DropCom>().OnDrop(P(g.dragCom.gameObject, g.objRightRoot));
        }
        b.OnPointerDown(Pointer());
        Run(1);
        b.OnPointerUp(Pointer());
        At(handed ? 0 : -10, 0, g.objLeftRoot.transform);
        At(handed ? -10 : 0, 0, g.objRightRoot.transform);
        g.objLeftRoot.SendMessage("OnCollisionEnter2D", new Collision2D(g.objRightRoot));
        Assert.Equal(!handed, Err);
        Assert.Equal(!handed, g.objGameOver.activeSelf);
        Assert.Equal(handed, Won());
        Assert.Equal(!handed, restarted);
    }

    /// <summary>
    /// Releasing the woman without a drag errs, and after 0.45 s she is back at the origin. While
    /// she is held, swipes tilt the seesaw, and releasing then wins.
    /// </summary>
    [Fact]
    public void Game258ReleaseWithoutDragErrsSwipesTiltSeesawToWin()
    {
        DragGesture d = null;
        Game258 g = Wired<Game258>(l =>
        {
            l.speed = 3000;
            d = Child<DragGesture>(l.gameObject, "swipe");
            d.DragLeftEvent.AddListener(l.OnDragLeft);
            d.DragRightEvent.AddListener(l.OnDragRight);
        });
        GameObject w = g.womenObj;
        g.PointDown(w);
        w.transform.localPosition = Vector3.one;
        g.OnPointUpline(w);
        Run(0.25f);
        Assert.True(Err);
        Run(0.2f);
        At(0, 0, w.transform);
        g.PointDown(w);
        PointerEventData p = Pointer();
        d.OnBeginDrag(p);
        // The swipe goes through x = -20, 20 and 60. At -20 the seesaw reads 359 degrees and at 60
        // it reads 320. The angle at x = 20 is not checked.
        for (int x = -20; x < 100; x += 40)
        {
            p.position = new Vector2(x, 0);
            d.OnDrag(p);
            if (x != 20)
            {
                Assert.Equal(x < 0 ? 359 : 320, g.seesawObj.transform.eulerAngles.z, 2);
            }
        }
        g.OnPointUpline(w);
        Assert.True(Won());
    }

    /// <summary>
    /// The drag starts at Pointer's position and goes to (2, 20) and then (2, 0). The first move
    /// fires up with GetDragDir giving "Up" and the second fires down with "Down", while the x
    /// offset of 2 fires neither left nor right.
    /// </summary>
    [Fact]
    public void DragGestureVerticalSwipesFireUpAndDownDespiteAnXWobble()
    {
        DragGesture d = Child<DragGesture>(canvas, "swipe");
        string fired = "";
        d.DragUpEvent.AddListener(() => fired += "U" + d.GetDragDir());
        d.DragDownEvent.AddListener(() => fired += "D" + d.GetDragDir());
        PointerEventData p = Pointer();
        d.OnBeginDrag(p);
        foreach (float y in new[] { 20f, 0f })
        {
            p.position = new Vector2(2, y);
            d.OnDrag(p);
        }
        Assert.Equal("UUpDDown", fired);
    }

    /// <summary>
    /// The title's DragCom only reaches the level's OnPointerUp through the listener added here.
    /// After the -800 drag the butterfly release errs; after the -100 drag it does not, and the
    /// level is won.
    /// </summary>
    [Fact]
    public void Game57ButterflyErrsUntilTitleIsBelowMinus860ThenWins()
    {
        Game57 g = Wired<Game57>(l => l.textQuestion.gameObject.AddComponent<DragCom>().onEventPointUp.AddListener(() => l.OnPointerUp(l.textQuestion.gameObject)));
        DragCom t = g.textQuestion.GetComponent<DragCom>();
        foreach (int y in new[] { -800, -100 })
        {
            Drag(t, 0, y);
            t.OnPointerUp(Pointer());
            g.OnPointerUp(g.butterfly);
            Assert.Equal(y < -100, Err);
        }
        Assert.True(Won());
    }

    /// <summary>
    /// Run once for each drag component type. The car tapped first errs and drives back to the
    /// origin, and with cloud and text dragged away the car's release wins.
    /// </summary>
    [Theory]
    [InlineData(typeof(ImageCar))]
    [InlineData(typeof(ImageHair))]
    [InlineData(typeof(ButtonTomatoChip))]
    public void Game120CarFirstErrsCloudAndTextDraggedOutWin(Type drag)
    {
        Game120 g = Wired<Game120>(l =>
        {
            // speed is set to 0.5 and the car's two points to x = -500 and 500. After the car is
            // tapped, the error shows at 0.55 s and the car is home by 0.8 s.
            l.cloudImg.transform.localPosition = new Vector3(0, 400);
            l.points[0].transform.localPosition = Vector3.left * 500;
            l.points[1].transform.localPosition = Vector3.right * 500;
            l.speed = 0.5f;
        });
        g.OnClickCar();
        Run(0.55f);
        Assert.True(Err);
        Run(0.25f);
        At(0, 0, g.car.transform);
        foreach (Component c in new Component[] { g.cloudImg, g.textQuestion })
        {
            Component d = c.gameObject.AddComponent(drag);
            // Each drag type has its own parentRectTransform field, so it is set through
            // reflection to the dragged item's parent.
            drag.GetField("parentRectTransform").SetValue(d, c.transform.parent);
            EngineLoop.Frame();
            Drag(d, 300, -200);
            // A drag of (300, -200) takes the cloud from (0, 400) to (300, 200) and the text to
            // (300, -200).
            At(300, c == g.cloudImg ? 200 : -200, c);
        }
        g.OnPointUp(g.car);
        Assert.True(Won(2.1f));
        // After the win the car stands at points[1], x = 500.
        At(500, 0, g.car.transform);
    }

    /// <summary>
    /// The level is built with nine views and objs[0] moved up to y = 300. The pairs in plays are
    /// item 1 onto obj 0, item 2 onto obj 1, item 8 onto obj 2, then item 0 onto obj 0.
    /// </summary>
    [Fact]
    public void Game107WrongPairErrsAndResetsItemsZeroAndEightWin()
    {
        Game107 g = Wired<Game107>(l => l.objs[0].transform.localPosition = Vector3.up * 300, 9);
        int[] plays = { 1, 0, 2, 1, 8, 2, 0, 0 };
        for (int i = 0; i < 8; i += 2)
        {
            MyEventTrigger m = g.itemObjs[plays[i]].GetComponent<MyEventTrigger>();
            Mouse(0, 100);
            m.OnDrag(Pointer());
            m.OnPointerUp(P(null, g.objs[plays[i + 1]]));
            // After the second pair the error shows and, 0.3 s later, item 1 is back at the
            // origin.
            if (i == 2)
            {
                Assert.True(Err);
                Run(0.3f);
                At(0, 0, g.itemObjs[1].transform);
            }
        }
        // Item 0 ends on obj 0's spot at (0, 300).
        At(0, 300, g.itemObjs[0].transform);
        Assert.True(Won());
    }

    /// <summary>
    /// The answer "12" errs until a piece has been dragged onto the target and the pig tapped three
    /// times to break it. The first round ends the drag on the level instead, so the pig stays
    /// whole.
    /// </summary>
    [Fact]
    public void Game108AnswerErrsUntilPiecesInAndPigBrokenThen12Wins()
    {
        Game108 g = Wired<Game108>(l => l.pigBreakImg.gameObject.SetActive(false), 1);
        MyEventTrigger m = g.trans[0].GetComponent<MyEventTrigger>();
        g.inputField.text = "12";
        for (int i = 0; i < 2; i++)
        {
            g.CheckSuccess();
            Assert.True(Err);
            m.OnBeginDrag(Pointer());
            Mouse(0, 0);
            // The first drag is over no raycast target.
            m.OnDrag(P(null, i > 0 ? g.gameObject : null));
            m.OnEndDrag(P(null, i > 0 ? g.targetTrans.gameObject : g.gameObject));
            for (int k = 0; k < 3; k++)
            {
                g.pigBtn.OnPointerClick(Pointer());
            }
            Assert.Equal(i > 0, g.pigBreakImg.gameObject.activeSelf);
        }
        g.CheckSuccess();
        Assert.True(Won());
    }

    // Plays a wrong button (its click after a drag is swallowed, the next errs), then the right one.
    static void PlayButtons<T>(GameBase l, params string[] names) where T : Component
    {
        T[] b = new T[2];
        for (int i = 0; i < 2; i++)
        {
            b[i] = Child<T>(l.gameObject, names[i], 100, 100);
            typeof(T).GetField(l is Game8 ? "game8" : "game121").SetValue(b[i], l);
            typeof(T).GetField("parentRectTransform").SetValue(b[i], l.transform);
        }
        // Only a type with a bBornChicken field gets it set; the null-conditional skips the
        // others.
        typeof(T).GetField("bBornChicken")?.SetValue(b[0], true);
        EngineLoop.Frame();
        ((IPointerDownHandler)b[0]).OnPointerDown(Pointer());
        for (int i = 0; i < 10; i++)
        {
            // In Game121 the small chick stays hidden through all the shakes.
            Assert.False(l is Game121 && ((Game121)l).rectTransformSmallChicken.gameObject.activeSelf);
            ((IDragHandler)b[0]).OnDrag(Pointer(null, i % 2 * 60, 0));
        }
        At(160, 100, b[0]);
        // i / 2 clicks b[0] twice and then b[1]. The first click ends the drag and is swallowed,
        // the second errs, and the third, on the right button, wins.
        for (int i = 0; i < 3; i++)
        {
            ((IPointerClickHandler)b[i / 2]).OnPointerClick(Pointer(b[i / 2].gameObject));
            Assert.Equal(i == 1, Err);
        }
        Assert.True(Won());
    }

    [Fact]
    public void Game8ClickEndingADragIsIgnoredWrongButtonErrsRightWins()
    {
        PlayButtons<ButtonWaterMelon>(Wired<Game8>(), "ButtonWrong", "ButtonRight");
    }

    [Fact]
    public void Game121NineShakesHatchChickWrongButtonErrsRightWins()
    {
        Game121 g = Wired<Game121>(l => l.rectTransformSmallChicken.gameObject.SetActive(false));
        PlayButtons<ButtonChicken>(g, "ButtonBig", "ButtonSmall");
        // The chick shows at the shaken button's final (160, 100).
        At(160, 100, g.rectTransformSmallChicken);
    }

    /// <summary>
    /// Two fires, the first scaled 1.5. A tap errs while both are burning. Dropping fire 0 on fire
    /// 1 hides fire 0 and grows fire 1 to 1.8, and then a tap wins.
    /// </summary>
    [Fact]
    public void Game62FiresMergeTapErrsUntilOneLeftThenWins()
    {
        ButtonFire[] f = new ButtonFire[2];
        Game62 g = Wired<Game62>(l =>
        {
            for (int i = 0; i < 2; i++)
            {
                l.objFires[i].AddComponent<Canvas>();
                f[i] = l.objFires[i].AddComponent<ButtonFire>();
                f[i].game62 = l;
                f[i].parentRectTransform = (RectTransform)l.transform;
            }
            f[0].transform.localScale = new Vector3(1.5f, 1.5f, 1);
        }, 2);
        Tap(f[1]);
        Assert.True(Err);
        Drag(f[0], 200, 0);
        f[1].OnDrop(P(f[0].gameObject, f[1].gameObject));
        Assert.False(f[0].gameObject.activeSelf);
        Assert.Equal(1.8f, f[1].transform.localScale.x, 3);
        Tap(f[1]);
        Assert.True(Won());
    }

    /// <summary>
    /// Sends down, up and then click, the order a plain tap reaches a ButtonFire.
    /// </summary>
    static void Tap(ButtonFire b)
    {
        b.OnPointerDown(Pointer());
        b.OnPointerUp(Pointer());
        b.OnPointerClick(Pointer());
    }

    /// <summary>
    /// Renames the four buttons Button1, Button3, Button5 and Button8 from the characters of
    /// "1358", and gives the level a 1×1 sprite as the X mark.
    /// </summary>
    static void B38(Game38 l)
    {
        Image[] b = { l.btn1, l.btn3, l.btn5, l.btn8 };
        for (int i = 0; i < 4; i++)
        {
            b[i].name = "Button" + "1358"[i];
        }
        l.spriteX = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
    }

    /// <summary>
    /// line indexes lines: 0 and 1 are the error lines, 2 and 3 the OK lines. Button1 with Button3,
    /// or Button5 with Button8, wins. Button3 alone, or Button1 with Button5, errs and draws an X.
    /// </summary>
    [Theory]
    [InlineData("Button1", "Button3", 2)]
    [InlineData("Button5", "Button8", 3)]
    [InlineData("Button3", null, 0)]
    [InlineData("Button1", "Button5", 1)]
    public void Game38PairsWinOthersDrawXAndErrorLineThenClear(string a, string b, int line)
    {
        Game38 g = Wired<Game38>(B38);
        GameObject[] lines = { g.objErrorLine1, g.objErrorLine2, g.objOKLine1, g.objOKLine2 };
        // A null b presses a twice. The release is always on a.
        foreach (string n in new[] { a, b ?? a })
        {
            g.PressBtn(g.transform.Find(n).gameObject);
        }
        g.UpPressBtn(g.transform.Find(a).gameObject);
        Assert.True(lines[line].activeSelf);
        Assert.Equal(line < 2, Err);
        Assert.Equal(line < 2, (line == 0 ? g.btn1 : g.btn8).sprite == g.spriteX);
        Assert.Equal(line > 1, Won(1.1f));
        Assert.Equal(line > 1, lines[line].activeSelf);
    }

    /// <summary>
    /// The circle dropped on button 1 hides and returns to the origin. Then tapping button 1 and
    /// Button3 wins, while tapping Button5 errs and sends a restart.
    /// </summary>
    [Theory]
    [InlineData("Button3", true)]
    [InlineData("Button5", false)]
    public void Game46CircleThenPartnerWinsOtherTapErrsAndRestarts(string tap, bool win)
    {
        Game46 g = Wired<Game46>(l =>
        {
            B38(l);
            l.objQuestionCircle.AddComponent<DragCom>();
        });
        DragCom c = g.objQuestionCircle.GetComponent<DragCom>();
        Drag(c, 0, 300);
        g.OnDropButton1(g.btn1.gameObject);
        Assert.False(c.gameObject.activeSelf);
        At(0, 0, c);
        g.OnClick(g.btn1.gameObject);
        g.OnClick(g.transform.Find(tap).gameObject);
        Assert.Equal(!win, Err);
        Assert.Equal(win, Won());
        Assert.Equal(!win, restarted);
    }

    /// <summary>
    /// d is the first of two children of p, placed at (10, 20). Dragging it moves it to the last
    /// sibling place and turns off its raycast target. Releasing puts both back and does not count
    /// as a click.
    /// </summary>
    [Fact]
    public void DragComHeldOnTopNoRaycastClickWithoutDragRevert()
    {
        GameObject p = Child(canvas, "p");
        DragCom d = Child<DragCom>(p, "d", 10, 20);
        Image img = d.gameObject.AddComponent<Image>();
        Child(p, "next");
        d.bDisableRaycast = d.bSetSiblingIndex = true;
        int n = 0;
        d.onEventClick.AddListener(() => n++);
        EngineLoop.Frame();
        Drag(d, 100, 0);
        Assert.True(d.transform.GetSiblingIndex() == 1 && !img.raycastTarget);
        At(110, 20, d);
        d.OnPointerUp(Pointer());
        Assert.True(d.transform.GetSiblingIndex() == 0 && img.raycastTarget && n == 0);
        // A press and release with no drag counts one click.
        d.OnPointerDown(Pointer());
        d.OnPointerUp(Pointer());
        Assert.Equal(1, n);
        // RevertPos returns d to (10, 20), not to where the drag left it.
        d.RevertPos();
        At(10, 20, d);
    }

    /// <summary>
    /// Get gives the same trigger for the same object. The same listener added twice runs once per
    /// event. Removing it by type and listener stops only that type, and removing by type alone
    /// clears that type.
    /// </summary>
    [Fact]
    public void MyEventTriggerOnePerObjectListenersPerEventType()
    {
        GameObject o = new GameObject("o");
        MyEventTrigger t = MyEventTrigger.Get(o);
        Assert.Same(t, MyEventTrigger.Get(o));
        int n = 0;
        UnityAction<BaseEventData> a = e => n++;
        t.AddListener(EventTriggerType.Drag, a);
        t.AddListener(EventTriggerType.Drag, a);
        t.AddListener(EventTriggerType.Drop, a);
        t.OnDrag(null);
        Assert.Equal(1, n);
        t.RemoveListener(EventTriggerType.Drag, a);
        t.OnDrag(null);
        t.OnDrop(null);
        Assert.Equal(2, n);
        t.RemoveListener(EventTriggerType.Drop);
        t.OnDrop(null);
        Assert.Equal(2, n);
    }

    [Fact]
    public void CircleComResetReturnsToItsPlacedPosition()
    {
        // The object is made inactive and placed at (3, 4) before CircleCom is added and it is
        // activated. ResetState later brings it back to (3, 4) from the origin.
        GameObject o = Child(canvas, "c", false);
        o.transform.localPosition = new Vector3(3, 4);
        CircleCom c = o.AddComponent<CircleCom>();
        o.SetActive(true);
        o.transform.localPosition = Vector3.zero;
        c.ResetState();
        At(3, 4, c);
    }
}
