// Stand-in for the Unity engine's UnityEngine.Input (with KeyCode, Touch): nothing is pressed and nobody touches the screen.
using System;

namespace UnityEngine
{

    public struct Touch
    {
        public Vector2 position { get; set; }
        public float deltaTime { get; set; }
    }

    public static class Input
    {
        /// <summary>
        /// Every query in this stub returns zero, false or an empty array whatever the device
        /// state, while Unity reports real mouse, key, touch and accelerometer input.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }

        public static bool GetKey(KeyCode key) { return false; }
        /// <summary>
        /// An unknown key name gives false here. Unity throws an ArgumentException for a name it
        /// does not know.
        /// </summary>
        public static bool GetKey(string name) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }

        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
    }

    public enum KeyCode
    {
        None = 0, Tab = 9, Escape = 27,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, D = 100, F = 102, Q = 113, R = 114, S = 115, T = 116, U = 117, W = 119, X = 120, Y = 121, Z = 122,
        Keypad0 = 256, KeypadMinus = 269, KeypadPlus = 270,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        LeftShift = 304,
        Joystick1Button18 = 368, Joystick1Button19 = 369, Joystick1Button20 = 370, Joystick1Button21 = 371, Joystick1Button22 = 372, Joystick1Button23 = 373,
        Joystick1Button24 = 374, Joystick1Button25 = 375, Joystick1Button26 = 376, Joystick1Button27 = 377, Joystick1Button28 = 378, Joystick1Button29 = 379
    }
}
