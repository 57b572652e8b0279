/*
 * Runs a text-driven scene: Scene builds a fixed set of objects and scripts and calls Start on
 * each, then every input line becomes one frame. A frame applies one command to the static Input,
 * GUI or a transform, sends Update and then OnGUI to every object, and returns a one-line report
 * of the resulting state. All engine state is static and shared, so the constructor resets it
 * before building, and Step clears the per-frame input and GUI record before applying its command.
 * Numbers are parsed and printed with the invariant culture, so the output is the same on every
 * locale.
 */
using System;
using System.Globalization;
using UnityEngine;

// Does the host's part: builds one scene, then plays a frame for each line of standard input.
var scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
    Console.WriteLine(scene.Step(line));

public class Scene
{
    /// <summary>
    /// Counts Step calls; it is pre-incremented in the report, so the first frame prints frame=1.
    /// </summary>
    int frame;
    GameObject player, enemy, doorObject, item;

    public Scene()
    {
        // Without this, objects from an earlier Scene, such as one from a previous test, would
        // stay in the static list and keep receiving Start, Update and OnGUI.
        GameObject.scene.Clear();
        Time.timeScale = 1;
        // Each frame lasts 0.1 s, so deltaTime is 0.1 while timeScale is 1 and 0 while it is 0.
        Time.unscaledDeltaTime = 0.1f;
        Screen.width = 800;
        Screen.height = 600;
        QualitySettings.level = 0;
        Application.loadedLevelName = null;

        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider>();
        // The enemy stays at the origin, so it starts 30 units from the player, well beyond
        // SeeDistance 10.
        player.transform.position = new Vector3(30, 0, 0);

        enemy = new GameObject("Enemy");
        enemy.AddComponent<Collider>();
        var clips = enemy.AddComponent<Animation>();
        var ai = enemy.AddComponent<AI>();
        ai.SeeDistance = 10;
        ai.AttackDistance = 2;
        enemy.AddComponent<NavMeshAgent>();
        ai.Idle = Clip(clips, "Idle");
        ai.Walk = Clip(clips, "Walk");
        ai.Attack = Clip(clips, "Attack");

        doorObject = new GameObject("Door");
        doorObject.AddComponent<AudioSource>();
        // The state key "door" is the one Step reads back through the indexer, which throws if the
        // name is not registered.
        Clip(doorObject.AddComponent<Animation>(), "door");
        var doorScript = doorObject.AddComponent<door>();
        doorScript.open_sound = new AudioClip { name = "open" };
        doorScript.close_sound = new AudioClip { name = "close" };

        item = new GameObject("Item");
        // This is the rest point the item returns to when there is no mouse motion.
        item.transform.localPosition = new Vector3(0.5f, -0.5f, 1);
        item.AddComponent<ObjectSmooth>();

        var touchMenu = new GameObject("Touch pause menu").AddComponent<pmenu>();
        touchMenu.Restart = "Level";
        touchMenu.MainMenu = "MainMenu";
        // The inset covers 0 to 64 on both axes with half-open bounds, so a touch at (10, 10) hits
        // it and one at (100, 100) misses.
        touchMenu.knopka = touchMenu.gameObject.AddComponent<GUITexture>();
        touchMenu.knopka.pixelInset = new Rect(0, 0, 64, 64);
        new GameObject("Keyboard pause menu").AddComponent<pmenu1>().MainMenu = "MainMenu";

        // Start runs only after every object exists, so any lookup done in Start sees the whole
        // scene.
        foreach (var o in GameObject.scene)
            o.SendMessage("Start");
    }

    static AnimationClip Clip(Animation animation, string name)
    {
        var clip = new AnimationClip { name = name, length = 1 };
        animation.AddClip(clip, name);
        return clip;
    }

    public string Step(string line)
    {
        // Clearing first means a key, touch or click lasts exactly one frame, and both mouse axes
        // read 0 on any line without "mouse".
        Input.axes.Clear();
        Input.keysDown.Clear();
        Input.touches.Clear();
        GUI.drawn.Clear();
        GUI.clicked = null;
        // An unknown first word, including an empty line, only advances a frame; a command with
        // too few words throws IndexOutOfRangeException.
        var words = line.Split(' ');
        switch (words[0])
        {
            case "player":
                player.transform.position = new Vector3(Parse(words[1]), Parse(words[2]), Parse(words[3]));
                break;
            case "enter":
            case "exit":
                // If no object has that name, Find returns null and GetComponent throws; if the
                // object has no Collider, null is sent as the argument.
                var other = GameObject.scene.Find(o => o.name == words[1]).GetComponent<Collider>();
                doorObject.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
                break;
            case "key":
                // Enum.Parse is case-sensitive here, so only "F" and "Escape" parse; any other
                // word throws.
                Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "mouse":
                Input.axes["Mouse X"] = Parse(words[1]);
                Input.axes["Mouse Y"] = Parse(words[2]);
                break;
            case "touch":
                Input.touches.Add(new Touch { position = new Vector2(Parse(words[1]), Parse(words[2])) });
                break;
            case "click":
                GUI.clicked = words[1];
                break;
        }
        foreach (var o in GameObject.scene)
            o.SendMessage("Update");
        foreach (var o in GameObject.scene)
            o.SendMessage("OnGUI");

        var agent = enemy.GetComponent<NavMeshAgent>();
        var doorClip = doorObject.GetComponent<Animation>()["door"];
        // A missing animation, sound or level prints "-", and the GUI labels are joined in the
        // order OnGUI drew them.
        return $"frame={++frame} enemy={enemy.GetComponent<Animation>().playing ?? "-"} agent={(agent.enabled ? "on" : "off")}" +
            $" dest={Format(agent.destination)} door={(doorObject.GetComponent<door>().opened ? "open" : "closed")}" +
            $" sound={doorObject.GetComponent<AudioSource>().played?.name ?? "-"} clip={Format(doorClip.time)}/{Format(doorClip.speed)}" +
            $" item={Format(item.transform.localPosition)} timeScale={Format(Time.timeScale)} quality={QualitySettings.level}" +
            $" level={Application.loadedLevelName ?? "-"} gui={(GUI.drawn.Count > 0 ? string.Join(",", GUI.drawn) : "-")}";
    }

    static float Parse(string number) => float.Parse(number, CultureInfo.InvariantCulture);

    /// <summary>
    /// Rounds to at most three decimals and drops trailing zeros: 0.4937 prints "0.494" and -1
    /// prints "-1".
    /// </summary>
    static string Format(float number) => number.ToString("0.###", CultureInfo.InvariantCulture);

    static string Format(Vector3 v) => $"({Format(v.x)}, {Format(v.y)}, {Format(v.z)})";
}
