// Stand-in for Unity's player loop, loader and input, not the real thing: Engine.Frame runs one
// frame, Engine.Click stands in for a tap, Engine.Reset empties the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags AllFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float wait;
        }

        /// <summary>
        /// One frame: Awake and Start for what has not started (what this creates starts too), then
        /// Update, then the coroutines, then the destroys whose time has come.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<Component> waiting;
            // Only Awake, Start, Update and OnDestroy are ever sent; OnEnable, OnDisable and
            // LateUpdate never are, unlike in Unity.
            while ((waiting = Live().Where(c => !c.started).ToList()).Count > 0)
            {
                // Awake waits for the next Frame here, where Unity calls it as soon as a component
                // is added or an object instantiated.
                foreach (var c in waiting.Where(c => !c.awoken))
                {
                    c.awoken = true;
                    Send(c, "Awake");
                }
                foreach (var c in waiting.Where(c => !c.started && IsLive(c)))
                {
                    c.started = true;
                    Send(c, "Start");
                }
            }
            foreach (var c in Live().ToList())
                if (c.started && IsLive(c))
                    Send(c, "Update");
            foreach (var co in coroutines.ToList())
            {
                // Disabling just the component ends its coroutines here; Unity keeps them running
                // until the GameObject is deactivated or destroyed.
                if (!IsLive(co.owner))
                    coroutines.Remove(co);
                else if ((co.wait -= deltaTime) <= 0)
                    Step(co);
            }
            foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.target);
            }
        }

        /// <summary>A tap: reaches the object only while it is active and no CanvasGroup on it or above blocks raycasts.</summary>
        public static bool Click(GameObject target)
        {
            if (!target.activeInHierarchy || Groups(target).Any(g => !g.blocksRaycasts))
                return false;
            // Handlers run only on the target's own components; Unity's event system passes the
            // event up to the nearest parent that has one.
            var data = new PointerEventData();
            foreach (var h in target.components.OfType<IPointerDownHandler>().ToList()) h.OnPointerDown(data);
            foreach (var h in target.components.OfType<IPointerUpHandler>().ToList()) h.OnPointerUp(data);
            foreach (var h in target.components.OfType<IPointerClickHandler>().ToList()) h.OnPointerClick(data);
            return true;
        }

        /// <summary>Destroys every object at once, so that a new scene can be built.</summary>
        public static void Reset()
        {
            foreach (var o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            destroys.Clear();
            coroutines.Clear();
            Time.time = 0;
        }

        internal static IEnumerable<CanvasGroup> Groups(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                foreach (var g in t.gameObject.components.OfType<CanvasGroup>())
                    yield return g;
        }

        static IEnumerable<Component> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(IsLive);

        static bool IsLive(Component c) => c && c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled);

        /// <summary>Calls a message method found by name, public or private, the most derived one winning.</summary>
        static void Send(Component c, string message)
        {
            var key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = key.Item1; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, AllFields, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            // An exception from a message leaves Frame at once, skipping the remaining components;
            // Unity logs it and carries on.
            try
            {
                method?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
        }

        static void Step(Coroutine co)
        {
            // Any yield other than WaitForSeconds, a nested IEnumerator included, only waits for
            // the next Frame; Unity would run a nested IEnumerator to its end first.
            if (!co.routine.MoveNext())
                coroutines.Remove(co);
            else
                co.wait = co.routine.Current is WaitForSeconds w ? w.seconds : 0;
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target)
                destroys.Add((target, Time.time + delay));
        }

        static void DestroyNow(Object target)
        {
            if (!target)
                return;
            if (target is GameObject go)
            {
                foreach (Transform child in go.transform)
                    DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList())
                    DestroyNow(c);
                go.transform.SetParent(null);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (target is Component c)
            {
                // OnDestroy is sent even to components that never awoke; Unity sends it only to
                // objects that were once active.
                Send(c, "OnDestroy");
                c.destroyed = true;
                if (!(c is Transform))
                    c.gameObject.components.Remove(c);
            }
        }

        /// <summary>Fields that Unity's serializer keeps: public or [SerializeField], of the type and its bases.</summary>
        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(AllFields))
                    if (IsSerialized(f))
                        yield return f;
        }

        static bool IsSerialized(FieldInfo f) => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly;

        static bool IsSerializableClass(Type t) => t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t)
            && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false);

        static object New(Type t) => t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : RuntimeHelpers.GetUninitializedObject(t);

        /// <summary>As Unity's loader leaves them: null strings, arrays, Lists and [Serializable] classes made; object references stay null.</summary>
        internal static void FillSerialized(object target, int depth = 0)
        {
            foreach (var f in SerializedFields(target.GetType()))
            {
                var t = f.FieldType;
                if (f.GetValue(target) != null || depth > 7)
                    continue;
                if (t == typeof(string))
                    f.SetValue(target, "");
                else if (t.IsArray)
                    f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(target, Activator.CreateInstance(t));
                else if (IsSerializableClass(t))
                {
                    var value = New(t);
                    FillSerialized(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        /// <summary>
        /// Copies the whole hierarchy of the original's GameObject: every field of every component,
        /// references inside the hierarchy pointing at the copies, UnityEvents, Lists and arrays new.
        /// </summary>
        internal static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(source, map);
            // Every field of each component is copied, private and non-serialized ones included;
            // Unity's Instantiate copies only serialized fields, leaving the rest at their initial
            // values.
            foreach (var pair in map)
                if (pair.Key is Component c)
                    CopyFields(c, pair.Value, map, typeof(Component));
            copy.transform.parentTransform = null;
            copy.name = source.name + "(Clone)";
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.SetActive(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Where(c => c != source.transform))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform)
                Clone(child.gameObject, map);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, Type stop)
        {
            for (var t = from.GetType(); t != stop; t = t.BaseType)
                foreach (var f in t.GetFields(AllFields))
                    f.SetValue(to, CopyValue(f.GetValue(from), map, IsSerialized(f)));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, bool serialized)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var copy) ? copy : o;
                case UnityEventBase e:
                    return e.Copy();
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++)
                        array.SetValue(CopyValue(a.GetValue(i), map, serialized), i);
                    return array;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list)
                        newList.Add(CopyValue(item, map, serialized));
                    return newList;
            }
            if (!serialized || !IsSerializableClass(value.GetType()))
                return value;
            var result = New(value.GetType());
            CopyFields(value, result, map, typeof(object));
            return result;
        }
    }
}
