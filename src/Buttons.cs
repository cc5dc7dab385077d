using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void VolverMenu()
    {
        // Each scene name must match a scene added to the build settings exactly, including "Nivel
        // 1".
        SceneManager.LoadScene("Menu");
    }
    public void Salir()
    {
        Application.Quit();
    }
    public void Jugar()
    {
        SceneManager.LoadScene("Nivel 1");
    }
    public void Opciones()
    {
        SceneManager.LoadScene("Opciones");
    }
    
}
