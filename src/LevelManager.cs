/*
 * Loads and switches levels. Each level has a child under edges, a flag position and a player
 * start position, all indexed by level number. Start restores the saved current and max level from
 * PlayerPrefs. ChangeLevels then resets the scene for the chosen level, saves it and raises
 * OnLevelChange so listeners can reset their own state. The next and previous buttons follow
 * levelNow compared with maxlevel and with the last index, 9.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public FlagPos flagpos;
    public GameObject edges;
    public int levelNow;
    public GameObject flag;
    public UIManager uIManager;
    public int maxlevel;
    public SayScripts levelWords;
    public Text levelText;
    public FlagPos playePos;
    public GameObject player;
    public Transform walls;
    public GameObject nextLevelButton;
    public GameObject lastLevelButton;

    public event System.Action OnLevelChange;

    private void Start()
    {
        if (PlayerPrefs.HasKey("LevelNow"))
        {
            levelNow = PlayerPrefs.GetInt("LevelNow");
        }
        ChangeLevels(levelNow);
        if(PlayerPrefs.HasKey("MaxLevel"))
        {
            maxlevel = PlayerPrefs.GetInt("MaxLevel");
        }
        ButtonIsShow();
        Debug.Log("当前关卡：" + levelNow + "已过关卡" + maxlevel);
    }

    [ContextMenu("Delete")]
    public void Delete()
    {
       PlayerPrefs.DeleteAll();
    }
    //改变关卡，传入关卡数判断当前关卡，切换对应的箱子
    public void ChangeLevels(int level)
    {
        Debug.Log("现在是第" + level + "关");
        //设置箱子
        edges.transform.GetChild(levelNow).gameObject.SetActive(false);
        edges.transform.GetChild(level).gameObject.SetActive(true);
        //初始化小球位置
        player.transform.localEulerAngles = Vector3.zero;
        // Sleep drops any current motion, and the placed-piece counter restarts at zero.
        player.GetComponent<Rigidbody2D>().Sleep();
        player.GetComponent<Player>().circleCount = 0;
        //设置旗子位置
        flag.transform.position = flagpos.flagPos[level];
        flag.transform.GetChild(0).gameObject.SetActive(true);
        // Below level 8 the flag collider is on for the level being entered; from level 8 on,
        // NextCollider controls it.
        if (level < 8)
        {
            flag.GetComponent<BoxCollider2D>().enabled = true;
        }
            
        //设置小球初始位置
        player.transform.position = playePos.flagPos[level];
        //设置文字
        levelText.text = levelWords.say[level];
        //设置显示界面
        uIManager.MidInterface(true);
        //清理所有图块
        foreach (Transform wall in walls)
        {
            Destroy(wall.gameObject);
        }
        //更改关卡状态
        levelNow = level;
        PlayerPrefs.SetInt("LevelNow", level);
        this.OnLevelChange?.Invoke();
    }
    public void NextLevel()
    {
        // Moving forward is allowed only up to maxlevel, the first level not yet cleared.
        if(levelNow<maxlevel)
        {
            ChangeLevels(levelNow + 1);
        }
        //根据当前关卡与最大关卡的状态显示对应按钮
        ButtonIsShow();
    }

    public void LastLevel()
    {
        if(levelNow>=1)
        {
            ChangeLevels(levelNow - 1);
        }
        //根据当前关卡与最大关卡的状态显示对应按钮
        ButtonIsShow();
    }

    void ButtonIsShow()
    {
        if (levelNow == 9||levelNow==maxlevel)
        {
            nextLevelButton.SetActive(false);
        }
        else
        {
          
            nextLevelButton.SetActive(true);
        }

        if(levelNow==0)
        {
            lastLevelButton.SetActive(false);
        }
        else
        {
            lastLevelButton.SetActive(true);
        }
    }

}
