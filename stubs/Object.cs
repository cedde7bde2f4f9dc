// Stands in for the Unity engine: objects, components and the messages they get.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public static void Destroy(Object obj) => Host.destroys.Add(obj);

    /// <summary>
    /// This stub casts the target to GameObject, so passing a component throws, unlike Unity, which
    /// keeps that component's object.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

    // As in Unity, a destroyed object equals null.
    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);

    public static bool operator !=(Object a, Object b) => !(a == b);
}

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    internal bool kept;
    public string tag;
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name, params Type[] components)
    {
        Host.scene.Add(this);
        transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
        foreach (Type type in components.Where(t => t != typeof(RectTransform))) AddComponent(type);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    Component AddComponent(Type type)
    {
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        if (activeSelf) component.Activate();
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string tag) => this.tag == tag;

    public void SetActive(bool value)
    {
        if (activeSelf == value) return;
        activeSelf = value;
        foreach (Component component in components.ToArray())
        {
            if (value) component.Activate();
            else if (component.awake && component.switchedOn) component.Send("OnDisable");
        }
    }

    /// <summary>
    /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindWithTag(string tag) => Host.scene.Find(g => g.activeSelf && g.tag == tag);

    internal void Send(string message, object argument)
    {
        foreach (Component component in components.ToArray()) component.Send(message, argument);
    }
}

public class Component : Object
{
    internal bool awake, started;

    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal bool switchedOn => this is not Behaviour behaviour || behaviour.enabled;

    internal void Activate()
    {
        if (!awake)
        {
            awake = true;
            Send("Awake");
        }
        if (switchedOn) Send("OnEnable");
    }

    // Messages are called by name, private or public, as Unity does.
    internal void Send(string message, params object[] arguments)
    {
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);
    }
}

public class Behaviour : Component
{
    bool isEnabled = true;

    public bool enabled
    {
        get => isEnabled;
        set
        {
            if (isEnabled == value) return;
            isEnabled = value;
            if (awake && gameObject.activeSelf) Send(value ? "OnEnable" : "OnDisable");
        }
    }
}

public class MonoBehaviour : Behaviour
{
    internal List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();

    public void StartCoroutine(IEnumerator routine) => Resume(routine);

    internal void Resume(IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;

    public Vector3 forward => rotation * Vector3.forward;

    public Vector3 right => rotation * Vector3.right;

    public Vector3 InverseTransformPoint(Vector3 position) => Quaternion.Inverse(rotation) * (position - this.position);
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}
