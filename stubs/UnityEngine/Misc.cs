// Stand-in for the Unity engine (a host these machines lack): log, input, time, animation, render
// colour and the attribute and types that the scripts name. What a player would see or hear is
// printed, one line each.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
        public static void LogError(object message) => Engine.Print("Error: " + message);

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public enum KeyCode
    {
        None, Space, Escape, A, D, E, F, H, J, M, N, P, R, S, T, LeftShift, Mouse0
    }

    /// <summary>
    /// A key pressed is down for the next frame, a key released is up for the next frame.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static void PressKey(KeyCode key) => down.Add(key);
        public static void ReleaseKey(KeyCode key) => up.Add(key);

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && down.Contains(KeyCode.Mouse0);
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Print("Application.Quit");
            Engine.HasQuit = true;
        }
    }

    public class Animator : Component
    {
        public void Play(string stateName) => Engine.Print($"{name} animation {stateName}");
    }

    public class Renderer : Component
    {
        Material instance;

        public Material material => instance ??= new Material { owner = gameObject };
    }

    public class Material
    {
        internal GameObject owner;
        Color value = Color.white;

        public Color color
        {
            get => value;
            set
            {
                this.value = value;
                Engine.Print($"{owner.name} colour {value}");
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    public class GraphicsBuffer
    {
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Here so that the namespace exists; the scripts call none of its members.
    /// </summary>
    public static class SceneManager
    {
    }
}
