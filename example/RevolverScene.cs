// The host's part: Unity would load this scene from a file and click its buttons; here the scene is
// built in code and typed commands stand for the keys, the pointer and the buttons.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DefaultNamespace;
using TMPro;
using UnityEngine;

/// <summary>
/// The table scene: three seats on a circle round the origin, each view facing the centre.
/// </summary>
public class RevolverScene
{
    /// <summary>
    /// Layer the pointer can pick: the syringe is put on it and the selector's mask is 1 &lt;&lt; 6
    /// = 64, and Physics.Raycast skips any collider whose layer bit is not in the mask, such as the
    /// players' colliders on layer 0.
    /// </summary>
    public const int ItemsLayer = 6;
    /// <summary>
    /// Seat i's view is SeatRadius from the origin at HeadHeight, turned 120 * (i - 1) degrees
    /// about y: seat 1 is at (0, 1.5, -3) facing +z, and seats 2 and 3 are at about (-2.60, 1.5,
    /// 1.5) and (2.60, 1.5, 1.5).
    /// </summary>
    const float SeatRadius = 3, HeadHeight = 1.5f;

    /// <summary>
    /// Every object made through Make, by name; the indexer throws KeyNotFoundException for a name
    /// never made, and making a name twice keeps only the later object.
    /// </summary>
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    readonly Dictionary<string, Action> buttons;

    public GameObject this[string name] => objects[name];

    /// <summary>
    /// Builds a new array on each call, always ordered P1, P2, P3; the host compares it index by
    /// index with the texts it last printed.
    /// </summary>
    public TextMeshProUGUI[] Hud => new[] { "P1Name", "P2Name", "P3Name" }.Select(n => this[n].GetComponent<TextMeshProUGUI>()).ToArray();

    public static RevolverScene Build() => new RevolverScene();

    /// <summary>
    /// AddComponent wakes a component at once when its object is active, so the components below
    /// wake as they are added, before the references near the end of this constructor are assigned;
    /// objects made hidden wake their components only when first shown.
    /// </summary>
    RevolverScene()
    {
        Make("InputManager").AddComponent<InputManager>();
        Make("Noise").AddComponent<Sounds>();
        var background = Make("BackgroundNoise");
        background.AddComponent<BackgroundSound>();
        background.AddComponent<MusicPlayer>();
        var mainCamera = Make("Main Camera").AddComponent<Camera>();
        mainCamera.transform.position = new Vector3(0, 10, 0);
        mainCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
        // Made hidden, so its look-around and selector components are not woken until it is shown.
        var playerCamera = Make("PlayerCamera", false).AddComponent<Camera>();
        playerCamera.gameObject.AddComponent<Umschauen>().camera = playerCamera.transform;
        var selector = playerCamera.gameObject.AddComponent<ObjectSelector>();
        selector.myCamera = playerCamera;
        selector.selectableLayer = 1 << ItemsLayer;
        for (int i = 1; i <= 3; i++)
        {
            var view = Make("pview" + i).transform;
            view.rotation = Quaternion.Euler(0, 120 * (i - 1), 0);
            view.position = view.rotation * new Vector3(0, 0, -SeatRadius) + new Vector3(0, HeadHeight, 0);
        }
        playerCamera.transform.position = this["pview1"].transform.position;
        playerCamera.transform.rotation = this["pview1"].transform.rotation;
        for (int i = 1; i <= 3; i++)
        {
            var player = Make("player" + i);
            // The tag is the name, such as "player1", so FindWithTag can find each player.
            player.tag = player.name;
            player.transform.position = this["pview" + i].transform.position;
            // This is a 0.5 radius sphere round the seat's eye point; a ray cast from that point
            // starts inside it and so passes it over.
            player.AddComponent<Collider>();
            player.AddComponent<Player>();
        }
        for (int i = 1; i <= 3; i++)
            Make($"player{i}anim").AddComponent<Animator>();

        var gameManager = Make("GameManager");
        var transition = gameManager.AddComponent<StartGameTransition>();
        var nextRound = gameManager.AddComponent<NextRound>();
        var shop = gameManager.AddComponent<Shop>();
        var startGame = gameManager.AddComponent<StartGame>();
        var controls = gameManager.AddComponent<ControlsManager>();
        var credits = gameManager.AddComponent<CreditScript>();

        var revolverObject = Make("Revolver");
        revolverObject.AddComponent<Animator>();
        var revolver = revolverObject.AddComponent<Revolver>();
        var roulette = revolverObject.AddComponent<Roullete>();
        var wheel = Make("Wheel").AddComponent<SpinningWheelScript>();
        // An imported model lying flat, so its spin about its forward axis turns its y angle.
        wheel.transform.rotation = Quaternion.Euler(-90, 0, 0);
        // Twelve sections; the tests read the prize at the wheel's sectionIndex.
        wheel.prizes = new[] { 50, 100, 0, 200, 25, 150, 10, 300, 75, 20, 250, 5 };
        wheel.inventory = Make("Inventory").AddComponent<Inventory>();
        var syringe = Make("Syringe");
        syringe.layer = ItemsLayer;
        // On the table in seat 1's view.
        syringe.transform.position = new Vector3(0, 1, -1.5f);
        this["player1"].GetComponent<Player>().currentItem = syringe.AddComponent<Syringe>();
        syringe.AddComponent<Collider>().radius = 0.2f;
        syringe.AddComponent<Renderer>();
        Make("ShopPos");
        var hidden = new[] { "Controls", "Credits", "CloseButton" };
        foreach (var name in new[] { "StartMenu", "GameplayCanvas", "Controls", "StartButton", "OptionsButton", "CreditsButton", "ExitButton", "Credits", "CloseButton", "MiniControls" })
            Make(name, !hidden.Contains(name));
        for (int i = 1; i <= 3; i++)
        {
            // The object is hidden before its components are added, so TextMeshProUGUI and
            // PlayerName wake only when the text is shown.
            var text = Make($"P{i}Name", false);
            text.AddComponent<TextMeshProUGUI>();
            var playerName = text.AddComponent<PlayerName>();
            playerName.playerNumber = i;
            playerName.isText = true;
        }

        transition.mainCamera = mainCamera;
        transition.playerCamer1 = playerCamera;
        // These are private fields, set by reflection; a name with no such field makes GetField
        // return null and SetValue throw NullReferenceException, and a value of the wrong type
        // makes SetValue throw ArgumentException.
        for (int i = 1; i <= 3; i++)
            SetField(nextRound, "player" + i, this["pview" + i]);
        SetField(nextRound, "_camera", playerCamera.transform);
        nextRound.players = Enumerable.Range(1, 3).Select(i => this["player" + i].transform).ToList();
        shop.revolver = revolver;
        shop.shoppos = this["ShopPos"].transform;
        startGame.startMenuCanvas = this["StartMenu"];
        startGame.gameplayCanvas = this["GameplayCanvas"];
        startGame.mainCamera = mainCamera;
        startGame.playerCamera = playerCamera;
        // One list instance is shared by ControlsManager and CreditScript, so both hold the same
        // four buttons.
        var menuButtons = new[] { "StartButton", "OptionsButton", "CreditsButton", "ExitButton" }.Select(n => this[n]).ToList();
        controls.ControlObject1 = this["Controls"];
        controls.buttons = menuButtons;
        controls.P1Name = this["P1Name"];
        controls.P2Name = this["P2Name"];
        controls.P3Name = this["P3Name"];
        credits.Credits = this["Credits"];
        credits.CloseButton = this["CloseButton"];
        credits.MiniControls = this["MiniControls"];
        credits.objList = menuButtons;
        revolver.camera = playerCamera.transform;
        revolver.spinningWheelObject = wheel.gameObject;
        roulette.spinningWheelObject = wheel.gameObject;

        // What the menu's buttons call, by the command that stands for each.
        buttons = new Dictionary<string, Action>
        {
            ["start"] = () =>
            {
                startGame.UIClickedButton();
                startGame.OnStartButtonClicked();
                controls.StartGame();
            },
            ["hover"] = startGame.TriggerButton,
            ["options"] = startGame.OnOptionsButtonClick,
            ["exit"] = startGame.OnExitButtonClicked,
            ["credits"] = credits.OpenCredits,
            ["close"] = credits.CloseCredits,
            ["controls"] = credits.OpenControls,
            ["quit"] = credits.QuitGame,
            ["newgame"] = revolver.Win,
        };
    }

