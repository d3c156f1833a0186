// Stands in for the Unity engine: the device (input, screen, system). This machine has no touch screen,
// and the player reads no keyboard or mouse: nothing is ever pressed.
using System;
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

    public static class Input
    {
        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentOutOfRangeException("index", "Index out of bounds: there are " + touchCount + " touches.");
        }

        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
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
