// Stand-in for the Unity engine: SceneManager. There are no scene files: the program's start names the scenes
// of the build (BuildScenes) and builds each scene's objects in SceneBuilder. A load happens at the end of the
// frame, as in Unity: the objects of the loaded scenes are destroyed (not those marked DontDestroyOnLoad), the
// new scene becomes the active one, SceneBuilder creates its objects (Awake/OnEnable run once all of them
// exist, as for a scene file), then sceneLoaded fires. LoadSceneAsync returns an AsyncOperation that holds at
// progress 0.9 while allowSceneActivation is false.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        #region Scene data
        /// <summary>What the stand-in keeps of a loaded scene.</summary>
        internal sealed class SceneData
        {
            public int Handle;
            public string Name;
            public int BuildIndex;
            public bool BLoaded;
            public readonly List<Transform> Roots = new List<Transform>();
        }

        private sealed class PendingLoad
        {
            public string Name;
            public LoadSceneMode Mode;
            public AsyncOperation Operation;
        }
        #endregion

        #region Fields
        private static int s_nextHandle;
        private static readonly List<SceneData> s_loaded = new List<SceneData>();
        private static readonly List<PendingLoad> s_pending = new List<PendingLoad>();
        private static SceneData s_active;
        private static SceneData s_dontDestroyOnLoad;
        private static string[] s_buildScenes = new string[0];
        #endregion

        #region Host side (set by the program's start)
        /// <summary>The scene names of the build, in build order (index = buildIndex).</summary>
        public static string[] BuildScenes
        {
            get { return s_buildScenes; }
            set { s_buildScenes = value ?? new string[0]; }
        }

        /// <summary>Creates the objects of the scene with the given name; called during the load, with the
        /// new scene active, so every root GameObject it creates belongs to that scene.</summary>
        public static Action<string> SceneBuilder;
        #endregion

        #region Events
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        #endregion

        #region Queries
        public static Scene GetActiveScene()
        {
            return new Scene(ActiveSceneData.Handle);
        }
        #endregion

        #region Loading
        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(NameOfIndex(sceneBuildIndex), LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Queue(sceneName, mode);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            Queue(NameOfIndex(sceneBuildIndex), mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Queue(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Queue(NameOfIndex(sceneBuildIndex), LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return Queue(sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            return Queue(NameOfIndex(sceneBuildIndex), mode);
        }

        private static string NameOfIndex(int buildIndex)
        {
            return buildIndex >= 0 && buildIndex < s_buildScenes.Length ? s_buildScenes[buildIndex] : null;
        }

        private static int IndexOfName(string name)
        {
            return Array.IndexOf(s_buildScenes, name);
        }

        /// <summary>Queues a load for the end of the frame; null (and an error logged) for a scene that is
        /// not in BuildScenes, as Unity does for a scene missing from the build settings.</summary>
        private static AsyncOperation Queue(string sceneName, LoadSceneMode mode)
        {
            if (sceneName == null || IndexOfName(sceneName) < 0)
            {
                Engine.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            PendingLoad load = new PendingLoad { Name = sceneName, Mode = mode, Operation = new AsyncOperation() };
            s_pending.Add(load);
            return load.Operation;
        }

        /// <summary>Called by Engine at the end of each frame: runs the queued loads in order; a load whose
        /// allowSceneActivation is false holds at 0.9 and holds back those after it. A load asked for during a load
        /// waits for the next frame.</summary>
        internal static void ProcessPendingLoads()
        {
            int count = s_pending.Count;
            for (int i = 0; i < count && s_pending.Count > 0; i++)
            {
                PendingLoad load = s_pending[0];
                if (!load.Operation.allowSceneActivation)
                {
                    load.Operation.SetProgress(0.9f);
                    return;
                }
                s_pending.RemoveAt(0);
                DoLoad(load.Name, load.Mode);
                load.Operation.Complete();
            }
        }

        internal static void ResetPending()
        {
            s_pending.Clear();
        }

        private static void DoLoad(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData old in s_loaded.ToArray())
                {
                    if (old == s_dontDestroyOnLoad)
                    {
                        continue;
                    }
                    foreach (Transform root in old.Roots.ToArray())
                    {
                        Engine.DestroyNow(root.gameObject);
                    }
                    old.BLoaded = false;
                    s_loaded.Remove(old);
                }
            }
            SceneData scene = NewScene(sceneName, IndexOfName(sceneName));
            SceneData previous = s_active;
            s_active = scene;
            Time.MarkLevelLoad();
            Action<string> builder = SceneBuilder;
            if (builder != null)
            {
                Engine.BuildDeferred(() => builder(sceneName));
            }
            if (mode == LoadSceneMode.Additive && previous != null && previous.BLoaded)
            {
                s_active = previous;
            }
            Action<Scene, LoadSceneMode> handler = sceneLoaded;
            if (handler != null)
            {
                try
                {
                    handler(new Scene(scene.Handle), mode);
                }
                catch (Exception e)
                {
                    Engine.ReportException(e);
                }
            }
        }

        private static SceneData NewScene(string sceneName, int buildIndex)
        {
            SceneData scene = new SceneData { Handle = ++s_nextHandle, Name = sceneName, BuildIndex = buildIndex, BLoaded = true };
            s_loaded.Add(scene);
            return scene;
        }
        #endregion

        #region Engine side
        /// <summary>The active scene; before any load, an empty untitled scene.</summary>
        internal static SceneData ActiveSceneData
        {
            get
            {
                if (s_active == null)
                {
                    s_active = NewScene("", -1);
                }
                return s_active;
            }
        }

        internal static IEnumerable<SceneData> LoadedScenes
        {
            get
            {
                if (s_active == null)
                {
                    s_active = NewScene("", -1);
                }
                return s_loaded.ToArray();
            }
        }

        internal static SceneData FindSceneData(int handle)
        {
            foreach (SceneData scene in s_loaded)
            {
                if (scene.Handle == handle)
                {
                    return scene;
                }
            }
            return null;
        }

        internal static void MoveToDontDestroyOnLoad(GameObject root)
        {
            if (root._bAsset || root._sceneData == null)
            {
                return;
            }
            if (s_dontDestroyOnLoad == null)
            {
                s_dontDestroyOnLoad = NewScene("DontDestroyOnLoad", -1);
            }
            if (root._sceneData == s_dontDestroyOnLoad)
            {
                return;
            }
            Engine.RemoveRoot(root);
            Engine.AddRoot(root, s_dontDestroyOnLoad);
        }
        #endregion
    }
}
