// Stand-in for the Unity engine (not Unity's code): objects, components and scripts, with only the
// members the game's scripts call and Unity's meaning for them. Engine.cs runs their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // A destroyed object compares equal to null and converts to false, as in Unity.
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o is Object u && this == u; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Any object given is marked to be kept, even one with a parent; Unity keeps only root
        /// objects, and components on root objects, and warns for the rest.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            go.keep = true;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, was);
        }

        Component Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = Attach((Component)Activator.CreateInstance(type));
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        /// <summary>Active objects only, as in Unity.</summary>
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

        /// <summary>Calls the method of that name, private ones too, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(mb, methodName, value);
            // A missing receiver only goes to the plain log here, where Unity logs an error.
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        /// <summary>
        /// The options argument is ignored: this object and each child are called with
        /// DontRequireReceiver, so a hierarchy with no receiver is never reported, unlike Unity
        /// with RequireReceiver, which logs an error.
        /// </summary>
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
            foreach (var child in transform.children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.BroadcastMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, null, options); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Engine.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

        public Coroutine StartCoroutine(string methodName) { return Engine.StartRoutine(this, methodName, (IEnumerator)Engine.Run(this, methodName, null)); }
        public void StopCoroutine(string methodName) { Engine.routines.RemoveAll(r => r.owner == this && r.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string method;
        internal IEnumerator routine;
        internal double wakeAt;
        internal long wakeFrame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
