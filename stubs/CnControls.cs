// Stand-in for the CN Controls on-screen joystick asset: the axes read where the host holds the stick.
namespace CnControls
{
    public static class CnInputManager
    {
        /// <summary>Where the joystick is held, set by the host.</summary>
        public static UnityEngine.Vector2 joystick;
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? joystick.x : joystick.y;
    }
}
