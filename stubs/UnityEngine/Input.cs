// Stand-in for the Unity engine: Input, read by the game each frame. Nothing is pressed until the start program
// or a test sets it: PressKey/ReleaseKey (mouse buttons are KeyCode.Mouse0..6), SetMousePosition, SetTouches.
// A press or release made between frames shows in GetKeyDown/GetKeyUp during the next frame (the
// first frame, by Time.frameCount, in which Input is read), as a key event does in Unity; GetKey holds while
// the key stays pressed.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        #region Fields
        private static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_pendingDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_pendingUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_downThisFrame = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_upThisFrame = new HashSet<KeyCode>();
        private static Touch[] s_touches = new Touch[0];
        private static Vector3 s_mousePosition;
        private static int s_frame = -1;
        #endregion

        #region Settable state (start program and tests)
        public static void PressKey(KeyCode key)
        {
            if (s_held.Add(key))
            {
                s_pendingDown.Add(key);
            }
        }

        public static void ReleaseKey(KeyCode key)
        {
            if (s_held.Remove(key))
            {
                s_pendingUp.Add(key);
            }
        }

        public static void SetMousePosition(Vector3 position)
        {
            s_mousePosition = position;
        }

        public static void SetTouches(params Touch[] touches)
        {
            s_touches = touches ?? new Touch[0];
        }

        /// <summary>Back to nothing pressed, no touches, mouse at the origin.</summary>
        public static void ResetInputState()
        {
            s_held.Clear();
            s_pendingDown.Clear();
            s_pendingUp.Clear();
            s_downThisFrame.Clear();
            s_upThisFrame.Clear();
            s_touches = new Touch[0];
            s_mousePosition = Vector3.zero;
        }

        /// <summary>Moves the presses and releases made since the last frame into the current frame.</summary>
        private static void Refresh()
        {
            if (s_frame == Time.frameCount)
            {
                return;
            }
            s_frame = Time.frameCount;
            s_downThisFrame.Clear();
            s_upThisFrame.Clear();
            s_downThisFrame.UnionWith(s_pendingDown);
            s_upThisFrame.UnionWith(s_pendingUp);
            s_pendingDown.Clear();
            s_pendingUp.Clear();
        }
        #endregion

        #region Keys
        public static bool GetKey(KeyCode key)
        {
            Refresh();
            return s_held.Contains(key) || s_upThisFrame.Contains(key) && s_downThisFrame.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            Refresh();
            return s_downThisFrame.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            Refresh();
            return s_upThisFrame.Contains(key);
        }

        public static bool anyKeyDown
        {
            get
            {
                Refresh();
                return s_downThisFrame.Count > 0;
            }
        }
        #endregion

        #region Mouse
        public static Vector3 mousePosition
        {
            get { return s_mousePosition; }
        }
        #endregion

        #region Touch
        public static int touchCount
        {
            get { return s_touches.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])s_touches.Clone(); }
        }

        public static Touch GetTouch(int index)
        {
            return s_touches[index];
        }
        #endregion
    }
}
