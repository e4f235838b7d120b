// The engine's part for the wagon: builds the scene as an authored scene would wire it, then plays
// it from typed commands, one a line, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Wagon
{
    /// <summary>
    /// Build sets these fields and Look reads them without null checks, so Build must run before
    /// Look or Command.
    /// </summary>
    static CameraControl cameraControl;
    static Text text;
    static Image frame;
    static GameObject key, trash;

    /// <summary>
    /// Main plays one frame and prints the first screen line, then reads lines until input ends. A
    /// bare "quit" is still passed to Command, so OnApplicationQuit runs before the loop stops.
    /// "quit now" has two words, so Command cannot follow it and the loop goes on.
    /// </summary>
    public static void Main()
    {
        Build();
        // Host.screen is only set inside a frame, so without this frame Look would print the
        // screen as unwritten.
        Host.Frame(1 / 60f);
        Console.WriteLine(Look());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Command(line));
            if (line.Trim() == "quit") { break; }
        }
    }

    public static void Build()
    {
        var mainCamera = new GameObject("Main Camera");
        // Look prints the name of the screen's material, so this name appears there as "Blur".
        mainCamera.AddComponent<CustomImageEffect>().EffectMaterial = new Material { name = "Blur" };
        cameraControl = mainCamera.AddComponent<CameraControl>();
        cameraControl.wagonWidth = 12;
        cameraControl.arrowLeft = new GameObject("ArrowLeft");
        cameraControl.arrowRight = new GameObject("ArrowRight");

        var blur = new GameObject("Blur").AddComponent<BlurManager>();
        var popUp = new GameObject("PopUp");
        text = popUp.AddComponent<Text>();
        frame = popUp.AddComponent<Image>();
        frame.color = new Color(1, 1, 1, 0.5f);
        var fade = popUp.AddComponent<UIFade>();
        fade.text = text;
        fade.frame = frame;
        fade.fadeSpeed = 4;
        fade.fadeOutDelay = 2;

        var drunk = Clickable<InteractionGetDrunk>("Bottle");
        drunk.blur = blur;
        drunk.alcoholAmount = 0.25f;
        Clickable<InteractionBriefcaseWithNote>("Briefcase");
        var note = Clickable<InteractionPopUpText>("Note");
        note.fadeScript = fade;
        note.popUpText = "The key is in the drawer.";

        // Key starts inactive, so GameObject.Find skips it. "use Key Door" before the Drawer is
        // clicked answers "no active object named Key".
        key = new GameObject("Key");
        key.SetActive(false);
        key.AddComponent<SpriteRenderer>();
        key.AddComponent<InteractionFadeIn>();
        var keyObject = key.AddComponent<InteractableObject>();
        keyObject.interactions = new List<InteractionMap>();
        Clickable<InteractionCreate>("Drawer").createdObject = keyObject;

        trash = Clickable<InteractionDelete>("Trash").gameObject;
        trash.AddComponent<SpriteRenderer>();
        var door = new GameObject("Door").AddComponent<InteractableObject>();
        var move = mainCamera.AddComponent<InteractionCameraMove>();
        move.cameraObj = cameraControl;
        // Command asks the second named object for its map, so "use Key Door" reads this Door
        // entry, not the Key's empty list.
        door.interactions = new List<InteractionMap> { new InteractionMap { otherObject = keyObject, resultingInteraction = move } };

        Clickable<InteractionVictoryScreen>("Exit");
        new GameObject("Menu").AddComponent<GotoScene>();
        // Starts the pointer at mid-screen: 1920 / 2 gives x 960 in integer division.
        Input.mousePosition = new Vector3(Screen.width / 2, 0, 0);
    }

    /// <summary>
    /// Adds T and an InteractionClickable aimed at it to a new named object, then returns T so the
    /// caller can set its fields.
    /// </summary>
    static T Clickable<T>(string name) where T : InteractionBehaviour, new()
    {
        var gameObject = new GameObject(name);
        var interaction = gameObject.AddComponent<T>();
        gameObject.AddComponent<InteractionClickable>().interact = interaction;
        return interaction;
    }

    /// <summary>
    /// Runs one typed command and returns the new Look line, or a reason it was not followed. Names
    /// resolve through GameObject.Find, so only active objects count.
    /// </summary>
    public static string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The verb carries the word count, so "use Key Door" gives "use3", while "click Door now"
        // gives "click3" and falls to the default.
        var verb = words.Length > 0 ? words[0] + words.Length : "";
        var first = words.Length > 1 ? GameObject.Find(words[1]) : null;
        var other = words.Length > 2 ? GameObject.Find(words[2]) : null;
        // Each case parses this word itself, with the invariant culture for floats, so "0.5" reads
        // the same under any locale.
        var number = words.Length > 1 ? words[1] : "";
        switch (verb)
        {
            case "click2" when first:
                first.SendMessage("OnMouseDown");
                break;
            case "use3" when first && other && other.GetComponent<InteractableObject>() is InteractableObject target:
                target.TryInteraction(first.GetComponent<InteractableObject>());
                break;
            case "mouse2" when float.TryParse(number, CultureInfo.InvariantCulture, out var x):
                Input.mousePosition = new Vector3(x, 0, 0);
                break;
            case "wait2" when float.TryParse(number, CultureInfo.InvariantCulture, out var seconds):
                // Plays whole frames of 1/60 s: "wait 0.5" gives 30 frames, and "wait 0.005"
                // rounds to 0 and plays none.
                for (int i = (int)Math.Round(seconds * 60); i > 0; i--) { Host.Frame(1 / 60f); }
                break;
            case "button2" when int.TryParse(number, out var sceneID):
                GameObject.Find("Menu").GetComponent<GotoScene>().SceneSelect(sceneID);
                break;
            case "quit1":
                Application.Quit();
                break;
            // Reached for an unknown verb, a wrong word count, an unparsable number, or click and
            // use targets that are not found.
            default:
                if (verb is "click2" or "use3")
                {
                    // Names the first word that found nothing. If both objects exist but the
                    // second has no InteractableObject, this is null and the generic message
                    // follows.
                    var missing = first ? other ? null : words[2] : words[1];
                    if (missing != null) { return $"no active object named {missing}"; }
                }
                return $"can't follow: {line}";
        }
        // Only wait plays frames, so after the other verbs this reads just what the command
        // changed.
        return Look();
    }

    /// <summary>
    /// Writes one line of state: the scene index, the camera x, a "&lt;" or "&gt;" for each active
    /// arrow, and the screen material with its _Magnitude or "unwritten". It ends with the popup
    /// text and its text and frame alphas, then the Key and Trash alphas.
    /// </summary>
    public static string Look()
    {
        var material = Host.screen?.material;
        return $"scene {SceneManager.GetActiveScene().buildIndex} | camera x {F(cameraControl.transform.position.x)}"
            + $" | arrows {(cameraControl.arrowLeft.activeSelf ? "<" : "")}{(cameraControl.arrowRight.activeSelf ? ">" : "")}"
            + $" | screen {(material ? $"{material.name} {F(material.GetFloat("_Magnitude"))}" : "unwritten")}"
            + $" | popup \"{text.text}\" {F(text.color.a)} {F(frame.color.a)} | Key {Alpha(key)} | Trash {Alpha(trash)}";
    }

    /// <summary>
    /// Two decimals in the invariant culture: -6 gives "-6.00".
    /// </summary>
    static string F(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);

    /// <summary>
    /// An inactive object prints "hidden". Otherwise this reads its SpriteRenderer alpha, which
    /// Build adds to both Key and Trash.
    /// </summary>
    static string Alpha(GameObject gameObject) => gameObject.activeSelf ? F(gameObject.GetComponent<SpriteRenderer>().color.a) : "hidden";
}
