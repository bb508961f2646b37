/*
 * Trigger zone that fails the level when the player enters it and deletes any placed ground piece
 * that touches it.
 */
using UnityEngine;

public class FailCollider : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            GameManager._instance.Fail();
        }

        if (collision.CompareTag("Ground"))
        {
            Destroy(collision.gameObject);
        }
    }
}
