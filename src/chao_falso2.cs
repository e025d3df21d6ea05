/*
 * When a Player-tagged collider enters its trigger, the floor piece switches off all its box
 * colliders and becomes a dynamic Rigidbody2D using gravidade and massa from the Inspector. It
 * then falls and is destroyed five seconds later.
 */
using UnityEngine;

public class chao_falso2 : MonoBehaviour
{
    
    //PROPRIEDADES
    Rigidbody2D rig;
    public float massa;
    public float gravidade;

    //Fungoes da Unity
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D (Collider2D other){
        if(other.gameObject.CompareTag("Player")){
            //Aqui desabilita o collider
            BoxCollider2D[] colisores = gameObject.GetComponents<BoxCollider2D>();
            // Disabling every box collider, the trigger included, lets the piece drop through
            // whatever it stood on and stops further trigger events.
            foreach (BoxCollider2D bc in colisores){
                bc.enabled = false;
            }
            //aqui o rigidbody se torna dinamico
            gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            //aqui modifica a gravidade
            gameObject.GetComponent<Rigidbody2D>().gravityScale = gravidade;
            //aqui aumenta a massa do chao
            gameObject.GetComponent<Rigidbody2D>().mass = massa;
            //aqui destroi o chao apos 5 segundos
            Destroy(gameObject, 5f);
        }
    }

}
