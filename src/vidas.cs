using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Heart bar whose sprite is chosen by the current life count.
/// </summary>
public class vidas : MonoBehaviour
{
    public Sprite[] bar;
    public Image coracaobar;
    private movimentacao player;

    // Start is called before the first frame update
    void Start()
    {
        this.player = GameObject.FindGameObjectWithTag("Player").GetComponent<movimentacao>();
    }

    // Update is called once per frame
    void Update()
    {
        // bar needs at least vida+1 sprites; with 3 lives, entries 0 to 3.
        coracaobar.sprite = bar[player.vida];
    }
}
