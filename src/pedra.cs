using UnityEngine;

/// <summary>
/// Falling rock that, on reaching a "Trigger" object, removes itself and bounces the fake rock
/// tagged "PedraFalsa".
/// </summary>
public class pedra : MonoBehaviour
{
    private BoxCollider2D BoxCollider2D;
    private pedra_falsa pedraFalsa;

    private void Awake()
    {
        // Exactly one object must carry the "PedraFalsa" tag, or this lookup throws.
        this.pedraFalsa = GameObject.FindGameObjectWithTag("PedraFalsa").GetComponent<pedra_falsa>();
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
        if (other.gameObject.CompareTag("Trigger"))
        {
            // Destroy is deferred to frame end, so the following call still runs.
            Destroy(gameObject);
            this.pedraFalsa.quicar();
        }
    }
}
