// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): a load happens at the end of
// the frame, in Player; the scenes stand-in registers what each scene builds.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName) => Player.sceneToLoad = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            AsyncOperation operation = new AsyncOperation();
            Player.loads.Add(operation);
            return operation;
        }
    }
}
