// Stand-in for the Unity engine: Object and GameObject, with only the members that src/ calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // A destroyed object compares == null, as in Unity.
        internal virtual bool Gone { get { return false; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.Gone;
            bool bNull = (object)b == null || b.Gone;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned here, and passing a component throws. Unity clones
            // the component's object and returns the copy of that component.
            GameObject source = (GameObject)(Object)original;
            return (T)(Object)Engine.Clone(source, source.transform.position, source.transform.angle, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation.Angle(), null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation.Angle(), parent);
        }

        // Removed at the end of the frame, children too; Destroy(null) does nothing.
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            GameObject target = obj as GameObject;
            // Destroying a component here marks its whole GameObject for removal, unlike Unity,
            // which removes only that component.
            if (target == null) target = ((Component)obj).gameObject;
            target.destroying = true;
            foreach (GameObject other in Engine.Scene.ToArray())
            {
                if (other.transform.parent != null && other.transform.parent.gameObject == target) Destroy(other);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool destroying;
        internal bool destroyed;
        internal bool asset;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            Attach(new Transform());
            if (asset) Engine.Assets.Add(this); else Engine.Scene.Add(this);
        }

        internal override bool Gone { get { return destroyed; } }
        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }

        internal Component Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }
        public Component AddComponent(System.Type type) { return Attach((Component)System.Activator.CreateInstance(type)); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(System.Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component)) return component;
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject obj in Engine.Scene)
            {
                // Objects marked for destruction this frame are skipped here, while in Unity they
                // can still be found until the frame ends.
                if (!obj.destroying && !obj.destroyed && obj.name == name) return obj;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject obj in Engine.Scene)
            {
                if (!obj.destroying && !obj.destroyed && obj.tag == tag) return obj;
            }
            return null;
        }
    }
}
