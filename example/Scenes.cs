// The host's part of the start: Unity would load these scenes and assets from the game's build.
// Here they are built from the names the scripts look up, as blank placeholders that hold only the
// children, tags and components the scripts read. No art or scene files are written.
using UnityEngine;

public static class Scenes
{
    const float roadx = 1.096747f;

    /// <summary>A new engine holding the game's levels and its Resources placeholders.</summary>
    public static void Setup()
    {
        Host.Clear();
        Host.levels = new[] { "menu", "garage", "gameScene", "final" };
        Host.loadLevel = Load;
        // The end marker of a first-world tile is child 0 of child 4, of a second-world tile child 0
        // of child 0, of a third-world tile child 0 of child 1.
        foreach (var name in new[] { "A", "B", "C" })
            Road("TileRoad" + name, 4, "Tileroadrefcube" + name, 100);
        foreach (var name in new[] { "A", "B1", "B2", "B3" })
            Road("secondTileRoad" + name, 0, "SecondTileroadrefcube" + name, 100);
        Part(Road("shortroadA", 1, "shortroadrefA", 60), "zzthirdworldentered", 0, 0, 5).AddComponent<Collider>().isTrigger = true;
        Road("shortroadB", 1, "shortroadrefB", 60);
        Part(Road("shortroadC", 1, "shortroadrefC", 60), "zzthirdworldleft", 0, 0, 55).AddComponent<Collider>().isTrigger = true;
        // The joint piece's end is its child 2 itself.
        var joint = new GameObject("jointroad");
        Part(joint, "part");
        Part(joint, "part");
        Part(joint, "end", 0, 0, 20);
        new GameObject("Bigrock");
        new GameObject("BigrockB");
        var stone = new GameObject("Smallstone");
        stone.AddComponent<Collider>();
        stone.AddComponent<Rigidbody>();
        stone.AddComponent<sizes>();
        // A board: 12 pieces under its child 0.
        var board = Trigger(new GameObject("woodenobs"), "woodenobs");
        board.AddComponent<Rigidbody>().isKinematic = true;
        var pieces = Part(board, "pieces");
        for (int i = 0; i < 12; i++)
            Part(pieces, "piece").AddComponent<Rigidbody>().isKinematic = true;
        Monster("monster1", 4);
        Monster("monster2", 6);
        Monster("monster3", 5);
        Host.AddAsset("whitemonster", new Texture2D());
        Host.AddAsset("blackmonster", new Texture2D());
        // A pickup is the box the car touches, under the parent that the car's script destroys.
        Pickup("bulletpowerup", "bulletbox");
        Pickup("healthpowerup", "healthbox");
        Pickup("rocketpowerup", "rocketbox");
        Pickup("singlebulletbox", "singlebulletbox");
        // All built so far is a placeholder asset, kept out of the scene.
        foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
            if (t.parent == null)
                Host.AddAsset(t.gameObject.name, t.gameObject);
    }

    public static void Load(string level)
    {
        System.Console.WriteLine("level loaded: " + level);
        if (level == "gameScene")
            Game();
        if (level == "final")
            End();
    }

    /// <summary>The game scene (level 2), with the car on the start piece; returns the car.</summary>
    public static GameObject Game(float speed = 25)
    {
        Object.Instantiate(Resources.Load("secondTileRoadA"), new Vector3(roadx, 0, 0), Quaternion.identity);
        var car = new GameObject("car");
        car.transform.position = new Vector3(roadx, 0.5f, 0);
        car.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
        car.AddComponent<Collider>();
        car.AddComponent<AndroidClasses>();
        car.AddComponent<newcarcontrol>();
        var move = car.AddComponent<perfectmove>();
        move.rearWheel1 = Part(car, "wheelRL", -1, 0, -1.5f).AddComponent<WheelCollider>();
        move.rearWheel2 = Part(car, "wheelRR", 1, 0, -1.5f).AddComponent<WheelCollider>();
        move.frontWheel1 = Part(car, "wheelFL", -1, 0, 1.5f).AddComponent<WheelCollider>();
        move.frontWheel2 = Part(car, "wheelFR", 1, 0, 1.5f).AddComponent<WheelCollider>();
        var path = car.AddComponent<pathcreation>();
        path.womens = Part(car, "women", 0, 0.5f, 0);
        path.womens.AddComponent<Animation>();
        path.womensroot = Part(path.womens, "Lady_final:Lady_root");
        path.womensroot.AddComponent<Rigidbody>().isKinematic = true;
        path.femaledamagesound = Part(car, "femaledamagesound");
        path.femaledamagesound.AddComponent<AudioSource>();
        car.AddComponent<objectcontrol>();
        car.AddComponent<creationofenemies>();
        car.AddComponent<SlowDown>();
        Part(car, "backchaseref", 0, 0, -15);
        new GameObject("Main Camera").AddComponent<slowcam>().target = car.transform;
        new GameObject("secondarycamera").AddComponent<camrotation>();
        new GameObject("ladycamera").AddComponent<stayatplayer>();
        Part(new GameObject("dummywaypointparent"), "waypoint");
        var refpoint = new GameObject("refpointforenemycreation");
        refpoint.transform.position = new Vector3(roadx, 0, 0);
        refpoint.AddComponent<refpointforenemy>();
        var gorilla = new GameObject("gorilla");
        gorilla.transform.position = new Vector3(roadx, 0, -40);
        gorilla.AddComponent<gorillaAI>();
        Part(gorilla, "gorillabody").AddComponent<Animation>();
        return car;
    }

    /// <summary>The end screen ("final"): five labels read by child order.</summary>
    static void End()
    {
        var screen = new GameObject("endscreen");
        foreach (var label in new[] { "coins", "miles", "kills", "score", "totalcoins" })
            Part(screen, label).AddComponent<UILabel>();
        screen.AddComponent<gameenddisplay>();
    }

    /// <summary>A road piece along z from its origin: blank children up to the end marker's parent,
    /// then a "creationtag" ref cube whose child 0 lies at the piece's end.</summary>
    static GameObject Road(string name, int end, string refcube, float length)
    {
        var road = new GameObject(name);
        for (int i = 0; i < end; i++)
            Part(road, "part");
        Part(Part(road, "end"), "endmarker", 0, 0, length);
        Part(Trigger(Part(road, refcube, 0, 0, 10), "creationtag"), "spawnpoint", 0, 0, length - 10);
        return road;
    }

    /// <summary>A monster: its tag, health, animation, a trigger, the ragdoll's rigidbody three
    /// children down child 0, and the body's renderer as child 1.</summary>
    static void Monster(string tag, int health)
    {
        var monster = Trigger(new GameObject(tag), tag);
        monster.AddComponent<enemyAI>().health = health;
        monster.AddComponent<Animation>();
        monster.AddComponent<Rigidbody>().isKinematic = true;
        Part(Part(Part(monster, "rig"), "hips"), "spine").AddComponent<Rigidbody>().isKinematic = true;
        Part(monster, "body").AddComponent<Renderer>();
    }

    static void Pickup(string name, string box)
    {
        var pickup = new GameObject(name);
        Trigger(Part(pickup, box), "Untagged");
    }

    static GameObject Trigger(GameObject g, string tag)
    {
        g.tag = tag;
        g.AddComponent<Collider>().isTrigger = true;
        return g;
    }

    /// <summary>A child placed at the given offset from its parent.</summary>
    public static GameObject Part(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
    {
        var part = new GameObject(name);
        part.transform.parent = parent.transform;
        part.transform.position = parent.transform.position + new Vector3(x, y, z);
        return part;
    }
}
