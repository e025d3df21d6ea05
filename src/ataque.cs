/*
 * morreu makes the object's first box collider a trigger, so it stops blocking other bodies but
 * still reports overlaps.
 */
using UnityEngine;

public class ataque : MonoBehaviour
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
    public void morreu(){
        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
    }
}
