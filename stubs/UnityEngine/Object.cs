// Sustituto sencillo del motor Unity (no es Unity): objetos, componentes y scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    // Destrucciones pendientes y el momento en que tocan
    internal static List<(GameObject obj, float when)> doomed = new();

    /// <summary>
    /// Unlike Unity, this takes only a GameObject; its children are removed with it.
    /// </summary>
    public static void Destroy(GameObject obj, float t = 0f)
    {
        doomed.Add((obj, Time.time + t));
    }

    // Copia el prefab con sus componentes en la escena, en la posición dada
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = position;
        // Components are copied shallowly and child objects are not copied; Unity clones the whole
        // hierarchy.
        foreach (var component in original.components.Where(c => c is not Transform))
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return copy;
    }

    public static T[] FindObjectsOfType<T>()
    {
        return GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
    }
}

public class GameObject : Object
{
    // Los objetos de la escena activa
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    internal bool started;
    public string name;
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    // Solo del sustituto: saca el objeto de la escena, como un prefab guardado en los recursos
    public GameObject AsPrefab()
    {
        scene.Remove(this);
        return this;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;

    public bool CompareTag(string tag) => this.tag == tag;

    // Llama por su nombre al método de cada script del objeto, también a los privados
    public void SendMessage(string methodName, object value = null)
    {
        if (!activeSelf)
        {
            return;
        }
        foreach (var script in components.OfType<MonoBehaviour>())
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 1 ? new[] { value } : null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        Engine.Resume(routine);
    }
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    private bool turned; // girado 180 grados sobre y

    // El hijo guarda su desplazamiento del padre, reflejado en x si el padre está girado
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + Mirror(localPosition);
        set => localPosition = parent == null ? value : Mirror(value - parent.position);
    }

    private Vector3 Mirror(Vector3 v) => parent.turned ? new Vector3(-v.x, v.y, v.z) : v;

    // Solo cuenta el giro de media vuelta sobre y
    public void Rotate(float xAngle, float yAngle, float zAngle)
    {
        if (yAngle % 360f == 180f)
        {
            turned = !turned;
        }
    }
}
