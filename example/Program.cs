// The host: sets the save folder, loads the scene, and turns typed commands into frames, touches, button presses and contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ball-game");
Directory.CreateDirectory(Application.persistentDataPath);
GameManager game = Scene.Load();
LevelManager levels = game.levelManager;
UIManager ui = game.uIManager;
Dictionary<string, Action> buttons = new Dictionary<string, Action>
{
    ["pause"] = ui.ClickOnce, ["restart"] = ui.Restart, ["exit"] = ui.Exit, ["score"] = ui.ShowScore, ["closescore"] = ui.CloseScore,
    ["next"] = levels.NextLevel, ["last"] = levels.LastLevel, ["build"] = game.player.Click, ["delete"] = levels.Delete,
};
Engine.Step();
Show();
string line;
while (!Application.isQuitting && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
    bool numbers = n.All(float.IsFinite);
    Collider2D body = numbers && n.Length == 4 ? Physics2D.Raycast(new Vector2(n[0], n[1]), Vector2.zero).collider : null;
    if (words.Length == 3 && words[0] == "tap" && numbers)
    {
        Engine.Tap(n[0], n[1]);
        Engine.Step();
    }
    else if (words.Length == 2 && words[0] == "press" && buttons.ContainsKey(words[1]))
    {
        buttons[words[1]]();
        Engine.Step();
    }
    else if (words.Length == 5 && words[0] == "move" && body != null && (body.CompareTag("Player") || body.CompareTag("Ground")))
    {
        Console.WriteLine("met: " + string.Join(", ", Engine.Move(body, new Vector2(n[2], n[3])).Select(c => c.gameObject.name)));
        Engine.Step();
    }
    else if (words.Length == 2 && words[0] == "wait" && numbers && n[0] >= 0f)
    {
        for (int i = 0; i < Math.Round(n[0] / Engine.frame); i++)
        {
            Engine.Step();
        }
    }
    else
    {
        Console.WriteLine("can't read: " + line);
        continue;
    }
    Show();
}

void Show()
{
    Transform ball = game.player.transform;
    Animator face = ball.GetChild(0).GetComponent<Animator>();
    GameObject level = levels.edges.transform.GetChild(levels.levelNow).gameObject;
    GameObject[] shown = { ui.stopInterface, ui.mid, levels.nextLevelButton, levels.lastLevelButton };
    Console.WriteLine($"level {levels.levelNow + 1}, unlocked to {Math.Min(levels.maxlevel + 1, 10)} | {(ui.isPause ? "paused" : "playing")} | \"{levels.levelText.text}\" | shows: {string.Join(", ", shown.Where(o => o.activeSelf).Select(o => o.name))}");
    Console.WriteLine($"ball {ball.position} velocity {ball.GetComponent<Rigidbody2D>().velocity} | build mode {(game.player.isCreAndDes ? "on" : "off")}, button {game.player.button.image.color}");
    Console.WriteLine($"blocks: {string.Join(", ", levels.walls.Cast<Transform>().Select(b => b.position + " " + b.GetComponent<SpriteRenderer>().color))} | count {game.player.circleCount}");
    Console.WriteLine($"face: blink {face.GetBool("Blink")}, hit {face.GetBool("Hit")}, victory {face.GetBool("Vectory")} | sound played {ball.GetComponent<AudioSource>().playCount} times");
    Console.WriteLine($"flag {levels.flag.transform.position} collider {(levels.flag.GetComponent<BoxCollider2D>().enabled ? "on" : "off")}, picture {(levels.flag.transform.GetChild(0).gameObject.activeSelf ? "shown" : "hidden")}");
    foreach (Transform part in level.transform.Cast<Transform>().Skip(2))
    {
        Console.WriteLine($"{part.gameObject.name} {part.position} angle {part.localEulerAngles.z:0}" + (part.childCount > 0 ? $", light {(part.GetChild(0).gameObject.activeSelf ? "on" : "off")}" : ""));
    }
    if (ui.scoreArea.activeSelf)
    {
        Console.WriteLine("scores: " + string.Join(" ", ui.scoreArea.transform.GetChild(2).Cast<Transform>().Select((row, i) => (i < 10 ? i + 1 + ":" : "total:") + row.GetComponent<Text>().text)));
    }
}
