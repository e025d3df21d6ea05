using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Player hit box: hazard tags deal damage unless invulnerable; "Portal" loads the next scene by
/// build index.
/// </summary>
public class triggerDino : MonoBehaviour
{
    private movimentacao player;

    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<movimentacao>();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
     private void OnTriggerEnter2D(Collider2D other)
    {
        // Every new hazard tag must be added here to hurt the player.
        if (other.gameObject.CompareTag("Espinhos") || other.gameObject.CompareTag("Espinhos2") || other.gameObject.CompareTag("Espinhos3") 
        ||other.gameObject.CompareTag("Espinhos4") || other.gameObject.CompareTag("Espinhos5") || other.gameObject.CompareTag("Espinhos6") 
        ||other.gameObject.CompareTag("Espinhos7") || other.gameObject.CompareTag("Espinhos8") || other.gameObject.CompareTag("Pedra")
        ||other.gameObject.CompareTag("Pedra2") || other.gameObject.CompareTag("Pedra3") )
        {
            // caso o player nao esteja invuneravel, ele sofrera dano e se tornar invuneravel.
        if (player.invuneravel == false)
        {
            player.dano_do_dino();
        }

        }
        
        else if (other.gameObject.CompareTag("Portal"))
        {
            // The next build index must exist in Build Settings or loading fails.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }
    
}
