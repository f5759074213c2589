// Stand-in for the camera-shake asset, a camera effect: it logs each shake asked for and counts them.
namespace ThinksquirrelSoftware.Utilities
{
    public static class CameraShake
    {
        public static int shakeCount;

        public static void Shake()
        {
            shakeCount++;
            UnityEngine.Debug.Log("CameraShake.Shake");
        }
    }
}
