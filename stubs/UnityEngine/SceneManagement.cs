// A stand-in for the Unity engine's scene loading: no scene files, only the active scene's name and what a load destroys.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }

        public static void LoadScene(string sceneName)
        {
            Engine.activeScene = sceneName;
            foreach (GameObject obj in Engine.objects)
            {
                if (!Engine.kept.Contains(obj))
                {
                    Object.Destroy(obj);
                }
            }
        }
    }
}
