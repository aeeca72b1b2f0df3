// Stand-in for the Unity engine: GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, prefab, kept;

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.go = this;
            components.Add(transform);
            lock (Engine.Sync)
                Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentT is null || transform.parentT.go.activeInHierarchy);

        /// <summary>Live in the loaded scenes: not destroyed and not part of a registered prefab.</summary>
        internal bool InScene
        {
            get
            {
                if (destroyed)
                    return false;
                for (var t = transform; t is not null; t = t.parentT)
                    if (t.go.prefab)
                        return false;
                return true;
            }
        }

        internal GameObject Root
        {
            get
            {
                var t = transform;
                while (t.parentT is not null)
                    t = t.parentT;
                return t.go;
            }
        }

        public void SetActive(bool value)
        {
            Engine.MainThread("SetActive");
            lock (Engine.Sync)
            {
                bool was = activeInHierarchy;
                active = value;
                if (!was && activeInHierarchy)
                    Engine.AwakeTree(this);
            }
        }

        /// <summary>Adds a component (scripts with private constructors too); AddComponent&lt;RectTransform&gt; turns the Transform into one.</summary>
        public T AddComponent<T>() where T : Component
        {
            lock (Engine.Sync)
            {
                if (typeof(T) == typeof(RectTransform))
                    return (T)(Component)MakeRect();
                var c = (T)Activator.CreateInstance(typeof(T), true);
                c.go = this;
                components.Add(c);
                if (c is MonoBehaviour mb)
                    Engine.AwakeScript(mb);
                return c;
            }
        }

        RectTransform MakeRect()
        {
            if (transform is RectTransform have)
                return have;
            var old = transform;
            var rect = new RectTransform { go = this, localPosition = old.localPosition, localScale = old.localScale, parentT = old.parentT };
            if (old.parentT is not null)
                old.parentT.children[old.parentT.children.IndexOf(old)] = rect;
            rect.children.AddRange(old.children);
            foreach (var child in rect.children)
                child.parentT = rect;
            components[0] = rect;
            transform = rect;
            old.destroyed = true;
            return rect;
        }

        public T GetComponent<T>()
        {
            lock (Engine.Sync)
                foreach (var c in components)
                    if (c is T found)
                        return found;
            return default;
        }

        /// <summary>Depth-first over this object and its children, active ones only.</summary>
        public T GetComponentInChildren<T>()
        {
            lock (Engine.Sync)
            {
                if (!activeInHierarchy)
                    return default;
                foreach (var c in components)
                    if (c is T found)
                        return found;
                foreach (var child in transform.children)
                {
                    var found = child.go.GetComponentInChildren<T>();
                    if (found != null)
                        return found;
                }
                return default;
            }
        }

        /// <summary>Calls the method on every script of this (active) object that has it, enabled or not.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            lock (Engine.Sync)
            {
                if (!activeInHierarchy)
                    return;
                foreach (var c in components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed)
                        Engine.Call(mb, methodName, value);
            }
        }

        /// <summary>
        /// A tag with no match gives null here and an empty array below, and the tag is never
        /// checked as defined, unlike Unity, which throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            lock (Engine.Sync)
                return Engine.objects.Find(g => g.tag == tag && g.InScene && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            lock (Engine.Sync)
                return Engine.objects.FindAll(g => g.tag == tag && g.InScene && g.activeInHierarchy).ToArray();
        }
    }
}
