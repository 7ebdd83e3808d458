// Stand-in for the Unity engine's Input: keys are pressed by Engine.Press for one frame.
namespace UnityEngine
{
    public enum KeyCode { Escape, LeftControl, LeftShift, N, G, R }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Engine.held.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Engine.released.Contains(key);
        }
    }
}
