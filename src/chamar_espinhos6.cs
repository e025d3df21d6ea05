/*
 * Drives a patrolling enemy: every physics step sets its horizontal velocity to vel, which Update
 * reverses when the probe at detectaChao finds no ground, and which a Parede trigger also
 * reverses, while Flip mirrors the sprite to match. A Player touch calls morreu on the
 * Espinhos6-tagged object, pushes the player up, and stops, overturns and destroys this enemy.
 */
using UnityEngine;

public class chamar_espinhos6 : MonoBehaviour
{
    
    //PROPRIEDADES
    //Variaveis
    public float vel;
    public LayerMask oqSerChao;
    public Transform detectaChao;
    public bool taNoChao;
    protected Rigidbody2D rig;
    /// <summary>
    /// ladoD starts false, so a positive starting vel causes one Flip in the first physics step.
    /// </summary>
    private bool ladoD;
    protected espinhos6 espinho;
    public float forca_Pulo = 900f;

    // FUNÇÕES DA UNITY
     
     void Awake(){
         espinho = GameObject.FindGameObjectWithTag("Espinhos6").GetComponent<espinhos6>();
     }
    // Start is called before the first frame update
    void Start()
    {
        rig = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        //Aqui é verificado se o personagem está pisando no chão
        taNoChao = Physics2D.OverlapCircle (detectaChao.position, .2f, oqSerChao);

        //caso não esteja no chao ele garante que a velocidade vai ser oposta
        if(!taNoChao && (vel > 0) == ladoD){
            vel *= -1;
        }
    }

    //FIXED UPDATE SERVE PARA FISICA
    void FixedUpdate(){
        //caminhando com a velocidade atualizada
        rig.velocity = new Vector2(vel, rig.velocity.y);
        //verifica se esta em direção ao lugar certo, se nao, é invertido
        if(vel > 0 && !ladoD){
            Flip();
        }else if (vel < 0 && ladoD){
            Flip();
        }
    }

    //FUNÇÕES
    private void Flip(){
        ladoD = !ladoD;
        Vector2 Scale = transform.localScale;
        Scale.x *= -1;
        transform.localScale = Scale;
    }
        public void OnTriggerEnter2D(Collider2D other){
         if(other.gameObject.CompareTag("Player")){
             espinho.morreu();
             other.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, forca_Pulo));
             // At vel 0 neither Flip branch runs and reversing the sign keeps it at 0, so the
             // enemy stays put until it is destroyed.
             vel = 0;
             transform.Rotate(new Vector3(0,0,-180));
             Destroy(this.gameObject,3);
         }
         if(other.gameObject.CompareTag("Parede")){
             vel *=-1;
         }
    }
}
