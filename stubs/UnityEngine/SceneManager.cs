// The stand-in's scenes and frame loop.
namespace UnityEngine.SceneManagement;

public struct Scene { public string name; }

public static class SceneManager
{
    // The host's scene builders, by name
    public static Dictionary<string, Action> scenes = new();
    public static List<GameObject> objects = new();
    static string active;

    public static Scene GetActiveScene() => new() { name = active };

    /// <summary>
    /// Builds the scene at once, where Unity finishes loading it on the next frame.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        objects.Clear();
        active = sceneName;
        scenes[sceneName]();
    }

    internal static List<T> Active<T>() where T : Component =>
        objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).Where(c => c.enabled).ToList();

    public static void Frame()
    {
        Send("FixedUpdate");
        Physics2D.Step();
        Send("Update");
        Send("LateUpdate");
        Input.keyDown = KeyCode.None;
    }

    static void Send(string message) => Active<MonoBehaviour>().ForEach(script => script.Send(message));
}
