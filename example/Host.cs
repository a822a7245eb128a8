// Console host that plays the Unity player's part for the Simon Says scripts on the engine
// stand-in in stubs/: it builds the scenes, presses their buttons, hands the scripts typed clicks
// and steps Update and FixedUpdate, drawing the board one letter a physics step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    // Physics steps the board must rest on def before it is the player's turn: more than the
    // 17 steps it rests before a round's playback.
    const int Rest = 20;

    // Each menu scene's buttons: the label shown and the script method it calls.
    static readonly Dictionary<string, (string label, string method)[]> Buttons = new Dictionary<string, (string, string)[]>
    {
        ["Start"] = new[] { ("Play", "LoadBoard"), ("Rules", "LoadRules") },
        ["Rules"] = new[] { ("Back", "Back") },
        ["Lose"] = new[] { ("Try again", "Again"), ("Back", "Back") },
    };

    public static GameObject Build(string scene)
    {
        GameObject scripts = new GameObject { name = scene };
        if (scene == "Start") scripts.AddComponent<StartController>();
        else if (scene == "Rules") scripts.AddComponent<BackRules>();
        else if (scene == "Lose") scripts.AddComponent<TryAgain>();
        else
        {
            GameController game = scripts.AddComponent<GameController>();
            game.red = new Sprite { name = "R" };
            game.green = new Sprite { name = "G" };
            game.yellow = new Sprite { name = "Y" };
            game.blue = new Sprite { name = "B" };
            game.def = new Sprite { name = "." };
            game.main = new Camera();
            game.text = new Text { text = "Click to start" };
            game.score = new Text();
            scripts.AddComponent<SpriteRenderer>().sprite = game.def;
            scripts.SendMessage("Start");
        }
        return scripts;
    }

    // Presses the button numbered by the typed choice, if the scene has one.
    public static void Choose(GameObject scene, string choice)
    {
        (string label, string method)[] buttons = Buttons[scene.name];
        if (int.TryParse(choice, out int number) && number >= 1 && number <= buttons.Length)
            scene.SendMessage(buttons[number - 1].method);
    }

    // Gives a left click at the pixel, if any, for one frame, then steps frames until the board has
    // rested or a scene loads; returns the board as drawn.
    public static string Play(GameObject board, Vector3? click)
    {
        SpriteRenderer skin = board.GetComponent<SpriteRenderer>();
        StringBuilder drawn = new StringBuilder();
        Input.buttonDown = click == null ? -1 : 0;
        Input.mousePosition = click ?? default;
        for (int rested = 0; rested <= Rest && Application.loadedLevelName == board.name; )
        {
            board.SendMessage("Update");
            Input.buttonDown = -1;
            board.SendMessage("FixedUpdate");
            drawn.Append(skin.sprite.name);
            rested = skin.sprite.name == "." ? rested + 1 : 0;
        }
        return drawn.ToString();
    }

    public static void Main()
    {
        Application.LoadLevel("Start");
        for (string line = ""; line != null; )
        {
            GameObject scene = Build(Application.loadedLevelName);
            GameController game = scene.GetComponent<GameController>();
            while (line != null && Application.loadedLevelName == scene.name)
            {
                if (game == null)
                    Console.WriteLine(scene.name + ": " + string.Join("  ", Buttons[scene.name].Select((button, i) => $"{i + 1}) {button.label}")));
                else if (game.text.enabled)
                    Console.WriteLine(scene.name + ": " + game.text.text + " (type x y)");
                line = Console.ReadLine();
                if (line == null) break;
                if (game == null)
                {
                    Choose(scene, line);
                    continue;
                }
                string[] xy = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Vector3? click = null;
                if (xy.Length == 2 && int.TryParse(xy[0], out int x) && int.TryParse(xy[1], out int y))
                    click = new Vector3(x, y, 0);
                Console.WriteLine(Play(scene, click) + " " + game.score.text);
            }
        }
    }
}
