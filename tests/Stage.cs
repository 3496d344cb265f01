using System;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The test stage: a fresh engine, a Canvas and the panel prefabs, as the game's scene and Resources
/// would hold them. Each test class derives from it, so every test starts from a reset.
/// </summary>
public class Stage
{
    public static GameObject canvas;

    // A canvas pixel in world units: the camera's 10 units span the screen's 1920 pixels.
    public const float Pixel = 10f / 1920;

    public Stage()
    {
        EngineLoop.Reset();
        canvas = new GameObject("Canvas", typeof(Canvas));
        Prefab<UIPanelStart>("UI/PanelStart");
        Prefab<UIPanelMain>("UI/PanelMain");
        UIPanelGame game = Prefab<UIPanelGame>("UI/PanelGame");
        game.objOK = Child(game.gameObject, "OK", false);
        game.objError = Child(game.gameObject, "Error", false);
        Prefab<UIPanelWin>("UI/PanelWin").textLevel = Child<Text>(Resources.Load<GameObject>("UI/PanelWin"), "textLevel");
        UIMessage message = Prefab<UIMessage>("UI/PanelMessage");
        message.gameObject.SetActive(false);
        message.textTitle = Child<Text>(message.gameObject, "title");
        message.textContent = Child<Text>(message.gameObject, "content");
        message.textOK = Child<Text>(message.gameObject, "ok");
        message.objCancel = Child(message.gameObject, "cancel");
        message.textCancel = message.objCancel.AddComponent<Text>();
        message.transBox = (RectTransform)message.transform;
        message.transBox.sizeDelta = new Vector2(600, 400);
        Prefab<UIHintMessage>("UI/PanelHintMessage").textHint = Child<Text>(Resources.Load<GameObject>("UI/PanelHintMessage"), "text");
        Prefab<UIPanelWebview>("UI/PanelWebview").textTitle = Child<Text>(Resources.Load<GameObject>("UI/PanelWebview"), "title");
        Resources.NewPrefab("UI/PanelGrade");
        Config.Init();
        DataManager.Instance.Init();
    }

    public static T Prefab<T>(string path) where T : Component
    {
        return Resources.NewPrefab(path).AddComponent<T>();
    }

    public static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent.transform, false);
        obj.SetActive(active);
        return obj;
    }

    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// A child at a local position, with a component, as a level prefab holds its views.
    /// </summary>
    public static T Child<T>(GameObject parent, string name, float x, float y) where T : Component
    {
        T t = Child<T>(parent, name);
        t.transform.localPosition = new Vector3(x, y, 0);
        return t;
    }

    /// <summary>
    /// Builds a level as UIPanelGame would instantiate its prefab: inactive while setup sets its
    /// serialized fields, then active, then given its LevelInfo.
    /// </summary>
    public static T Level<T>(Action<T> setup = null) where T : GameBase
    {
        UIPanelGame game = UIManager.OpenUI("PanelGame").GetComponent<UIPanelGame>();
        GameObject obj = new GameObject(typeof(T).Name);
        obj.SetActive(false);
        obj.transform.SetParent(game.transform, false);
        T level = obj.AddComponent<T>();
        level.textQuestion = Child<Text>(obj, "textQuestion");
        if (setup != null)
        {
            setup(level);
        }
        obj.SetActive(true);
        int number = LevelNumber(typeof(T).Name);
        level.SetLevelInfo(DataManager.Instance.GetLevel(number), number);
        return level;
    }

    /// <summary>
    /// Level<T> with a view for each view field still unset (arrays get arrayLength): a child of the
    /// field's name with an Image, the components in with and one child "c", the k-th at
    /// x = k * spacing; then setup, then the first frame.
    /// </summary>
    public static T Wired<T>(Action<T> setup = null, int arrayLength = 3, float spacing = 0, params Type[] with) where T : GameBase
    {
        return Wired(typeof(T), l => setup?.Invoke((T)l), arrayLength, spacing, with);
    }

    public static dynamic Wired(Type type, Action<dynamic> setup = null, int arrayLength = 3, float spacing = 0, params Type[] with)
    {
        int k = 0;
        Action<GameBase> fill = l =>
        {
            foreach (FieldInfo f in type.GetFields())
            {
                Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                if (f.GetValue(l) != null || t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))
                {
                    continue;
                }
                Array a = Array.CreateInstance(t, f.FieldType.IsArray ? arrayLength : 1);
                for (int i = 0; i < a.Length; i++)
                {
                    GameObject g = Child<Image>(l.gameObject, f.Name, ++k * spacing, 0).gameObject;
                    Array.ForEach(with, w => g.AddComponent(w));
                    Child(g, "c");
                    a.SetValue(t == typeof(GameObject) ? g : g.GetComponent(t) ?? g.AddComponent(t), i);
                }
                f.SetValue(l, f.FieldType.IsArray ? a : a.GetValue(0));
            }
            setup?.Invoke(l);
        };
        dynamic level = typeof(Stage).GetMethod("Level").MakeGenericMethod(type).Invoke(null, new object[] { fill });
        EngineLoop.Frame();
        return level;
    }

    public static int LevelNumber(string prefab)
    {
        for (int i = 1; DataManager.Instance.GetLevel(i) != null; i++)
        {
            if (DataManager.Instance.GetLevel(i).prefab == prefab)
            {
                return i;
            }
        }
        return 0;
    }

    public static PointerEventData Pointer(GameObject press = null, float x = 0, float y = 0)
    {
        PointerEventData data = new PointerEventData(EventSystem.current);
        data.position = new Vector2(x, y);
        data.pointerPress = press;
        data.pointerEnter = press;
        data.pointerDrag = press;
        return data;
    }

    public static void Run(float seconds)
    {
        EngineLoop.RunFor(seconds);
    }

    /// <summary>
    /// Runs frames, giving loopback HTTP time to answer, until the condition holds or 10 s pass.
    /// </summary>
    public static bool RunUntil(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!condition() && DateTime.Now < end)
        {
            EngineLoop.Frame();
            Thread.Sleep(5);
        }
        return condition();
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
    }

    public static bool IsOpen(string panel)
    {
        return GameObject.Find("Canvas/" + panel) != null;
    }

    /// <summary>
    /// PanelWin open (after the win delay has run) and no script threw on the way.
    /// </summary>
    public static bool Won(float wait = 1f)
    {
        Run(wait);
        Assert.Empty(EngineLoop.exceptions);
        return IsOpen("PanelWin");
    }

    public static bool ErrorShown
    {
        get { return UIPanelGame.Instance.objError.activeSelf; }
    }
}
