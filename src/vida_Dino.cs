using UnityEngine;

/// <summary>
/// Standalone health counter; it only logs when health reaches zero or below.
/// </summary>
public class vida_Dino : MonoBehaviour
{

    public int vidaMax;
    public int vidaAtual;

    // Start is called before the first frame update
    void Start()
    {
        vidaAtual = vidaMax;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ReceberDano()
    {
        vidaAtual -= 1;
        // Keeps decrementing past zero, so a log is written on each further hit.
        if (vidaAtual <= 0)
        {
            Debug.Log("Fim de Jogo");
        }
    }
    
}
