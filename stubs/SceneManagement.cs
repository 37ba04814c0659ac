// Stand-in for the Unity engine: scene loading. The start builds each scene by its name.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Builds the named scene's objects; the start sets it.</summary>
        public static Action<string> sceneBuilder;
        private static string activeScene;
        private static string pendingScene;

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        /// <summary>The scene is swapped at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => pendingScene = sceneName;

        // Replaces the scene's objects, keeping the ones marked DontDestroyOnLoad.
        internal static void LoadPending()
        {
            if (pendingScene == null) return;
            PlayerLoop.objects.FindAll(o => !o.keepOnLoad).ForEach(PlayerLoop.MarkDestroyed);
            PlayerLoop.objects.RemoveAll(o => o.destroyed);
            Physics.overlaps.Clear();
            activeScene = pendingScene;
            pendingScene = null;
            sceneBuilder(activeScene);
        }
    }
}
