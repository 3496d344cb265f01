/*
 * Plays puzzle levels through simulated device input: acceleration for tilts, two-finger touches
 * for pinches, and pointer events for drags, brushes and wheel turns. Collisions are sent with
 * SendMessage. Each test builds its level with Level or Wired, whose setup lambda adds or rewires
 * the parts the level reads. It then judges the outcome by ErrorShown, Won and restarts, which
 * counts RESTART_GAME messages. Level positions are local, and a point's screen position is its
 * local position plus (X, Y), which the pointer helpers add.
 */
using System;
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEditor.Events;
using Xunit;

public class DeviceLevelTests : Stage
{
    // The canvas centre on screen: the levels' origin.
    const float X = 540, Y = 960;
    /// <summary>
    /// Counted by the constructor's listener. Levels that err after a collision are expected to
    /// send exactly one RESTART_GAME.
    /// </summary>
    int restarts;

    public DeviceLevelTests()
    {
        MessageDispatcher.AddListener(Events.RESTART_GAME, m => restarts++);
        // Clears the static scaling flag so a pinch left from an earlier test cannot carry into
        // this one's taps and shots.
        DoubleRefersToZoom.bScaleing = false;
    }

    static T C<T>(Component g, string name, float x = 0, float y = 0) where T : Component => Child<T>(g.gameObject, name, x, y);

    static GameObject C(Component g, string name) => Child(g.gameObject, name);

    static void WinOrErr(bool win, float wait = 1f)
    {
        // An error must show exactly when the level is not won, and wait is passed on to Won.
        Assert.Equal(!win, ErrorShown);
        Assert.Equal(win, Won(wait));
    }

    // Drags it from where it is to (x, y) in the level and releases; it errs and is put back.
    static void Drag(DragCom d, float x, float y)
    {
        Vector3 at = d.transform.localPosition;
        // The pointer goes down at the object's own screen position and moves to the level point,
        // which the object must follow exactly. On release it goes back to where it began and the
        // level shows an error.
        d.OnPointerDown(Pointer(d.gameObject, X + at.x, Y + at.y));
        d.OnDrag(Pointer(d.gameObject, X + x, Y + y));
        Assert.Equal(new Vector3(x, y, 0), d.transform.localPosition);
        d.OnPointerUp(Pointer(d.gameObject));
        Assert.Equal(at, d.transform.localPosition);
        Assert.True(ErrorShown);
    }

    static void Tilt(float x, float y)
    {
        Input.SetAcceleration(new Vector3(x, y, 0));
        // One frame lets the level read the new acceleration.
        EngineLoop.Frame();
    }

    /// <summary>
    /// Only x varies in these touches, so the two fingers' spread is their x difference.
    /// </summary>
    static Touch T(float x, TouchPhase p) => new Touch { position = new Vector2(x, 0), phase = p };

    // Two fingers down 100 apart, then that far apart.
    static void Pinch(float to)
    {
        // The asserted scales fit a pinch that adds (spread - 100) / 100 to the scale. In Game130,
        // for example, two pinches to 200 take scale 1 to 3.
        Input.SetTouches(T(0, TouchPhase.Began), T(100, TouchPhase.Began));
        EngineLoop.Frame();
        Input.SetTouches(T(0, TouchPhase.Moved), T(to, TouchPhase.Moved));
        EngineLoop.Frame();
    }

    // One stroke of that many moves over 50 px; none is a tap.
    static void Brush(BtnBrush b, int moves)
    {
        b.OnPointerDown(Pointer(b.gameObject));
        for (int i = 1; i <= moves; i++)
        {
            // Each move is 60 px further along x, so moves counts the drag events in the stroke.
            b.OnDrag(Pointer(b.gameObject, 60 * i, 0));
        }
        b.OnPointerUp(Pointer(b.gameObject));
    }

    [Fact]
    public void Game34TiltingRightWins()
    {
        Level<Game34>();
        // Tilting right with x 0.95 wins on its own.
        Tilt(0.95f, 0);
        Assert.True(Won());
    }

    [Fact]
    public void Game37TiltingSwapsTheImageThenATapWins()
    {
        // successImg starts hidden. Tilting up hides image, and tapping successImg then wins.
        Game37_cn l = Wired<Game37_cn>(g => g.successImg.gameObject.SetActive(false));
        Tilt(0, 0.95f);
        Assert.False(l.image.gameObject.activeSelf);
        l.RightClick(l.successImg.gameObject);
        Assert.True(Won());
    }

