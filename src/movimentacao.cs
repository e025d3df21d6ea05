/*
 * Player controller. It reads jump and horizontal input, drives the Rigidbody2D, picks an
 * animation from the resulting velocity and tracks lives. Hazards call dano_do_dino, which removes
 * a life and either starts a blink that ends invulnerability or, at zero lives, freezes the body
 * and shows GameOver two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class movimentacao : MonoBehaviour
{
    public float vel;
    public float alturaPulo;
    public bool taNoChao;
    private float direcao;
    private Vector3 virador;
    private Vector3 viradol;
    private Renderer mainRenderer;
    private Animator anim;
    public Transform detectaChao;
    public LayerMask oqSerChao;

    public bool invuneravel;

    private Rigidbody2D rig;
    public bool vivo = true;

    public GameObject GameOver;

    public int vida = 3;

    // Start is called before the first frame update
    void Start()
    {
        mainRenderer = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        // virador keeps the starting scale for positive input, and viradol is its mirror on x for
        // negative input. With no input the facing stays as it was.
        virador = transform.localScale;
        viradol = transform.localScale;
        viradol.x *= -1;
        rig = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        taNoChao = Physics2D.OverlapCircle(detectaChao.position, 0.2f, oqSerChao);
        if (vivo == true)
        {
            // The jump replaces the whole velocity, but the horizontal part is overwritten below
            // in the same frame, so only the vertical alturaPulo remains.
            if (Input.GetButtonDown("Jump") && taNoChao == true)
            {
                rig.velocity = Vector2.up * alturaPulo;
            }

            direcao = Input.GetAxis("Horizontal");

            if (direcao > 0)
            {
                transform.localScale = virador;
            }

            if (direcao < 0)
            {
                transform.localScale = viradol;
            }

            rig.velocity = new Vector2(direcao * vel, rig.velocity.y);
        }
        PlayerAnimation();
    }

    void PlayerAnimation()
    {
        if (vivo == true)
        {
            // The three tests exclude each other, so exactly one clip plays while alive: standing,
            // walking on flat ground, or the jump clip whenever vertical speed is nonzero.
            if (rig.velocity.x == 0f && rig.velocity.y == 0f)
            {
                anim.Play("dinoparado");
            }

            if (rig.velocity.x != 0f && rig.velocity.y == 0f)
            {
                anim.Play("dinoandando");
            }

            if (rig.velocity.y != 0f)
            {
                anim.Play("dinopulando");
            }
        }
        else
        {
            anim.Play("dinomorrendo");
        }


    }

    IEnumerator Dano()
    {
        // i takes 0, 1 and 2. That gives three shown/hidden cycles of 0.2 s, about 0.6 s of
        // blinking, before the renderer is restored and invulnerability ends.
        for (float i = 0; i <= 2; i++)
        {
            mainRenderer.enabled = true;
            yield return new WaitForSeconds(0.1f);
            mainRenderer.enabled = false;
            yield return new WaitForSeconds(0.1f);
        }
        mainRenderer.enabled = true;
        invuneravel = false;
    }
    public void dano_do_dino()
    {
        // Example: vida 1 becomes 0 here, so the death branch below runs in the same call.
        if (vida >= 1)
        {
            invuneravel = true;
            vida -= 1;
        }
        if (vida < 1)
        {
            vivo = false;
            BoxCollider2D[] colisores = gameObject.GetComponents<BoxCollider2D>();
            foreach (BoxCollider2D col in colisores)
            {
                col.enabled = false;
            }
            gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            PlayerAnimation();
            Invoke("MostrarGameOver", 2f);
        }
        else
        {
        StartCoroutine(Dano());
        }
    }
    public void MostrarGameOver()
    {
        GameOver.SetActive(true);
    }
}
