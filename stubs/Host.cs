// Stands in for the Unity player's part, not Unity's API: the scene, its ground planes, a frame with its touches, a clear.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Host
{
    internal static List<Touch> touches = new List<Touch>();
    public static List<(Vector3 point, Vector3 normal, int layer)> grounds = new List<(Vector3, Vector3, int)>();
    internal static List<GameObject> scene = new List<GameObject>();
    internal static List<Object> destroys = new List<Object>();
    static HashSet<(Rigidbody, Rigidbody)> contacts = new HashSet<(Rigidbody, Rigidbody)>();

    static List<Component> Running() => scene.Where(g => g.activeSelf).SelectMany(g => g.components).Where(c => c.switchedOn).ToList();

    // One frame of 0.02 s, with its touches as x y pairs in screen pixels, fingers 0, 1, ... in order:
    // a finger new in this frame begins, one held from the frame before moves.
    public static void Frame(params float[] xy)
    {
        int held = touches.Count;
        touches.Clear();
        for (int i = 0; i + 1 < xy.Length; i += 2)
        {
            touches.Add(new Touch { fingerId = i / 2, position = new Vector2(xy[i], xy[i + 1]), phase = i / 2 < held ? TouchPhase.Moved : TouchPhase.Began });
        }
        Time.time += Time.deltaTime;
        Time.realtimeSinceStartup += 0.02f;
        foreach (Component component in Running().Where(c => !c.started))
        {
            component.started = true;
            component.Send("Start");
        }
        // This stub runs exactly one FixedUpdate per frame, whereas Unity runs as many fixed steps
        // as the elapsed time needs, possibly none.
        foreach (Component component in Running().Where(c => c.started)) component.Send("FixedUpdate");
        Step(Running().OfType<Rigidbody>().ToList());
        foreach (Component component in Running().Where(c => c.started)) component.Send("Update");
        foreach (NavMeshAgent agent in Running().OfType<NavMeshAgent>()) agent.Step();
        foreach (MonoBehaviour behaviour in Running().OfType<MonoBehaviour>())
        {
            foreach (var waiting in behaviour.routines.ToArray())
            {
                if (Time.time < waiting.until) continue;
                behaviour.routines.Remove(waiting);
                behaviour.Resume(waiting.routine);
            }
        }
        Flush();
    }

    // Clears the scene but for the DontDestroyOnLoad objects, as loading a new scene does.
    public static void Clear()
    {
        destroys.AddRange(scene.Where(g => !g.kept));
        Flush();
        touches.Clear();
        grounds.Clear();
        contacts.Clear();
    }

    static void Flush()
    {
        foreach (Object destroyed in destroys)
        {
            destroyed.destroyed = true;
            if (destroyed is Component component) component.gameObject.components.Remove(component);
            else scene.Remove((GameObject)destroyed);
        }
        destroys.Clear();
    }

    // Moves the bodies and sends OnCollisionEnter to both sides of each new contact (centres closer than 1 unit).
    static void Step(List<Rigidbody> bodies)
    {
        // Nothing here adds gravity, drag or collision response, unlike Unity's physics.
        foreach (Rigidbody body in bodies) body.transform.position += body.velocity * Time.deltaTime;
        var touching = new HashSet<(Rigidbody, Rigidbody)>();
        for (int i = 0; i < bodies.Count; i++)
        {
            for (int j = i + 1; j < bodies.Count; j++)
            {
                Rigidbody a = bodies[i], b = bodies[j];
                if ((a.position - b.position).sqrMagnitude >= 1f) continue;
                touching.Add((a, b));
                if (contacts.Contains((a, b))) continue;
                a.gameObject.Send("OnCollisionEnter", new Collision { rigidbody = b, relativeVelocity = a.velocity - b.velocity });
                b.gameObject.Send("OnCollisionEnter", new Collision { rigidbody = a, relativeVelocity = b.velocity - a.velocity });
            }
        }
        contacts = touching;
    }
}
