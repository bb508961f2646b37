/*
 * Rotates an object one degree per physics step, with the direction set by isPositive, and only
 * while the player is out of placing mode. With isRandom set, the direction is redrawn every
 * second with even odds.
 */
using UnityEngine;

public class RotateCollider : MonoBehaviour
{
    Player player;
    [SerializeField]
    bool isPositive;
    [SerializeField]
    bool isRandom;

    private void Start()
    {
        player = FindObjectOfType<Player>();
        if (isRandom)
        {
            InvokeRepeating("RandomDir", 1f, 1f);
        }
        
    }

    private void FixedUpdate()
    {
        if (!player.isCreAndDes)
        {
            if (isPositive)
            {
                transform.Rotate(new Vector3(0f, 0f, 1f));
            }
            else
            {
                transform.Rotate(new Vector3(0f, 0f, -1f));
            }
            
        }

        
    }

    private void RandomDir()
    {
        isPositive = Random.Range(0, 2) == 1;
    }
}
