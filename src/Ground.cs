/*
 * Wall piece the player places. While isCreat is true it vanishes when the player touches it, and
 * Change makes it permanent and recolors it.
 */
using UnityEngine;

public class Ground : MonoBehaviour
{
    public bool isCreat = true;

    public Color color;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.CompareTag("Player")&&isCreat)
        {
            Destroy(this.gameObject);
        }
    }

    public void Change()
    {
        isCreat = false;
        GetComponent<SpriteRenderer>().color = color;
    }
}
