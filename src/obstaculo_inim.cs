/*
 * Ground patrol with no contact handling. FixedUpdate applies the horizontal speed and mirrors the
 * sprite to match it, and Update reverses the speed when detectaChao leaves the ground.
 */
using UnityEngine;

public class obstaculo_inim : MonoBehaviour
{

    public float vel;
    public float forca_Pulo = 900f;
    public LayerMask oqSerChao;
    public Transform detectaChao;
    public bool taNoChao;

    protected Rigidbody2D rig;

    private bool ladoD;

    // Start is called before the first frame update
    void Start()
    {
        rig = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        taNoChao = Physics2D.OverlapCircle(detectaChao.position, 0.2f, oqSerChao);
        // Reverses only while the facing already matches the speed. One ledge therefore causes one
        // turn, not a reversal on every frame until Flip runs.
        if (taNoChao == false && (vel > 0) == ladoD)
        {
            vel *= -1;
        }
    }

    void FixedUpdate()
    {
        rig.velocity = new Vector2(vel, rig.velocity.y);
        if (vel > 0 && ladoD == false)
        {
            Flip();
        }
        else if (vel < 0 && ladoD == true)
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
}
