/*
 * Victory zone. On player contact it stops the lava's rise, freezes the player as a static body
 * and shows VoceVenceu.
 */
using UnityEngine;

public class voceVenceu : MonoBehaviour
{
    private lava lava;
    public GameObject VoceVenceu;
    private void Awake()
    {
        this.lava = GameObject.FindGameObjectWithTag("Lava").GetComponent<lava>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            this.lava.velo = 0f;
            other.gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            VoceVenceu.SetActive(true);
        }
    }
}
