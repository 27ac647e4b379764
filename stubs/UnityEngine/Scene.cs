// Stands in for the Unity engine: scene loading (SceneManager, Scene, AsyncOperation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        internal bool sync;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public GameObject[] GetRootGameObjects()
        {
            int index = buildIndex;
            return GameObject.live.FindAll(g => g.transform.parent is null && g.scene == index).ToArray();
        }
    }

    public static class SceneManager
    {
        internal static readonly string[] names = { "Logo", "Inlet", "Battle" };
        internal static Scene active;
        static readonly List<AsyncOperation> queue = new List<AsyncOperation>();

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Enqueue(sceneName, true);
        public static void LoadScene(int sceneBuildIndex) => Enqueue(sceneBuildIndex, true);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Enqueue(sceneName, false);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Enqueue(sceneBuildIndex, false);

        static AsyncOperation Enqueue(string sceneName, bool sync)
        {
            int index = Array.IndexOf(names, sceneName);
            if (index >= 0) return Enqueue(index, sync);
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            return null;
        }

        static AsyncOperation Enqueue(int index, bool sync)
        {
            var op = new AsyncOperation { scene = index, sync = sync };
            queue.Add(op);
            return op;
        }

        // Once a frame: a sync load happens now; an async one reaches 0.9, then activates a frame
        // later once allowSceneActivation is true. Loads queue behind a held one.
        internal static void Process()
        {
            while (queue.Count > 0)
            {
                AsyncOperation op = queue[0];
                if (!op.sync && op.progress < 0.9f) { op.progress = 0.9f; return; }
                if (!op.allowSceneActivation) return;
                queue.RemoveAt(0);
                Load(op.scene);
                op.progress = 1f;
                op.isDone = true;
                if (!op.sync) return;
            }
        }

        static void Load(int index)
        {
            foreach (GameObject go in GameObject.live.ToArray())
                if (go.transform.parent is null && go.scene != -1) EngineLoop.DestroyNow(go);
            active = new Scene { buildIndex = index };
            EngineLoop.SceneBuilder?.Invoke(index);
        }

        internal static void Reset()
        {
            queue.Clear();
            active = new Scene();
        }
    }
}
