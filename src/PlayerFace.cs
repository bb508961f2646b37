/*
 * Animates the ball's face. Start begins a loop in which Back schedules Blink after 2 to 3 seconds
 * and Blink schedules Back after one second. Hit and Vectory each set an animator flag that is
 * cleared 0.25 s later. Update counter-rotates the face so it stays upright as the parent ball
 * spins.
 */
using UnityEngine;

public class PlayerFace : MonoBehaviour
{
    Animator animator;
    Transform player;
    void Start()
    {
        animator = GetComponent<Animator>();
        Back();
        player = transform.parent;
    }

    private void Update()
    {
        transform.localEulerAngles = -player.rotation.eulerAngles;
    }

    void Blink()
    {
        animator.SetBool("Blink", true);
        Invoke("Back", 1f);
    }

    void Back()
    {
        animator.SetBool("Blink", false);
        Invoke("Blink", Random.Range(2f,3f));
    }

    public void Hit()
    {
        animator.SetBool("Hit", true);
        Invoke("HitBack", 0.25f);
    }

    void HitBack()
    {
        animator.SetBool("Hit", false);
    }

    public void Vectory()
    {
        animator.SetBool("Blink", false);
        animator.SetBool("Vectory", true);
        Invoke("VectoryBack", 0.25f);
    }

    void VectoryBack()
    {
        animator.SetBool("Vectory", false);
    }

}
