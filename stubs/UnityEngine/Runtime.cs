// Sustituto sencillo del motor Unity (no es Unity): entrada, tiempo, registro, sonido y física 2D sin motor.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
    // Lo pone el inicio: teclas pulsadas, el botón izquierdo y el punto del ratón en unidades del mundo
    public static HashSet<string> keys = new();
    public static bool mouseButtonDown;
    public static Vector3 mousePosition;
    internal static HashSet<string> previous = new();

    public static bool GetKey(string name) => keys.Contains(name);

    public static bool GetKeyDown(KeyCode key) => GetKey(key.ToString().ToLower()) && !previous.Contains(key.ToString().ToLower());

    public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
}

public enum KeyCode
{
    E
}

public static class Time
{
    internal static int frameCount;
    public static float time => frameCount * Engine.step;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    public static void LogError(object message) => Console.WriteLine("Error: " + message);
}

public static class Application
{
    public static bool quitRequested; // el inicio termina
    public static void Quit() => quitRequested = true;
}

public class AudioSource : Component
{
    public bool isPlaying;
    /// <summary>
    /// This never resets isPlaying; in Unity it turns false when the clip ends.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class SerializeField : Attribute
{
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1f;
}

public abstract class Collider2D : Component
{
    public bool isTrigger;
    public abstract Bounds bounds { get; }
}

// Una caja de tamaño size alrededor de la posición del objeto
public class BoxCollider2D : Collider2D
{
    public Vector2 size = new(1, 1);
    public override Bounds bounds => new(transform.position, size);
}

public class Collision2D
{
}