    // Game78 sleeps at y above 0.9, the others at a rise of y above 0.8 in a frame; a drag errs.
    [Theory]
    [InlineData(typeof(Game78), "objWake", "objSleep", 0.85f, 0.95f, "OnDragPointUp")]
    [InlineData(typeof(Game59), "objWakup", "objSleep", 0.5f, 1.5f, "OnPointUp")]
    [InlineData(typeof(Game66), "objSleepRoot", "objWakupRoot", 0.5f, 1.5f, null)]
    [InlineData(typeof(Game83), "objRootNormal", "objRootYun", 0.5f, 1.5f, null)]
    public void TiltOrShakeSwapsTheStatesAndWins(Type type, string before, string after, float low, float high, string drag)
    {
        GameBase l = Wired(type, g =>
        {
            g.transform.Find(after).gameObject.SetActive(false);
            // ?. skips levels without a distance field; the others get 0.8 as their rise
            // threshold.
            type.GetField("distance")?.SetValue(g, 0.8f);
        });
        bool On(string name) => l.transform.Find(name).gameObject.activeSelf;
        if (drag != null)
        {
            DragCom man = C<DragCom>(l, "man", 100, 100);
            // The handler named by drag is called by reflection with man as its argument. The drag
            // must err and put man back before any tilt.
            man.onEventPointUp.AddListener(() => type.GetMethod(drag).Invoke(l, new object[] { man }));
            EngineLoop.Frame();
            Drag(man, 300, 200);
        }
        // The low tilt leaves the after state hidden. The high one shows it, hides before, and
        // wins within 1.6 s.
        Tilt(0, low);
        Assert.False(On(after));
        Tilt(0, high);
        Assert.True(On(after) && !On(before));
        Assert.True(Won(1.6f));
    }

    // Not held, the box slides away, errs, is put back and stays a second, tilt or not.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Game42TiltingWinsOnlyWhileHoldingTheBox(bool hold)
    {
        // The money's target is 500 units to the right, and the level waits 1.1 s before the hold
        // and the tilt.
        Game42 l = Wired<Game42>(g => g.transTargetPos.localPosition = new Vector3(500, 0, 0));
        Run(1.1f);
        if (hold)
        {
            l.OnPointDownPaperBox();
        }
        Tilt(1, 0);
        Run(0.6f);
        float Box() => l.objPaperBox.transform.localPosition.x;
        // After the tilt, held money has reached 500 and unheld money stays at 0. The box is back
        // at 0 either way, and an error shows only when not held. The box stays 0.8 s more and
        // moves again after 1 s, only when not held.
        Assert.Equal(hold ? 500 : 0, l.objMoney.transform.localPosition.x);
        Assert.Equal(0, Box());
        Assert.Equal(!hold, ErrorShown);
        Run(0.8f);
        Assert.Equal(0, Box());
        Run(0.2f);
        Assert.Equal(!hold, Box() > 0);
        Assert.Equal(hold, Won(0));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Game64ButtonsMoveTheGirlTheCakeWinsAWallErrs(bool cake)
    {
        GameObject hit = null;
        Game64 l = Wired<Game64>(g =>
        {
            g.objGirl.name = "ImageGirl";
            hit = C(g, "hit");
            UnityAction then = cake ? (UnityAction)g.OnColliderCake : g.OnColliderWall;
            ((dynamic)hit.AddComponent(cake ? typeof(Game64Cake) : typeof(Game64Wall))).eventCollider.AddListener(then);
        });
        // These presses leave the girl at x 5 in both cases before the collision decides the
        // result.
        l.OnEventPointDownLeft();
        Run(0.5f);
        l.OnEventPointDownRight();
        Run(1f);
        l.OnEventPointUpRight();
        Run(0.5f);
        Assert.Equal(5f, l.objGirl.transform.localPosition.x, 3);
        // The hit object gets a collision with the girl: the cake wins, while the wall errs and
        // sends one restart.
        hit.SendMessage("OnCollisionEnter2D", new Collision2D(l.objGirl));
        WinOrErr(cake);
        Assert.Equal(cake ? 0 : 1, restarts);
    }

    static Game36 Level36()
    {
        return Wired<Game36>(g =>
        {
            // The asserted positions fit 100 local units per held frame, so three held frames move
            // the player 300.
            g.moveSpeed = 100 * Pixel;
            Game36Role role = g.player.gameObject.AddComponent<Game36Role>();
            role.eventSuccess.AddListener(g.OnColliderTarget);
            role.eventFailed.AddListener(g.OnColliderWall);
        });
    }

    static void Hold(MyEventTrigger b, int frames)
    {
        b.OnPointerDown(Pointer(b.gameObject));
        EngineLoop.Frames(frames);
        b.OnPointerUp(Pointer(b.gameObject));
    }

    // Held 3 frames it moves 300; held on, it leaves the screen and comes back with an error.
    [Theory]
    [InlineData(0, 0, 1)]
    [InlineData(1, 0, -1)]
    [InlineData(2, -1, 0)]
    [InlineData(3, 1, 0)]
    public void Game36ButtonsMoveThePlayerOffScreenErrs(int button, float x, float y)
    {
        Game36 l = Level36();
        MyEventTrigger b = new[] { l.upBtn, l.downBtn, l.leftBtn, l.rightBtn }[button];
        Hold(b, 3);
        EngineLoop.Frame();
        // Up, down, left and right give (0, 300), (0, -300), (-300, 0) and (300, 0).
        Near(new Vector3(300 * x, 300 * y, 0), l.player.transform.localPosition);
        Hold(b, 7);
        Run(0.3f);
        Assert.Equal(Vector3.zero, l.player.transform.localPosition);
        Assert.True(ErrorShown);
        // The off-screen error also vibrates the device exactly once.
        Assert.Equal(1, Handheld.vibrateCount);
    }

    [Theory]
    [InlineData("ImageTarget", true)]
    [InlineData("map", false)]
    public void Game36TheTargetWinsTheMazeWallErrs(string other, bool win)
    {
        Game36 l = Level36();
        // Touching ImageTarget wins, while touching map errs and restarts once.
        l.player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(C(l, other)));
        WinOrErr(win);
        Assert.Equal(win ? 0 : 1, restarts);
    }

