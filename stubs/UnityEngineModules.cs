// Part of the plain stand-in for the Unity engine (UnityEngine.cs): its other namespaces.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.Scene };
        public static void LoadScene(int sceneBuildIndex) => Engine.Load = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace TMPro
{
    public class TextMeshPro : Component
    {
        public string text;
        public void SetText(string text) => this.text = text;
    }
}
