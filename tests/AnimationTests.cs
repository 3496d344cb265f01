/*
 * Drives the UI animation components and the gold-coin fly animations under the shared canvas.
 * Time is advanced with Run or EngineLoop.Frame, and the tests assert the scales, alphas,
 * positions, sounds and callbacks that result. At, Layers and Coins build the pieces a test needs:
 * placed canvas children, the effect layer with a sound player whose coin clip is returned, and
 * coin prefabs with three children. Objects are mostly created inactive and set up before
 * SetActive(true), so the component starts with the test's fields. A destroyed animation is
 * detected by comparing it with null, which Unity's overloaded equality makes true after Destroy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimationTests : Stage
{
    /// <summary>
    /// Creates the named canvas child at local (x, y, 0). Tests use the returned transform as a
    /// start point, a target, or a button that flying coins head for.
    /// </summary>
    static Transform At(string name, float x, float y)
    {
        Transform t = Child(canvas, name).transform;
        t.localPosition = new Vector3(x, y, 0);
        return t;
    }

    // The empty effect layer on the Canvas and the sound player; returns the coin clip.
    static AudioClip Layers()
    {
        Child<UIEffectManager>(canvas, "Effect");
        // The assignment expression yields the one-sample clip just stored in coin, so callers can
        // compare AudioSource.played against that same instance.
        return new GameObject("Sound").AddComponent<SoundBase>().coin = AudioClip.Create("coin", 1, 1, 1, false);
    }

    // A gold prefab with three coins.
    static T Coins<T>(string path) where T : GoldAddAni1
    {
        // The children coin0, coin1 and coin2 are the coins the animation sends out. The
        // constraint admits Coins<GoldAddAni2> because GoldAddAni2 derives from GoldAddAni1.
        GameObject prefab = Resources.NewPrefab(path);
        for (int i = 0; i < 3; i++)
        {
            Child(prefab, "coin" + i);
        }
        return prefab.AddComponent<T>();
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void UIScalePopsFromFromScaleToTargetAndDisablingCancels(bool disable)
    {
        // Created inactive so fromScale, targetScale and delayTime are set before the component is
        // enabled by the later SetActive(true).
        GameObject obj = Child(canvas, "Box", false);
        UIScaleAnimatoion pop = obj.AddComponent<UIScaleAnimatoion>();
        pop.fromScale = 0.2f;
        pop.targetScale = 2f;
        pop.delayTime = 0.2f;
        obj.SetActive(true);
        // 0.1 s in is still inside the 0.2 s delay, so x still reads fromScale 0.2.
        Run(0.1f);
        Assert.Equal(0.2f, obj.transform.localScale.x);
        Run(0.3f);
        // With disable true the object is turned off 0.4 s in, mid-pop, and the last assert
        // expects it never to reach (2, 2, 1). With disable false it must reach exactly that, z
        // staying 1.
        obj.SetActive(!disable);
        Run(1f);
        Assert.Equal(!disable, obj.transform.localScale == new Vector3(2, 2, 1));
    }

    [Fact]
    public void ScalePulsesToTargetAndBackAndStoppingRestoresRestingScale()
    {
        GameObject obj = Child(canvas, "Box", false);
        // Resting scale 2 is what the pulse returns to and what disabling restores.
        obj.transform.localScale = Vector3.one * 2;
        obj.AddComponent<ScaleAnimatoion>().targetScale = 3;
        obj.SetActive(true);
        // With target 3, one half-second reaches 3 and the next returns to 2. A quarter second
        // more sits near the midpoint 2.5, checked to one decimal.
        Run(0.5f);
        Assert.Equal(3f, obj.transform.localScale.x, 3);
        Run(0.5f);
        Assert.Equal(2f, obj.transform.localScale.x, 3);
        Run(0.25f);
        Assert.Equal(2.5f, obj.transform.localScale.x, 1);
        // Disabling mid-pulse puts the resting scale back at once, with no frame run.
        obj.SetActive(false);
        Assert.True(obj.transform.localScale == Vector3.one * 2);
    }

    [Fact]
    public void FadeSetsFromAlphaThenFadesToTargetAfterDelay()
    {
        GameObject obj = Child(canvas, "Bg", false);
        Image image = obj.AddComponent<Image>();
        UIFadeAnimation fade = obj.AddComponent<UIFadeAnimation>();
        // Alphas are on a 0 to 255 scale: 51 gives 0.2 and 204 gives 0.8 on the Image colour.
        fade.fromAlpha = 51;
        fade.targetAlpha = 204;
        fade.delayTime = 0.3f;
        obj.SetActive(true);
        // 0.2 s is inside the 0.3 s delay, so alpha holds at fromAlpha. By 0.9 s in total the fade
        // has reached targetAlpha.
        Run(0.2f);
        Assert.Equal(0.2f, image.color.a, 3);
        Run(0.7f);
        Assert.Equal(0.8f, image.color.a, 3);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void MoveXSlidesInFromSrcXAndCloseSlidesBackRunsActionThenZeroes(bool local)
    {
        // Parent sits at x 100, so the box's local x 200 is world x 300. bLocal picks which of the
        // two the slide uses, and placed records that one.
        GameObject obj = Child(At("Parent", 100, 0).gameObject, "Box", false);
        obj.transform.localPosition = new Vector3(200, 50, 0);
        UIMoveXAnimation move = obj.AddComponent<UIMoveXAnimation>();
        move.bLocal = local;
        move.srcX = -500;
        // pos reads the same space the component was told to use, so each assert compares like
        // with like.
        Func<Vector3> pos = () => local ? obj.transform.localPosition : obj.transform.position;
        float placed = pos().x;
        obj.SetActive(true);
        Run(0.2f);
        // Disabled mid-slide, then enabled again: it slides in to the same place.
        obj.SetActive(false);
        obj.SetActive(true);
        // Re-enabling restarts the slide from srcX rather than resuming it, so x is back at -500
        // in the chosen space.
        Assert.Equal(-500f, pos().x, 3);
        Run(0.6f);
        Assert.Equal(placed, pos().x, 3);
        float xAtAction = 0;
        // Close slides back to srcX and runs the action there, so xAtAction reads -500. Afterwards
        // all three axes are zero, including the earlier y of 50.
        move.Close(() => xAtAction = pos().x);
        Run(0.6f);
        Assert.Equal(-500f, xAtAction, 3);
        Assert.True(pos() == Vector3.zero);
    }

    [Fact]
    public void ScrollbarSweepsUpToOneAndBackDownToZero()
    {
        ScrollbarAnimation anim = Child<ScrollbarAnimation>(canvas, "Anim");
        anim.mScrollbar = Child<Scrollbar>(canvas, "Bar");
        // The values fit a sweep of 0.1 per second reflecting at 1 and 0. At 5 s it reads 0.5, at
        // 10.5 s it reads 0.95 on the way down, and at 20.5 s it reads 0.05 on the way back up.
        Run(5f);
        Assert.Equal(0.5f, anim.mScrollbar.value, 2);
        Run(5.5f);
        Assert.Equal(0.95f, anim.mScrollbar.value, 2);
        Run(10f);
        Assert.Equal(0.05f, anim.mScrollbar.value, 2);
    }

    [Fact]
    public void FeiBaSpinsSpeedDegreesPerSecondAboutZ()
    {
        // speed is in degrees per second: 90 for one second leaves euler z at 90. The object is
        // found again by its path under Canvas.
        Child<FeiBa>(canvas, "Dart").speed = 90;
        Run(1f);
        Assert.Equal(90f, GameObject.Find("Canvas/Dart").transform.eulerAngles.z, 2);
    }

    [Fact]
    public void GoldAni1FliesChildrenOneByOneThenRunsActionAndIsDestroyed()
    {
        Transform target = At("Bag", 300, 400);
        GoldAddAni1 gold = UnityEngine.Object.Instantiate(Coins<GoldAddAni1>("Gold"), canvas.transform);
        gold.transTarget = target;
        List<Vector3> atAction = new List<Vector3>();
        // The action records all three children's world positions at callback time. This lets the
        // assert show every coin sits on the target when action runs.
        gold.action = () => atAction.AddRange(new[] { 0, 1, 2 }.Select(i => gold.transform.GetChild(i).position));
        EngineLoop.Frame();
        // After one frame only the first coin is active, so the coins go out one at a time.
        Assert.True(gold.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(gold.transform.GetChild(1).gameObject.activeSelf);
        Run(1f);
        Assert.Equal(3, atAction.Count);
        Assert.All(atAction, p => Assert.True(p == target.position));
        Assert.True(gold == null);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void GoldAni2ArcsEachCoinFromStartOrItselfToTargetWithSoundAndCallback(bool withStart)
    {
        AudioClip clip = Layers();
        Transform target = At("Bag", 300, 400);
        Transform start = At("Start", -200, -300);
        GoldAddAni2 gold = UnityEngine.Object.Instantiate(Coins<GoldAddAni2>("Gold"), canvas.transform);
        gold.transTarget = target;
        // With withStart false, transStart is null and the first coin is expected to begin near
        // the gold object's own position.
        gold.transStart = withStart ? start : null;
        Transform[] coins = { gold.transform.GetChild(0), gold.transform.GetChild(1), gold.transform.GetChild(2) };
        List<Vector3> landed = new List<Vector3>();
        int done = 0;
        // Indexing coins by landed.Count pairs the nth callback with the nth child. The test
        // therefore expects coins to land in child order, each on the target when its callback
        // runs.
        gold.actionOneGoldCompelete = () => landed.Add(coins[landed.Count].position);
        gold.action = () => done++;
        // A 0.001 s frame starts the first coin while it has barely moved, so it must be within 5
        // units of its start.
        EngineLoop.Frame(0.001f);
        Assert.True(Vector3.Distance(withStart ? start.position : gold.transform.position, coins[0].position) < 5);
        Assert.False(coins[1].gameObject.activeSelf);
        Run(1f);
        Assert.Equal(3, landed.Count);
        Assert.All(landed, p => Assert.True(p == target.position));
        // Each landing plays the coin clip from Layers, three times in all, while action runs once
        // after the last coin.
        Assert.Equal(new[] { clip, clip, clip }, AudioSource.played);
        Assert.Equal(1, done);
        Assert.True(gold == null);
    }

    [Fact]
    public void CoinToBagSpawnsCoinsUnderCanvasPulsesBagAndCompletes()
    {
        Layers();
        CoinToBagAnimation anim = Child<CoinToBagAnimation>(canvas, "Anim");
        // The clone of this prefab, named Coins(Clone), must be open under the canvas right after
        // StartAnimation and gone once the animation completes.
        anim.prefabCoins = Coins<GoldAddAni2>("Coins").gameObject;
        anim.transStart = At("Start", 0, -500);
        anim.transTargetBag = At("Bag", 300, 400);
        int done = 0;
        anim.actionCompelete = () => done++;
        anim.StartAnimation();
        Assert.True(IsOpen("Coins(Clone)"));
        // least tracks the smallest bag scale over 60 frames. Reading the scale only at the end
        // would see the restored 1 and miss the pulse.
        float least = 1;
        for (int i = 0; i < 60; i++)
        {
            EngineLoop.Frame();
            least = Math.Min(least, anim.transTargetBag.localScale.x);
        }
        Assert.True(least < 0.9f);
        Assert.True(anim.transTargetBag.localScale == Vector3.one);
        Assert.Equal(1, done);
        Assert.False(IsOpen("Coins(Clone)"));
    }

    [Theory]
    [InlineData(4, 10, 3, "[2-3-4###3-4-5###4-5-6###]")]
    [InlineData(1, 4, 3, "[0-1-2###1-2-3###]")]
    public void ClickTestPrintsEveryGroupHoldingTheTarget(int target, int length, int run, string printed)
    {
        // ClickTest prints each run of constLength consecutive indices inside 0 to arrayLength - 1
        // that contains targetIndex, each run followed by ###, all in brackets. For target 4,
        // length 10, run 3 the runs start at 2, 3 and 4. For target 1 only starts 0 and 1 fit,
        // since -1 is outside.
        MyTest test = Child<MyTest>(canvas, "Test");
        test.targetIndex = target;
        test.arrayLength = length;
        test.constLength = run;
        // Console output is captured for the one call and restored in finally, so a throwing
        // ClickTest cannot leave later tests writing into the StringWriter.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            test.ClickTest();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(printed, output.ToString().Trim());
    }

    /// <summary>
    /// ClickTest1 flies prefab G1 to Button, while ClickTest2 and ClickTest3 fly G2 and G3 to
    /// Button1. Each clone appears under Canvas as its prefab name plus (Clone).
    /// </summary>
    [Theory]
    [InlineData(0, "Canvas/Button")]
    [InlineData(1, "Canvas/Button1")]
    [InlineData(2, "Canvas/Button1")]
    public void ClickTestHooksFlyGoldUnderCanvasToTheirButton(int hook, string button)
    {
        Layers();
        At("Button", 300, 400);
        At("Button1", -300, 400);
        MyTest test = Child<MyTest>(canvas, "Test");
        test.prefabGoldAddAni1 = Coins<GoldAddAni1>("G1").gameObject;
        test.prefabGoldAddAni2 = Coins<GoldAddAni2>("G2").gameObject;
        test.prefabGoldAddAni2Min = Coins<GoldAddAni2>("G3").gameObject;
        test.transStart = At("Start", 0, -500);
        // hook picks the method, and hook + 1 names its matching prefab G1, G2 or G3.
        new Action[] { test.ClickTest1, test.ClickTest2, test.ClickTest3 }[hook]();
        GameObject gold = GameObject.Find("Canvas/G" + (hook + 1) + "(Clone)");
        Transform coin = gold.transform.GetChild(0);
        Run(0.25f);
        // A quarter second in, the first coin must already be within 200 units of its button. The
        // buttons at (300, 400) and (-300, 400) are far enough apart for this to tell the two
        // targets apart.
        Assert.True(Vector3.Distance(coin.position, GameObject.Find(button).transform.position) < 200);
        Run(1f);
        Assert.True(gold == null);
        // Any exception recorded in EngineLoop.exceptions while the coins fly fails the hook.
        Assert.Empty(EngineLoop.exceptions);
    }
}
