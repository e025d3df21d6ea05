/*
 * Destroys its own object the moment a Player-tagged collider enters its trigger, and ignores
 * every other tag.
 */
using UnityEngine;

public class ChaDeSumico : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other){
         if(other.gameObject.CompareTag("Player")){
            Destroy(this.gameObject);
         }
    }
}
