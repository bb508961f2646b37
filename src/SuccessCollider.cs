/*
 * Goal trigger. The player entering it wins the level, and any ground piece touching it is
 * removed.
 */
using UnityEngine;

public class SuccessCollider : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            GameManager._instance.Success();
        }
        if(collision.CompareTag("Ground"))
        {
            Destroy(collision.gameObject);
        }
    }
}