    // The spinning target "Ba"; the dart template "Biao", its events wired to the level; two darts.
    static dynamic Darts(Type type)
    {
        return Wired(type, g =>
        {
            g.transFeiBa = C<FeiBa>(g, "Ba", 0, 300).transform;
            FeiBiao biao = C<FeiBiao>(g, "Biao", 0, -500);
            // Persistent listeners are serialized, so unlike AddListener they are copied to each
            // dart instantiated from this template. The handlers are bound by name because the
            // level type is known only at run time, and OnCollierEventFeiBiao is named as it
            // stands.
            UnityEventTools.AddPersistentListener(biao.eventColliderBa, (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), g, "OnColliderEventBa"));
            UnityEventTools.AddPersistentListener(biao.eventColliderFeiBiao, (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), g, "OnCollierEventFeiBiao"));
            g.prefabFeiBiao = biao.gameObject;
            // Two darts to start with, so the count reads x 1 after one shot and x 0 after two.
            g.countInitFeiBiao = 2;
        });
    }

    // A dart shot, hitting that 0.1 s later.
    static FeiBiao Shoot(dynamic l, Component hit)
    {
        l.ClickShoot();
        Transform parent = ((GameObject)l.prefabFeiBiao).transform.parent;
        // The newest dart is taken as the last child of the template's parent, where the test
        // expects ClickShoot to put it.
        FeiBiao dart = parent.GetChild(parent.childCount - 1).GetComponent<FeiBiao>();
        Run(0.1f);
        dart.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(hit.gameObject));
        return dart;
    }

    static string Count(dynamic l) => ((Text)l.textCountFeiBiao).text;

    [Theory]
    [InlineData(typeof(Game200), true)]
    [InlineData(typeof(Game201), true)]
    [InlineData(typeof(Game200), false)]
    [InlineData(typeof(Game201), false)]
    public void DartsStickSpeedUpTheLastOnTheTargetWins(Type type, bool onTarget)
    {
        dynamic l = Darts(type);
        Transform ba = l.transFeiBa;
        FeiBiao first = Shoot(l, ba);
        Run(0.2f);
        Assert.False(UIPanelGame.Instance.objOK.activeSelf);
        // A dart hitting the target becomes its child and speeds the target up to 24, but the
        // level is not yet won.
        Assert.Same(ba, first.transform.parent);
        Assert.Equal("x 1", Count(l));
        Assert.Equal(24f, ba.GetComponent<FeiBa>().speed, 3);
        Shoot(l, onTarget ? ba : (Component)first);
        // The last dart on the target wins. Hitting the first dart instead errs and restarts once.
        WinOrErr(onTarget);
        Assert.Equal(onTarget ? 0 : 1, restarts);
    }

    [Fact]
    public void Game201PinchScalesTheTargetDartsKeepTheirSize()
    {
        dynamic l = Darts(typeof(Game201));
        Transform ba = l.transFeiBa;
        DoubleRefersToZoom zoom = ba.gameObject.AddComponent<DoubleRefersToZoom>();
        // The pinch scale is kept within 0.5 to 2.
        zoom.minSize = 0.5f;
        zoom.maxSize = 2;
        zoom.onScaleEvent.AddListener(() => l.OnScaleEvent());
        FeiBiao dart = Shoot(l, ba);
        Run(0.2f);
        zoom.ClickAdd();
        Pinch(140);
        Assert.Equal(1.5f, ba.localScale.x, 3);
        // While two fingers are still down a shot is ignored, so the count stays x 1.
        l.ClickShoot();
        Assert.Equal("x 1", Count(l));
        // A pinch to 300 passes maxSize and stops at 2. Once the touches end, ClickReduce takes it
        // to 1.9.
        Pinch(300);
        Input.SetTouches(T(0, TouchPhase.Ended));
        EngineLoop.Frame();
        zoom.ClickReduce();
        Assert.Equal(1.9f, ba.localScale.x, 3);
        // The stuck dart keeps a world scale of one Pixel though the target is at 1.9, and a shot
        // now counts.
        Assert.Equal(1f, dart.transform.lossyScale.x / Pixel, 3);
        l.ClickShoot();
        Assert.Equal("x 0", Count(l));
    }

    [Fact]
    public void Game130PinchingTheObjectToScaleThreeWins()
    {
        Level<Game130>(g =>
        {
            DoubleRefersToZoom zoom = C<DoubleRefersToZoom>(g, "obj");
            zoom.maxSize = 5;
            zoom.onScaleEvent.AddListener(() => g.OnScale(zoom.gameObject));
        });
        // One pinch to 200 gives scale 2, which is not a win within 1.2 s. The second pinch gives
        // 3 and wins.
        Pinch(200);
        Assert.False(Won(1.2f));
        Pinch(200);
        Assert.True(Won(1.2f));
    }

    [Theory]
    [InlineData(2f, true, true)]
    [InlineData(1.9f, true, false)]
    [InlineData(2f, false, false)]
    public void Game63DropOnAnImageWinsWithTheTargetAtTwo(float scale, bool onImage, bool wins)
    {
        // Only a target scale of exactly 2 with a drop on the target wins: 1.9 or a drop elsewhere
        // does not.
        Game63 l = Wired<Game63>(g => g.targetTrans.localScale = new Vector3(scale, scale, 1));
        MyEventTrigger t = l.moveTrans.GetComponent<MyEventTrigger>();
        PointerEventData p = Pointer(l.moveTrans.gameObject, X, Y);
        t.OnBeginDrag(p);
        Input.SetMouse(new Vector3(X + 200, Y, 0), true);
        // pointerEnter decides what the drop lands on, either the target or the level itself.
        p.pointerEnter = onImage ? l.targetTrans.gameObject : l.gameObject;
        t.OnDrag(p);
        Near(new Vector3(200, 0, 0), l.moveTrans.localPosition);
        t.OnEndDrag(p);
        Assert.Equal(wins, Won());
    }

    // Height 100, 100 a drag event, within 50..300; the tree errs unless won.
    [Theory]
    [InlineData(1, 200f, false)]
    [InlineData(3, 300f, true)]
    [InlineData(-1, 50f, false)]
    public void Game223DragUpGrowsTheImageTallWins(int steps, float height, bool wins)
    {
        Game223 l = Wired<Game223>(g =>
        {
            g.moveSpeed = 100;
            g.minH = 50;
            g.maxH = 300;
        });
        MyEventTrigger t = l.image.GetComponent<MyEventTrigger>();
        PointerEventData p = Pointer(l.image.gameObject, X, Y);
        t.OnBeginDrag(p);
        for (int i = 1; i <= Math.Abs(steps); i++)
        {
            // Each drag event changes the height by 100 whatever its 10 px step. Three up would
            // reach 400 and stop at 300, and one down would reach 0 and stop at 50.
            p.position = new Vector2(X, Y + 10 * i * Math.Sign(steps));
            t.OnDrag(p);
        }
        t.OnEndDrag(p);
        Assert.Equal(height, ((RectTransform)l.image.transform).sizeDelta.y);
        // Clicking the tree then decides: tall enough wins, otherwise an error shows.
        l.ClickTree();
        Run(0.3f);
        WinOrErr(wins);
    }

    /// <summary>
    /// Paired as (Round[k], Round[(k + 3) % 4]), these give (100, 0), (0, 100), (-100, 0) and (0,
    /// -100) for k from 0 to 3, a quarter turn anticlockwise per step.
    /// </summary>
    static readonly float[] Round = { 100, 0, -100, 0 };

    // A finger circling the wheel at the level's centre by quarter turns (positive: anticlockwise).
    static void Turn(RectTransform wheel, int quarters)
    {
        MyEventTrigger t = wheel.GetComponent<MyEventTrigger>();
        PointerEventData p = Pointer(wheel.gameObject);
        t.OnBeginDrag(p);
        Vector3 c = new Vector3(X, Y, 0);
        for (int i = 0; i <= Math.Abs(quarters); i++)
        {
            // Adding 4 keeps k non-negative for clockwise turns: quarters -1 visits k 0 and then
            // 3.
            int k = (i * Math.Sign(quarters) + 4) % 4;
            Input.SetMouse(c + new Vector3(Round[k], Round[(k + 3) % 4], 0), true);
            t.OnDrag(p);
        }
        // The mouse is released at the centre before the drag ends.
        Input.SetMouse(c, false);
        t.OnEndDrag(p);
    }

    [Theory]
    [InlineData(typeof(Game29), 2, true, false)]
    [InlineData(typeof(Game29), -2, true, false)]
    [InlineData(typeof(Game29), 1, false, false)]
    [InlineData(typeof(Game221), 1, true, false)]
    [InlineData(typeof(Game221), -1, false, false)]
    [InlineData(typeof(Game221), -1, true, true)]
    [InlineData(typeof(Game29), 1, true, false, 1)]
    [InlineData(typeof(Game221), -2, true, true, 1)]
    public void TurningTheWheelIntoItsRangeWins(Type type, int quarters, bool wins, bool spinFirst, int again = 0)
    {
        dynamic l = Wired(type);
        RectTransform wheel = l.SteeringWheelObj;
        if (spinFirst)
        {
            l.OnStartClick();
            Run(1.6f);
            // The start spin leaves the wheel at 105 degrees after 1.6 s.
            Assert.Equal(105f, wheel.eulerAngles.z, 2);
        }
        Turn(wheel, quarters);
        if (again != 0)
        {
            // The second drag grabs the wheel where the first began, not where it let go.
            Turn(wheel, again);
        }
        // The expected angle is the start plus 90 per quarter, wrapped. Game221 spun and then
        // turned -2 and +1 gives (105 - 90 + 360) % 360 = 15. The + 360 keeps negative totals in
        // range, so -2 alone gives 180.
        Assert.Equal(((spinFirst ? 105 : 0) + (quarters + again) * 90 + 360) % 360, wheel.eulerAngles.z, 1);
        // Game29 wins at 180 but not at 90 or 285. Game221 wins at 90 and 15 but not at 270.
        Assert.Equal(wins, Won(1.1f));
    }

    // Rabbit line 0.2 ahead; horse line 0.3 ahead at 3 a second.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Game145TheRabbitFirstWinsTheHorseFirstErrs(bool holdHorse)
    {
        Game145 l = Wired<Game145>(g =>
        {
            g.rabbitObj.AddComponent<Animator>();
            g.horseObj.AddComponent<Animator>();
            g.endPosArr = new[] { C<Image>(g, "r", 0.2f, 0).transform, C<Image>(g, "h", 0.3f, 0).transform };
        });
        // Holding the horse keeps it at x 0, so the rabbit, at world x 0.2 after 0.7 s, arrives
        // first and wins. Without the hold the horse is first and the level errs.
        l.startBtn.OnPointerClick(Pointer(l.startBtn.gameObject));
        if (holdHorse)
        {
            l.OnPointDown();
        }
        Run(0.7f);
        Assert.Equal(holdHorse, l.horseObj.transform.localPosition.x == 0);
        Assert.Equal(0.2f, l.rabbitObj.transform.position.x, 3);
        WinOrErr(holdHorse);
    }

    [Theory]
    [InlineData("books", 6)]
    [InlineData("books", 5)]
    [InlineData("clock", 6)]
    [InlineData("answers", 6)]
    [InlineData("tap", 6)]
    public void Game162BrushShowsThePrinceThenBooksWin(string play, int strokes)
    {
        Game162 l = Wired<Game162>(g => g.arrayAnswersObj = new[] { C(g, "a1"), C(g, "a2") });
        BtnBrush brush = C<BtnBrush>(l, "brush");
        EngineLoop.Frame();
        // strokes is the number of drag moves in one stroke. More than 5 show the first book and
        // the second answer.
        Brush(brush, strokes);
        // Only the books after enough moves win; clock, both answers or a tap err.
        bool win = play == "books" && strokes > 5;
        Assert.Equal(strokes > 5, l.objBookOne.activeSelf && l.arrayAnswersObj[1].activeSelf);
        switch (play)
        {
            case "books": l.ClickBooks(); break;
            case "clock": l.ClickClock(); break;
            case "answers": Array.ForEach(l.arrayAnswersObj, l.ClickAnswer); Run(0.6f); break;
            default: Brush(brush, 0); break;
        }
        // A win also shows the prince and the first answer.
        Assert.Equal(win, l.transPrince.gameObject.activeSelf && l.arrayAnswersObj[0].activeSelf);
        WinOrErr(win);
    }

    [Theory]
    [InlineData("", 11)]
    [InlineData("bone", 10)]
    [InlineData("dog", 10)]
    [InlineData("tap", 10)]
    public void Game195ElevenStrokesWinElseErrs(string play, int strokes)
    {
        Game195 l = Wired<Game195>(g =>
        {
            // One 1x1 texture backs both sprites. They are separate objects, so Assert.Same tells
            // happy from sad.
            g.spriteDogSad = Sprite.Create(new Texture2D(1, 1), new Rect(), Vector2.zero);
            g.spriteDogHappy = Sprite.Create(g.spriteDogSad.texture, new Rect(), Vector2.zero);
            DragCom bone = C<DragCom>(g, "bone", 300, 0);
            bone.onEventPointUp.AddListener(g.OnDragBonePointUp);
            g.transBone = bone.transform;
        });
        BtnBrush brush = C<BtnBrush>(l, "brush");
        EngineLoop.Frame();
        // Eleven moves make the dog happy and win with nothing else done. After ten, dragging the
        // bone to the centre errs and puts it back, and the dog or a tap err as well.
        Brush(brush, strokes);
        switch (play)
        {
            case "bone": Drag(l.transBone.GetComponent<DragCom>(), 0, 0); break;
            case "dog": l.OnClickDog(); break;
            case "tap": Brush(brush, 0); break;
        }
        Assert.Same(strokes > 10 ? l.spriteDogHappy : l.spriteDogSad, l.imageDog.sprite);
        WinOrErr(strokes > 10, 1.6f);
    }

    [Fact]
    public void Game70StrokesFadeTheCharacterTheFifthWins()
    {
        Game70 l = Wired<Game70>();
        BtnBrush brush = C<BtnBrush>(l, "brush");
        brush.game70 = l;
        // Each drag move takes 0.2 off the character's alpha: one move leaves 0.8, three more
        // leave 0.2, and the fifth hides it and wins.
        Brush(brush, 1);
        Assert.Equal(0.8f, l.imageWuZi.color.a, 3);
        Brush(brush, 3);
        Assert.Equal(0.2f, l.imageWuZi.color.a, 3);
        Assert.True(l.imageWuZi.gameObject.activeSelf);
        Brush(brush, 1);
        Assert.False(l.imageWuZi.gameObject.activeSelf);
        Assert.True(Won());
    }
}
