// Stand-in for the Unity engine: the frame loop that Unity's player runs, driven by the program's start and by
// tests. Each Step(dt) is one frame: Time advances by dt (a simulated clock, not the wall clock, unless Step()
// is called without dt), pending Start calls run, then Update, due Invokes, coroutines, LateUpdate, deferred
// Destroys, WaitForEndOfFrame coroutines and finally pending scene loads (SceneManager). Message methods are
// found by name (private ones too) and called by reflection, as Unity does; an exception in one is logged
// and the frame goes on, as in Unity.
// Not a Unity API: this class is the host's side (the part of the player that the start program plays).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        #region Fields
        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        private static readonly object s_waitTime = new object();
        private static readonly Stopwatch s_wallClock = Stopwatch.StartNew();
        private static double s_lastWallSeconds;
        private static int s_deferDepth;
        private static bool s_bInStep;

        private sealed class InvokeEntry
        {
            public MonoBehaviour Target;
            public string MethodName;
            public float Time;
            public float RepeatRate;
            public bool BCancelled;
        }
        #endregion

        #region Public API (for the program's start and for tests)
        /// <summary>Default frame length of RunFrames/RunUntil/RunFor: 1/60 s.</summary>
        public const float DefaultDeltaTime = 1f / 60f;

        /// <summary>While true, every new root GameObject is a prefab asset (see NewPrefab).</summary>
        public static bool BuildingPrefabs { get; set; }

        /// <summary>Raised for every exception thrown by a game callback (it is also logged).</summary>
        public static event Action<Exception> ExceptionThrown;

        /// <summary>Runs one frame of dt seconds of unscaled time.</summary>
        public static void Step(float dt)
        {
            if (s_bInStep)
            {
                throw new InvalidOperationException("Engine.Step called from inside a frame.");
            }
            s_bInStep = true;
            try
            {
                Time.Advance(dt);
                RunStarts();
                // Unity also runs FixedUpdate and its physics step every frame, with the collision
                // and trigger messages. It also sends OnGUI and the rendering and visibility
                // messages. This loop sends only Update and LateUpdate, so those methods are never
                // called here.
                RunMessage("Update");
                RunInvokes();
                RunCoroutines(false);
                RunMessage("LateUpdate");
                ProcessDestroyQueue();
                RunCoroutines(true);
                ProcessDestroyQueue();
                SceneManagement.SceneManager.ProcessPendingLoads();
                Compact();
            }
            finally
            {
                s_bInStep = false;
            }
        }

        /// <summary>Runs one frame as long as the wall-clock time since the previous Step() call.</summary>
        public static void Step()
        {
            double now = s_wallClock.Elapsed.TotalSeconds;
            float dt = (float)(now - s_lastWallSeconds);
            s_lastWallSeconds = now;
            Step(dt);
        }

        /// <summary>Runs the given number of frames of dt seconds each.</summary>
        public static void RunFrames(int frames, float dt = DefaultDeltaTime)
        {
            for (int i = 0; i < frames; i++)
            {
                Step(dt);
            }
        }

        /// <summary>Runs frames of dt seconds for the given unscaled seconds.</summary>
        public static void RunFor(float seconds, float dt = DefaultDeltaTime)
        {
            int frames = (int)Math.Ceiling(seconds / dt);
            RunFrames(frames, dt);
        }

        /// <summary>Runs frames until the condition holds (checked before each frame) or maxSeconds of unscaled
        /// time have passed. Returns whether the condition holds.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds, float dt = DefaultDeltaTime)
        {
            float elapsed = 0f;
            while (!condition())
            {
                if (elapsed >= maxSeconds)
                {
                    return false;
                }
                Step(dt);
                elapsed += dt;
            }
            return true;
        }

        /// <summary>Makes a prefab asset: a root GameObject outside every scene, with no lifecycle, that
        /// Instantiate copies. Children parented under it are part of the asset too.</summary>
        public static GameObject NewPrefab(string name, params Type[] components)
        {
            bool bWas = BuildingPrefabs;
            BuildingPrefabs = true;
            try
            {
                return new GameObject(name, components);
            }
            finally
            {
                BuildingPrefabs = bWas;
            }
        }

        /// <summary>Runs build with Awake/OnEnable held back, then wakes every object that build created or
        /// activated, so the objects and their links all exist before the first Awake (as in a loaded scene).</summary>
        public static void BuildDeferred(Action build)
        {
            s_deferDepth++;
            try
            {
                build();
            }
            catch (Exception e)
            {
                ReportException(e);
            }
            finally
            {
                s_deferDepth--;
            }
            if (s_deferDepth == 0)
            {
                foreach (GameObject root in new List<GameObject>(EnumerateSceneRoots()))
                {
                    ActivateTree(root);
                }
            }
        }

        /// <summary>Ends the player as Unity does on quitting: OnApplicationQuit to every behaviour of the
        /// active objects, then every object is destroyed (OnDisable, OnDestroy).</summary>
        public static void Shutdown()
        {
            foreach (GameObject go in EnumerateSceneObjects(true))
            {
                foreach (Component c in go._components.ToArray())
                {
                    MonoBehaviour behaviour = c as MonoBehaviour;
                    if (behaviour != null && !behaviour._bDestroyed)
                    {
                        CallMessage(behaviour, "OnApplicationQuit");
                    }
                }
            }
            Reset();
        }

        /// <summary>Destroys every object of every scene at once, unloads every asset bundle and forgets pending work
        /// (for tests).</summary>
        public static void Reset()
        {
            AssetBundle.UnloadAllAssetBundles(true);
            foreach (GameObject root in new List<GameObject>(EnumerateSceneRoots()))
            {
                DestroyNow(root);
            }
            s_coroutines.Clear();
            s_invokes.Clear();
            s_destroyQueue.Clear();
            SceneManagement.SceneManager.ResetPending();
            Compact();
        }
        #endregion

        #region Logging
        internal static void Log(object message)
        {
            Debug.Log(message);
        }

        internal static void LogError(string message)
        {
            Debug.LogError(message);
        }

        internal static void ReportException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            Debug.LogException(e);
            Action<Exception> handler = ExceptionThrown;
            if (handler != null)
            {
                handler(e);
            }
        }
        #endregion

        #region Scene registry
        internal static void RegisterNewRoot(GameObject go)
        {
            if (BuildingPrefabs)
            {
                go._bAsset = true;
                return;
            }
            AddRoot(go, null);
        }

        /// <summary>Makes go a root of the scene (of the active scene when scene is null), unless it is an asset.</summary>
        internal static void AddRoot(GameObject go, SceneManagement.SceneManager.SceneData scene)
        {
            if (go._bAsset)
            {
                return;
            }
            if (scene == null)
            {
                scene = SceneManagement.SceneManager.ActiveSceneData;
            }
            go._sceneData = scene;
            scene.Roots.Add(go.transform);
        }

        internal static void RemoveRoot(GameObject go)
        {
            if (go._sceneData != null)
            {
                go._sceneData.Roots.Remove(go.transform);
                go._sceneData = null;
            }
        }

        internal static List<Transform> RootTransformsOf(GameObject go)
        {
            return go._sceneData == null ? null : go._sceneData.Roots;
        }

        internal static IEnumerable<GameObject> EnumerateSceneRoots()
        {
            List<GameObject> result = new List<GameObject>();
            foreach (SceneManagement.SceneManager.SceneData scene in SceneManagement.SceneManager.LoadedScenes)
            {
                foreach (Transform t in scene.Roots)
                {
                    result.Add(t.gameObject);
                }
            }
            return result;
        }

        /// <summary>Every GameObject of the loaded scenes, depth first; only active ones when bActiveOnly.</summary>
        internal static IEnumerable<GameObject> EnumerateSceneObjects(bool bActiveOnly)
        {
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject root in EnumerateSceneRoots())
            {
                result.AddRange(EnumerateSubtree(root, bActiveOnly));
            }
            return result;
        }

        /// <summary>go and its descendants, depth first; with bActiveOnly, nothing unless go is active in
        /// the hierarchy, and no inactive descendant nor anything under it.</summary>
        internal static List<GameObject> EnumerateSubtree(GameObject go, bool bActiveOnly)
        {
            List<GameObject> result = new List<GameObject>();
            if (Object.IsDead(go) || (bActiveOnly && !go.activeInHierarchy))
            {
                return result;
            }
            CollectSubtree(go, bActiveOnly, result);
            return result;
        }

        private static void CollectSubtree(GameObject go, bool bActiveOnly, List<GameObject> result)
        {
            result.Add(go);
            foreach (Transform child in go.transform._children)
            {
                if (bActiveOnly && !child._gameObject._bActiveSelf)
                {
                    continue;
                }
                CollectSubtree(child._gameObject, bActiveOnly, result);
            }
        }

        /// <summary>Components of the type on the active objects of the loaded scenes (FindObjectsOfType).</summary>
        internal static IEnumerable<Object> EnumerateLiveComponents(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in EnumerateSceneObjects(true))
            {
                if (type.IsInstanceOfType(go))
                {
                    result.Add(go);
                    continue;
                }
                foreach (Component c in go._components)
                {
                    if (!c._bDestroyed && type.IsInstanceOfType(c))
                    {
                        result.Add(c);
                    }
                }
            }
            return result;
        }
        #endregion

        #region Lifecycle
        internal static void OnComponentAdded(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour == null)
            {
                return;
            }
            s_behaviours.Add(behaviour);
            if (s_deferDepth == 0 && behaviour._gameObject.activeInHierarchy)
            {
                WakeBehaviour(behaviour);
            }
        }

        /// <summary>Registers a behaviour made by Instantiate (its lifecycle runs when its copy is activated).</summary>
        internal static void RegisterBehaviour(MonoBehaviour behaviour)
        {
            s_behaviours.Add(behaviour);
        }

        internal static void OnActiveChanged(GameObject go, bool bWasActive)
        {
            bool bIsActive = go.activeInHierarchy;
            if (!bWasActive && bIsActive)
            {
                ActivateTree(go);
            }
            else if (bWasActive && !bIsActive)
            {
                DeactivateTree(go);
            }
        }

        internal static void OnBehaviourEnabledChanged(MonoBehaviour behaviour)
        {
            if (!behaviour._bAwoken || !behaviour._gameObject.activeInHierarchy)
            {
                return;
            }
            if (behaviour._bEnabled && !behaviour._bOnEnableCalled)
            {
                behaviour._bOnEnableCalled = true;
                CallMessage(behaviour, "OnEnable");
            }
            else if (!behaviour._bEnabled && behaviour._bOnEnableCalled)
            {
                behaviour._bOnEnableCalled = false;
                CallMessage(behaviour, "OnDisable");
            }
        }

        /// <summary>Awake (once) then OnEnable (when enabled) for each behaviour of the active part of go's subtree.</summary>
        private static void ActivateTree(GameObject go)
        {
            if (s_deferDepth > 0)
            {
                return;
            }
            foreach (GameObject node in EnumerateSubtree(go, true))
            {
                foreach (Component c in node._components.ToArray())
                {
                    MonoBehaviour behaviour = c as MonoBehaviour;
                    if (behaviour != null)
                    {
                        WakeBehaviour(behaviour);
                    }
                }
            }
        }

        private static void WakeBehaviour(MonoBehaviour behaviour)
        {
            if (behaviour._bDestroyed || !behaviour._gameObject.activeInHierarchy)
            {
                return;
            }
            if (!behaviour._bAwoken)
            {
                behaviour._bAwoken = true;
                CallMessage(behaviour, "Awake");
            }
            if (behaviour._bEnabled && !behaviour._bOnEnableCalled && !behaviour._bDestroyed
                && behaviour._gameObject.activeInHierarchy)
            {
                behaviour._bOnEnableCalled = true;
                CallMessage(behaviour, "OnEnable");
            }
        }

        /// <summary>OnDisable for each enabled behaviour of go's subtree; their coroutines stop.</summary>
        private static void DeactivateTree(GameObject go)
        {
            foreach (GameObject node in EnumerateSubtree(go, false))
            {
                foreach (Component c in node._components.ToArray())
                {
                    MonoBehaviour behaviour = c as MonoBehaviour;
                    if (behaviour == null)
                    {
                        continue;
                    }
                    StopCoroutines(behaviour, x => true);
                    if (behaviour._bOnEnableCalled)
                    {
                        behaviour._bOnEnableCalled = false;
                        CallMessage(behaviour, "OnDisable");
                    }
                }
            }
        }

        private static void RunStarts()
        {
            for (int pass = 0; pass < 16; pass++)
            {
                bool bAny = false;
                foreach (MonoBehaviour behaviour in s_behaviours.ToArray())
                {
                    if (behaviour._bStarted || !behaviour._bAwoken || behaviour._bDestroyed || !behaviour._bEnabled
                        || !behaviour._gameObject.activeInHierarchy || IsPendingDestroy(behaviour))
                    {
                        continue;
                    }
                    behaviour._bStarted = true;
                    bAny = true;
                    IEnumerator routine = CallMessage(behaviour, "Start") as IEnumerator;
                    if (routine != null && !behaviour._bDestroyed && behaviour._gameObject.activeInHierarchy)
                    {
                        StartCoroutine(behaviour, routine, "Start");
                    }
                }
                if (!bAny)
                {
                    return;
                }
            }
        }

        /// <summary>True when Destroy was called on the behaviour, its object or a parent: such a behaviour
        /// gets no Start, as in Unity.</summary>
        private static bool IsPendingDestroy(MonoBehaviour behaviour)
        {
            if (behaviour._bPendingDestroy)
            {
                return true;
            }
            for (Transform t = behaviour._gameObject.transform; t != null; t = t._parent)
            {
                if (t._gameObject._bPendingDestroy)
                {
                    return true;
                }
            }
            return false;
        }

        private static void RunMessage(string methodName)
        {
            // Behaviours get each message in the order they were registered in s_behaviours.
            // Unity's Script Execution Order settings and the DefaultExecutionOrder attribute are
            // not honoured here.
            foreach (MonoBehaviour behaviour in s_behaviours.ToArray())
            {
                if (!behaviour._bStarted || behaviour._bDestroyed || !behaviour._bEnabled
                    || !behaviour._gameObject.activeInHierarchy)
                {
                    continue;
                }
                CallMessage(behaviour, methodName);
            }
        }
        #endregion

        #region Destroy
        internal static void QueueDestroy(Object obj, float delay)
        {
            if (Object.IsDead(obj))
            {
                return;
            }
            if (delay <= 0f)
            {
                obj._bPendingDestroy = true;
            }
            s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, delay > 0f ? Time.time + delay : float.NegativeInfinity));
        }

        private static void ProcessDestroyQueue()
        {
            if (s_destroyQueue.Count == 0)
            {
                return;
            }
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            for (int i = s_destroyQueue.Count - 1; i >= 0; i--)
            {
                if (s_destroyQueue[i].Value <= Time.time)
                {
                    due.Insert(0, s_destroyQueue[i]);
                    s_destroyQueue.RemoveAt(i);
                }
            }
            foreach (KeyValuePair<Object, float> entry in due)
            {
                DestroyNow(entry.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsDead(obj))
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                DestroyGameObject(go);
                return;
            }
            Component component = obj as Component;
            if (component != null)
            {
                if (component is Transform)
                {
                    LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                DestroyComponent(component);
                component._gameObject._components.Remove(component);
                return;
            }
            obj._bDestroyed = true;
        }

        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> subtree = EnumerateSubtree(go, false);
            foreach (GameObject node in subtree)
            {
                foreach (Component c in node._components.ToArray())
                {
                    DestroyComponent(c);
                }
            }
            go.transform.Detach();
            foreach (GameObject node in subtree)
            {
                node._bDestroyed = true;
            }
        }

        private static void DestroyComponent(Component component)
        {
            if (component._bDestroyed)
            {
                return;
            }
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                StopCoroutines(behaviour, x => true);
                CancelInvokes(behaviour, null);
                if (behaviour._bOnEnableCalled)
                {
                    behaviour._bOnEnableCalled = false;
                    CallMessage(behaviour, "OnDisable");
                }
                if (behaviour._bAwoken)
                {
                    CallMessage(behaviour, "OnDestroy");
                }
                StopCoroutines(behaviour, x => true);
            }
            component._bDestroyed = true;
        }

        private static void Compact()
        {
            s_behaviours.RemoveAll(b => b._bDestroyed);
            s_coroutines.RemoveAll(c => c._bDone);
            s_invokes.RemoveAll(i => i.BCancelled);
        }
        #endregion

        #region Messages by reflection
        private static MethodInfo FindMethod(Type type, string methodName, int parameterCount)
        {
            Dictionary<string, MethodInfo> cache;
            if (!s_methodCache.TryGetValue(type, out cache))
            {
                cache = new Dictionary<string, MethodInfo>();
                s_methodCache[type] = cache;
            }
            string key = methodName + "/" + parameterCount;
            MethodInfo found;
            if (cache.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == methodName && m.GetParameters().Length == parameterCount && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            cache[key] = found;
            return found;
        }

        /// <summary>Calls a parameterless message method if the behaviour has it; returns what it returns.</summary>
        internal static object CallMessage(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo m = FindMethod(behaviour.GetType(), methodName, 0);
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(behaviour, null);
            }
            catch (Exception e)
            {
                ReportException(e);
                return null;
            }
        }

        /// <summary>SendMessage: calls methodName with the value (one parameter) or without (none).
        /// Returns whether the behaviour has such a method.</summary>
        internal static bool InvokeMessage(MonoBehaviour behaviour, string methodName, object value)
        {
            MethodInfo m = FindMethod(behaviour.GetType(), methodName, 1);
            object[] args = null;
            if (m != null)
            {
                args = new object[] { value };
            }
            else
            {
                m = FindMethod(behaviour.GetType(), methodName, 0);
            }
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(behaviour, args);
            }
            catch (Exception e)
            {
                ReportException(e);
            }
            return true;
        }
        #endregion

        #region Coroutines
        /// <summary>Calls the named method of behaviour, as StartCoroutine(string) does: the coroutine it returns,
        /// or null when it is a plain method (which has run then, as Unity runs it).</summary>
        internal static IEnumerator CallCoroutineMethod(MonoBehaviour behaviour, string methodName, object value)
        {
            MethodInfo m = FindMethod(behaviour.GetType(), methodName, value == null ? 0 : 1);
            if (m == null && value == null)
            {
                m = FindMethod(behaviour.GetType(), methodName, 1);
            }
            if (m == null)
            {
                LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            try
            {
                return m.Invoke(behaviour, m.GetParameters().Length == 0 ? null : new object[] { value }) as IEnumerator;
            }
            catch (Exception e)
            {
                ReportException(e);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner._gameObject == null)
            {
                LogError("Coroutine couldn't be started: the MonoBehaviour was not added to a GameObject (use AddComponent).");
                return null;
            }
            if (owner._bDestroyed || !owner._gameObject.activeInHierarchy)
            {
                LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c._owner = owner;
            c._root = routine;
            c._methodName = methodName;
            c._stack.Push(routine);
            s_coroutines.Add(c);
            AdvanceCoroutine(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_coroutines)
            {
                if (c._owner == (object)owner && !c._bDone && match(c))
                {
                    FinishCoroutine(c);
                }
            }
        }

        private static void FinishCoroutine(Coroutine c)
        {
            c._bDone = true;
            c._stack.Clear();
            c._waitFor = null;
        }

        /// <summary>Runs the coroutine up to its next yield, descending into yielded enumerators.</summary>
        private static void AdvanceCoroutine(Coroutine c)
        {
            c._lastStepFrame = Time.frameCount;
            c._waitFor = null;
            c._resumeTime = -1f;
            while (!c._bDone)
            {
                if (c._stack.Count == 0)
                {
                    FinishCoroutine(c);
                    return;
                }
                IEnumerator top = c._stack.Peek();
                bool bMoved;
                try
                {
                    bMoved = top.MoveNext();
                }
                catch (Exception e)
                {
                    ReportException(e);
                    FinishCoroutine(c);
                    return;
                }
                if (c._bDone)
                {
                    return;
                }
                if (!bMoved)
                {
                    c._stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                IEnumerator nested = yielded as IEnumerator;
                if (nested != null)
                {
                    c._stack.Push(nested);
                    continue;
                }
                WaitForSeconds wait = yielded as WaitForSeconds;
                if (wait != null)
                {
                    c._waitFor = s_waitTime;
                    c._resumeTime = Time.time + wait._seconds;
                    return;
                }
                c._waitFor = yielded;
                return;
            }
        }

        private static bool IsReady(Coroutine c, bool bEndOfFrame)
        {
            object waitFor = c._waitFor;
            if (bEndOfFrame)
            {
                return waitFor is WaitForEndOfFrame;
            }
            if (waitFor is WaitForEndOfFrame || c._lastStepFrame >= Time.frameCount)
            {
                return false;
            }
            if (waitFor == s_waitTime)
            {
                return Time.time >= c._resumeTime;
            }
            Coroutine other = waitFor as Coroutine;
            if (other != null)
            {
                return other._bDone;
            }
            AsyncOperation operation = waitFor as AsyncOperation;
            if (operation != null)
            {
                return operation.isDone;
            }
            // Any other yielded value, null included, resumes the coroutine on the next frame.
            // Unity resumes a WaitForFixedUpdate after the physics step, which this loop does not
            // have; here it is treated like null.
            return true;
        }

        /// <summary>Resumes the coroutines whose wait is over. Passes repeat so that a coroutine waiting on
        /// one that ends in this frame resumes in this frame too; none resumes twice in a frame.</summary>
        private static void RunCoroutines(bool bEndOfFrame)
        {
            for (int pass = 0; pass < 16; pass++)
            {
                bool bAdvanced = false;
                foreach (Coroutine c in s_coroutines.ToArray())
                {
                    if (c._bDone || (bEndOfFrame && pass > 0))
                    {
                        continue;
                    }
                    MonoBehaviour owner = c._owner;
                    if (owner._bDestroyed || !owner._gameObject.activeInHierarchy)
                    {
                        FinishCoroutine(c);
                        continue;
                    }
                    if (IsReady(c, bEndOfFrame))
                    {
                        AdvanceCoroutine(c);
                        bAdvanced = true;
                    }
                }
                if (!bAdvanced || bEndOfFrame)
                {
                    return;
                }
            }
        }
        #endregion

        #region Invoke
        internal static void AddInvoke(MonoBehaviour target, string methodName, float delay, float repeatRate)
        {
            s_invokes.Add(new InvokeEntry
            {
                Target = target,
                MethodName = methodName,
                Time = Time.time + Math.Max(0f, delay),
                RepeatRate = repeatRate
            });
        }

        internal static void CancelInvokes(MonoBehaviour target, string methodName)
        {
            foreach (InvokeEntry entry in s_invokes)
            {
                if (entry.Target == (object)target && (methodName == null || entry.MethodName == methodName))
                {
                    entry.BCancelled = true;
                }
            }
        }

        internal static bool IsInvoking(MonoBehaviour target, string methodName)
        {
            foreach (InvokeEntry entry in s_invokes)
            {
                if (!entry.BCancelled && entry.Target == (object)target && (methodName == null || entry.MethodName == methodName))
                {
                    return true;
                }
            }
            return false;
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry entry in s_invokes.ToArray())
            {
                if (entry.BCancelled)
                {
                    continue;
                }
                if (entry.Target._bDestroyed)
                {
                    entry.BCancelled = true;
                    continue;
                }
                if (entry.Time > Time.time)
                {
                    continue;
                }
                if (entry.RepeatRate > 0f)
                {
                    entry.Time += entry.RepeatRate;
                    if (entry.Time <= Time.time)
                    {
                        entry.Time = Time.time + entry.RepeatRate;
                    }
                }
                else
                {
                    entry.BCancelled = true;
                }
                if (FindMethod(entry.Target.GetType(), entry.MethodName, 0) == null)
                {
                    LogError("Trying to Invoke method: " + entry.Target.GetType().Name + "." + entry.MethodName + " couldn't be called.");
                    continue;
                }
                CallMessage(entry.Target, entry.MethodName);
            }
        }
        #endregion
    }
}
