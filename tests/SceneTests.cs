using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What no play reaches, or what the engine itself calls, run in this process through the engine stand-in.
public class SceneTests : IDisposable
{
    public SceneTests() => Application.targetFrameRate = 60;

    // Each test's scene goes when it ends.
    public void Dispose()
    {
        // Only roots are destroyed: a child's activeInHierarchy turns false once its root is
        // destroyed.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
            UnityEngine.Object.Destroy(t.gameObject);
        Engine.Frame();
    }

    static void Run(float seconds)
    {
        // The loop tests Time.time, so the last frame may end a little past the end time.
        for (float end = Time.time + seconds; Time.time < end;) Engine.Frame();
    }

    static Transform Make(string name, float x, float z, float yaw = 0)
    {
        Transform t = new GameObject(name).transform;
        // A new object has no parent, so the world position and rotation set here are also its
        // local ones.
        t.position = new Vector3(x, 0, z);
        t.rotation = Quaternion.Euler(0, yaw, 0);
        return t;
    }

    [Fact]
    public void ToolsMeasureSquaredDistancesAndWhatIsBehind()
    {
        Transform a = Make("A", 0, 0), b = Make("B", 3, 4);
        // A 3-4-5 triangle: both tools give the squared distance 25, not 5.
        Assert.Equal(25, Tools.getDist(a, b), 3);
        Assert.Equal(25, Tools.getDistPos(a.position, b.position), 3);
        // A faces +z with yaw 0, so a point at z -1 is behind it and one at z +1 is not; with 5 as
        // third argument even the point 4 ahead at z 4 counts.
        Assert.True(Tools.IsBack(a, new Vector3(0, 0, -1)));
        Assert.False(Tools.IsBack(a, new Vector3(0, 0, 1)));
        Assert.True(Tools.IsBack(a, new Vector3(0, 0, 4), 5));
    }

    [Fact]
    public void ShuffleIsAPermutationAndChanceKeepsItsBounds()
    {
        // Shuffle(n) holds each of 0 to n-1 exactly once, and Shuffle(0) is empty; Chance(100)
        // held true and Chance(-1) held false on all 100 tries.
        Assert.Equal(Enumerable.Range(0, 10), Tools.Shuffle(10).OrderBy(i => i));
        Assert.Empty(Tools.Shuffle(0));
        Assert.All(Enumerable.Range(0, 100), _ => Assert.True(Tools.Chance(100)));
        Assert.All(Enumerable.Range(0, 100), _ => Assert.False(Tools.Chance(-1)));
    }

    static Transform Car(string name, float x, float z, float yaw, Vector3 size)
    {
        Transform car = Make(name, x, z, yaw);
        car.gameObject.AddComponent<RCC_CarControllerV3>().maxspeed = 80;
        car.gameObject.AddComponent<BoxCollider>().size = size;
        // The AudioSource starts disabled; the traffic test reads its enabled flag as the horn
        // sounding.
        car.gameObject.AddComponent<AudioSource>().enabled = false;
        return car;
    }

    [Fact]
    public void CarsAreFoundSwitchedOffAndDestroyedByName()
    {
        // The camera tagged MainCamera, the player with Human and the EnterExitCar button are set
        // up before the EnterExitManager that the test drives.
        Make("Camera", 0, 0).gameObject.AddComponent<Camera>().gameObject.tag = "MainCamera";
        Make("Player", 0, 0).gameObject.AddComponent<Player>().gameObject.AddComponent<Human>();
        GameObject button = Make("EnterExitCar", 0, 0).gameObject;
        button.AddComponent<Button>();
        Transform near = Car("Near", 3, 0, 0, Vector3.one), far = Car("Far", 50, 0, 0, Vector3.one);
        Make("Cars", 0, 0).gameObject.AddComponent<EnterExitManager>();
        Run(0.1f);
        // GetByName finds the far car too, 50 away, and gives back an entry whose go is that car's
        // object.
        Assert.Same(far.gameObject, EnterExitManager.GetByName("Far").go);
        Assert.True(button.activeSelf);

        // Switching Near on hides the button within 0.6 s, and switching it off shows it again.
        EnterExitManager.SetByName("Near", true);
        Run(0.6f);
        Assert.False(button.activeSelf);
        EnterExitManager.SetByName("Near", false);
        Run(0.6f);
        Assert.True(button.activeSelf);

        EnterExitManager.DestroyByName("Near");
        Run(0.1f);
        Assert.Null(EnterExitManager.GetByName("Near"));
        Assert.True(GameObject.Find("Near") == null && near == null);
    }

