/*
 * Drives the ball and the touch input in two modes, toggled by Click. In placing mode (isCreAndDes
 * true) the body is static. A tap on empty space spawns a ground piece under walls, and a tap on a
 * still-removable piece deletes it; each changes circleCount. In moving mode a tap pushes the ball
 * toward the tap point, but only when something on layerMask lies within reach. Short Invoke
 * timers throttle taps, and Open makes every placed piece permanent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    Rigidbody2D rb;
    Vector3 velocity;

    public bool isCreAndDes;

    bool isAddForce;

    bool isClick;

    public LayerMask layerMask;

    [SerializeField]
    float force;

    public Button button;

    public GameObject ground;

    public Transform walls;

    public int circleCount;

    AudioSource theAudio;

    PlayerFace playerFace;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        theAudio = GetComponent<AudioSource>();
        playerFace = transform.GetChild(0).GetComponent<PlayerFace>();
    }

    // Update is called once per frame
    void Update()
    {
        // A zero time scale means the pause screen is up, so taps are ignored.
        if(Time.timeScale==0)
        {
            return;
        }

        if (Input.touchCount>0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                int id = Input.GetTouch(0).fingerId;
                // Taps on UI elements belong to the UI, not to the game world.
                if(EventSystem.current.IsPointerOverGameObject(id))
                {
                    return;
                }
                Vector3 pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                pos.z = 0;
                

                //置墙
                if (isCreAndDes && !isClick)
                {
                    
                    // A ray with zero direction returns the collider lying at the tap point
                    // itself.
                    RaycastHit2D hitInfo = HitAt(pos);

                    if (hitInfo.collider==null)
                    {
                        Instantiate(ground, pos, Quaternion.identity,walls);
                        circleCount++;
                        // isClick blocks another place or remove for 0.2 s, until Timer clears it.
                        isClick = true;
                        Invoke("Timer", 0.2f);
                    }
                    else
                    {
                        if (hitInfo.collider.CompareTag("Player"))
                        {
                            return;
                        }
                        else if(hitInfo.collider.CompareTag("Ground") && hitInfo.collider.GetComponent<Ground>().isCreat)
                        {
                            Destroy(hitInfo.collider.gameObject);
                            circleCount--;
                            isClick = true;
                            Invoke("Timer", 0.2f);
                        }
                        else
                        {
                            return ;
                        }
                    }

                   

                }

                //施加力
                else
                {
                    
                    if(NothingInReach()||isAddForce)
                    {
                        return;
                    }

                    // The impulse follows the unit vector toward the tap, so push strength equals
                    // force whatever the tap distance. isAddForce then blocks another push for 0.1
                    // s.
                    rb.AddForce((pos - transform.position).normalized * force,ForceMode2D.Impulse);
                    isAddForce = true;
                    Invoke("Force", 0.1f);
                }

            }
        }
    }

    [ContextMenu("NothingInReach()")]
    bool NothingInReach()
    {
        // The box is 1.05 by 1.05 units, centered on the ball and turned with it. Any hit on
        // layerMask means the ball has something to push off.
        Collider2D coll = Physics2D.OverlapBox(transform.position, new Vector2(1.05f,1.05f), transform.localEulerAngles.z, layerMask);
        if (coll == null)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    RaycastHit2D HitAt(Vector3 pos)
    {

        return Physics2D.Raycast(pos, Vector2.zero);
    }

    public void Click()
    {
        if(isCreAndDes)//点击时静止
        {
            Open();
        }
        else//点击时进入射击模式
        {
            Close();
        }
    }

    [ContextMenu("Close")]
    public void Close()
    {
        
       // Velocity is stored before freezing, and Open restores it so motion resumes where it
       // stopped.
       velocity=rb.velocity;
        rb.bodyType = RigidbodyType2D.Static;
        button.image.color = Color.gray;
        isCreAndDes = true;
    }

    [ContextMenu("Open")]
    public void Open()
    {
        
        rb.bodyType = RigidbodyType2D.Dynamic;
        rb.velocity = velocity;
        button.image.color = Color.white;
        isCreAndDes = false;
        //使墙全部不可移动
        foreach (Transform wall in walls)
        {
            wall.GetComponent<Ground>().Change();
        }
    }

    private void Force()
    {
        isAddForce = false;
    }

    private void Timer()
    {
        isClick = false;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        theAudio.Play();
        playerFace.Hit();
    }
}
