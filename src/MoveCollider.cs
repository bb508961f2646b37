/*
 * Moves an object along a list of waypoints at one unit per second, and only while the player is
 * out of placing mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoveCollider : MonoBehaviour
{
    public List<Vector3> targetsPos = new List<Vector3>();

    Vector3 direction;
    Player player;
    float oldDis = 1000f;
    [SerializeField]
    int count;

    void Start()
    {
        
        player=FindObjectOfType<Player>();
        
        if (targetsPos != null)
        {
            direction = (targetsPos[0] - transform.position).normalized;
            count = 0;
        }
        else
        {
            direction = Vector3.zero;
            count = -1;
        }
    }

    private void FixedUpdate()
    {
        if(!player.isCreAndDes)
        {
            transform.position += direction * Time.deltaTime;
            // Arrival is detected when the squared distance stops shrinking, meaning the object
            // has just passed the target. oldDis starts at 1000, so the first step counts as
            // approaching unless the target is more than about 31.6 units away.
            float sqrDistance = (transform.position - targetsPos[count]).sqrMagnitude;
            if (count >= 0 && sqrDistance >= oldDis)
            {
                NextTarget();
            }
            else
            {
                oldDis = sqrDistance;
            }
        }
    }

    void NextTarget()
    {
        // After the last waypoint the index wraps to 0, so the path loops.
        if (count >= targetsPos.Count - 1)
        {
            count = 0;
        }
        else
        {
            count++;
        }
        direction = (targetsPos[count] - transform.position).normalized;
        oldDis = 1000f;
    }
}
