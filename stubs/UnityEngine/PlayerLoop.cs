// Stand-in for the Unity engine: the player loop that the start and the tests drive one frame at a
// time, the scenes the start registers, coroutines, Time and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> sObjects = new List<GameObject>();
        internal static readonly List<Object> sPendingDestroys = new List<Object>();
        internal static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<string, Action>> sScenes = new List<KeyValuePair<string, Action>>();
        internal static int sPendingLevel = -1;
        internal static int sFrame;

        /// <summary>Scenes are numbered in the order they are registered, as in the build settings.</summary>
        public static void RegisterScene(string name, Action build)
        {
            sScenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static int SceneIndex(string name)
        {
            int index = sScenes.FindIndex(scene => scene.Key == name);
            if (index < 0)
                throw new ArgumentException("Level '" + name + "' is not registered", "name");
            return index;
        }

        /// <summary>
        /// Runs one frame: input edges, the Starts that are due, FixedUpdate, trigger contacts,
        /// Update, audio, coroutines, then the end of the frame: its coroutines, destroys and a
        /// pending level load.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            sFrame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.sTime += Time.deltaTime;
            Input.BeginFrame();

            ForEachBehaviour(behaviour => Tick(behaviour, null));
            // FixedUpdate runs exactly once per frame, and Time.deltaTime keeps the frame's value;
            // Unity runs it zero or more times per frame at a fixed step and gives
            // Time.fixedDeltaTime as deltaTime inside it.
            ForEachBehaviour(behaviour => Tick(behaviour, "FixedUpdate"));
            Physics.UpdateTriggers();
            // LateUpdate is never sent here; Unity calls it after every Update.
            ForEachBehaviour(behaviour => Tick(behaviour, "Update"));
            foreach (GameObject gameObject in sObjects.Where(go => go.activeInHierarchy).ToArray())
                foreach (AudioSource source in gameObject.GetComponents<AudioSource>())
                    source.Advance(deltaTime);

            foreach (Coroutine coroutine in sCoroutines.ToArray())
                if (!coroutine.mDone && !(coroutine.mWaitingFor is WaitForEndOfFrame) && coroutine.IsDue())
                    coroutine.Step();
            foreach (Coroutine coroutine in sCoroutines.ToArray())
                if (!coroutine.mDone && coroutine.mWaitingFor is WaitForEndOfFrame)
                    coroutine.Step();
            // A coroutine ends only when it finishes or its owner is destroyed, so one on a
            // deactivated object keeps running here; Unity stops all coroutines of a GameObject
            // when it is deactivated.
            sCoroutines.RemoveAll(coroutine => coroutine.mDone || coroutine.mOwner == null);

            Object[] destroys = sPendingDestroys.ToArray();
            sPendingDestroys.Clear();
            foreach (Object obj in destroys)
                DestroyNow(obj);

            if (sPendingLevel >= 0)
            {
                int level = sPendingLevel;
                sPendingLevel = -1;
                foreach (GameObject gameObject in sObjects.Where(go => go.transform.parent == null && !go.mKeptOnLoad).ToArray())
                    DestroyNow(gameObject);
                Application.loadedLevel = level;
                sScenes[level].Value();
            }
        }

        private static void ForEachBehaviour(Action<MonoBehaviour> action)
        {
            foreach (GameObject gameObject in sObjects.ToArray())
                foreach (Component component in gameObject.mComponents.ToArray())
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && behaviour.mAwoken && behaviour.enabled && !behaviour.mDestroyed && gameObject.activeInHierarchy)
                        action(behaviour);
                }
        }

        private static void Tick(MonoBehaviour behaviour, string message)
        {
            if (!behaviour.mStarted)
            {
                behaviour.mStarted = true;
                behaviour.SendMessage("Start");
            }
            if (message != null)
                behaviour.SendMessage(message);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
                return;
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                if (gameObject.transform.mParent != null)
                    gameObject.transform.mParent.mChildren.Remove(gameObject.transform);
                var tree = new List<GameObject>();
                CollectTree(gameObject, tree);
                foreach (GameObject member in tree)
                    foreach (Component component in member.mComponents.ToArray())
                        NotifyDestroy(component);
                foreach (GameObject member in tree)
                {
                    member.mDestroyed = true;
                    member.mComponents.ForEach(component => component.mDestroyed = true);
                    sObjects.Remove(member);
                }
            }
            else
            {
                Component component = (Component)obj;
                component.gameObject.mComponents.Remove(component);
                NotifyDestroy(component);
                component.mDestroyed = true;
            }
        }

        private static void CollectTree(GameObject gameObject, List<GameObject> tree)
        {
            tree.Add(gameObject);
            foreach (Transform child in gameObject.transform.mChildren)
                CollectTree(child.gameObject, tree);
        }

        private static void NotifyDestroy(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && behaviour.mAwoken)
                behaviour.SendMessage("OnDestroy");
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>Counts scaled time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;
        public WaitForSeconds(float seconds) { mSeconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour mOwner;
        private readonly IEnumerator mRoutine;
        internal bool mDone;
        internal object mWaitingFor;
        private int mYieldFrame;
        private double mYieldTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            mOwner = owner;
            mRoutine = routine;
        }

        /// <summary>As in Unity, an exception is logged and ends only the routine that threw it.</summary>
        internal void Step()
        {
            bool next = false;
            try
            {
                next = mOwner != null && mRoutine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            if (!next)
            {
                mDone = true;
                return;
            }
            mWaitingFor = mRoutine.Current;
            mYieldFrame = PlayerLoop.sFrame;
            mYieldTime = Time.sTime;
        }

        internal bool IsDue()
        {
            if (PlayerLoop.sFrame <= mYieldFrame)
                return false;
            WaitForSeconds seconds = mWaitingFor as WaitForSeconds;
            if (seconds != null)
                return Time.sTime - mYieldTime >= seconds.mSeconds - 1e-6;
            Coroutine other = mWaitingFor as Coroutine;
            return other == null || other.mDone;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>Kept in double, as Unity does, so that short waits don't drift.</summary>
        internal static double sTime;
        public static float time { get { return (float)sTime; } }
        public static float timeScale { get; set; } = 1f;
    }

    public enum SystemLanguage
    {
        /// <summary>
        /// Only six values; Unity's SystemLanguage has many more languages, and its members have
        /// other numbers, so casts to and from int differ.
        /// </summary>
        English, French, German, Portuguese, Spanish, Unknown
    }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }

        public static int loadedLevel { get; internal set; }

        /// <summary>Read from the LANG environment variable, e.g. pt_BR.UTF-8.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                switch (lang.Length >= 2 ? lang.Substring(0, 2) : lang)
                {
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "pt": return SystemLanguage.Portuguese;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            PlayerLoop.sPendingLevel = index;
        }

        public static void LoadLevel(string name)
        {
            // An unregistered name throws ArgumentException here; Unity logs an error and loads
            // nothing.
            LoadLevel(PlayerLoop.SceneIndex(name));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        /// <summary>
        /// Does nothing; in the Unity editor Debug.Break pauses play.
        /// </summary>
        public static void Break() { }
    }
}
