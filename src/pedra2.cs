/*
 * Rock that, on touching an object tagged "Trigger", destroys itself and makes the pedra_falsa2
 * found by tag "PedraFalsa2" bounce.
 */
using UnityEngine;

public class pedra2 : MonoBehaviour
{
    private BoxCollider2D BoxCollider2D;
    private pedra_falsa2 pedraFalsa;

    private void Awake()
    {
        this.pedraFalsa = GameObject.FindGameObjectWithTag("PedraFalsa2").GetComponent<pedra_falsa2>();
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Trigger"))
        {
            // Destroy takes effect at the end of the frame, so the call below still runs.
            Destroy(gameObject);
            this.pedraFalsa.quicar();
        }
    }
}
