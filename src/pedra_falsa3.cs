/*
 * Falling rock. Touching the player turns it into a dynamic body with the configured gravidade and
 * massa and destroys it three seconds later. quicar gives an upward push and disables the box
 * collider.
 */
using UnityEngine;

public class pedra_falsa3 : MonoBehaviour
{
    private Rigidbody2D rig;

    public float massa;

    public float gravidade;
    public float forca_quicar;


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
        if (other.gameObject.CompareTag("Player"))
        {
            gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = gravidade;
            gameObject.GetComponent<Rigidbody2D>().mass = massa;
            Destroy(gameObject, 3f);
        }
    }
    public void quicar()
    {
        // The upward force is applied once, so its effect scales inversely with the mass currently
        // on the body.
        gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, forca_quicar));
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
    }
}
