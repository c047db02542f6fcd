// The host: does the engine's part. It builds the scene that the game's code looks up by name (no Unity scene
// is written), runs its frames through the engine stand-in and takes a player's commands, one a line:
//   goto NAME   walks the player next to the active object NAME, or drives the car there when at the wheel
//   stick X Y   drags the joystick, X and Y from -1 to 1; stick 0 0 lets go
//   tap         taps the enter/exit button, when it is shown
//   wait S      lets the game run S seconds
// It prints each change on the screen with the game time, and the view after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

static class Program
{
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
    static List<(string name, Func<string> value)> screen;

    static GameObject Make(string name, float x, float z, Transform parent = null, float yaw = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, 0, z);
        go.transform.rotation = Quaternion.Euler(0, yaw, 0);
        return go;
    }

    static GameObject Car(string name, float x, float z, float yaw, float maxspeed, Vector3 size)
    {
        GameObject car = Make(name, x, z, null, yaw);
        car.tag = "EnterExit";
        car.AddComponent<RCC_CarControllerV3>().maxspeed = maxspeed;
        car.AddComponent<BoxCollider>().size = size;
        car.AddComponent<Renderer>();
        car.AddComponent<AudioSource>().enabled = false;
        car.AddComponent<Rigidbody>();
        return car;
    }

    static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        GameObject ground = Make("Ground", 0, 0);
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.AddComponent<BoxCollider>().size = new Vector3(1000, 1, 1000);

        GameObject player = Make("Player", 0, 0, Make("PlayerHolder", 0, 0).transform);
        player.tag = "Player";
        player.AddComponent<Human>();
        player.AddComponent<Player>();
        Make("Boss", 0, 20, null, 180).AddComponent<Boss>();

        GameObject cam = Make("Main Camera", 0, 0);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<MyCamera>();
        cam.AddComponent<ProtectCameraFromWallClip>();

        Transform ui = Make("UI", 0, 0).transform;
        Transform texts = Make("Texts", 0, 0, ui).transform;
        Text bottom = Make("Bottom", 0, 0, texts).AddComponent<Text>();
        Text top = Make("Top", 0, 0, texts).AddComponent<Text>();
        Text banner = Make("MissionPassed", 0, 0, texts).AddComponent<Text>();
        banner.enabled = false;
        GameObject health = Make("HealthBar", 0, 0, ui), weapon = Make("Weapon", 0, 0, ui), actions = Make("ActionButtons", 0, 0, ui);
        SimpleJoystick joystick = Make("Joystick", 0, 0, ui).AddComponent<SimpleJoystick>();
        joystick.transform.position = new Vector3(200, 200, 0);
        Text money = Make("Money", 0, 0, ui).AddComponent<Text>();
        Button button = Make("EnterExitCar", 0, 0, ui).AddComponent<Button>();
        GameObject controls = Make("CarControls", 0, 0, ui);
        ui.gameObject.AddComponent<UI>();
        MiniMap map = Make("MiniMap", 0, 0, ui).AddComponent<MiniMap>();
        Transform marker = Make("Marker", 0, 0).transform;

        GameObject stash = Make("Stash", 0, -200);
        GameObject game = Make("Game", 0, 0);
        game.AddComponent<Missions>();
        game.AddComponent<Dialog>();
        game.AddComponent<EnterExitManager>();
        game.AddComponent<FPSDisplay>();
        game.AddComponent<Courier>();
        game.AddComponent<TestDrive>();
        game.AddComponent<CarStealing>();
        game.AddComponent<Stashes>();
        game.AddComponent<Talk>();
        game.AddComponent<CarStealingTaxi>();
        game.AddComponent<StealBus>();
        game.AddComponent<TakeShare>();
        game.AddComponent<HideStashes>().stashPrefab = stash;
        game.AddComponent<NoMissions>();

        Make("Roads", 0, 0).AddComponent<Roads>().roadsData =
            new TextAsset(File.ReadAllText(Path.Combine(Application.dataPath, "RoadsData.json")));
        Car("VAZ2107", 9, 20, 0, 140, new Vector3(1.7f, 1.5f, 4.1f));
        Car("VAZ2110", -30, -40, 90, 180, new Vector3(1.7f, 1.5f, 4.3f));
        Car("Taxi", 30, 40, 0, 160, new Vector3(1.7f, 1.5f, 4.3f));
        GameObject bus = Car("PAZ (Traffic)", 70, -32, 90, 80, new Vector3(2.5f, 3, 7));
        bus.AddComponent<TrafficCar>().raycastLayers = ~0;
        Make("CamPos", 0, 0, bus.transform).transform.localPosition = new Vector3(0, 3, -16);

        Make("Dealer", -120, 0, null, 90);
        Make("Checkpoint", 0, -60);
        Transform stashes = Make("Stashes", 0, 0).transform;
        Make("Stash 1", 20, -25, stashes);
        Make("Stash 2", -60, -20, stashes);
        Make("Stash 3", -25, 30, stashes);
        Transform spots = Make("HideStashes", 0, 0).transform;
        foreach ((string name, float x, float z) in new[] { ("Spot 1", -70f, -50f), ("Spot 2", 25f, 70f), ("Spot 3", -35f, -75f) })
        {
            GameObject spot = Make(name, x, z, spots);
            spot.AddComponent<IconTrigger>();
            BoxCollider trigger = spot.AddComponent<BoxCollider>();
            trigger.isTrigger = true;
            trigger.size = new Vector3(4, 4, 4);
        }
        Transform taxists = Make("Taxists", 0, 0).transform;
        Make("Driver 1", -20, 60, taxists, 180);
        Make("Driver 2", -60, 40, taxists, 90);
        Make("Driver 3", 35, -60, taxists);

        screen = new List<(string, Func<string>)>
        {
            ("bottom", () => bottom.text),
            ("top", () => top.text),
            ("banner", () => banner.enabled ? banner.text : ""),
            ("money", () => money.enabled ? money.text : "hidden"),
            ("health bar", () => Shown(health)),
            ("weapon", () => Shown(weapon)),
            ("action buttons", () => Shown(actions)),
            ("button", () => Shown(button.gameObject)),
            ("car controls", () => Shown(controls)),
            ("joystick", () => Shown(joystick.gameObject) + (joystick.enabled ? "" : ", off") + ", at " +
                CrossPlatformInputManager.GetAxis("Horizontal") + " " + CrossPlatformInputManager.GetAxis("Vertical")),
            ("marker", () => marker.gameObject.activeInHierarchy && marker.parent ? "over " + marker.parent.name : "none"),
            ("map", () => !map.enabled ? "hidden" : "around " + MiniMap.player.name + ": " + string.Join(", ",
                GUI.labels.Where(l => l.by == map).Select(l => l.text + (l.style.normal.textColor.g < 0.5f ? " red" : " yellow")).OrderBy(s => s))),
            ("Boss", () => "faces " + Boss.t.eulerAngles.y.ToString("0")),
        };

        Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line);
            string arg = line.Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "goto":
                    Goto(arg);
                    Frame();
                    break;
                case "stick":
                    // Only a shown, enabled joystick takes the finger.
                    float x = float.Parse(words[1]), y = float.Parse(words[2]);
                    if (joystick.gameObject.activeInHierarchy && joystick.enabled)
                    {
                        PointerEventData finger = new PointerEventData(EventSystem.current);
                        finger.position = (Vector2)joystick.transform.position + new Vector2(x, y) * joystick.radius;
                        if (x == 0 && y == 0) joystick.OnPointerUp(finger);
                        else joystick.OnDrag(finger);
                    }
                    Frame();
                    break;
                case "tap":
                    if (button.gameObject.activeInHierarchy) button.onClick.Invoke();
                    Frame();
                    break;
                case "wait":
                    for (float end = Time.time + float.Parse(arg); Time.time < end - 0.001f;) Frame();
                    break;
                default:
                    Console.WriteLine("commands: goto NAME, stick X Y, tap, wait SECONDS");
                    break;
            }
            View(cam.transform);
        }
    }

    static string Shown(GameObject go) => go.activeInHierarchy ? "shown" : "hidden";

    static void Frame()
    {
        Engine.Frame();
        foreach ((string name, Func<string> value) in screen)
        {
            string v = value();
            if (shown.TryGetValue(name, out string old) && old == v) continue;
            shown[name] = v;
            Console.WriteLine($"[{Time.time:0.00}] {name}: {(v == "" ? "-" : v.Replace("\n", " | "))}");
        }
    }

    // Next to the object, on its left, facing it.
    static void Goto(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no " + name + " to go to");
            return;
        }
        Transform t = target.transform;
        Vector3 pos = t.position - t.right * 1.5f;
        float yRot = Quaternion.LookRotation(t.position - pos).eulerAngles.y;
        EnterExitCar car = Player.human.car;
        if (car == null) Player.human.SetPositionAndRotation(pos, yRot);
        else
        {
            car.t.position = pos;
            car.t.rotation = Quaternion.Euler(0, yRot, 0);
        }
    }

    static void View(Transform cam)
    {
        Transform t = MyCamera.target;
        RCC_CarControllerV3 rcc = t.GetComponent<RCC_CarControllerV3>();
        Console.WriteLine($"view: camera {(cam.position - t.position).magnitude:0.0} behind {t.name} at {t.position} heading {t.eulerAngles.y:0}, facing {cam.eulerAngles.y:0}"
            + (rcc ? $", top speed {rcc.maxspeed} km/h" : ""));
        foreach ((Behaviour by, Rect rect, string text, GUIStyle style) in GUI.labels)
            Console.WriteLine($"  {by.GetType().Name}: {text} at {rect.x + rect.width / 2:0} {rect.y + rect.height / 2:0}");
    }
}
