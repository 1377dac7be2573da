// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform). It keeps the hierarchy, names, activity, components and
// the MonoBehaviour messages that the game relies on; the frame loop that drives them is EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objName = "";

        public string name { get => GetObjName(); set => SetObjName(value); }
        internal virtual string GetObjName() => objName;
        internal virtual void SetObjName(string n) { objName = n ?? ""; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object x, Object y) { bool xn = IsNull(x), yn = IsNull(y); return xn || yn ? xn && yn : ReferenceEquals(x, y); }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj) { if (!IsNull(obj)) EngineLoop.DestroyLater(obj); }
        /// <summary>
        /// The delay t is ignored in this stub, and the object is destroyed like a plain Destroy
        /// call; Unity waits t seconds before destroying it.
        /// </summary>
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) EngineLoop.DestroyLater(obj); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) EngineLoop.DestroyNow(obj); }
        /// <summary>
        /// This stub has an empty body, so the call does nothing; Unity keeps the target's root
        /// object alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object FindObjectOfType(Type type) => EngineLoop.FindAll(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object[] FindObjectsOfType(Type type) => EngineLoop.FindAll(type).ToArray();
        public static T[] FindObjectsOfType<T>() where T : Object => EngineLoop.FindAll(typeof(T)).Cast<T>().ToArray();

        public static T Instantiate<T>(T original) where T : Object => (T)EngineLoop.Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)EngineLoop.Clone(original, parent);
        /// <summary>
        /// worldPositionStays is ignored in this stub; in Unity, false makes the copy keep its
        /// local values under the new parent instead of its world position.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)EngineLoop.Clone(original, parent);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var c = (T)EngineLoop.Clone(original, null);
            var t = (c as GameObject)?.transform ?? (c as Component)?.transform;
            if (t != null) { t.position = position; t.localRotation = rotation; }
            return c;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var c = (T)EngineLoop.Clone(original, parent);
            var t = (c as GameObject)?.transform ?? (c as Component)?.transform;
            if (t != null) { t.position = position; t.localRotation = rotation; }
            return c;
        }
        public static Object Instantiate(Object original) => EngineLoop.Clone(original, null);

        /// Copy for plain assets (textures, materials...): a memberwise copy.
        internal virtual Object CloneAsset() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        /// Made by the scene stand-in (a scene object, a field's placeholder, a prefab or their copies):
        /// it answers GetComponent and Find of what a scene or prefab would have held.
        internal bool placeholder;
        /// A prefab asset from Resources: outside the scene, no messages.
        internal bool isAsset;
        internal int sceneOrder;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            // Every GameObject gets a RectTransform in this stub; in Unity a new GameObject gets a
            // plain Transform, and a RectTransform only for UI objects.
            var tr = new RectTransform();
            tr.gameObject = this;
            components.Add(tr);
            EngineLoop.Register(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => !destroyed && !isAsset && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            bool now = activeInHierarchy;
            if (was != now) EngineLoop.ActivationChanged(this, now);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => EngineLoop.AddComponent(this, type);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            // On a placeholder, a missing concrete component is added and returned here; Unity's
            // GetComponent never adds a component and gives null when none is found.
            if (placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !destroyed) return AddComponent(type);
            return null;
        }
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => transform.GetComponentInParent<T>();

        public static GameObject Find(string name) => EngineLoop.FindGameObject(name);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go?.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        internal override string GetObjName() => go != null ? go.name : "";
        internal override void SetObjName(string n) { if (go != null) go.name = n; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var found = GetComponentsInChildren<T>(includeInactive);
            if (found.Length > 0) return found[0];
            if (go.placeholder && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract) return go.GetComponent<T>();
            return default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            void Walk(Transform t)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) return;
                foreach (var c in t.gameObject.components) if (!c.destroyed && c is T tc) list.Add(tc);
                foreach (var ch in t.children.ToArray()) Walk(ch);
            }
            Walk(transform);
            return list.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                foreach (var c in t.gameObject.components) if (!c.destroyed && c is T tc) return tc;
            return default;
        }
        public bool CompareTag(string t) => go.tag == t;
        /// Called on a stand-in component copied by Instantiate (to give it its own event objects).
        internal virtual void AfterClone() { }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && gameObject != null && gameObject.activeInHierarchy && mb.awoken)
                    EngineLoop.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabledFlag && gameObject != null && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal int order;
        internal readonly List<EngineLoop.Routine> routines = new List<EngineLoop.Routine>();

        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartRoutine(this, routine);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = EngineLoop.FindMethod(GetType(), methodName, 0);
            return m == null ? null : StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopCoroutine(IEnumerator routine) { foreach (var r in routines.ToArray()) if (r.root == routine) r.Stop(); }
        public void StopCoroutine(Coroutine routine) { routine?.routine?.Stop(); }

        public void Invoke(string methodName, float time) => EngineLoop.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => EngineLoop.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => EngineLoop.CancelInvoke(this, methodName);
        public bool IsInvoking(string methodName) => EngineLoop.IsInvoking(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        Vector3 localPos, localScl = Vector3.one;
        Quaternion localRot;

        public Transform parent { get => parentT; set => SetParent(value); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            var world = position;
            bool was = gameObject.activeInHierarchy;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            // Only the world position is carried over in this stub; Unity also keeps the world
            // rotation and scale when worldPositionStays is true.
            if (worldPositionStays) position = world;
            bool now = gameObject.activeInHierarchy;
            if (was != now) EngineLoop.ActivationChanged(gameObject, now);
        }
        /// On a scene placeholder a missing child (by index) is made, as the prefab would have held it.
        public Transform GetChild(int index)
        {
            while (gameObject.placeholder && index >= children.Count) EngineLoop.NewPlaceholder(children.Count.ToString(), this);
            return children[index];
        }
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        /// Finds a child by name or path ("a/b"). On a scene placeholder a missing child is made, as
        /// the scene or prefab would have held it.
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (var part in n.Split('/'))
            {
                var next = cur.children.FirstOrDefault(c => c.name == part && !c.destroyed);
                if (next == null)
                {
                    if (!cur.gameObject.placeholder) return null;
                    next = EngineLoop.NewPlaceholder(part, cur).transform;
                }
                cur = next;
            }
            return cur;
        }

        internal virtual void CopyFrom(Transform s) { localPos = s.localPos; localScl = s.localScl; localRot = s.localRot; }
        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 position
        {
            // The world position here uses the parents' scales and positions but not their
            // rotations; Unity also rotates the local offset by the parent's rotation.
            get => parentT == null ? localPos : parentT.position + Vector3.Scale(parentT.lossyScale, localPos);
            set
            {
                if (parentT == null) { localPos = value; return; }
                var s = parentT.lossyScale; var d = value - parentT.position;
                localPos = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 lossyScale => parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        /// <summary>
        /// The rotation property reads and writes the local rotation, so parents are ignored in
        /// this stub; in Unity it is the world rotation.
        /// </summary>
        public Quaternion rotation { get => localRot; set => localRot = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot.eulerAngles = value; }
        public Vector3 eulerAngles { get => localRot.eulerAngles; set => localRot.eulerAngles = value; }
        public void Rotate(Vector3 eulers) => localEulerAngles = localEulerAngles + eulers;
    }

    public sealed class RectTransform : Transform
    {
        Vector2 size = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get => new Vector2(localPosition.x, localPosition.y); set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 sizeDelta { get => size; set => size = value; }
        internal override void CopyFrom(Transform s)
        {
            base.CopyFrom(s);
            if (s is RectTransform r) { size = r.size; pivot = r.pivot; anchorMin = r.anchorMin; anchorMax = r.anchorMax; }
        }
        /// <summary>
        /// The rect's size here is sizeDelta alone. In Unity the size also includes the parent's
        /// size times the anchor span, so the two agree only when anchorMin equals anchorMax.
        /// </summary>
        public Rect rect => new Rect(-size.x * pivot.x, -size.y * pivot.y, size.x, size.y);
    }
}
