/*
 * Button handlers that restart the active scene by reloading it by name, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameover : MonoBehaviour
{

    public void ReloadLevel(){
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Sair(){
        Application.Quit();
    }
}
