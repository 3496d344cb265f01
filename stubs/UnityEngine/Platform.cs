// Stand-in for Unity's platform services: Application, Screen, SystemInfo, Handheld, PlayerPrefs, Debug, AndroidJavaClass.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public static class Application
    {
        public static string version { get; private set; } = "1.0.0";
        public static string identifier { get; private set; } = "com.example.game";
        public static RuntimePlatform platform { get; private set; } = RuntimePlatform.LinuxPlayer;

        // Host-facing: whether Quit was called, and the last address passed to OpenURL.
        public static bool quitCalled { get; private set; }
        public static string lastOpenedURL { get; private set; }

        /// <summary>
        /// The only effects are setting quitCalled and writing to the log, and execution goes on;
        /// in a Unity player the application shuts down.
        /// </summary>
        public static void Quit()
        {
            quitCalled = true;
            Debug.Log("Application.Quit");
        }

        /// <summary>
        /// The address is only recorded and logged; Unity opens it with the platform's browser or
        /// handler.
        /// </summary>
        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Debug.Log("Application.OpenURL: " + url);
        }

        // Host-facing setters (product variant, version, platform).
        public static void SetVersion(string value) { version = value; }
        public static void SetIdentifier(string value) { identifier = value; }
        public static void SetPlatform(RuntimePlatform value) { platform = value; }

        internal static void Clear()
        {
            version = "1.0.0";
            identifier = "com.example.game";
            platform = RuntimePlatform.LinuxPlayer;
            quitCalled = false;
            lastOpenedURL = null;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;

        /// <summary>
        /// The fullscreen argument is ignored, and the new size shows in width and height at once;
        /// Unity applies the fullscreen mode and switches the resolution when the current frame
        /// finishes.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SystemInfo
    {
        static string s_Id;

        // Stable for this machine: a hash of its name, as hex.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_Id == null)
                {
                    byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    s_Id = Convert.ToHexString(hash).ToLowerInvariant();
                }
                return s_Id;
            }
        }
    }

    public static class Handheld
    {
        // Host-facing: how many times Vibrate was called.
        public static int vibrateCount;

        /// <summary>
        /// This only counts the call; on a Unity handheld device the phone vibrates.
        /// </summary>
        public static void Vibrate()
        {
            vibrateCount++;
        }
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { s_Values[key] = value; }
        public static void SetFloat(string key, float value) { s_Values[key] = value; }
        public static void SetString(string key, string value) { s_Values[key] = value ?? ""; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return s_Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object v;
            return s_Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return s_Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
        public static void DeleteKey(string key) { s_Values.Remove(key); }
        public static void DeleteAll() { s_Values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    // The Android bridge: there is no Java side here, so each call is recorded and logged.
    public class AndroidJavaClass : IDisposable
    {
        // Host-facing: "Class.method(args)" and "Class.field = value", in call order.
        public static readonly List<string> calls = new List<string>();

        readonly string m_ClassName;

        public AndroidJavaClass(string className)
        {
            m_ClassName = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record(m_ClassName + "." + methodName + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }

        public void SetStatic<FieldType>(string fieldName, FieldType val)
        {
            Record(m_ClassName + "." + fieldName + " = " + val);
        }

        // No Java reference is held here, so there is nothing to release.
        public void Dispose()
        {
        }

        static void Record(string call)
        {
            calls.Add(call);
            Debug.Log("AndroidJavaClass " + call);
        }
    }
}
