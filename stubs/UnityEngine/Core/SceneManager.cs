// Stand-in for UnityEngine.SceneManagement (no Unity here): loads scenes from Engine's scene table (Engine.RegisterScene).
using System;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string m_name;
        internal int m_index;

        public string name { get { return m_name ?? ""; } }
        public int buildIndex { get { return m_name == null ? -1 : m_index; } }
        public bool IsValid() { return m_name != null; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Engine.ActiveScene; }

        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName, null); }

        public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(Engine.SceneName(sceneBuildIndex), null); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            return Engine.RequestScene(sceneName, op) ? op : null;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(Engine.SceneName(sceneBuildIndex)); }
    }
}
