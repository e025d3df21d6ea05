/*
 * Button handlers: Jogar loads the scene named in cena, and the other four show or hide the
 * comojogar and sobre panels by setting whether they are active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public string cena;
    public GameObject comojogar;
    public GameObject sobre;

    //FUNÇÕES DA UNITY
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    //FUNÇÕES
    //Iniciar jogo
    public void Jogar(){
        // cena must name a scene added to the build settings, or the load fails.
        SceneManager.LoadScene(cena);
    }

    //Mostrar tela de como jogar
    public void MostrarComoJogar(){
        comojogar.SetActive(true);
    }
        //Mostrar tela sobre
        public void MostrarSobre(){
        sobre.SetActive(true);
    }

    //Apagar tela de como jogar
    public void BotaoSairJogar(){
        comojogar.SetActive(false);
    }
    //Apagar tela sobre
        public void BotaoSairSobre(){
        sobre.SetActive(false);
    }
    
}
