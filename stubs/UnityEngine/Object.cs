// Stand-in for UnityEngine.Object (Unity is not available here): names, Unity's null for destroyed objects,
// Instantiate's deep copy and end-of-frame Destroy.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int serial;
        internal int id = ++serial;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? (bool)b && ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return id; }

        internal Object Copy()
        {
            var copy = (Object)MemberwiseClone();
            copy.id = ++serial;
            return copy;
        }

        /// <summary>
        /// Copies the whole GameObject with its components and children; fields of the copied scripts that point
        /// into the copied hierarchy are pointed at the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = source.CopyTree(null, map);
            foreach (var clone in map.Values)
            {
                for (var t = clone.GetType(); clone is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(clone) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(clone, mapped);
                    }
                }
            }
            Host.Refresh(copy);
            return (T)map[original];
        }

        public static void Destroy(Object obj)
        {
            if (obj) Host.pendingDestroy.Add(obj);
        }

        public override string ToString() { return name; }
    }
}
