/*
 * Each frame moves its own object along x by its previous x divided by vel.
 */
using UnityEngine;

public class parallax : MonoBehaviour
{
    private Transform alvo;
    public float posicao;
    public float vel;

    //FUNÇÕES DA UNITY
    // Start is called before the first frame update
    void Start()
    {
        alvo = gameObject.transform;
        posicao = alvo.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Example: at x 4 with vel 20 it moves 0.2 units, so vel must be nonzero.
        transform.Translate(posicao / vel, 0, 0);
        posicao = alvo.position.x;
    }
}
