// Sustituto sencillo del motor Unity (no es Unity): la lista del build y el cambio de escena.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
    public int buildIndex;
}

public static class SceneManager
{
    // El nombre de cada escena y lo que la construye (lo pone el inicio)
    public static List<(string name, Action build)> buildList = new();
    private static int active = -1;
    internal static int pending = -1;

    /// <summary>
    /// This throws before the first swap; Unity always has an active scene.
    /// </summary>
    public static Scene GetActiveScene() => new() { name = buildList[active].name, buildIndex = active };

    public static void LoadScene(string sceneName) => Load(buildList.FindIndex(s => s.name == sceneName), sceneName);

    public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, "#" + sceneBuildIndex);

    // El cambio se hace al final del fotograma; una escena desconocida no cambia nada
    private static void Load(int index, string scene)
    {
        if (index < 0 || index >= buildList.Count)
        {
            Debug.LogError("Scene '" + scene + "' couldn't be loaded because it is not in the build list");
            return;
        }
        pending = index;
    }

    internal static void Swap()
    {
        active = pending;
        pending = -1;
        buildList[active].build();
    }
}
