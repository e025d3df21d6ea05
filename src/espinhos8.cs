using UnityEngine;

public class espinhos8 : MonoBehaviour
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
     /// Makes the collider a trigger so the player passes through instead of standing on it.
     /// </summary>
     public void morreu()
    {
        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
    }
}
