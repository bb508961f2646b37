/*
 * Shared coordinator that level-end triggers call into. Success records progress and the best
 * score, and Fail reloads the current level. Awake keeps the first instance in _instance and
 * destroys any later copy, so triggers reach it through that static field.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager _instance;

    public LevelManager levelManager;
    
    public UIManager uIManager;

    public SayScripts endWord;

    public Player player;

    private PlayerFace playerFace;

    private void Awake()
    {
        if(_instance==null)
        {
            _instance = this;
        }

        else if(_instance!=this)
        {
            Destroy(this.gameObject);
        }
    }

    private void Start()
    {
        playerFace = FindObjectOfType<PlayerFace>();
    }

    public void Success()
    {
        Debug.Log("success");
        playerFace.Vectory();
        //判断当前位置是否是最后一关，不是则显示下一关按钮
        uIManager.ClickOnce();
        uIManager.MidInterface(false);
        // MaxLevel counts cleared levels, which is also the index of the first uncleared one. It
        // only advances when the level just won is that frontier level. For example, winning level
        // 3 with MaxLevel 3 stores 4, while replaying level 1 leaves it at 4.
        if (PlayerPrefs.HasKey("MaxLevel"))
        {
            //如果当前关卡是最大关卡，则存储最大关卡
            if (PlayerPrefs.GetInt("MaxLevel")==levelManager.levelNow)
            {
                PlayerPrefs.SetInt("MaxLevel", levelManager.levelNow + 1);
                levelManager.maxlevel = PlayerPrefs.GetInt("MaxLevel");
                //存储本关分数
                uIManager.score[levelManager.levelNow] = player.circleCount;
                //存储分数
                uIManager.SaveScore();

            }
            
       
        }
        else
        {
            PlayerPrefs.SetInt("MaxLevel", levelManager.levelNow + 1);
            levelManager.maxlevel = PlayerPrefs.GetInt("MaxLevel");
            uIManager.score[levelManager.levelNow] = player.circleCount;
            uIManager.SaveScore();
        }

        // Index 9 is the last level, so no next button is shown there.
        if(levelManager.levelNow!=9)
        {
            levelManager.nextLevelButton.SetActive(true);
        }
        levelManager.levelText.text = endWord.say[levelManager.levelNow];
        //存储最高分记录
        if (player.circleCount<uIManager.score[levelManager.levelNow])
        {
            uIManager.score[levelManager.levelNow] = player.circleCount;
            
            uIManager.SaveScore();
        }
       
    }
    public void Fail()
    {
        Debug.Log("Fail");
        uIManager.ClickOnce();
        uIManager.Restart();
    }
}
