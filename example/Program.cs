// The start: one scene with every component; does the engine's part and prints each job's result.
using System;
using System.Linq;
using UnityEngine;

// Width and height come from the first two arguments, else 1280x720; int.Parse throws on text that
// is not a whole number.
int width = args.Length > 0 ? int.Parse(args[0]) : 1280, height = args.Length > 1 ? int.Parse(args[1]) : 720;
// Set before any Awake so the GUI multiplier sees this size: at 720 high it is 720 / 480 = 1.5.
Screen.SetResolution(width, height, true);

// GameStatus.mainMenu is a plain field, so the menu on the same object is linked by hand.
var gameStatus = Add<GameStatus>("Game Status");
gameStatus.mainMenu = gameStatus.gameObject.AddComponent<MainMenu>();

var hud = Add<GUIScaling>("HUD");
// Text, icon and stick are children of the HUD, so its scaling and its broadcasts reach them.
var text = Add<GUIText>("Score", hud);
text.pixelOffset = new Vector2(10, -20);
Add<GUITexture>("Icon", hud).pixelInset = new Rect(-16, -16, 32, 32);
// Joystick requires a GUITexture, which AddComponent adds first, so the stick's texture exists at
// once.
var stick = Add<Joystick>("Stick", hud);
stick.GetComponent<GUITexture>().pixelInset = new Rect(20, 20, 64, 64);

var background = Add<FullscreenGUITexture>("Background");
background.gameObject.AddComponent<GUITextureSelector>().imageSelect = new[]
{
    new ImageSelect { aspectRatio = 4f / 3, image = new Texture { width = 1024, height = 768 } },
    new ImageSelect { aspectRatio = 16f / 9, image = new Texture { width = 1920, height = 1080 } },
};

var button = Add<GUIButton>("Button");
button.text = "Scale sticks";
button.target = hud.gameObject;
button.message = "ScaleSticks";

var player = Add<Player>("Player");
// As a child of the player, the camera gets the engine messages. The MainCamera tag makes it
// Camera.main, which the background needs before it is shown.
player.fpsCam = Add<Camera>("First-person Camera", player);
player.fpsCam.gameObject.tag = "MainCamera";
player.fpsCam.gameObject.AddComponent<MobileBloom>();
// Player camera effects are bloom on, noise off and depth of field on; the ragdoll camera below
// starts with each one the other way.
player.fpsCam.gameObject.AddComponent<ColoredNoise>().enabled = false;
player.fpsCam.gameObject.AddComponent<DepthOfField34>();
background.onlySpecificCamera = player.fpsCam;

var ragdoll = Add<InheritedRagdollCameraEffects>("Ragdoll Camera");
ragdoll.gameObject.AddComponent<MobileBloom>().enabled = false;
ragdoll.gameObject.AddComponent<ColoredNoise>();
ragdoll.gameObject.AddComponent<DepthOfField34>().enabled = false;
ragdoll.gameObject.AddComponent<HideGuiWhenPaused>();
var ragdollCamera = ragdoll.gameObject.AddComponent<Camera>();

// Awake reaches every object before any Start, so LevelStatus.player is set before the ragdoll's
// Start runs.
Engine("Awake");
Engine("Start");
Engine("Update");
Engine("OnGUI");
var gui = background.GetComponent<GUITexture>();
Console.WriteLine($"screen {width}x{height}: GUI multiplier {GameStatus.guiMult}");
Console.WriteLine($"background: {gui.texture.width}x{gui.texture.height} image, rect {Show(gui.pixelInset)}, shown {gui.enabled}");
Console.WriteLine($"text: offset ({text.pixelOffset.x}, {text.pixelOffset.y}), size {text.fontSize}");
Console.WriteLine($"stick: inset {Show(stick.GetComponent<GUITexture>().pixelInset)}, boundary {Corners(stick.guiBoundary)}");
// Each inherited effect name is looked up by type name on the ragdoll object and printed with its
// enabled state.
Console.WriteLine("ragdoll camera: " + string.Join(", ", ragdoll.inheritedEffects.Select(name => $"{name} {(((MonoBehaviour) ragdoll.GetComponent(name)).enabled ? "on" : "off")}")));

// After the HUD is doubled, a click at the screen centre is offered to the buttons drawn in OnGUI;
// the print shows the stick boundary afterward.
hud.ScaleGUI(2f);
GUI.click = new Vector2(width / 2f, height / 2f);
Engine("OnGUI");
Console.WriteLine($"HUD scaled x2, then a click on \"{button.text}\": stick boundary {Corners(stick.guiBoundary)}");

// A zero time scale and the DidPause message pause the game; the second click then shows whether
// the button is still drawn.
Time.timeScale = 0f;
Engine("DidPause", true);
GUI.click = new Vector2(width / 2f, height / 2f);
Engine("OnGUI");
// GUI.click is null only if a button took the click.
Console.WriteLine($"pause: ragdoll camera shown {ragdollCamera.enabled}, button shown {GUI.click == null}");

static T Add<T>(string name, Component parent = null) where T : Component
{
    var gameObject = new GameObject(name);
    // A null parent leaves the object at the root.
    gameObject.transform.parent = parent?.transform;
    return gameObject.AddComponent<T>();
}

// The engine calls a method on every component: a message to each root object.
static void Engine(string method, object value = null)
{
    // Only root objects get the message, and each passes it on to its children. ToList takes a
    // copy, because an object made during a message is added to GameObject.all, and a List changed
    // during enumeration throws.
    foreach (var root in GameObject.all.Where(o => o.transform.parent == null).ToList())
        root.BroadcastMessage(method, value, SendMessageOptions.DontRequireReceiver);
}

static string Show(Rect rect) => $"({rect.x}, {rect.y}, {rect.width}, {rect.height})";
static string Corners(Boundary boundary) => $"({boundary.min.x}, {boundary.min.y}) to ({boundary.max.x}, {boundary.max.y})";
