// The host's scene: the objects that Unity's loader would read from the game's scene file, built in code.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static GameManager Load()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject manager = new GameObject("GameManager");
        GameManager gameManager = manager.AddComponent<GameManager>();
        LevelManager levelManager = gameManager.levelManager = manager.AddComponent<LevelManager>();
        UIManager uIManager = gameManager.uIManager = levelManager.uIManager = manager.AddComponent<UIManager>();
        uIManager.levelManager = levelManager;

        uIManager.stopInterface = new GameObject("pause screen");
        uIManager.mid = new GameObject("mid interface");
        uIManager.scoreArea = new GameObject("score table");
        Make("Title", uIManager.scoreArea.transform, 0f, 0f);
        Make("Close", uIManager.scoreArea.transform, 0f, 0f);
        Transform rows = Make("Rows", uIManager.scoreArea.transform, 0f, 0f).transform;
        for (int i = 0; i < 11; i++)
        {
            Make("Row", rows, 0f, 0f).AddComponent<Text>();
        }
        uIManager.scoreArea.SetActive(false);
        levelManager.levelText = new GameObject("Level text").AddComponent<Text>();
        levelManager.nextLevelButton = new GameObject("next");
        levelManager.lastLevelButton = new GameObject("last");
        GameObject build = new GameObject("Build");
        Button button = build.AddComponent<Button>();
        button.image = build.AddComponent<Image>();

        GameObject ball = levelManager.player = new GameObject("Player") { tag = "Player", layer = 8 };
        Box(ball, 1f, 1f, false);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<AudioSource>();
        Player player = gameManager.player = ball.AddComponent<Player>();
        typeof(Player).GetField("force", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(player, 5f);
        player.layerMask = 1;
        player.button = button;
        player.walls = levelManager.walls = new GameObject("Walls").transform;
        GameObject face = Make("Face", ball.transform, -5f, 0.5f);
        face.AddComponent<Animator>();
        face.AddComponent<PlayerFace>();
        player.ground = new GameObject("Block") { tag = "Ground" };
        Box(player.ground, 1f, 1f, false);
        player.ground.AddComponent<SpriteRenderer>();
        player.ground.AddComponent<Ground>().color = new Color { name = "brown" };
        // The block is a prefab: an asset that Instantiate copies, not an object of the scene.
        Engine.objects.Remove(player.ground);

        GameObject flag = levelManager.flag = new GameObject("Flag");
        Box(flag, 1f, 1f, true);
        flag.AddComponent<SuccessCollider>();
        Make("Flag picture", flag.transform, 0f, 0f);

        levelManager.edges = new GameObject("Edges");
        for (int i = 0; i < 10; i++)
        {
            GameObject level = Make("Level " + (i + 1), levelManager.edges.transform, 0f, 0f);
            level.SetActive(false);
            Box(Make("Floor", level.transform, 0f, -0.5f), 20f, 1f, false);
            Box(Make("Fail zone", level.transform, 0f, -6f), 40f, 2f, true).gameObject.AddComponent<FailCollider>();
        }
        GameObject platform = Make("Platform", levelManager.edges.transform.GetChild(1), -2f, 3f);
        Box(platform, 2f, 0.5f, false);
        platform.AddComponent<MoveCollider>().targetsPos = new List<Vector3> { new Vector3(2f, 3f, 0f), new Vector3(-2f, 3f, 0f) };
        GameObject rotor = Make("Rotor", levelManager.edges.transform.GetChild(2), 0f, 3f);
        Box(rotor, 2f, 0.5f, false);
        typeof(RotateCollider).GetField("isRandom", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rotor.AddComponent<RotateCollider>(), true);
        for (int i = 8; i < 10; i++)
        {
            NextCollider first = Switch("Switch 1", levelManager.edges.transform.GetChild(i), -2f);
            NextCollider second = Switch("Switch 2", levelManager.edges.transform.GetChild(i), 2f);
            first.isHead = true;
            first.next = second.gameObject;
            second.next = flag;
        }

        levelManager.flagpos = ScriptableObject.CreateInstance<FlagPos>();
        levelManager.flagpos.flagPos = Enumerable.Range(1, 10).Select(n => new Vector3(n, 1f, 0f)).ToList();
        levelManager.playePos = ScriptableObject.CreateInstance<FlagPos>();
        levelManager.playePos.flagPos = Enumerable.Repeat(new Vector3(-5f, 0.5f, 0f), 10).ToList();
        levelManager.levelWords = Words("Level {0}");
        gameManager.endWord = Words("Level {0} cleared");
        return gameManager;
    }

    static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0f);
        obj.transform.SetParent(parent);
        return obj;
    }

    static BoxCollider2D Box(GameObject obj, float width, float height, bool isTrigger)
    {
        BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        return box;
    }

    static NextCollider Switch(string name, Transform level, float x)
    {
        GameObject obj = Make(name, level, x, 2f);
        Box(obj, 1f, 1f, true);
        Make("Light", obj.transform, x, 2f);
        return obj.AddComponent<NextCollider>();
    }

    static SayScripts Words(string format)
    {
        SayScripts words = ScriptableObject.CreateInstance<SayScripts>();
        words.say = Enumerable.Range(1, 10).Select(n => string.Format(format, n)).ToList();
        return words;
    }
}
