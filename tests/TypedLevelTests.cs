/*
 * Checks levels answered by typing or with counter keys, and a few finished by drags, pinches or
 * timed moves, through their public handlers and the shared error and win checks. Build and View
 * let theories name levels as strings and reach each level's view of a type by reflection,
 * creating the view in setup before the level starts. Touches are faked with Input.SetTouches and
 * pointers with Stage.Pointer, while Run and Won advance time for animated steps. The last test
 * wires the Game116 prefab itself, so the restart that follows an error clones a wired level.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TypedLevelTests : Stage
{
    // Builds the level class named game through Stage.Level.
    static GameBase Build(string game, Action<GameBase> setup)
    {
        Type type = typeof(GameBase).Assembly.GetType(game);
        return (GameBase)typeof(Stage).GetMethod("Level").MakeGenericMethod(type).Invoke(null, new object[] { setup });
    }

    // The level's own view of that type (made on first call), as its prefab field holds it.
    static T View<T>(GameBase level) where T : Component
    {
        // Takes the first public field of type T other than textQuestion; First throws if there is
        // none.
        FieldInfo f = level.GetType().GetFields().First(x => x.FieldType == typeof(T) && x.Name != "textQuestion");
        if (f.GetValue(level) == null)
        {
            // The view is made only when the field is empty, so later calls return the same one;
            // it is named after the field.
            f.SetValue(level, Child<T>(level.gameObject, f.Name));
        }
        return (T)f.GetValue(level);
    }

    static bool Near(Transform a, Transform b)
    {
        // Positions within 0.01 count as the same spot, allowing for float drift after animations.
        return Vector3.Distance(a.position, b.position) < 0.01f;
    }

    static Transform Spot(GameObject level, float x)
    {
        // An image named after its x, at (x, 0) under the level.
        return Child<Image>(level, "spot" + x, x, 0).transform;
    }

    static Touch Finger(float x, TouchPhase phase)
    {
        // A touch at (x, 0) in the given phase, for faking pinch gestures.
        return new Touch { position = new Vector2(x, 0), phase = phase };
    }

    [Theory]
    [InlineData("Game61", "ConfirmClick", "9")]
    [InlineData("Game71", "ConfirmClick", "70773")]
    [InlineData("Game103", "ConfirmClick", "1024")]
    [InlineData("Game104", "ClickOK", "HfI")]
    [InlineData("Game105", "ClickOK", "g")]
    [InlineData("Game118", "ConfirmClick", "9")]
    [InlineData("Game124", "ClickOK", "3")]
    public void TypedAnswerConfirmedWinsAndAnotherErrors(string game, string confirm, string answer)
    {
        // Calling View in setup puts the input field in place before the level starts.
        GameBase level = Build(game, l => View<InputField>(l));
        MethodInfo ok = level.GetType().GetMethod(confirm);
        // A leading zero makes a wrong answer, for example "09" against "9", which must error and
        // not win.
        View<InputField>(level).text = "0" + answer;
        ok.Invoke(level, null);
        Assert.True(ErrorShown);
        Assert.False(Won());
        View<InputField>(level).text = answer;
        ok.Invoke(level, null);
        Assert.True(Won());
    }

    [Theory]
    [InlineData("Game10", 3)]
    [InlineData("Game31", 2)]
    [InlineData("Game55", 4)]
    [InlineData("Game24", 16)]
    public void CounterNeverBelowZeroClearsAndWinsAtTheAnswer(string game, int answer)
    {
        GameBase level = Build(game, l =>
        {
            View<Text>(l).text = "0";
            // Only levels that declare numAnswer get the answer; ?. skips the others.
            l.GetType().GetField("numAnswer")?.SetValue(l, answer);
        });
        // dynamic resolves the key calls by name at runtime on whichever level type was built.
        dynamic keys = level;
        Text number = View<Text>(level);
        // Reduce at 0 keeps 0, add followed by clear returns to 0, and OK at 0 errors.
        keys.ClickReduce();
        Assert.Equal("0", number.text);
        keys.ClickAdd();
        keys.ClickClear();
        Assert.Equal("0", number.text);
        keys.ClickOK();
        Assert.True(ErrorShown);
        Assert.False(Won());
        // answer + 1 adds followed by one reduce land on the answer; for Game10 that is 4 adds and
        // a reduce, giving 3.
        for (int i = 0; i <= answer; i++)
        {
            keys.ClickAdd();
        }
        keys.ClickReduce();
        keys.ClickOK();
        Assert.True(Won());
    }

    [Fact]
    public void Game102OneSwapsInTheSuccessImageAndWins()
    {
        Game102 level = Level<Game102>(l =>
        {
            l.image = Child(l.gameObject, "image");
            l.imageSuccess = Child(l.gameObject, "success", false);
            l.inputField = Child<InputField>(l.gameObject, "input");
        });
        // With 7 typed the drop errors; with 1 the image hides, the success image shows and the
        // level wins.
        level.inputField.text = "7";
        level.OnPointUpline(level.image);
        Assert.True(ErrorShown);
        Assert.False(Won());
        level.inputField.text = "1";
        level.OnPointUpline(level.image);
        Assert.False(level.image.activeSelf);
        Assert.True(level.imageSuccess.activeSelf);
        Assert.True(Won());
    }

    [Fact]
    public void Game102HintOpensItsHintPanel()
    {
        Game102 level = Level<Game102>(l => l.objHintPanel = Child(l.gameObject, "hint", false));
        // Adds UserData.ENERGY_COUNT_PER_TIME energy before the hint is asked for.
        UserData.AddEnergy(UserData.ENERGY_COUNT_PER_TIME);
        UIPanelGame.Instance.ClickHint();
        Assert.True(level.objHintPanel.activeSelf);
    }

    [Fact]
    public void Game126PinchShowsAntsAtTheMountainScaleAndSeventeenWins()
    {
        Game126 level = Level<Game126>(l =>
        {
            l.inputField = Child<InputField>(l.gameObject, "input");
            l.antGroup = Child(l.gameObject, "ants");
            // The mountain zooms between 0.5 and 3 and reports each scale to the level's OnScale.
            DoubleRefersToZoom zoom = Child<DoubleRefersToZoom>(l.gameObject, "mountain");
            zoom.minSize = 0.5f;
            zoom.maxSize = 3f;
            zoom.onScaleEvent.AddListener(l.OnScale);
            l.mountain = zoom.gameObject;
        });
        EngineLoop.Frame();
        Assert.False(level.antGroup.activeSelf);
        // Two fingers start 100 apart and move to 150 apart, so the mountain scales by 150 / 100 =
        // 1.5, within range, and the ants appear at that same scale.
        Input.SetTouches(Finger(0, TouchPhase.Began), Finger(100, TouchPhase.Began));
        EngineLoop.Frame();
        Input.SetTouches(Finger(0, TouchPhase.Moved), Finger(150, TouchPhase.Moved));
        EngineLoop.Frame();
        // Clearing the touches keeps later frames from seeing fingers.
        Input.SetTouches();
        Assert.True(level.antGroup.activeSelf);
        Assert.Equal(1.5f, level.mountain.transform.localScale.x, 3);
        Assert.Equal(level.mountain.transform.localScale, level.antGroup.transform.localScale);
        // The typed answer is checked on OnPointUpline: 71 errors and 17 wins.
        level.inputField.text = "71";
        level.OnPointUpline(level.mountain);
        Assert.True(ErrorShown);
        Assert.False(Won());
        level.inputField.text = "17";
        level.OnPointUpline(level.mountain);
        Assert.True(Won());
    }

    [Fact]
    public void Game32ElevenMarksOkAtTheQuestionImageAndWins()
    {
        Game32 level = Level<Game32>(l =>
        {
            l.textNum = Child<Text>(l.gameObject, "num");
            l.textNum.text = "0";
            // Both markers are expected at the question image's position (100, 200).
            l.objImageQuestion = Child<Image>(l.gameObject, "question", 100, 200).gameObject;
        });
        Vector3 question = level.objImageQuestion.transform.position;
        // One add then OK errors, with the error marker at the question image; eleven adds in all
        // then show OK there and win.
        level.ClickAdd();
        level.ClickOK();
        Assert.True(ErrorShown);
        Assert.Equal(question, UIPanelGame.Instance.objError.transform.position);
        Assert.False(Won());
        for (int i = 1; i < 11; i++)
        {
            level.ClickAdd();
        }
        level.ClickOK();
        Assert.True(UIPanelGame.Instance.objOK.activeSelf);
        Assert.Equal(question, UIPanelGame.Instance.objOK.transform.position);
        Assert.True(Won());
    }

    [Fact]
    public void Game13ChipCountMovesChipsOneByOneToTheAnswerSpotsThenWins()
    {
        Game13 level = Level<Game13>(l =>
        {
            GameObject o = l.gameObject;
            l.arrayInitTransforms = new[] { Spot(o, -300), Spot(o, -200) };
            l.arrayOkTransforms = new[] { Spot(o, 100), Spot(o, 200), Spot(o, 300) };
            l.parentPosTrans = Child(o, "chips").transform;
            l.prefabTomatoChip = Child(o, "chip", false);
            l.textNumber = Child<Text>(o, "number");
            l.textNumber.text = "0";
            l.objNumbersRoot = Child(o, "numbers", false);
        });
        EngineLoop.Frame();
        // After the first frame, parentPosTrans holds the chips read here.
        Transform[] chips = Enumerable.Range(0, 3).Select(level.parentPosTrans.GetChild).ToArray();
        Transform[] start = level.arrayInitTransforms, answer = level.arrayOkTransforms;
        // The chips start alternating over the two start spots: 0 and 2 on the first, 1 on the
        // second.
        Assert.True(Near(chips[0], start[0]) && Near(chips[1], start[1]) && Near(chips[2], start[0]));
        level.ClickAdd();
        level.ClickAdd();
        // OK at 2 neither wins nor errors, the number panel stays hidden, and no chip moves.
        level.ClickOK();
        Assert.False(Won());
        Assert.False(ErrorShown || level.objNumbersRoot.activeSelf || !Near(chips[0], start[0]));
        // OK at 3 moves the chips one at a time: after 0.6 s only chip 0 sits on its answer spot,
        // and within 2 s more the level wins with all three on theirs.
        level.ClickAdd();
        level.ClickOK();
        Run(0.6f);
        Assert.True(Near(chips[0], answer[0]) && !Near(chips[1], answer[1]) && Near(chips[2], start[0]));
        Assert.True(Won(2f));
        Assert.True(Near(chips[1], answer[1]) && Near(chips[2], answer[2]));
    }

    [Fact]
    public void Game17KeysAppendUpToFifteenAndNineSixFiveSwapsTheSpriteAndWins()
    {
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        Game17 level = Level<Game17>(l =>
        {
            l.showText = Child<Text>(l.gameObject, "show");
            l.imageQuestion = Child<Image>(l.gameObject, "question");
            l.sprite965 = sprite;
        });
        GameObject nine = Child(level.gameObject, "9"), six = Child(level.gameObject, "6"), five = Child(level.gameObject, "5");
        // Sixteen presses of 9 leave fifteen nines, since the display stops at fifteen digits.
        for (int i = 0; i < 16; i++)
        {
            level.NumberClick(nine);
        }
        Assert.Equal(new string('9', 15), level.showText.text);
        // A wrong confirm errors and clears the display; 9, 6, 5 then puts sprite965 on the
        // question image and wins within 2 s.
        level.ConfirmClick();
        Assert.True(ErrorShown);
        Assert.Equal("", level.showText.text);
        Assert.False(Won());
        level.NumberClick(nine);
        level.NumberClick(six);
        level.NumberClick(five);
        level.ConfirmClick();
        Assert.Same(sprite, level.imageQuestion.sprite);
        Assert.True(Won(2f));
    }

    /// <summary>
    /// Four shown lines and four hidden digit texts, plus the minus line at the origin and the
    /// minus target at x -250.
    /// </summary>
    static void Slots(Game116 l)
    {
        GameObject o = l.gameObject;
        l.objLineArray = new GameObject[4];
        l.objTextArray = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            l.objLineArray[i] = Child(o, "line" + i);
            l.objTextArray[i] = Child<Text>(o, "digit" + i);
            l.objTextArray[i].gameObject.SetActive(false);
        }
        l.objLine1 = Child<Image>(o, "minusLine", 0, 0).gameObject;
        l.transNegative = Child<Image>(o, "minus", -250, 0).transform;
    }

    [Fact]
    public void Game116LineDraggedOntoTheMinusThenNineNineNineWins()
    {
        Game116 level = Level<Game116>(l =>
        {
            Slots(l);
            // Releasing the minus line calls OnPointUpNegative.
            l.objLine1.AddComponent<DragCom>().onEventPointUp.AddListener(l.OnPointUpNegative);
        });
        EngineLoop.Frame();
        DragCom line = level.objLine1.GetComponent<DragCom>();
        line.OnPointerDown(Pointer(line.gameObject, 0, 0));
        // Dropped at x -240, near the minus at -250: after 0.4 s the line sits on the minus, and
        // three nines then win.
        line.OnDrag(Pointer(line.gameObject, -240, 0));
        line.OnPointerUp(Pointer(line.gameObject, -240, 0));
        Run(0.4f);
        Assert.True(Near(line.transform, level.transNegative));
        level.ClickNum(9);
        level.ClickNum(9);
        level.ClickNum(9);
        Assert.True(Won());
    }

    [Fact]
    public void Game116FourDigitsWithoutMinusErrAndRestartTheLevelAndAFifthIsIgnored()
    {
        // Wiring the prefab before StartLevel gives both this clone and the one a restart creates
        // their slots and question text.
        Game116 prefab = Prefab<Game116>("Levels/Game116");
        prefab.textQuestion = Child<Text>(prefab.gameObject, "textQuestion");
        Slots(prefab);
        UIManager.OpenUI("PanelGame").GetComponent<UIPanelGame>().StartLevel(LevelNumber("Game116"));
        Game116 level = UIPanelGame.Instance.transform.Find("Game116(Clone)").GetComponent<Game116>();
        // With no minus, after five digits the slots read "4321" in array order, so the fifth
        // digit is ignored.
        foreach (int digit in new[] { 1, 2, 3, 4, 5 })
        {
            level.ClickNum(digit);
        }
        Assert.Equal("4321", string.Concat(level.objTextArray.Select(t => t.text)));
        // All lines are hidden, the error shows and there is no win.
        Assert.DoesNotContain(level.objLineArray, o => o.activeSelf);
        Assert.True(ErrorShown);
        Assert.False(Won());
        // Unity's == reports a destroyed object as null, so the old level has been destroyed, and
        // a new clone with all its lines shown takes its place.
        Assert.True(level == null);
        Game116 fresh = UIPanelGame.Instance.transform.Find("Game116(Clone)").GetComponent<Game116>();
        Assert.All(fresh.objLineArray, o => Assert.True(o.activeSelf));
    }
}
