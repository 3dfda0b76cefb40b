// Stand-in for the Unity engine (UnityEngine): Time. Plain: simulated clocks that Host.Frame advances, 1/60 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        // Scaled seconds at the start of the current frame (between frames: of the next one).
        internal static double scaledTime;
        // Counts frames as they start, so it names the current frame (between frames: the last).
        internal static long frameIndex;
        internal static long framesDone;

        // Fixed at the start of each frame: the frame time times timeScale.
        public static float deltaTime { get; internal set; } = Host.FrameTime;
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup => (float)(framesDone * (double)Host.FrameTime);

        internal static void Reset()
        {
            scaledTime = 0;
            frameIndex = framesDone = 0;
            timeScale = 1f;
            deltaTime = Host.FrameTime;
        }
    }
}
