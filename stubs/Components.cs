// Stands in for the Unity engine: the components, time, input and physics that the scripts call.
using System.Collections.Generic;

namespace UnityEngine;

public static class Time
{
    public static float timeScale = 1f;
    internal static float time;

    /// <summary>
    /// Here every frame lasts a fixed 0.02 s times timeScale, unlike Unity, where deltaTime is the
    /// measured length of the frame.
    /// </summary>
    public static float deltaTime => 0.02f * timeScale;

    public static float realtimeSinceStartup { get; internal set; }
}

public static class Screen
{
    public static int width, height;
}

public enum TouchPhase { Began, Moved }

public struct Touch
{
    public int fingerId;
    public Vector2 position;
    public TouchPhase phase;
}

public static class Input
{
    public static int touchCount => Host.touches.Count;

    public static Touch GetTouch(int index) => Host.touches[index];
}

public class Camera : Behaviour
{
    public float orthographicSize = 5f;

    public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 local = transform.InverseTransformPoint(position);
        float scale = Screen.height / (2f * orthographicSize);
        return new Vector3(Screen.width * 0.5f + local.x * scale, Screen.height * 0.5f + local.y * scale, local.z);
    }
}

public enum ForceMode { Force, Impulse }

public class Rigidbody : Component
{
    public Vector3 velocity;

    public Vector3 position => transform.position;

    public void MovePosition(Vector3 position) => transform.position = position;

    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force * (mode == ForceMode.Force ? Time.deltaTime : 1f); // mass 1
}

public class Collision
{
    public Rigidbody rigidbody;
    public Vector3 relativeVelocity;

    public GameObject gameObject => rigidbody.gameObject;

    public Transform transform => rigidbody.transform;
}

public struct RaycastHit
{
    public Vector3 normal;
}

public static class Physics
{
    // The nearest hit on the ground planes of Host.grounds.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = default;
        bool hit = false;
        foreach (var ground in Host.grounds)
        {
            float facing = Vector3.Dot(direction, ground.normal);
            float distance = facing == 0f ? -1f : Vector3.Dot(ground.point - origin, ground.normal) / facing;
            if ((layerMask & 1 << ground.layer) == 0 || distance < 0f || distance > maxDistance) continue;
            maxDistance = distance;
            hitInfo.normal = ground.normal;
            hit = true;
        }
        return hit;
    }
}

// No mesh: the agent walks straight to its destination.
public class NavMeshAgent : Behaviour
{
    public Vector3 destination, nextPosition;
    public bool updatePosition = true, updateRotation = true;
    public float speed = 3.5f;

    void Start() => nextPosition = transform.position;

    internal void Step()
    {
        Vector3 way = destination - transform.position;
        float step = speed * Time.deltaTime;
        if (way.sqrMagnitude > step * step) way = way * (step / Mathf.Sqrt(way.sqrMagnitude));
        nextPosition = transform.position + way;
    }
}

public class Animator : Behaviour
{
    Dictionary<string, bool> bools = new Dictionary<string, bool>();

    public void SetBool(string name, bool value) => bools[name] = value;

    public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
}

public class AudioSource : Behaviour
{
    public float pitch = 1f;

    public bool isPlaying { get; private set; }

    /// <summary>
    /// In this stub, isPlaying stays true forever after Play, unlike Unity, where it turns false
    /// once the clip ends.
    /// </summary>
    public void Play() => isPlaying = true;
}
