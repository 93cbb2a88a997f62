// Stand-in for CnControls (the on-screen joystick package): its input manager reads
// UnityEngine.Input, which the host side feeds.
namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) => UnityEngine.Input.GetAxis(axisName);
        public static float GetAxisRaw(string axisName) => UnityEngine.Input.GetAxisRaw(axisName);
        public static bool GetButtonDown(string buttonName) => UnityEngine.Input.GetButtonDown(buttonName);
    }
}
