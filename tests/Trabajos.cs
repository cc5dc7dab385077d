/*
 * Drives the game as a player would. Each test rebuilds the scene list through Inicio.Escenas,
 * sends text orders to Inicio.Orden and checks either the printed state lines or the live
 * components returned by FindObjectsOfType. Console output goes into a StringWriter per test
 * instance, so text assertions search everything printed since that test began. All engine state
 * is static, including the scene list, input, time and pending loads, which is why parallel runs
 * are disabled. Each test starts by reloading Menu rather than from a fresh process, and
 * Time.frameCount keeps counting across tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Una prueba por trabajo del juego, en las escenas que construye el inicio y con sus órdenes
public class Trabajos
{
    readonly StringWriter salida = new();

    public Trabajos()
    {
        Console.SetOut(salida);
        Inicio.Escenas();
    }

    static T[] Todos<T>() => UnityEngine.Object.FindObjectsOfType<T>();
    static PlayerHealth Jugador => Todos<PlayerHealth>()[0];
    static string Escena => SceneManager.GetActiveScene().name;
    static float Barra => Todos<Image>()[0].fillAmount;
    static string Balas() => string.Join(" ", Todos<EnemyBullet>().Select(b => b.GetComponent<Rigidbody2D>().velocity).Select(v => (v.x, v.y)));

    // El nivel construido, antes de su primer fotograma
    static void Nivel()
    {
        SceneManager.LoadScene("Nivel 1");
        Engine.Frame();
    }

    // Escribe las órdenes en el inicio y devuelve todo lo que ha salido
    string Ordenes(params string[] ordenes)
    {
        Array.ForEach(ordenes, Inicio.Orden);
        return salida.ToString();
    }

    [Fact]
    public void BotonesDelMenu()
    {
        // Each button order prints the scene it leaves the game in. Salir stays in Menu and sets
        // quitRequested. Only Jugar reaches a level, whose line carries the state after ": ".
        Assert.StartsWith("Opciones\nMenu\nMenu\nNivel 1: ", Ordenes("Opciones", "VolverMenu", "Salir", "Jugar"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void CorrerYGirar()
    {
        Ordenes("Jugar", "10 d");
        var jugador = Jugador.transform;
        var disparo = Jugador.GetComponent<PlayerMove>().firePoint;
        // 0.4 after ten frames of 0.02 s is 0.04 a frame. The fire point, a child 0.6 ahead, moves
        // to the other side once the player turns.
        Assert.Equal(0.4f, jugador.position.x, 3);
        Assert.True(disparo.position.x > jugador.position.x);
        // The five frames with no key check that the player stops where it is.
        Ordenes("10 a", "5");
        Assert.Equal(0f, jugador.position.x, 3);
        Assert.True(disparo.position.x < jugador.position.x);
    }

    [Fact]
    public void SaltarSoloDesdeElSuelo()
    {
        Ordenes("Jugar", "1 space", "5");
        Assert.True(Jugador.transform.position.y > 0.6f);
        Ordenes("1 space");
        // The second press comes in mid-air, so it must not give a new upward push.
        Assert.True(Jugador.GetComponent<Rigidbody2D>().velocity.y < 2.5f);
    }

    [Fact]
    public void DispararHaciaDondeMira()
    {
        Ordenes("Jugar");
        var mover = Todos<PlayerMove>()[0];
        var bala = mover.bullet_1;
        mover.bullet_1 = null;
        // The point (0, 5) lies inside no collider, so the click only fires. With no prefab it
        // logs the error, spawns nothing and plays no sound.
        Assert.Contains("Error: ¡El prefab de la bala no está asignado!", Ordenes("click 0 5"));
        Assert.Empty(Todos<Bullet>());
        Assert.False(mover.gunShotSound.isPlaying);
        mover.bullet_1 = bala;
        Ordenes("1 a", "click 0 5");
        Assert.Equal(-20f, Todos<Bullet>().Single().GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(mover.gunShotSound.isPlaying);
    }

    [Fact]
    public void BalasQueDanALosEnemigos()
    {
        // The shot leaves the fire point at x 0.6 toward the turret centred at x 5 and is gone
        // once it hits.
        Ordenes("Jugar", "click 0 5", "15");
        Assert.Equal(80, Todos<EnemyShooter>()[0].GetComponent<EnemyHealt>().health);
        Assert.Empty(Todos<Bullet>());
        Assert.Contains("Enemigos restantes: 3", Ordenes("click 0 5", "click 0 5", "click 0 5", "click 0 5", "15"));
        Assert.Empty(Todos<EnemyShooter>());
        // 240 frames at 0.04 take the player to x 9.6, past the turrets. A shot fired from there
        // must still be gone 15 frames later.
        Ordenes("240 d", "click 0 5", "15");
        Assert.Empty(Todos<Bullet>());
    }

    [Fact]
    public void ClicEnUnEnemigo()
    {
        // (4, 2.5) is the centre of EnemigoClic, so the click reaches its OnMouseDown and one of
        // the four enemies is counted off.
        Assert.Contains("Enemigos restantes: 3", Ordenes("Jugar", "click 4 2.5"));
    }

    [Fact]
    public void PuertaAlSiguienteNivel()
    {
        // 340 frames at 0.04 put the player at x 13.6. Its box, 13.35 to 13.85, overlaps the
        // door's 13.5 to 14.5, yet pressing e is refused.
        Assert.Contains("La puerta está bloqueada.", Ordenes("Jugar", "340 d", "click 4 2.5", "click 4 2.5", "click 4 2.5", "1 e"));
        Assert.Equal("Nivel 1", Escena);
        // 20 frames left bring the player to 12.8 (box 12.55 to 13.05), clear of the door, so e
        // does nothing. 20 frames right return it to 13.6.
        Ordenes("click 4 2.5", "20 a", "1 e");
        Assert.Equal("Nivel 1", Escena);
        Ordenes("20 d", "1 e");
        Assert.Equal("Nivel 2", Escena);
    }

    [Fact]
    public void TorretasUnaBalaPorCadencia()
    {
        Nivel();
        var izquierda = Todos<EnemyShooter>()[0];
        var punto = izquierda.bulletSpawnPoint;
        // With the left turret's spawn point removed, only the other two turrets' bullets appear
        // in the first frame, listed in scene order at speed 5.
        izquierda.bulletSpawnPoint = null;
        Assert.Contains("Error: BulletSpawnPoint no está asignado.", Ordenes("1"));
        Assert.Equal("(5, 0) (0, -5)", Balas());
        izquierda.bulletSpawnPoint = punto;
        // Over 55 more frames the left turret fires too, and its (-5, 0) shot joins the list.
        Ordenes("55");
        Assert.Equal("(0, -5) (5, 0) (-5, 0) (0, -5)", Balas());
        Assert.True(izquierda.gunShotSound.isPlaying);
    }

    [Fact]
    public void BalasEnemigasDanYDesaparecen()
    {
        Nivel();
        // bullet_2 is the single prefab all turrets share, so a 1 s lifetime applies to every
        // enemy bullet spawned afterward.
        Todos<EnemyShootDown>()[0].bullet_2.GetComponent<EnemyBullet>().lifetime = 1;
        Ordenes("15");
        Assert.Equal(85, Jugador.currentHealth);
        var abajo = Todos<EnemyBullet>().Last();
        // 15 plus 40 frames is 1.1 s, so a bullet from the first volley has outlived its 1 s
        // lifetime.
        Ordenes("40");
        Assert.DoesNotContain(abajo, Todos<EnemyBullet>());
    }

    [Fact]
    public void VidasYCorazones()
    {
        Ordenes("Jugar");
        // Full damage of 100 costs a life and refills health, and the fifth heart hides. Two gains
        // from 4 lives stop at 5.
        Jugador.TakeDamage(100);
        Assert.Equal((100, 4), (Jugador.currentHealth, Jugador.currentLives));
        Assert.False(Jugador.hearts[4].activeSelf);
        Jugador.GainLife();
        Jugador.GainLife();
        Assert.Equal(5, Jugador.currentLives);
        Assert.True(Jugador.hearts[4].activeSelf);
        // With one life left, the same damage shows the death message.
        Jugador.currentLives = 1;
        Jugador.TakeDamage(100);
        Assert.True(Jugador.GetComponent<PlayerDeathHandler>().deathMessage.activeSelf);
    }

    [Fact]
    public void BarraYNumeroDeVida()
    {
        Ordenes("Jugar");
        Jugador.TakeDamage(30);
        // One frame lets the number text follow the bar: 30 damage leaves 0.7 and "70". Losing the
        // remaining 70 costs a life and refills the bar at once.
        Ordenes("1");
        Assert.Equal(0.7f, Barra, 3);
        Assert.Equal("70", Todos<Text>()[0].text);
        Jugador.TakeDamage(70);
        Assert.Equal(1f, Barra);
    }

    [Fact]
    public void VidaRecogibleSoloSiFalta()
    {
        // 50 frames at 0.04 put the player at x 2, under the collectible. At full health a jump
        // through it leaves it in place; at 40 health it is taken and the bar shows 0.6.
        Ordenes("Jugar", "50 d");
        Jugador.currentHealth = 100;
        Ordenes("1 space", "30");
        Assert.Single(Todos<LifeCollectible>());
        Jugador.currentHealth = 40;
        Ordenes("1 space", "3");
        Assert.Empty(Todos<LifeCollectible>());
        Assert.Equal(0.6f, Barra, 3);
    }

    [Fact]
    public void CaerEnLaZonaMortal()
    {
        // 125 frames left, 5 units, bring the player to the gap's edge at x -5. The return to Menu
        // comes between 140 and 160 frames later, 2.8 to 3.2 s.
        Assert.Contains("¡Has muerto!", Ordenes("Jugar", "125 a"));
        Ordenes("140");
        Assert.Equal("Nivel 1", Escena);
        Ordenes("20");
        Assert.Equal("Menu", Escena);
    }
}
