// Stands in for Unity's engine (keyboard input): a plain stand-in that lets the game's scripts run,
// holding only what they, the start and the tests call.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Return,
        Escape,
        Space,
        N,
        O,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    /// <summary>
    /// The keys held in each frame, as the start says; a key is down in the first frame it is held.
    /// </summary>
    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>
        /// Holds these keys, and only these, from the next frame on; they all go down in it.
        /// </summary>
        public static void Hold(params KeyCode[] keys)
        {
            held = new HashSet<KeyCode>(keys);
            down = new HashSet<KeyCode>(keys);
        }

        internal static void EndFrame()
        {
            down.Clear();
        }

        public static float GetAxis(string axisName)
        {
            return GetAxisRaw(axisName);
        }

        /// <summary>
        /// "Horizontal": left and right arrows; "Vertical": down and up arrows.
        /// </summary>
        public static float GetAxisRaw(string axisName)
        {
            bool horizontal = axisName == "Horizontal";
            return (held.Contains(horizontal ? KeyCode.RightArrow : KeyCode.UpArrow) ? 1 : 0)
                - (held.Contains(horizontal ? KeyCode.LeftArrow : KeyCode.DownArrow) ? 1 : 0);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetButtonDown(string buttonName)
        {
            switch (buttonName)
            {
                case "Submit":
                    return GetKeyDown(KeyCode.Return);
                case "Cancel":
                    return GetKeyDown(KeyCode.Escape);
                case "Jump":
                    return GetKeyDown(KeyCode.Space);
            }
            return false;
        }
    }
}
