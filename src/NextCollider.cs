/*
 * Links trigger objects into a chain for levels 8 and up. Only the active link reacts. When the
 * player enters it, it hides its own child marker, deactivates itself, and enables the next
 * object's child and collider, plus that object's NextCollider if it has one. ResetChain runs at
 * Start and on every level change, making the head active again and hiding its successor.
 */
using UnityEngine;


public class NextCollider : MonoBehaviour
{
    public GameObject next;
    public bool isHead;
    LevelManager levelManager;
    [HideInInspector]
    public bool isActive;
    
    void Start()
    {
        
        ResetChain();
        //将方法添加到委托中等待监听
        levelManager = GameManager._instance.levelManager;
        levelManager.OnLevelChange += ResetChain;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Inactive links ignore everything, including ground pieces.
        if (!isActive)
        {
            return;
        }

        if (collision.CompareTag("Player"))
        {
            //第八关的
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            isActive = false;

            
            //设置当前物体的子物体显示
            next.transform.GetChild(0).gameObject.SetActive(true);
            
            //需要下一个物体的触发
            
            if(next.GetComponent<NextCollider>()!=null)
            {
                next.GetComponent<NextCollider>().isActive = true;
            }
            //设置下个物体碰撞体开启
            next.GetComponent<BoxCollider2D>().enabled = true;
            

        }

        if (collision.CompareTag("Ground"))
        {
            Destroy(collision.gameObject);
        }
    }

    private void ResetChain()
    {
        // Below level 8 the chain is left alone, and LevelManager handles the flag collider
        // instead.
        if(GameManager._instance.levelManager.levelNow<8)
        {
            return;
        }
        if(isHead)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            isActive = true;
        }
        
        next.transform.GetChild(0).gameObject.SetActive(false);
        next.GetComponent<BoxCollider2D>().enabled = false;
        if (next.GetComponent<NextCollider>() != null)
        {
            next.GetComponent<NextCollider>().isActive = false;
        }
        Debug.Log(next.name);
    }
}
