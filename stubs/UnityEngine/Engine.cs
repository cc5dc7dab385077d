// Sustituto sencillo del motor Unity (no es Unity): el fotograma que corre los scripts de la escena.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    /// <summary>
    /// Each frame advances time by exactly 0.02 s, unlike Unity, where Time.time follows real
    /// elapsed time and FixedUpdate may run several times or not at all in a frame.
    /// </summary>
    internal const float step = 0.02f; // segundos de un fotograma
    private static List<(IEnumerator routine, float when)> coroutines = new();
    private static HashSet<(Collider2D, Collider2D)> touching = new();

    public static void Frame()
    {
        Send("FixedUpdate");
        MoveBodies();
        SendContacts();
        if (Input.GetMouseButtonDown(0))
        {
            foreach (var collider in Object.FindObjectsOfType<Collider2D>().Where(c => c.bounds.Contains(Input.mousePosition)))
            {
                collider.gameObject.SendMessage("OnMouseDown");
            }
        }
        Send("Update");
        foreach (var coroutine in coroutines.Where(c => c.when <= Time.time).ToArray())
        {
            coroutines.Remove(coroutine);
            Resume(coroutine.routine);
        }
        foreach (var doomed in Object.doomed.Where(d => d.when <= Time.time).ToArray())
        {
            Object.doomed.Remove(doomed);
            GameObject.scene.RemoveAll(o => Under(o.transform, doomed.obj.transform));
        }
        Input.previous = new(Input.keys);
        Input.mouseButtonDown = false;
        Time.frameCount++;
        if (SceneManager.pending >= 0)
        {
            GameObject.scene.Clear();
            Object.doomed.Clear();
            coroutines.Clear();
            touching.Clear();
            SceneManager.Swap();
        }
    }

    // Sigue la corrutina hasta su siguiente espera
    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    // Start una vez, antes de la primera actualización del objeto
    private static void Send(string message)
    {
        foreach (var obj in GameObject.scene.ToArray())
        {
            if (obj.activeSelf && !obj.started)
            {
                obj.started = true;
                obj.SendMessage("Start");
            }
            obj.SendMessage(message);
        }
    }

    private static bool Under(Transform t, Transform top) => t == top || (t.parent != null && Under(t.parent, top));

    private static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);

    // Gravedad; un cuerpo que cae se para encima de un collider sólido sin Rigidbody2D
    private static void MoveBodies()
    {
        foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
        {
            body.velocity.y -= 9.81f * body.gravityScale * step;
            var own = body.GetComponent<Collider2D>();
            float bottom = own?.bounds.min.y ?? 0;
            body.transform.position += body.velocity * step;
            if (own == null || own.isTrigger || body.velocity.y >= 0)
            {
                continue;
            }
            foreach (var ground in Object.FindObjectsOfType<Collider2D>())
            {
                float top = ground.bounds.max.y;
                if (!ground.isTrigger && ground.GetComponent<Rigidbody2D>() == null && top <= bottom + 0.001f && ground.bounds.Intersects(own.bounds))
                {
                    body.transform.position += new Vector3(0, top - own.bounds.min.y);
                    body.velocity.y = 0;
                }
            }
        }
    }

    // Mensajes de los colliders que empiezan o dejan de tocarse; los de un mismo árbol no se tocan
    private static void SendContacts()
    {
        var colliders = Object.FindObjectsOfType<Collider2D>();
        var now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Length; i++)
        {
            for (int j = i + 1; j < colliders.Length; j++)
            {
                var (a, b) = (colliders[i], colliders[j]);
                // Pairs here touch without any Rigidbody2D, unlike Unity, which sends trigger and
                // collision messages only when one of the two has a Rigidbody2D.
                if (Root(a.transform) == Root(b.transform) || !a.bounds.Intersects(b.bounds) || !now.Add((a, b)) || touching.Contains((a, b)))
                {
                    continue;
                }
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
                else
                {
                    // An empty Collision2D, unlike Unity's, which carries the other collider and
                    // the contact points.
                    a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
                    b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
                }
            }
        }
        foreach (var (a, b) in touching.Except(now).Where(p => p.Item1.isTrigger || p.Item2.isTrigger))
        {
            a.gameObject.SendMessage("OnTriggerExit2D", b);
            b.gameObject.SendMessage("OnTriggerExit2D", a);
        }
        touching = now;
    }
}
