using UnityEngine;
using UnityEngine.UI;

public class LifeBar : MonoBehaviour
{
    public Image rellenoBarraVida; // Imagen de relleno de la barra de vida
    private float vidaMaxima;

    // Guarda la vida máxima y llena la barra
    public void IniciarBarraVida(float vida)
    {
        vidaMaxima = vida;
        CambiarVidaActual(vida);
    }

    // El relleno sigue a la vida actual sobre la máxima
    public void CambiarVidaActual(float vida)
    {
        // Health 70 out of a maximum of 100 fills 0.7 of the bar.
        rellenoBarraVida.fillAmount = vida / vidaMaxima;
    }
}
