// Stand-in for Unity's runtime (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, ScriptableObject and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_Name;
        internal bool destroyed;

        public virtual string name { get => m_Name ?? ""; set => m_Name = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) => FindAll(type).FirstOrDefault();

        static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed && (!(c is Behaviour b) || b.enabled)) yield return c;
            }
        }

        public static T Instantiate<T>(T original) where T : Object => Cloner.Instantiate(original, null, true, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Cloner.Instantiate(original, parent, false, true);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
            => Cloner.Instantiate(original, parent, worldPositionStays, true);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, dontDestroyOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // A destroyed object is left as it is in this stub, while Unity throws a
            // MissingReferenceException when SetActive is called on a destroyed GameObject.
            if (activeSelfValue == value || destroyed) return;
            activeSelfValue = value;
            Sync(this);
        }

        // Brings every behaviour below go in line with its activity: Awake, OnEnable, OnDisable.
        internal static void Sync(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b) b.Refresh();
            foreach (Transform child in go.transform.children.ToArray())
                Sync(child.gameObject);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform)) return transform is RectTransform r ? r : ReplaceTransform();
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b)
            {
                Engine.behaviours.Add(b);
                b.Refresh();
            }
            return c;
        }

        RectTransform ReplaceTransform()
        {
            Transform old = transform;
            var rt = new RectTransform { gameObject = this, lp = old.lp, lr = old.lr, ls = old.ls, parentT = old.parentT };
            rt.children.AddRange(old.children);
            foreach (Transform child in rt.children) child.parentT = rt;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            components[0] = rt;
            old.destroyed = true;
            return rt;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (c is T t && !c.destroyed) list.Add(t);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, list, includeInactive);
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed) received |= mb.Message(methodName, value, true);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// This stub matches only the bare object name, unlike Unity, whose Find also accepts a
        /// hierarchy path with '/' separators.
        /// </summary>
        public static GameObject Find(string name)
            => Engine.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject != null ? gameObject.name : base.name; set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        internal bool awoken, started, live;

        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled != value) { m_Enabled = value; Refresh(); } }
        }

        internal void Refresh()
        {
            if (destroyed || Cloner.building > 0 || gameObject == null) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                (this as MonoBehaviour)?.Message("Awake");
                active = !destroyed && gameObject.activeInHierarchy;
            }
            if (active && m_Enabled && !live)
            {
                live = true;
                (this as MonoBehaviour)?.Message("OnEnable");
            }
            else if ((!active || !m_Enabled) && live)
            {
                live = false;
                (this as MonoBehaviour)?.Message("OnDisable");
            }
            if (!gameObject.activeInHierarchy) (this as MonoBehaviour)?.StopAllCoroutines();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo[] found)) return found;
            found = new MethodInfo[0];
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found.Length == 0; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
            return methods[(type, name)] = found;
        }

        // Calls the named method (any access level) with value when it takes one; false when there is none.
        internal bool Message(string name, object value = null, bool withValue = false)
        {
            MethodInfo[] found = Find(GetType(), name);
            MethodInfo one = found.FirstOrDefault(x => x.GetParameters().Length == 1 && (value == null
                ? !x.GetParameters()[0].ParameterType.IsValueType : x.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
            MethodInfo zero = found.FirstOrDefault(x => x.GetParameters().Length == 0);
            MethodInfo m = withValue && value != null ? one ?? zero : zero ?? (withValue ? one : null);
            if (m == null) return false;
            try { m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this };
            c.stack.Push(routine);
            Engine.coroutines.Add(c);
            c.Advance();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this) routine.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines)
                if (c.owner == this) c.done = true;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        /// <summary>
        /// No Awake or OnEnable message is sent to the new instance in this stub, unlike Unity,
        /// which calls both when a ScriptableObject is created.
        /// </summary>
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal float resumeTime;
        internal bool done;

        // Runs the routine (and routines it yields) up to its next wait.
        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                wait = top.Current;
                if (wait is IEnumerator nested) { stack.Push(nested); continue; }
                waitFrame = Time.frameCount + (wait is WaitForEndOfFrame && Engine.inEndOfFrame ? 1 : 0);
                if (wait is WaitForSeconds w) resumeTime = Time.time + w.seconds;
                return;
            }
        }

        internal bool Ready(bool endOfFrame)
        {
            if (done || owner == null) return false;
            if (wait is WaitForEndOfFrame) return endOfFrame && Time.frameCount >= waitFrame;
            if (endOfFrame) return false;
            if (wait is Coroutine c) return c.done;
            if (wait is AsyncOperation op) return op.isDone;
            if (wait is WaitForSeconds) return Time.frameCount > waitFrame && Time.time >= resumeTime;
            return Time.frameCount > waitFrame;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)] public abstract class PropertyAttribute : Attribute { }

    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    // Copies objects the way Unity's Instantiate does: new components, serialized fields copied, inner references remapped.
    static class Cloner
    {
        internal static int building;

        internal static T Instantiate<T>(T original, Transform parent, bool worldPositionStays, bool hasParent) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            building++;
            GameObject root;
            try
            {
                root = CloneTree(src, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component) CopyFields(pair.Key, pair.Value, typeof(Component), map, 0);
                root.name = src.name + "(Clone)";
                Transform t = root.transform, s = src.transform;
                if (!hasParent || worldPositionStays)
                {
                    Vector3 scale = s.lossyScale;
                    if (hasParent) t.SetParent(parent, false);
                    t.position = s.position;
                    t.rotation = s.rotation;
                    if (hasParent) t.localScale = t.parentT == null ? scale : Div(scale, t.parentT.lossyScale);
                }
                else t.SetParent(parent, false);
            }
            finally { building--; }
            GameObject.Sync(root);
            return original is GameObject ? (T)(Object)root : (T)map[original];
        }

        internal static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { activeSelfValue = src.activeSelfValue };
            map[src] = go;
            foreach (Component c in src.components)
                if (!c.destroyed) map[c] = go.AddComponent(c.GetType());
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static bool Serialized(FieldInfo f)
            => !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
               && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && SerializableType(f.FieldType);

        static bool SerializableType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsAbstract || t.IsGenericType || typeof(Delegate).IsAssignableFrom(t) || (t.Namespace ?? "").StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(object src, object dst, Type stop, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && t != stop && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) f.SetValue(dst, Copy(f.GetValue(src), map, depth));
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null in the copy in this stub, whereas Unity's serializer gives a
            // null field of a [Serializable] class type a new default instance.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || (t.IsValueType && t.Namespace == "UnityEngine")) return v;
            if (depth > 10) return null;
            if (v is Array a)
            {
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
                return r;
            }
            if (v is IList list && t.IsGenericType)
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (object e in list) r.Add(Copy(e, map, depth + 1));
                return r;
            }
            object n = Activator.CreateInstance(t, true);
            CopyFields(v, n, null, map, depth + 1);
            return n;
        }
    }
}
