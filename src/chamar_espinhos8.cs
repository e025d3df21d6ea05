/*
 * Patrolling enemy that walks along the ground and turns back at ledges and at walls tagged
 * "Parede". When the player touches it, it turns the collider of the object tagged "Espinhos8"
 * into a trigger, then removes itself.
 */
using UnityEngine;

public class chamar_espinhos8 : MonoBehaviour
{
    
    public float vel;
    public float forca_Pulo = 900f;
    public LayerMask oqSerChao;
    public Transform detectaChao;
    public bool taNoChao;

    protected Rigidbody2D rig;

    private bool ladoD;

    protected espinhos8 espinho;

    private void Awake()
    {
        this.espinho = GameObject.FindGameObjectWithTag("Espinhos8").GetComponent<espinhos8>();
    }

    // Start is called before the first frame update
    void Start()
    {
        rig = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        taNoChao = Physics2D.OverlapCircle(detectaChao.position, 0.2f, oqSerChao);
        // Ledge turn. The second test lets the speed reverse only once, then waits until
        // FixedUpdate flips ladoD, so it does not toggle back every frame while still over the
        // edge.
        if (taNoChao == false && (vel > 0) == ladoD)
        {
            vel *= -1;
        }
    }

    void FixedUpdate()
    {
        rig.velocity = new Vector2(vel, rig.velocity.y);
        if(vel > 0 && ladoD == false)
        {
            Flip();
        } else if (vel < 0 && ladoD == true)
        {
            Flip();
        }
    }

    void Flip()
    {
        ladoD = !ladoD;
        Vector2 espelho = transform.localScale;
        espelho.x *= -1;
        transform.localScale = espelho;
    }


    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            this.espinho.morreu();
            // Bounces the player upward by forca_Pulo. The enemy then halts, turns upside down and
            // is destroyed three seconds later.
            other.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, forca_Pulo));
            vel = 0f;
            transform.Rotate(new Vector3(0f, 0f, -180f));
            Destroy(gameObject, 3f);
        }

        if (other.gameObject.CompareTag("Parede"))
        {
            vel *= -1;
        }
    }
}
