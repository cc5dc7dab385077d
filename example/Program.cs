// El inicio: hace la parte de Unity, construir las escenas y correr los fotogramas con las órdenes escritas.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UnityEngine.Object;

public static class Inicio
{
    /// <summary>
    /// Builds the scenes first, then feeds each console line to Orden until input ends or
    /// Application.Quit has set quitRequested.
    /// </summary>
    public static void Main()
    {
        Escenas();
        string linea;
        while (!Application.quitRequested && (linea = Console.ReadLine()) != null)
        {
            Orden(linea);
        }
    }

    // La lista del build, en orden; el juego empieza en "Menu"
    public static void Escenas()
    {
        // Invariant culture makes float.Parse of click coordinates and the F2 numbers in Estado
        // use a dot as the decimal separator on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The list is static and Escenas runs again for every test, so without clearing it each
        // call would append four more entries.
        SceneManager.buildList.Clear();
        // Build indices follow this order: Menu 0, Opciones 1, Nivel 1 is 2, Nivel 2 is 3.
        // Opciones is built by the same Menu method.
        SceneManager.buildList.AddRange(new (string, Action)[] { ("Menu", Menu), ("Opciones", Menu), ("Nivel 1", Nivel), ("Nivel 2", Nivel) });
        // LoadScene only marks the scene as pending. The frame below swaps it in at its end and
        // runs Menu, so the menu objects exist but have not yet run Start.
        SceneManager.LoadScene("Menu");
        Engine.Frame();
    }

    // "N tecla...", "click X Y" o un botón del menú; después, el estado (otra orden no corre ningún fotograma)
    public static void Orden(string linea)
    {
        var partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Buttons are looked up before any frame runs, so button names only work while a menu
        // scene is active. In a level they fall through to the number branch.
        var botones = FindObjectsOfType<Buttons>();
        int fotogramas = 1;
        // A click lasts one frame only, because Engine.Frame clears mouseButtonDown after it. The
        // two numbers are compared with collider boxes as world coordinates.
        if (partes.Length == 3 && partes[0] == "click")
        {
            Input.mousePosition = new Vector3(float.Parse(partes[1]), float.Parse(partes[2]));
            Input.mouseButtonDown = true;
        }
        else if (botones.Length > 0 && partes.Length == 1 && new[] { "Jugar", "Opciones", "VolverMenu", "Salir" }.Contains(partes[0]))
        {
            // Calls the public method of that name on the first Buttons by reflection, then runs
            // the default single frame.
            typeof(Buttons).GetMethod(partes[0]).Invoke(botones[0], null);
        }
        else if (int.TryParse(partes.FirstOrDefault(), out fotogramas))
        {
            // Keys stay held for every frame of the order. GetKeyDown sees them as new only on the
            // first frame, since each frame copies keys into Input.previous.
            Input.keys.UnionWith(partes.Skip(1));
        }
        int antes = SceneManager.GetActiveScene().buildIndex;
        for (int i = 0; i < fotogramas; i++)
        {
            Engine.Frame();
        }
        // Cleared after the frames so the next order starts with no key held.
        Input.keys.Clear();
        // If a frame changed the scene, one more frame lets the new objects run Start and a first
        // update before the state is printed. Reloading the same scene keeps the build index, so
        // it gets no extra frame.
        if (SceneManager.GetActiveScene().buildIndex != antes)
        {
            Engine.Frame(); // el primer fotograma de la escena nueva
        }
        Console.WriteLine(Estado());
    }

    static string Estado()
    {
        // Menus have no PlayerHealth, so their line is just the scene name.
        string estado = SceneManager.GetActiveScene().name;
        foreach (var jugador in FindObjectsOfType<PlayerHealth>())
        {
            var p = jugador.transform.position;
            // Takes element 0 of Text and Door, so it relies on the level holding one Text, the
            // life number, and one Door. The death note appears if either death handler's message
            // is active.
            estado += $": jugador x {p.x:F2} y {p.y:F2}, vida {jugador.currentHealth}, vidas {jugador.currentLives}, barra {FindObjectsOfType<Text>()[0].text}, puerta "
                + (FindObjectsOfType<Door>()[0].isActivated ? "abierta" : "cerrada")
                + (FindObjectsOfType<PlayerDeathHandler>().Any(m => m.deathMessage.activeSelf) ? ", ¡Has muerto!" : "");
        }
        return estado;
    }

    // "Menu" y "Opciones": un objeto con los botones
    static void Menu()
    {
        new GameObject("Botones").AddComponent<Buttons>();
    }

    // Un objeto en x, y; con ancho y alto, su BoxCollider2D
    static GameObject Caja(string nombre, float x, float y, float ancho = 0, float alto = 0, bool trigger = false, GameObject padre = null)
    {
        var caja = new GameObject(nombre);
        // The parent is set before localPosition, so x and y are offsets from padre, or world
        // coordinates when padre is null.
        caja.transform.parent = padre?.transform;
        caja.transform.localPosition = new Vector3(x, y);
        // A zero width gives a bare point with no collider, as used for the fire points.
        if (ancho > 0)
        {
            var collider = caja.AddComponent<BoxCollider2D>();
            collider.size = new Vector2(ancho, alto);
            collider.isTrigger = trigger;
        }
        return caja;
    }

