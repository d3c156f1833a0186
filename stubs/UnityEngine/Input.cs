// Stands in for the Unity engine: the device (input, screen, system). The host gives the input of the next
// frame through EngineInput, as a device gives it to the engine:
//   EngineInput.Touch(fingerId, position, phase)  a touch of the next frame; the first one also stands for mouse
//                                                 button 0, as on a device
//   EngineInput.Mouse(button, pressed, position)   the mouse of the next frame (a button not given is up)
//   EngineInput.KeyDown(key) / KeyUp(key)          a key pressed or released in the next frame
// Input reports them during that frame; EngineLoop clears them after it. Nothing is pressed otherwise.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, C = 99, D = 100, E = 101, F = 102, M = 109, Q = 113, S = 115, RightArrow = 275, LeftArrow = 276 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class EngineInput
    {
        internal static readonly List<Touch> Touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>(), KeysUp = new HashSet<KeyCode>();
        internal static readonly bool[] Buttons = new bool[3], ButtonsBefore = new bool[3];
        internal static Vector2 MousePosition;
        static readonly Dictionary<int, Vector2> LastTouchPosition = new Dictionary<int, Vector2>();

        public static void Touch(int fingerId, Vector2 position, TouchPhase phase)
        {
            Vector2 last;
            Vector2 delta = phase != TouchPhase.Began && LastTouchPosition.TryGetValue(fingerId, out last) ? position - last : Vector2.zero;
            LastTouchPosition[fingerId] = position;
            bool lifted = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
            if (lifted) LastTouchPosition.Remove(fingerId);
            if (Touches.Count == 0) Mouse(0, !lifted, position);
            Touches.Add(new Touch { fingerId = fingerId, position = position, deltaPosition = delta, phase = phase });
        }

        public static void Mouse(int button, bool pressed, Vector2 position)
        {
            Buttons[button] = pressed;
            MousePosition = position;
        }

        public static void KeyDown(KeyCode key) { KeysDown.Add(key); }
        public static void KeyUp(KeyCode key) { KeysUp.Add(key); }

        // After a frame: what the host gave is gone; the buttons it held are remembered to tell a press from a hold.
        internal static void EndFrame()
        {
            Touches.Clear();
            KeysDown.Clear();
            KeysUp.Clear();
            Array.Copy(Buttons, ButtonsBefore, Buttons.Length);
            Array.Clear(Buttons, 0, Buttons.Length);
        }

        internal static void Reset()
        {
            EndFrame();
            Array.Clear(ButtonsBefore, 0, ButtonsBefore.Length);
            LastTouchPosition.Clear();
            MousePosition = Vector2.zero;
        }
    }

    public static class Input
    {
        public static int touchCount { get { return EngineInput.Touches.Count; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchCount)
                throw new ArgumentOutOfRangeException("index", "Index out of bounds: there are " + touchCount + " touches.");
            return EngineInput.Touches[index];
        }

        public static Vector3 mousePosition { get { return EngineInput.MousePosition; } }
        public static bool GetKeyDown(KeyCode key) { return EngineInput.KeysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return EngineInput.KeysUp.Contains(key); }
        public static bool GetMouseButton(int button) { return EngineInput.Buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return EngineInput.Buttons[button] && !EngineInput.ButtonsBefore[button]; }
        public static bool GetMouseButtonUp(int button) { return !EngineInput.Buttons[button] && EngineInput.ButtonsBefore[button]; }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    // A desktop window: 1280x720 at 96 dpi unless the host calls SetResolution.
    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen { get; set; }
        public static float dpi { get { return 96f; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        // Megabytes of memory the process may use.
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
        // Nothing is rendered.
        public static bool supportsImageEffects { get { return false; } }
    }
}
