// Plays the engine's and the scene's part for the scripts under src/: it builds the scene's objects,
// sets the fields that the scene sets and runs the first frame, then one frame for each line typed on
// standard input (start, next, again, mouse X, click, or an empty line), printing what the player sees.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public readonly GameObject socrates = new GameObject("Socrates"), story = new GameObject("Text"),
        sceneAnimator = new GameObject("Animations"), startButton = new GameObject("Start"),
        playButton = new GameObject("Play again"), nextButton = new GameObject("Next"),
        mainCamera = new GameObject("Main Camera"), hemlock = new GameObject("hemlock"),
        floor = new GameObject("Floor");
    public readonly socratesMakesTextChange soc;
    public bool quit;
    readonly GameObject[] objects;

    public Scene()
    {
        Screen.width = 800;
        Screen.height = 600;
        Input.mousePosition = new Vector3(400, 0, 0);
        Application.quitting += () => quit = true;

        socrates.AddComponent<SpriteRenderer>();
        socrates.AddComponent<Animator>();
        socrates.transform.position = new Vector3(0, 0, 8);
        soc = socrates.AddComponent<socratesMakesTextChange>();
        soc.play = playButton;
        soc.startGame = startButton;
        soc.liveSprite = new Sprite { name = "alive" };
        soc.deadSprite = new Sprite { name = "dead" };
        soc.myText = story.AddComponent<Text>();
        soc.mySprite = socrates;
        soc.animatorController = sceneAnimator;
        sceneAnimator.AddComponent<Animator>();

        startButton.AddComponent<seti>().soc = soc;
        playButton.AddComponent<seti>().soc = soc;
        nextButton.AddComponent<addi>().soc = soc;

        mainCamera.transform.position = new Vector3(0, 1, 0);
        hemlock.tag = "hemlock";
        hemlock.AddComponent<Rigidbody>();
        hemlock.AddComponent<turnoffkinematic>().cam = mainCamera.AddComponent<Camera>();
        floor.transform.position = new Vector3(0, -1, 8);
        floor.AddComponent<collisionAdd>().soc = soc;

        objects = new[] { socrates, story, sceneAnimator, startButton, playButton, nextButton, mainCamera, hemlock, floor };
        foreach (var o in objects)
            o.SendMessage("Start");
        Frame(""); // the first frame, which the player sees before acting
    }

    /// <summary>One frame: the typed action, the physics, then Update on every active object.</summary>
    public string Frame(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var action = words.FirstOrDefault();
        if (action == "mouse")
            Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0, 0);
        Input.mouseButtons[0] = action == "click";
        Land();
        if (action == "start") Click(startButton, "startGame");
        if (action == "again") Click(playButton, "playAgain");
        if (action == "next") Click(nextButton, "iAdd");
        foreach (var o in objects.Where(o => o.activeSelf))
            o.SendMessage("Update");
        return Show();
    }

    /// <summary>A falling hemlock lands on Socrates when it is within one unit of him, else on the floor.</summary>
    public void Land()
    {
        if (!hemlock.GetComponent<Rigidbody>().useGravity)
            return;
        var below = Math.Abs(hemlock.transform.position.x - socrates.transform.position.x) <= 1 ? socrates : floor;
        below.SendMessage("OnCollisionEnter", new Collision(hemlock.transform));
    }

    static void Click(GameObject button, string method)
    {
        if (button.activeSelf)
            button.SendMessage(method);
    }

    public string Show()
    {
        var buttons = new[] { startButton, playButton, nextButton }.Where(b => b.activeSelf).Select(b => b.name);
        return $"step {soc.i} | \"{soc.myText.text.Replace("\n", "\\n")}\" | Socrates: sprite " +
            $"{socrates.GetComponent<SpriteRenderer>().sprite?.name}, plays {socrates.GetComponent<Animator>().state}" +
            $" | scene plays {sceneAnimator.GetComponent<Animator>().state} | buttons: {string.Join(", ", buttons)}" +
            $" | hemlock at {hemlock.transform.position}" +
            (hemlock.GetComponent<Rigidbody>().useGravity ? " falling" : " following the mouse");
    }

    static void Main()
    {
        var scene = new Scene();
        Console.WriteLine(scene.Show());
        string line;
        while (!scene.quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(scene.Frame(line));
    }
}
