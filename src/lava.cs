/*
 * Rising lava. After contagem seconds it moves upward at velo, and touching the player kills them
 * at once.
 */
using UnityEngine;

public class lava : MonoBehaviour
{

    public float velo;
    private Rigidbody2D rigi;
    public float contagem;
    private movimentacao player;

    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<movimentacao>();
    }

    // Start is called before the first frame update
    void Start()
    {
        rigi = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Counts down by frame time. Once it reaches zero or below, the vertical speed is forced
        // to velo every frame.
        if (contagem > 0)
        {
            contagem -= Time.deltaTime;
        } 
        else 
        {
            rigi.velocity = new Vector2(rigi.velocity.x, velo);
        }
    }
     private void OnTriggerEnter2D(Collider2D other)
     {
        if (other.gameObject.CompareTag("Player"))
        {
            velo = 0f;
            // With vida already 0, dano_do_dino skips the decrement and goes straight to the death
            // path.
            player.vida = 0;
            player.dano_do_dino();
        }
     }
}
