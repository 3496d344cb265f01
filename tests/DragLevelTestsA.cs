/*
 * Plays the drag-and-drop levels through the same handler calls a pointer would trigger, and
 * checks the win panel, the error mark and the error count. Each test builds a level with Wired,
 * passing the shared Drags component list. Tests that need a wire the prefab leaves open add the
 * listener or component themselves. P, Mv and Drop build the pointer data and the press, drag,
 * release and drop sequence that most tests share. Errors reads the vibration count, so a test can
 * tell how many wrong moves a level punished.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drag and drop levels (issue 10, first half), played through their handlers as the EventSystem
/// calls them: pointer up on the pressed piece, then the drop on the piece under it.
/// </summary>
public class DragLevelTestsA : Stage
{
    /// <summary>
    /// Wrong moves are counted as vibrations, so this count is what the tests compare with the
    /// number of mistakes they played.
    /// </summary>
    static int Errors
    {
        get { return Handheld.vibrateCount; }
    }

    // Levels are wired with arrays of five, views 100 apart, each with a DragCom and a DropCom.
    static readonly Type[] Drags = { typeof(DragCom), typeof(DropCom) };

    /// <summary>
    /// Pointer data for a drag of drag that reports over as the entered object, which is what a
    /// DropCom sees as the thing dropped onto.
    /// </summary>
    static PointerEventData P(GameObject drag, GameObject over)
    {
        PointerEventData p = Pointer(drag);
        p.pointerEnter = over;
        return p;
    }

    /// <summary>
    /// Presses a's DragCom and drags it dx to the right.
    /// </summary>
    static DragCom Mv(GameObject a, float dx)
    {
        // Returns the DragCom so a caller can pass it on, as the Game20 test does with
        // OnPointUpError.
        EngineLoop.Frame();
        DragCom d = a.GetComponent<DragCom>();
        d.OnPointerDown(Pointer(a));
        d.OnDrag(Pointer(a, dx));
        return d;
    }

    /// <summary>
    /// a pressed (the level's PointDown), dragged, released and dropped on b's DropCom.
    /// </summary>
    static void Drop(dynamic l, GameObject a, GameObject b)
    {
        // l is dynamic, so any level with PointDown and OnPointUpline fits. The release comes
        // before the drop, matching the order in the class summary.
        l.PointDown(a);
        Mv(a, 50);
        l.OnPointUpline(a);
        b.GetComponent<DropCom>().OnDrop(P(a, b));
    }

    /// <summary>
    /// Game3 is dragged left (negative offsets) and Game47 right. In each case the near offset must
    /// not win and the far one must.
    /// </summary>
    [Theory]
    [InlineData(typeof(Game3), -340, -370)]
    [InlineData(typeof(Game47), 390, 410)]
    public void SunDraggedFarEnoughSidewaysWins(Type t, float near, float far)
    {
        // The sun starts from the origin, so the near and far offsets are measured from zero.
        dynamic l = Wired(t, x => x.rectTransSun.localPosition = Vector3.zero, 5, 100, Drags);
        GameObject sun = l.rectTransSun.gameObject;
        DragCom d = sun.GetComponent<DragCom>();
        // CheckWin only runs through this listener, so each release of the DragCom checks the
        // sun's position.
        d.onEventPointUp.AddListener(() => l.CheckWin());
        dynamic c = d;
        // Game47 drives the sun through an added ImageSun wired to the level and its transform,
        // not the plain DragCom, and is given a frame before the press.
        if (t == typeof(Game47))
        {
            c = sun.AddComponent<ImageSun>();
            c.game47 = l;
            c.parentRectTransform = l.transform;
            EngineLoop.Frame();
        }
        c.OnPointerDown(Pointer(sun));
        c.OnDrag(Pointer(sun, near));
        c.OnPointerUp(Pointer(sun));
        Assert.False(Won());
        c.OnDrag(Pointer(sun, far));
        c.OnPointerUp(Pointer(sun));
        Assert.True(Won());
        // Only Game47 is required to hide objCloseEye on a win.
        Assert.True(t == typeof(Game3) || !l.objCloseEye.activeSelf);
    }

    /// <summary>
    /// Both levels punish a tap on the wrong piece, then win when a is dropped on b.
    /// </summary>
    [Theory]
    [InlineData(typeof(Game16))]
    [InlineData(typeof(Game72))]
    public void PieceDroppedOnItsPartnerMovesToTheTargetAndWins(Type t)
    {
        dynamic l = Wired(t, null, 5, 100, Drags);
        GameObject a = l.objOK1, b = l.objOK2;
        // The tap on b before any drag is the single error that the final assert counts.
        l.OnPointerClickError(b);
        Assert.True(ErrorShown);
        l.OnPointerDown(a);
        // Pressing a turns off its raycast target, so the drop is reported on the piece under it
        // rather than on a itself.
        Assert.False(a.GetComponent<Image>().raycastTarget);
        l.OnPointerUp(a);
        b.GetComponent<DropCom>().OnDrop(P(a, b));
        Assert.True(Won(1.5f));
        // The won piece is moved onto transTarget, not left where the drag put it.
        Assert.Equal((Vector3)l.transTarget.position, a.transform.position);
        Assert.Equal(1, Errors);
    }

    /// <summary>
    /// Five rounds of press, release and drop onto the answer. The win panel stays closed until the
    /// fifth.
    /// </summary>
    [Fact]
    public void Game18FiveDropsOnTheAnswerSpinAwayThenWin()
    {
        Game18 l = Wired<Game18>(null, 5, 100, Drags);
        GameObject o = Child<Image>(l.gameObject, "w", 0, 0).gameObject;
        for (int i = 0; i < 5; i++)
        {
            Assert.False(IsOpen("PanelWin"));
            l.PointDown(o);
            l.OnPointUpline(o);
            l.OnDropAnswer(l.gameObject);
            // The next item is pressed before the dropped one spins away.
            GameObject next = Child<Image>(l.gameObject, "w", 0, 0).gameObject;
            l.PointDown(next);
            // After 0.8 s the dropped item is hidden while the next one pressed meanwhile is still
            // shown.
            Run(0.8f);
            Assert.False(o.activeSelf);
            Assert.True(next.activeSelf);
            o = next;
        }
        Assert.True(Won());
    }

    /// <summary>
    /// successCount of 2 means two right taps win. Each right tap lowers the button's alpha, from 1
    /// to 0.5 and then to 0.
    /// </summary>
    [Fact]
    public void Game20RightTapsFadeAndWinAndWrongTapsOrDragsErr()
    {
        Game20 l = Wired<Game20>(x => x.successCount = 2, 5, 100, Drags);
        l.RightClick(l.gameObject);
        Assert.Equal(0.5f, l.buttImg.color.a);
        l.WrongClick(l.gameObject);
        // The wrong tap is the first error. Run gives it 0.3 s to play out before the drag.
        Run(0.3f);
        Assert.Equal(1, Errors);
        // Releasing the dragged button is the second error, and afterwards the button sits at x =
        // 100.
        l.OnPointUpError(Mv(l.buttImg.gameObject, 50));
        Assert.Equal(2, Errors);
        Assert.Equal(100, l.buttImg.transform.localPosition.x);
        l.RightClick(l.gameObject);
        // After the win, a wrong tap adds no error, so the count stays at 2.
        l.WrongClick(l.gameObject);
        Assert.True(Won());
        Assert.Equal(0f, l.buttImg.color.a);
        Assert.Equal(2, Errors);
    }

    /// <summary>
    /// Releasing the answer away from any target errs. Dropping it on the answer wins.
    /// </summary>
    [Theory]
    [InlineData(typeof(Game43))]
    [InlineData(typeof(Game143))]
    [InlineData(typeof(Game56))]
    public void AnswerDroppedWinsAndAReleaseElsewhereErrs(Type t)
    {
        dynamic l = Wired(t, null, 5, 100, Drags);
        GameObject a = Child<DragCom>(l.gameObject, "a").gameObject;
        Mv(a, 50);
        l.OnPointUpline(a);
        Run(0.5f);
        Assert.True(ErrorShown);
        // Only Game56 sends the released answer back to x = 0. Game43 and Game143 leave it where
        // the 50-unit drag put it.
        Assert.Equal(t == typeof(Game56) ? 0 : 50, a.transform.localPosition.x, 3);
        l.OnPointUpline(a);
        l.OnDropAnswer(a);
        Assert.True(Won());
        Assert.Equal(1, Errors);
        // Game43 and Game143 move the answer onto transTarget when it is dropped.
        Assert.True(t == typeof(Game56) || l.transTarget.position == a.transform.position);
    }

    /// <summary>
    /// Every release of the duck or the other item away from the cloud errs. Only the cloud drop
    /// wins.
    /// </summary>
    [Fact]
    public void Game113DuckDroppedOnTheCloudWinsAndOtherReleasesGoBack()
    {
        Game113 l = Wired<Game113>(null, 5, 100, Drags);
        GameObject duck = l.objDuck, o = Child<DragCom>(l.gameObject, "o").gameObject;
        l.PointDownDuck(duck);
        Mv(duck, 50);
        l.PointUpError(duck);
        Run(0.3f);
        Mv(o, 50);
        l.PointUpError(o);
        Assert.Equal(2, Errors);
        // The other item returns to the origin after its bad release, while the duck is found at x
        // = 200.
        Assert.Equal(Vector3.zero, o.transform.localPosition);
        Assert.Equal(200, duck.transform.localPosition.x);
        l.PointDownDuck(duck);
        // This release is followed by the cloud drop, so no third error is counted.
        l.PointUpError(duck);
        l.OnDrop(l.objCloud);
        Assert.True(Won());
        Assert.Equal(2, Errors);
    }

    /// <summary>
    /// The pipe starts at x = -400 inside its box. Tapping it there errs, and so does tapping the
    /// level after it is pulled 300 to the right. Tapping the pulled pipe wins.
    /// </summary>
    [Fact]
    public void Game127PipeDraggedOutOfItsBoxThenTappedWins()
    {
        Game127 l = Wired<Game127>(x => x.waterPipeObj.transform.localPosition = new Vector3(-400, 0, 0), 5, 100, Drags);
        GameObject p = l.waterPipeObj;
        l.OnPointUpLine(p);
        l.ButtonClick(p);
        Assert.True(ErrorShown);
        Mv(p, 300);
        l.OnPointUpLine(p);
        l.ButtonClick(l.gameObject);
        Assert.Equal(2, Errors);
        l.ButtonClick(p);
        Assert.True(Won());
    }

    /// <summary>
    /// A drop on the wrong target errs and flies back. A correct drop wins only once both items are
    /// on their own targets.
    /// </summary>
    [Fact]
    public void Game128BothItemsOnTheirTargetsWinAndAWrongDropFliesBack()
    {
        Game128 l = Wired<Game128>(null, 5, 100, Drags);
        Drop(l, l.obj1, l.objOk2);
        Run(0.6f);
        Assert.Equal(1, Errors);
        // After 0.6 s obj1 is back at x = 300.
        Assert.Equal(300, l.obj1.transform.localPosition.x);
        Drop(l, l.obj1, l.objOk1);
        Run(0.3f);
        // One correct item is not enough for a win.
        Assert.False(IsOpen("PanelWin"));
        Drop(l, l.obj2, l.objOk2);
        Assert.True(Won(1.5f));
        // The winning drop snaps obj2 onto objOk2's position.
        Assert.Equal(l.objOk2.transform.position, l.obj2.transform.position);
        Assert.Equal(1, Errors);
    }

    /// <summary>
    /// The mouse starts in one of the holes in itemArr and moves to another within 2.1 s. While it
    /// is held it stays put for 3 s, and dropping it on the hammer wins.
    /// </summary>
    [Fact]
    public void Game129MouseHopsBetweenHolesUntilDroppedOnTheHammer()
    {
        Game129 l = Wired<Game129>(null, 5, 100, Drags);
        Transform m = l.mouseObj.transform, hole = m.parent;
        Assert.Contains(hole, l.itemArr);
        Run(2.1f);
        Assert.NotEqual(hole, m.parent);
        l.PointDown(l.mouseObj);
        hole = m.parent;
        Run(3);
        Assert.Equal(hole, m.parent);
        l.OnPointUpline(l.mouseObj);
        l.OnDropHammer(l.hammerObj);
        Assert.True(Won());
    }

    /// <summary>
    /// A drag to the right while the kid is held opens the door. A drag to the left errs and puts
    /// the kid back.
    /// </summary>
    [Fact]
    public void Game136RightDragWhileHoldingOpensTheDoorAndWins()
    {
        Game136 l = Wired<Game136>(null, 5, 100, Drags);
        // The DragGesture's right swipe only reaches the level through this listener. The DragCom
        // added next lets Mv press and move the same object.
        DragGesture g = Child<DragGesture>(l.gameObject, "kid", 0, 0);
        g.DragRightEvent.AddListener(l.OnDragRight);
        GameObject o = g.gameObject;
        o.AddComponent<DragCom>();
        // Holds and moves the kid with the DragCom, then sends the gesture a begin and a drag to x
        // = dx, so the gesture's sign follows dx. The release comes last.
        void Hold(int dx)
        {
            l.PointDown(o);
            Mv(o, dx);
            PointerEventData p = Pointer(o);
            g.OnBeginDrag(p);
            p.position = new Vector2(dx, 0);
            g.OnDrag(p);
            l.OnPointUpline(o);
        }
        Hold(-50);
        Run(0.5f);
        Assert.Equal(1, Errors);
        Assert.Equal(Vector3.zero, o.transform.localPosition);
        Hold(50);
        Assert.True(l.doorOpenObj.activeSelf && !l.doorObj.activeSelf && !l.sleepObj.activeSelf);
        Assert.True(Won());
        Assert.Equal(1, Errors);
    }

    /// <summary>
    /// Each button press moves the player. Every run into the obstacle costs one heart and counts
    /// one error, and after five hits showBg appears.
    /// </summary>
    [Theory]
    [InlineData(typeof(Game139))]
    [InlineData(typeof(Game140))]
    public void HeldButtonsMoveThePlayerAndTheObstacleTakesAHeart(Type t)
    {
        dynamic l = Wired(t, x =>
        {
            // Player speed is set to 30 * Pixel, so one frame of the left button moves the player
            // from -200 to -230.
            x.moveSpeed = 30 * Pixel;
            x.player.transform.localPosition = new Vector3(-200, 0, 0);
            x.player.gameObject.AddComponent<Animator>();
            x.showBg.SetActive(false);
        }, 5, 100, Drags);
        MyEventTrigger left = l.leftBtn, right = l.rightBtn;
        Transform p = l.player.transform;
        left.OnPointerDown(Pointer());
        EngineLoop.Frame();
        left.OnPointerUp(Pointer());
        Assert.Equal(-230, p.localPosition.x, 3);
        right.OnPointerDown(Pointer());
        Run(0.2f);
        // Pressed again while knocked back: the player waits for the tweens.
        right.OnPointerDown(Pointer());
        Run(0.1f);
        right.OnPointerUp(Pointer());
        Run(2);
        Assert.Equal(1, Errors);
        // The first hit clears the heart at index 4 and, after 2 s, the player is back at x =
        // -200.
        Assert.False(l.heart[4].GetChild(0).gameObject.activeSelf);
        Assert.Equal(-200, p.localPosition.x, 3);
        for (int i = 0; i < 4; i++)
        {
            Assert.False(l.showBg.activeSelf);
            right.OnPointerDown(Pointer());
            Run(0.2f);
            right.OnPointerUp(Pointer());
            Run(1.2f);
        }
        // showBg stays hidden through the first four hits and shows after the fifth.
        Assert.True(l.showBg.activeSelf);
        l.ResetGame();
        // After ResetGame, Game140 needs a title release and then a right press to win, while
        // Game139 wins from OnDropAnswer. The five errors from the hearts remain counted.
        if (t == typeof(Game140))
        {
            l.OnTitlePointUpline(l.gameObject);
            right.OnPointerDown(Pointer());
        }
        else
        {
            l.OnDropAnswer(l.gameObject);
        }
        Assert.True(Won(2));
        Assert.Equal(5, Errors);
    }

    /// <summary>
    /// The flame under the wood is hidden first. The mouse dropped on the fire errs and returns to
    /// x = 100, while the wood dropped on it lights the flame.
    /// </summary>
    [Fact]
    public void Game155WoodLitAtTheFireAndALongPressSendsTheMouseOutAndWins()
    {
        Game155 l = Wired<Game155>(null, 5, 100, Drags);
        GameObject flame = l.woodObj.transform.GetChild(0).gameObject;
        flame.SetActive(false);
        Drop(l, l.mouseObj, l.fireObj);
        Run(0.6f);
        Assert.Equal(1, Errors);
        Assert.Equal(100, l.mouseObj.transform.localPosition.x, 3);
        Drop(l, l.woodObj, l.fireObj);
        Run(0.6f);
        Assert.True(flame.activeSelf);
        FireSmoke s = Child<FireSmoke>(l.gameObject, "smoke");
        s.eventPipeLineLeft.AddListener(l.OnPipeLineLeftCollider);
        // A collision with an object named PipeLineLeft reaches the level only through the
        // listener wired on the line above, and it hides somkeObj[1].
        s.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("PipeLineLeft")));
        Assert.False(l.somkeObj[1].activeSelf);
        l.OnLongPress();
        // The long press moves the mouse to mousePosRight and wins.
        Assert.True(Won(1.5f));
        Assert.Equal(l.mousePosRight.transform.position, l.mouseObj.transform.position);
        Assert.Equal(1, Errors);
    }

    /// <summary>
    /// The key starts hidden. A tilt of the device moves it to keyPosArr[1], the door dropped on
    /// the lock errs, and the key dropped on the lock wins.
    /// </summary>
    [Fact]
    public void Game158TiltShowsTheKeyAndTheKeyDroppedOnTheLockWins()
    {
        Game158 l = Wired<Game158>(x => x.keyObj.SetActive(false), 5, 100, Drags);
        // The lock's DropCom only calls OnDropLock through this listener.
        l.lockObj.GetComponent<DropCom>().onDropEvent.AddListener(() => l.OnDropLock(l.lockObj));
        Run(0.1f);
        Assert.False(l.keyObj.activeSelf);
        // After an upward acceleration, 0.5 s is enough for the key to reach keyPosArr[1].
        Input.SetAcceleration(new Vector3(0, 1, 0));
        Run(0.5f);
        Assert.Equal(l.keyPosArr[1].position, l.keyObj.transform.position);
        Drop(l, l.doorObj, l.lockObj);
        Run(0.5f);
        Assert.Equal(1, Errors);
        Assert.Equal(100, l.doorObj.transform.localPosition.x, 3);
        Drop(l, l.keyObj, l.lockObj);
        Assert.True(Won());
        Assert.Equal(1, Errors);
    }

    /// <summary>
    /// Anything but the airship dropped on the alien errs and flies back to the origin. The airship
    /// wins, showing etShowObj and hiding the airship.
    /// </summary>
    [Fact]
    public void Game163AirshipDroppedOnTheAlienWinsAndOtherDropsFlyBack()
    {
        Game163 l = Wired<Game163>(x => x.etShowObj.SetActive(false), 5, 100, Drags);
        GameObject o = Child<DragCom>(l.gameObject, "o").gameObject;
        Drop(l, o, l.etObj);
        Run(0.6f);
        Assert.Equal(1, Errors);
        Assert.Equal(Vector3.zero, o.transform.localPosition);
        Drop(l, l.airshipObj, l.etObj);
        Assert.True(Won());
        Assert.True(l.etShowObj.activeSelf && !l.airshipObj.activeSelf);
        Assert.Equal(1, Errors);
    }

    /// <summary>
    /// The two drop targets are renamed ImageBlue and ImageYellow before play, and the green result
    /// starts hidden.
    /// </summary>
    [Fact]
    public void Game206BlueAndYellowDroppedOnEachOtherMakeGreenAndWin()
    {
        Game206 l = Wired<Game206>(x =>
        {
            x.blueDropCom.name = "ImageBlue";
            x.yellowDropCom.name = "ImageYellow";
            x.objGreen.SetActive(false);
        }, 5, 100, Drags);
        GameObject b = l.blueDropCom.gameObject, y = l.yellowDropCom.gameObject;
        Mv(y, 50);
        // Yellow dropped on black errs and yellow ends at x = 200.
        l.blackDropCom.OnDrop(P(y, l.blackDropCom.gameObject));
        Assert.Equal(1, Errors);
        Assert.Equal(200, y.transform.localPosition.x);
        y.GetComponent<DropCom>().OnDrop(P(b, y));
        Assert.True(l.objGreen.activeSelf && !b.activeSelf && !y.activeSelf);
        // Blue dropped on yellow hides both and shows green at yellow's local position.
        Assert.Equal(y.transform.localPosition, l.objGreen.transform.localPosition);
        Assert.True(Won());
        Assert.Equal(1, Errors);
    }
}
