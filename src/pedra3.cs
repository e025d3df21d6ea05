using UnityEngine;

/// <summary>
/// Rock that bounces the "PedraFalsa3" fake rock when it reaches a "Trigger"; that tag must exist
/// once.
/// </summary>
public class pedra3 : MonoBehaviour
{
    private BoxCollider2D BoxCollider2D;

    private pedra_falsa3 pedraFalsa;

    private void Awake()
    {
        this.pedraFalsa = GameObject.FindGameObjectWithTag("PedraFalsa3").GetComponent<pedra_falsa3>();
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
            // Destroy is deferred to frame end, so quicar still runs.
            Destroy(gameObject);
            this.pedraFalsa.quicar();
        }
    }
}
