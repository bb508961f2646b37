/*
 * Handles the pause screen, the middle panel and the per-level score table. Start pauses the game,
 * then loads scores from a JSON file in persistent storage. If no file exists yet, it writes the
 * current array to create one. ClickOnce toggles between paused and running, so callers depend on
 * the state at the moment they call it.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public bool isPause=true;
    public GameObject stopInterface;
    public LevelManager levelManager;
    public GameObject mid;
    public GameObject scoreArea;
    public int[] score = new int[10];
    private void Start()
    {


        Pause();

        if (File.Exists(Path()))
        {
            StreamReader r = new StreamReader(Path());
            string jsonData = r.ReadToEnd();
            r.Close();
            SaveDate save = JsonUtility.FromJson<SaveDate>(jsonData);
            score = save.score;
            Debug.Log("----------Load-------");
        }
        else
        {
            SaveScore();
        }

    }
    void Pause()
    {
        //停止游戏
        Time.timeScale = 0f;
        //暂停界面显示
        stopInterface.SetActive(true);
        //更改暂停状态
        isPause = true;
    }

    void Resume()
    {
        Time.timeScale = 1f;
        stopInterface.SetActive(false);
        isPause = false;
    }


    /// <summary>
    /// Pausing also hides the score panel.
    /// </summary>
    public void ClickOnce()
    {
        if(isPause)
        {
            Resume();
        }
        else

        {
            Pause();
            CloseScore();
        }
    }
    public void Restart()
    {
        // Reloads the current level first, then toggles pause. Fail has already toggled once, so
        // the pair leaves the game running again.
        levelManager.ChangeLevels(levelManager.levelNow);
        ClickOnce();
    }
    public void Exit()
    {
        Application.Quit();
    }

   public void MidInterface(bool isopen)
    {
        mid.SetActive(isopen);
    }

    [ContextMenu("SaveScore")]
    public void SaveScore()
    {
        SaveByJson();
    }

    void SaveByJson()
    {
        SaveDate save = new SaveDate();
        save.score = score;
        string jsonData = JsonUtility.ToJson(save);
        Debug.Log(jsonData);
        StreamWriter sw = new StreamWriter(Path());
        sw.Write(jsonData);
        sw.Close();
       
        Debug.Log("-------Save---------");
    }

    public void ShowScore()
    {
        Transform scoreText = scoreArea.transform.GetChild(2);
        int wholeScore=0;
        // Fills 11 children. Entries 0 to 9 show the score of each cleared level, and entry 10
        // shows the total only once maxlevel reaches 10. For example, with maxlevel 3 only entries
        // 0 to 2 show numbers.
        for(int i=0;i<11;i++)
        {
            if(i==10)
            {
                if(levelManager.maxlevel==10)
                {
                    scoreText.GetChild(i).GetComponent<Text>().text =wholeScore.ToString();
                }
                else
                {
                    scoreText.GetChild(i).GetComponent<Text>().text = "--";
                }
                
            }
            else
            {
                wholeScore += score[i];
                if(i<levelManager.maxlevel)
                {
                    scoreText.GetChild(i).GetComponent<Text>().text = score[i].ToString();
                }
                else
                {
                    scoreText.GetChild(i).GetComponent<Text>().text = "--";
                }

            }
        }
        scoreArea.SetActive(true);
    }

    public void CloseScore()
    {
        scoreArea.SetActive(false);
    }
    string Path()
    {
        return Application.persistentDataPath + "/JSONDate.text";
    }
}
