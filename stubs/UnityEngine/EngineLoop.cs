// Stand-in for Unity's player loop, driven by the console host and the tests (not part of Unity's API):
// frames, held keys, the quit message, end-of-frame destroys, and the registry of live objects.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using QFramework;
using RenveVanDataAnalysis;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private const BindingFlags MethodFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        private static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> lastHeldKeys = new HashSet<KeyCode>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Every live GameObject, in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>
        /// One frame: Start (once) then Update on every enabled behaviour active in the hierarchy, in creation order;
        /// then Timer and AnimSystem ticks; then the pending destroys; then the held keys are released.
        /// </summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            MonoBehaviour[] snapshot = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in snapshot)
            {
                if (IsRunning(behaviour) && started.Add(behaviour))
                {
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in snapshot)
            {
                if (IsRunning(behaviour) && started.Contains(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            Timer.Tick(dt);
            AnimSystem.Tick(dt);
            FlushDestroys();
            lastHeldKeys.Clear();
            lastHeldKeys.UnionWith(heldKeys);
            heldKeys.Clear();
        }

        /// <summary>Holds the key until the end of the next Step; Input.GetKeyDown is true in the first of held Steps in a row.</summary>
        public static void HoldKey(KeyCode key) => heldKeys.Add(key);

        /// <summary>Sends OnApplicationQuit to every behaviour, then saves PlayerPrefs (as Unity does on quit).</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                Send(behaviour, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
        }

        /// <summary>Runs the pending destroys now (Step does this at the end of each frame).</summary>
        public static void FlushDestroys()
        {
            while (pendingDestroys.Count > 0)
            {
                Object[] batch = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj);
                }
            }
        }

        /// <summary>Forgets every object, pending destroy, held key, timer, anim, open panel, loaded asset and tracked event; resets Time.</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            started.Clear();
            pendingDestroys.Clear();
            heldKeys.Clear();
            lastHeldKeys.Clear();
            Time.deltaTime = 0f;
            Time.time = 0f;
            Timer.Reset();
            AnimSystem.Reset();
            UIMgr.Reset();
            Camera.ResetMain();
            Resources.Clear();
            RenveVanHelper.Clear();
        }

        /// <summary>False once the object has been destroyed (or for null).</summary>
        public static bool IsAlive(Object obj) => obj != null && !obj.destroyed;

        internal static bool IsKeyHeld(KeyCode key) => heldKeys.Contains(key);

        internal static bool WasKeyHeld(KeyCode key) => lastHeldKeys.Contains(key);

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void Track(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                behaviours.Add(behaviour);
            }
        }

        internal static void SendAwake(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                Send(behaviour, "Awake");
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj != null && !obj.destroyed && !pendingDestroys.Contains(obj))
            {
                pendingDestroys.Add(obj);
            }
        }

        private static bool IsRunning(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.SetParent(null, false);
                DestroyTree(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                DestroyComponent(component);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component component in go.components.ToArray())
            {
                DestroyComponent(component);
            }
            foreach (Transform child in new List<Transform>(go.transform.Children))
            {
                DestroyTree(child.gameObject);
            }
        }

        private static void DestroyComponent(Component component)
        {
            component.destroyed = true;
            if (component is MonoBehaviour behaviour)
            {
                behaviours.Remove(behaviour);
                started.Remove(behaviour);
                Send(behaviour, "OnDestroy");
            }
        }

        /// <summary>Calls the named message method (private or public, on the type or a base type) if it has one, as Unity does.</summary>
        private static void Send(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(Component); t = t.BaseType)
                {
                    method = Array.Find(t.GetMethods(MethodFlags), m => m.Name == message && m.GetParameters().Length == 0);
                }
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
