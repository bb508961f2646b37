using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    [Fact]
    public void ScoresSavedAreLoadedBackByAFreshStart()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        UIManager first = NewUIManager();
        Engine.Step();
        first.score[3] = 7;
        first.SaveScore();
        UIManager second = NewUIManager();
        Engine.Step();
        Assert.Equal(7, second.score[3]);
    }

    static UIManager NewUIManager()
    {
        Engine.Clear();
        UIManager uIManager = new GameObject("GameManager").AddComponent<UIManager>();
        uIManager.stopInterface = new GameObject("pause screen");
        return uIManager;
    }
}
