/*
 * Patrolling enemy that turns back at ledges and mirrors its sprite so its facing follows its
 * speed. Touching the player calls morreu on the object tagged "Ataque", bounces the player and
 * removes this enemy after three seconds.
 */
using UnityEngine;

public class pitero_script : MonoBehaviour
{
    public float vel;
    public float forca_Pulo = 900f;
    public LayerMask oqSerChao;
    public Transform detectaChao;
    public bool taNoChao;

    protected Rigidbody2D rig;

    /// <summary>
    /// True while the sprite is mirrored to face negative x. Only Flip changes it.
    /// </summary>
    private bool ladoD;

    protected ataque ataque;

    private void Awake()
    {
        this.ataque = GameObject.FindGameObjectWithTag("Ataque").GetComponent<ataque>();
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
        // The ledge reversal is guarded so it happens once, until FixedUpdate flips ladoD to match
        // the new speed.
        if (taNoChao == false && (vel < 0) == ladoD)
        {
            vel *= -1;
        }
    }

    void FixedUpdate()
    {
        rig.velocity = new Vector2(vel, rig.velocity.y);
        if (vel < 0 && ladoD == false)
        {
            Flip();
        }
        else if (vel > 0 && ladoD == true)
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
            this.ataque.morreu();
            other.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, forca_Pulo));
            // After pushing the player up by forca_Pulo, the enemy halts, turns upside down with a
            // -180 degree z rotation and is destroyed three seconds later.
            vel = 0f;
            transform.Rotate(new Vector3(0f,0f,-180f));
            Destroy(gameObject, 3f);
        }
    }
}
