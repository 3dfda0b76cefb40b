// Stand-in for the Unity engine (UnityEngine): Camera and Screen. Plain: an orthographic camera that only maps points; nothing renders.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        // The enabled camera on an active object tagged "MainCamera", in creation order.
        public static Camera main
        {
            get
            {
                foreach (Component c in Scene.live)
                {
                    if (c is Camera cam && Scene.IsRunning(cam) && cam.CompareTag("MainCamera"))
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }
        public float nearClipPlane { get; set; } = 0.3f;

        // Orthographic: half the screen height spans orthographicSize world units.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 cam = transform.position;
            float half = Screen.height / 2f;
            return new Vector3(cam.x + (p.x - Screen.width / 2f) / half * orthographicSize,
                cam.y + (p.y - half) / half * orthographicSize, cam.z + p.z);
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 480;
        public static int height { get; internal set; } = 800;
    }
}
