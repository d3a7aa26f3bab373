// Stand-in for UnityEngine.GameObject (Unity is not available here): components, children through its
// Transform, activation with Awake / OnEnable / OnDisable.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        /// <summary>
        /// Types other than RectTransform are ignored here; Unity adds a component of each listed
        /// type.
        /// </summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Host.objects.Add(this);
            transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(transform);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !asset && !destroyed && (ReferenceEquals(transform.parentTransform, null) || transform.parentTransform.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            foreach (var f in type.GetFields())
            {
                // Unity's serializer gives every public event and array a value.
                if (f.GetValue(component) != null) continue;
                if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) f.SetValue(component, Activator.CreateInstance(f.FieldType));
                else if (f.FieldType.IsArray) f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
            Attach(component);
            Host.Refresh(this);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Host.behaviours.Add(behaviour);
            if (component is Rigidbody2D body) Host.bodies.Add(body);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T found) return found;
            return default(T);
        }

        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

        public T GetComponentInChildren<T>()
        {
            var all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        /// <summary>Depth first, self first, skipping inactive children.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            foreach (var c in components) if (c is T t) found.Add(t);
            foreach (var child in transform.children) if (child.gameObject.activeSelf) child.gameObject.Collect(found);
        }

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.active = active;
            copy.tag = tag;
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            // Only offsetMax of the RectTransform layout is copied; Unity's clone keeps the whole
            // layout.
            if (transform is RectTransform rect) ((RectTransform)copy.transform).offsetMax = rect.offsetMax;
            copy.transform.parentTransform = parent;
            if (!ReferenceEquals(parent, null)) parent.children.Add(copy.transform);
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var clone = (Component)c.Copy();
                if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.isOn = behaviour.started = false;
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (var child in transform.children) child.gameObject.CopyTree(copy.transform, map);
            return copy;
        }
    }
}
