// Stand-in for the Unity engine: Object, GameObject, the component classes and Transform, with
// Unity's lifecycle (Awake on activation, deferred Destroy, destroyed objects equal to null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class Object
    {
        internal bool mDestroyed;
        private string mName = string.Empty;

        public virtual string name { get { return mName; } set { mName = value; } }

        /// <summary>
        /// Equals compares identity only, so a destroyed object's Equals(null) is false here;
        /// Unity's Equals uses the same test as ==, so a destroyed object equals null there.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Gives only the name; Unity's ToString adds the type in parentheses, such as "Player
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }

        /// <summary>As in Unity, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.mDestroyed;
            bool yNull = ReferenceEquals(y, null) || y.mDestroyed;
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone;
            GameObject.sSuspendAwake++;
            try
            {
                clone = CloneTree(source, map);
                clone.transform.localPosition = source.transform.position;
                clone.transform.localScale = source.transform.lossyScale;
                clone.name = source.name + "(Clone)";
                foreach (var pair in map)
                    if (pair.Key is Component && !(pair.Key is Transform))
                        CopySerializedFields(pair.Key, pair.Value, map);
            }
            finally
            {
                GameObject.sSuspendAwake--;
            }
            clone.AwakeTree();
            return original is GameObject ? clone : map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.mActiveSelf = source.mActiveSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.mComponents)
                if (!(component is Transform))
                    map[component] = copy.AddComponent(component.GetType());
            foreach (Transform child in source.transform.mChildren)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.mParent = copy.transform;
                copy.transform.mChildren.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>Copies what Unity serializes: public fields and [SerializeField] ones.</summary>
        private static void CopySerializedFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false) || !(field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                        continue;
                    field.SetValue(target, CopyValue(field.GetValue(source), map));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object unityObject = value as Object;
            if (!ReferenceEquals(unityObject, null))
            {
                Object copy;
                return map.TryGetValue(unityObject, out copy) ? copy : unityObject;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            // Values that are neither Unity objects nor arrays, such as a List or a serializable
            // class, are assigned by reference, so the clone and the original share them; Unity
            // serializes and deserializes them, so the clone gets its own copies.
            return value;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                PlayerLoop.sPendingDestroys.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            PlayerLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.mKeptOnLoad = true;
        }

        /// <summary>
        /// Only components are gathered, so FindObjectsOfType&lt;GameObject&gt;() gives an empty
        /// array here, whereas Unity returns the active GameObjects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.sObjects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.mComponents.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>Set while Resources builds a prefab: its objects stay out of the scene.</summary>
        internal static bool sBuildingPrefab;
        internal static int sSuspendAwake;

        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActiveSelf = true;
        internal bool mKeptOnLoad;
        internal readonly bool mInScene;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            mInScene = !sBuildingPrefab;
            AddComponent(typeof(Transform));
            if (mInScene)
                PlayerLoop.sObjects.Add(this);
        }

        public Transform transform { get { return (Transform)mComponents[0]; } }
        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return mActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>The old property: reads and sets the object's own flag.</summary>
        public bool active
        {
            get { return activeSelf; }
            set { SetActive(value); }
        }

        /// <summary>
        /// Only Awake is sent on activation. This stub never sends OnEnable or OnDisable, here or
        /// anywhere, while Unity sends OnEnable when a script becomes active and enabled and
        /// OnDisable when it is deactivated or destroyed.
        /// </summary>
        public void SetActive(bool value)
        {
            mActiveSelf = value;
            if (value)
                AwakeTree();
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform child in transform.mChildren.ToArray())
                child.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        /// <summary>In the scene, active, and not inside an Instantiate still copying fields.</summary>
        private bool CanAwake { get { return mInScene && sSuspendAwake == 0 && activeInHierarchy; } }

        internal void AwakeTree()
        {
            if (!CanAwake)
                return;
            foreach (Component component in mComponents.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && !behaviour.mDestroyed)
                    behaviour.AwakeOnce();
            }
            foreach (Transform child in transform.mChildren.ToArray())
                child.gameObject.AwakeTree();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.m_Type0) == null)
                    AddComponent(required.m_Type0);

            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.mGameObject = this;
            mComponents.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && CanAwake)
                behaviour.AwakeOnce();
            return component;
        }

        public Component GetComponent(Type type)
        {
            return mComponents.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in mComponents)
                if (component is T)
                    return (T)(object)component;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return mComponents.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        /// <summary>Depth first, the object itself included.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        private void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            found.AddRange(mComponents.OfType<T>());
            foreach (Transform child in transform.mChildren)
                child.gameObject.CollectInChildren(found, includeInactive);
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject.transform; } }

        public override string name
        {
            get { return mGameObject.name; }
            set { mGameObject.name = value; }
        }

        /// <summary>The old shortcut to the object's Camera.</summary>
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so setting it sends nothing; Unity's enabled property sends OnEnable or
        /// OnDisable when it changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken;
        internal bool mStarted;

        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> sMessages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal void AwakeOnce()
        {
            if (mAwoken)
                return;
            mAwoken = true;
            SendMessage("Awake");
        }

        /// <summary>
        /// The routine runs even when the object is inactive; Unity refuses to start a coroutine on
        /// an inactive GameObject and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            coroutine.Step();
            if (!coroutine.mDone)
                PlayerLoop.sCoroutines.Add(coroutine);
            return coroutine;
        }

        /// <summary>
        /// Calls the message by name, private ones too, at any level of the class chain; the most
        /// derived one wins.
        /// </summary>
        internal void SendMessage(string message, params object[] args)
        {
            MethodInfo method = FindMessage(GetType(), message, args.Length);
            if (method == null)
                return;
            try
            {
                method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                // The exception goes on to the caller, so an exception in Awake, Update or a
                // trigger message ends RunFrame; Unity logs such exceptions and carries on with
                // the frame.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static MethodInfo FindMessage(Type type, string message, int argCount)
        {
            Dictionary<string, MethodInfo> messages;
            if (!sMessages.TryGetValue(type, out messages))
                sMessages[type] = messages = new Dictionary<string, MethodInfo>();
            MethodInfo method;
            if (!messages.TryGetValue(message, out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && !m.IsAbstract && m.GetParameters().Length == argCount);
                messages[message] = method;
            }
            return method;
        }
    }

    /// <summary>Position and scale only: nothing in the game rotates.</summary>
    public sealed class Transform : Component
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 lossyScale
        {
            get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
            set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }

        /// <summary>Setting it keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 worldPosition = position;
                Vector3 worldScale = lossyScale;
                if (mParent != null)
                    mParent.mChildren.Remove(this);
                mParent = value;
                if (value != null)
                {
                    value.mChildren.Add(this);
                    Vector3 parentScale = value.lossyScale;
                    localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
                }
                else
                    localScale = worldScale;
                position = worldPosition;
            }
        }

        public int childCount { get { return mChildren.Count; } }
        public Transform GetChild(int index) { return mChildren[index]; }

        public void Translate(Vector3 translation) { position += translation; }

        public Vector3 TransformPoint(Vector3 point) { return localToWorldMatrix.MultiplyPoint3x4(point); }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 offset = point - position;
            Vector3 scale = lossyScale;
            return new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
        }

        public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TranslateScale(position, lossyScale); } }
    }
}
