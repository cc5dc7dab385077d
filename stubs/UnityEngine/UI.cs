// Sustituto sencillo del motor Unity (no es Unity): la imagen y el texto de la interfaz.
using System;

namespace UnityEngine.UI;

public class Image : Component
{
    private float fill = 1f;
    public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
}

public class Text : Component
{
    public string text;
}