    [Fact]
    public void TrafficDrivesItsRoadsAndWaitsForWhatIsInFront()
    {
        // The roads come from the RoadsData.json in Application.dataPath that the game itself
        // reads.
        Make("Roads", 0, 0).gameObject.AddComponent<Roads>().roadsData =
            new TextAsset(File.ReadAllText(Path.Combine(Application.dataPath, "RoadsData.json")));
        // The bus faces +x with yaw 90 at (70, -32), 7 long; raycastLayers of ~0 lets its casts
        // see every layer.
        Transform bus = Car("Bus", 70, -32, 90, new Vector3(2.5f, 3, 7));
        bus.gameObject.AddComponent<TrafficCar>().raycastLayers = ~0;
        AudioSource horn = bus.GetComponent<AudioSource>();
        // The box stands 30 ahead on the bus's line; the player at (128, 10) stands by the next
        // road.
        Transform box = Make("Box", 100, -32);
        box.gameObject.AddComponent<BoxCollider>();
        Transform player = Make("Player", 128, 10);
        player.gameObject.tag = "Player";
        player.gameObject.AddComponent<CapsuleCollider>();

        // It brakes for the box, sounds its horn after 2 s and goes on after 5 s.
        Run(3.5f);
        Vector3 stopped = bus.position;
        // It stops between 80 and 95, short of the box at 100.
        Assert.InRange(stopped.x, 80, 95);
        Assert.False(horn.enabled);
        Run(1.5f);
        // After 5 s in all it has not moved and the horn is on.
        Assert.Equal(stopped, bus.position);
        Assert.True(horn.enabled);
        Run(5);
        Assert.True(bus.position.x > 100);

        // Past the end of its road it takes the next one, north, and waits there for the player as long as he stands.
        Run(10);
        // It waits at x 128, just short of the player at z 10.
        Assert.InRange(bus.position.x, 127, 129);
        Assert.InRange(bus.position.z, -10, 0);
        Assert.True(horn.enabled);
        // An inactive player drops out of FindObjectsOfType and so out of the casts, and the bus
        // drives on north with the horn off.
        player.gameObject.SetActive(false);
        Run(3);
        Assert.True(bus.position.z > 10);
        Assert.False(horn.enabled);
    }

    [Fact]
    public void RoadsDataIsWrittenFromTheRoadMeshesAndReadBack()
    {
        // The road objects keep their world place at z 0 when parented, yet the points read back
        // lie 100 higher in z, as does the Roads object.
        Transform roadsT = Make("Roads", 0, 100), carRoads = Make("CarRoads", 0, 0);
        Make("Walkways", 0, 0).parent = roadsT;
        carRoads.parent = roadsT;
        for (int r = 0; r < 3; r++)
        {
            // Pairs of vertices across the road, 8 wide, every 10 along x.
            Transform road = Make("Road " + r, 0, 0);
            road.parent = carRoads;
            road.gameObject.AddComponent<RoadProperties>();
            road.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh
            {
                vertices = Enumerable.Range(0, 20).Select(i => new Vector3(i / 2 * 10, 0, r * 50 + i % 2 * 8)).ToArray()
            };
        }
        Roads roads = roadsT.gameObject.AddComponent<Roads>();
        // Road 1 is skipped, so only roads 0 and 2 are written and the data has two lines.
        roads.skipRoads = new List<Transform> { carRoads.GetChild(1) };
        // The shared data file is put back in finally, so the tests that read it afterwards see it
        // unchanged even if generating fails.
        string file = Path.Combine(Application.dataPath, "RoadsData.json"), kept = File.ReadAllText(file);
        try
        {
            // As the editor's context menu calls it.
            typeof(Roads).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .Single(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == "GenerateRoadsData").Invoke(roads, null);
            roads.roadsData = new TextAsset(File.ReadAllText(file));
        }
        finally
        {
            File.WriteAllText(file, kept);
        }
        Assert.Equal(2, roads.roadsData.text.Trim().Split('\n').Length);
        Run(0.1f);

        // A car at x 20 facing +x (yaw 90) in the upper lane of road 0 or road 2 picks that road.
        Road road0 = Roads.GetClosest(Make("Car", 20, 106.8f, 90), null), road2 = Roads.GetClosest(Make("Car", 20, 206.8f, 90), null);
        // points run east from the car's x 20 in the lane 1.2 inside the road's upper edge, z
        // 106.8; points2 run west from x 70 in the lane 1.2 above its lower edge, z 101.2.
        Assert.Equal(new[] { new Vector3(20, 0, 106.8f), new Vector3(70, 0, 106.8f), new Vector3(170, 0, 106.8f) }, road0.points);
        Assert.Equal(new[] { new Vector3(70, 0, 101.2f), new Vector3(20, 0, 101.2f), new Vector3(-80, 0, 101.2f) }, road0.points2);
        // Road 2 lies 100 beyond road 0 in z, so its lane is at 206.8.
        Assert.Equal(new Vector3(20, 0, 206.8f), road2.points[0]);
    }
}