    // Un prefab de bala que vuela recto
    static GameObject Bala<T>(string nombre) where T : MonoBehaviour, new()
    {
        // AsPrefab takes the template out of the scene, so it neither updates nor collides. Its
        // copies keep gravityScale 0 and do not fall.
        var bala = Caja(nombre, 0, 0, 0.2f, 0.2f, true).AsPrefab();
        bala.AddComponent<T>();
        bala.AddComponent<Rigidbody2D>().gravityScale = 0;
        return bala;
    }

    static void Muerte(GameObject objeto)
    {
        var muerte = objeto.AddComponent<PlayerDeathHandler>();
        muerte.deathMessage = new GameObject("MensajeMuerte");
        muerte.sceneToLoad = "Menu";
    }

    // "Nivel 1" y "Nivel 2": suelo de x -11 a -5 y de -3 a 30, el hueco entre ellos y la puerta al final
    static void Nivel()
    {
        // Boxes are centred on x, y. The first floor spans -11 to -5 and the second -3 to 30, both
        // with their top at y 0. ZonaMortal spans x -5 to -3 and y -5 to -3, filling the gap
        // below.
        Caja("Suelo", -8, -0.5f, 6, 1);
        Caja("Suelo", 13.5f, -0.5f, 33, 1);
        var caida = Caja("ZonaMortal", -4, -4, 2, 2, true);
        Muerte(caida);
        caida.AddComponent<KillZone>();

        var relleno = new GameObject("RellenoBarra").AddComponent<Image>();
        var barra = new GameObject("BarraVida").AddComponent<LifeBar>();
        barra.rellenoBarraVida = relleno;
        var numero = new GameObject("NumeroVida");
        numero.AddComponent<Text>();
        numero.AddComponent<FillValueNumber>().TargetImage = relleno;

        // Centred at y 0.5 with height 1, the body's bottom rests on the floor top at 0. Solid
        // boxes without a Rigidbody2D, such as turrets, also act as ground.
        var cuerpo = Caja("Jugador", 0, 0.5f, 0.5f, 1);
        cuerpo.tag = "Player";
        cuerpo.AddComponent<Rigidbody2D>();
        var mover = cuerpo.AddComponent<PlayerMove>();
        mover.bullet_1 = Bala<Bullet>("Bala");
        mover.firePoint = Caja("PuntoDisparo", 0.6f, 0, padre: cuerpo).transform;
        mover.gunShotSound = cuerpo.AddComponent<AudioSource>();
        var vida = cuerpo.AddComponent<PlayerHealth>();
        vida.hearts = Enumerable.Range(1, 5).Select(i => new GameObject("Corazon" + i)).ToArray();
        vida.barradevida = barra;
        Muerte(cuerpo);
        // Pies spans y -0.05 to 0.05, overlapping the floor. As a trigger it never counts as
        // ground, and it shares the body's root, so it never touches its own body.
        Caja("Pies", 0, -0.5f, 0.4f, 0.1f, true, cuerpo).AddComponent<CheckGround>();

        var puerta = Caja("Puerta", 14, 0.75f, 1, 1.5f, true).AddComponent<Door>();
        puerta.player = cuerpo;
        var gestor = new GameObject("Enemigos").AddComponent<EnemyManager>();
        // Four enemies: the three turrets plus EnemigoClic.
        gestor.totalEnemies = 4;
        gestor.door = puerta;
        // All turrets share this one prefab. It must exist before the Torreta calls, which capture
        // it.
        var balaEnemiga = Bala<EnemyBullet>("BalaEnemiga");
        Torreta<EnemyShooter_Right>("Enemy_Rht", -2, 0.5f, 0.8f, 0.35f);
        Torreta<EnemyShooter>("Enemy", 5, 0.5f, -0.8f, 0.35f);
        Torreta<EnemyShootDown>("Boss", 8, 1, 0, -0.75f);
        Caja("EnemigoClic", 4, 2.5f, 1, 1).AddComponent<Enemy>().enemyManager = gestor;
        // At y 1.05 to 1.55 it sits above the standing body's top at 1, so it is only reached by
        // jumping.
        Caja("Vida", 2, 1.3f, 0.5f, 0.5f, true).AddComponent<LifeCollectible>().barradevida = barra;

        // Una torreta con su punto de disparo, que también es un enemigo
        void Torreta<T>(string etiqueta, float x, float y, float dx, float dy) where T : MonoBehaviour, new()
        {
            var torreta = Caja(etiqueta, x, y, 1, 1);
            torreta.tag = etiqueta;
            torreta.AddComponent<EnemyHealt>().enemyManagerHelat = gestor;
            // dynamic lets the three shooter types be filled through members of the same names
            // without a shared type. A T lacking one of them fails at run time.
            dynamic disparo = torreta.AddComponent<T>();
            disparo.bullet_2 = balaEnemiga;
            disparo.bulletSpawnPoint = Caja("PuntoDisparo", dx, dy, padre: torreta).transform;
            disparo.gunShotSound = torreta.AddComponent<AudioSource>();
        }
    }
}
