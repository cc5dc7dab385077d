// Sustituto sencillo del motor Unity (no es Unity): vectores, rotación y cajas.
namespace UnityEngine;

public struct Vector2(float x, float y)
{
    public float x = x, y = y;

    public static Vector2 right => new(1, 0);
    public static Vector2 left => new(-1, 0);
    public static Vector2 down => new(0, -1);

    public static Vector2 operator *(Vector2 v, float d) => new(v.x * d, v.y * d);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3(float x, float y, float z = 0)
{
    public float x = x, y = y, z = z;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion
{
    public static Quaternion identity => new();
}

// Caja alineada con los ejes; en 2D solo cuentan x e y, y tocarse cuenta
public struct Bounds(Vector3 center, Vector3 size)
{
    public Vector3 center = center, size = size;

    public Vector3 min => new(center.x - size.x / 2, center.y - size.y / 2);
    public Vector3 max => new(center.x + size.x / 2, center.y + size.y / 2);

    /// <summary>
    /// Ignores z, unlike Unity's Bounds.Contains, which also checks the point's z against the box.
    /// </summary>
    public bool Contains(Vector3 point) => Intersects(new Bounds(point, new Vector3()));

    public bool Intersects(Bounds other)
    {
        return min.x <= other.max.x && other.min.x <= max.x && min.y <= other.max.y && other.min.y <= max.y;
    }
}
