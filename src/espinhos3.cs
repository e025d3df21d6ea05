using UnityEngine;

public class espinhos3 : MonoBehaviour
{

    protected BoxCollider2D BoxCollider2D;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
     /// <summary>
     /// Makes the collider a trigger so bodies pass through instead of colliding.
     /// </summary>
     public void morreu()
    {
        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
    }
}
