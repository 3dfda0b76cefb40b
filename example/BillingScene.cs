// The start, host's part: the billing test scene — a camera with the store test script.
using UnityEngine;

public static class BillingScene
{
    public static GameObject Build()
    {
        Host.SetScreen(GameScene.Width, GameScene.Height);
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<OpenIABTestNokia>();
        return camera;
    }
}