    /// <summary>
    /// The object is hidden before any component is added, so none of its components is woken until
    /// it is shown.
    /// </summary>
    GameObject Make(string name, bool active = true)
    {
        var obj = new GameObject(name);
        objects[name] = obj;
        if (!active)
            obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// Sets a private serialized field, as the scene file would.
    /// </summary>
    static void SetField(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

    /// <summary>
    /// One typed command: key names pressed together (down one frame, up the next), "mouse X Y",
    /// "wait SECONDS", "camera", or a button. Every command but "wait" and "camera" runs one frame.
    /// </summary>
    public void Type(string line)
    {
        // Repeated spaces make no empty words; a blank line does nothing and runs no frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // A button takes no arguments; with extra words it falls through to the key test and, not
        // being a key name, is reported as unknown.
        if (buttons.TryGetValue(words[0], out var click) && words.Length == 1)
        {
            click();
            Engine.RunFrame();
        }
        else if (words[0] == "mouse" && words.Length == 3)
        {
            Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
            Engine.RunFrame();
        }
        else if (words[0] == "wait" && words.Length == 2)
        {
            // Seconds become frames at the fixed 1/60 s step, rounded: "wait 1.9" runs 114 frames
            // and "wait 0.5" runs 30, while a negative time or one under about 0.0083 s runs none;
            // the loop stops once the program quits.
            for (var frames = (int)Math.Round(Number(words[1]) / Time.deltaTime); frames > 0 && !Engine.HasQuit; frames--)
                Engine.RunFrame();
        }
        else if (words[0] == "camera" && words.Length == 1)
        {
            var camera = this["PlayerCamera"].transform;
            Console.WriteLine($"PlayerCamera at {camera.position} angles {camera.eulerAngles}");
        }
        else if (words.All(w => Enum.IsDefined(typeof(KeyCode), w)))
        {
            // All keys go down in one frame and up in the next, so "LeftShift F" holds both keys
            // at once.
            var keys = words.Select(Enum.Parse<KeyCode>).ToList();
            keys.ForEach(Input.PressKey);
            Engine.RunFrame();
            keys.ForEach(Input.ReleaseKey);
            Engine.RunFrame();
        }
        else
            Console.WriteLine("Unknown command: " + line);
    }

    /// <summary>
    /// Invariant culture, so "1.9" reads the same on any locale; a word that is not a number makes
    /// float.Parse throw FormatException out of Type.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
