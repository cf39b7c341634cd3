/*
 * Tests each gameplay job through the same path a run takes. A test calls GameTest.Game or Scenes
 * to build a scene, then runs frames with Host.Step. It feeds contacts through Touch and keys
 * through Tap or Press, and then checks the scripts' components, their statics and PlayerPrefs.
 * The base constructor resets the engine before each test, so statics such as pathcreation.road,
 * objectcontrol.end and creationofenemies.enemies start fresh. Game runs one frame before
 * returning, so every Awake and Start has already run before a test touches anything.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, started where the game starts it.</summary>
public class JobTests : GameTest
{
    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// Spawns the pickup at (1, 0, 0) and touches its first child, not its root, because the pickup
    /// is expected to sit on that child.
    /// </summary>
    void Pick(string pickup) => Touch(Spawn(pickup).transform.GetChild(0).gameObject);

    /// <summary>The game scene with the car standing and no gorilla to end the run.</summary>
    void Parked()
    {
        // A speed of 0 keeps the car in place. Removing the gorilla matters because
        // GorillaFollowsAndCatchesAStoppedCar shows that a gorilla reaching a stopped car loads
        // the end level, which would cut these tests short.
        Game(0);
        Object.Destroy(Find("gorilla"));
    }

    [Fact]
    public void EndlessRoadLaysSegmentsAheadOfTheCar()
    {
        // Output swaps Console.Out only while Game runs, so the console line counted here must be
        // written during scene setup or the first frame.
        Assert.Contains("setScene(gameScene)", Output(() => Game()));
        var cube = Find("SecondTileroadrefcubeA");
        // A single contact with the checkpoint cube lays new segments at once, without any frame.
        // Each new piece starts where the previous piece's end marker (its first child's first
        // child) sits, and the first piece starts at the cube's own first child. The checks allow
        // for 3 decimal places.
        Touch(cube);
        var road = pathcreation.road;
        Assert.Equal(1, pathcreation.roadcreationcount);
        Assert.Equal(cube.transform.GetChild(0).position.z, road[7].transform.position.z, 3);
        Assert.Equal(road[7].transform.GetChild(0).GetChild(0).position.z, road[8].transform.position.z, 3);
        Assert.Equal(road[8].transform.GetChild(0).GetChild(0).position.z, road[9].transform.position.z, 3);
        Assert.True(road[9].transform.position.z > road[7].transform.position.z);
    }

    [Fact]
    public void PickupsRaiseAmmunitionAndHealth()
    {
        Game();
        var box = Spawn("bulletpowerup");
        Touch(box.transform.GetChild(0).gameObject);
        // The shot test counts down from 50 rounds, so if this run starts the same way, the bullet
        // box adds 100. It also bumps the saved magazine count by one each time, 1 here and 2
        // after the single box.
        Assert.Equal(150, Player.bulletcount);
        Assert.Equal(1, PlayerPrefs.GetInt("magazine"));
        // Unity's Object bool conversion is false once the object is destroyed, so the box has
        // been used up.
        Assert.False(box);
        Pick("singlebulletbox");
        Assert.Equal(160, Player.bulletcount);
        Assert.Equal(2, PlayerPrefs.GetInt("magazine"));
        Pick("rocketpowerup");
        Assert.Equal(12, Player.rocketbulletscount);
        Player.playershealth = 50;
        Pick("healthpowerup");
        Assert.Equal(100, Player.playershealth);
    }

    [Fact]
    public void HitsDamageTheCarAndEndTheGameAtTenOrLess()
    {
        Game();
        var board = Spawn("woodenobs");
        Touch(board);
        // Health starts at 100. The board costs 10 and monster2 costs 30, giving 100 - 10 = 90,
        // then 90 - 30 = 60.
        Assert.Equal(90, Player.playershealth);
        Assert.False(board.rigidbody.isKinematic);
        // Both the board's root and its child 11 under the first child stop being kinematic, so
        // the board breaks into loose pieces.
        Assert.False(board.transform.GetChild(0).GetChild(11).gameObject.rigidbody.isKinematic);
        var monster = Spawn("monster2");
        Touch(monster);
        Assert.Equal(60, Player.playershealth);
        Assert.True(monster.GetComponent<enemyAI>().trigofafterattack);
        Assert.True(car.GetComponent<SlowDown>().shouldshake);
        // At 10 health, the next hit ends the game instead of just taking damage.
        // OneGameOverAndOnlyAtTenOrLess pins this limit down.
        Player.playershealth = 10;
        Touch(Spawn("monster1"));
        Assert.Equal(1, objectcontrol.end);
        Assert.True(car.collider.isTrigger);
        Assert.Null(Find("women").transform.parent);
    }

    [Fact]
    public void LeavingTheRoadEndsTheGameOnceAndLoadsTheEnd()
    {
        Game();
        // Dropping the car 11 units is enough for the next frame to set end.
        car.transform.position += new Vector3(0, -11, 0);
        Host.Step();
        Assert.Equal(1, objectcontrol.end);
        Player.kills = 3;
        // Kills are set after the end, and the saved kills stay 0 for the next 50 frames.
        Steps(50);
        Assert.Equal(0, PlayerPrefs.GetInt("kills"));
        Assert.Empty(loaded);
        // No level loads within 50 frames, but the end level loads within 110. At a time scale of
        // 1, those are 1.0 and 2.2 seconds.
        Steps(60);
        Assert.Equal(new[] { "final" }, loaded);
    }

    [Fact]
    public void EscapeLoadsTheFirstLevel()
    {
        Game();
        Tap(KeyCode.Escape);
        Assert.Equal(new[] { "menu" }, loaded);
        // Host clears the whole scene before it calls loadLevel, so the car from the old scene is
        // destroyed by the time the menu is built.
        Assert.False(car);
    }

    [Fact]
    public void EndScreenShowsTheRunAndAddsItsCoinsToTheTotal()
    {
        // Scenes.Game is called directly, not Game, so the car can stand at z 500 before its first
        // frame runs.
        car = Scenes.Game(0);
        car.transform.position = new Vector3(0, 0, 500);
        Host.Step();
        PlayerPrefs.SetInt("totalcoins", 5);
        Player.kills = 2;
        objectcontrol.coins = 20;
        // Lifting the car 15 units ends the run. The 120 frames that follow are more than the 110
        // that LeavingTheRoadEndsTheGameOnceAndLoadsTheEnd needs for the end level to load.
        car.transform.position += new Vector3(0, 15, 20);
        Steps(120);
        var screen = Find("endscreen").transform;
        var labels = Enumerable.Range(0, 5).Select(i => screen.GetChild(i).GetComponent<UILabel>().text);
        // The first label is the 20 coins set above, and the third is the 2 kills. The last is the
        // saved total, 5 + 20 = 25.
        Assert.Equal(new[] { "20", "0.02", "2", "45", "25" }, labels);
    }

    [Fact]
    public void CheckpointsSendMonstersBoardsAndBoxesAhead()
    {
        Game();
        Host.Step();
        var pool = creationofenemies.enemies.Take(34).ToList();
        // The pool has 34 slots (0 to 33), all inactive before any checkpoint, and slot 34 of the
        // array is null.
        Assert.All(pool, e => Assert.False(e.activeInHierarchy));
        Assert.Null(creationofenemies.enemies[34]);
        Touch(Find("SecondTileroadrefcubeA"));
        var ahead = pool.Where(e => e.activeInHierarchy).ToList();
        Assert.InRange(ahead.Count, 1, 4);
        // RefpointSpawnPoint tests keep refpointforenemycreation 200 ahead of the car. Because the
        // car is near z 0, every monster sent ahead lands at 200 or more.
        Assert.All(ahead, e => Assert.True(e.transform.position.z >= 200));
        Assert.NotNull(Find("woodenobs(Clone)"));
        Assert.NotNull(Find("singlebulletbox(Clone)"));
        Host.Step();
        // Closestenemy only changes on a frame, so one Step is needed before it points to one of
        // the new monsters.
        Assert.Contains(creationofenemies.closestenemy, ahead);
        Touch(Find("SecondTileroadrefcubeB3"));
        var stone = Find("Smallstone(Clone)");
        stone.rigidbody.velocity = new Vector3(0, 0, 5);
        // When the car touches the stone, the stone's velocity drops to zero.
        Touch(stone);
        Assert.Equal(0, stone.rigidbody.velocity.magnitude);
    }

    [Fact]
    public void MonstersRunAtTheCarAndPassedOnesGoBackToThePool()
    {
        Parked();
        Touch(Find("SecondTileroadrefcubeA"));
        var monster = creationofenemies.enemies[0];
        var ai = monster.GetComponent<enemyAI>();
        monster.SetActive(true);
        monster.transform.position = new Vector3(1, 0, 200);
        Steps(50);
        // At z 200, one second (50 frames) later the monster is between 175 and 185, so it covered
        // 15 to 25 units toward the car.
        Assert.InRange(monster.transform.position.z, 175, 185);
        monster.transform.position = new Vector3(1, 0, 40);
        Steps(50);
        Assert.InRange(monster.transform.position.z, 20, 30);
        monster.animation.Play("shout");
        Steps(5);
        // While the shout animation plays, the monster does not move forward.
        Assert.InRange(monster.transform.position.z, 20, 30);
        monster.animation.Play("run");
        // A monster level with the car in the next lane goes for it.
        car.transform.position = new Vector3(1, 0.5f, 100);
        monster.transform.position = new Vector3(5, 0, 100);
        Steps(10);
        // Starting 4 units to the side at the car's z, the monster closes in sideways and ends up
        // between x 1 and 4 after 10 frames.
        Assert.InRange(monster.transform.position.x, 1, 4);
        ai.health = 1;
        // Z -11 is far behind the car, which now stands at z 100. Within 15 frames the monster's
        // animation stops. Within 200 more it is back in the pool, its health reset from 1 to 4.
        monster.transform.position = new Vector3(1, 0, -11);
        Steps(15);
        Assert.False(monster.animation.enabled);
        Steps(200);
        Assert.False(monster.activeInHierarchy);
        Assert.Equal(4, ai.health);
    }

    [Fact]
    public void ShotsSpendAmmunitionAndKillTheClosestMonsterOnce()
    {
        Parked();
        Touch(Find("SecondTileroadrefcubeA"));
        var monster = creationofenemies.enemies[0];
        monster.SetActive(true);
        monster.transform.position = new Vector3(1, 0, 100);
        Host.Step();
        // Before any shot, the monster has to be closestenemy, because shots hit that monster.
        Assert.Same(monster, creationofenemies.closestenemy);
        for (int i = 0; i < 3; i++)
            Tap(KeyCode.Space);
        Assert.Equal(47, Player.bulletcount);
        // Each space shot costs one round and one health point: 50 - 3 = 47 rounds, and 4 - 3 = 1
        // health.
        Assert.Equal(1, monster.GetComponent<enemyAI>().health);
        Assert.Equal(0, Player.kills);
        Tap(KeyCode.R);
        Assert.Equal(1, Player.rocketbulletscount);
        Assert.Equal(1, Player.kills);
        // One rocket finishes the monster. This gives one kill and 10 coins, and the rocket count
        // ends at 1.
        Assert.Equal(10, objectcontrol.coins);
        Assert.False(monster.animation.enabled);
        foreach (var other in creationofenemies.enemies.Take(34).Where(e => e != monster))
            other.SetActive(false);
        Tap(KeyCode.Space);
        Assert.Equal(46, Player.bulletcount);
        // A shot at the dead monster still spends a round (47 to 46) but adds no second kill. The
        // other pool monsters are hidden first so that none of them can be the target.
        Assert.Equal(1, Player.kills);
        Steps(260);
        // After 5.2 seconds (260 frames), the dead monster has returned to the pool.
        Assert.False(monster.activeInHierarchy);
    }

    [Fact]
    public void GorillaFollowsAndCatchesAStoppedCar()
    {
        Game(0);
        var gorilla = Find("gorilla");
        Host.Step();
        // After one frame, the gorilla is already closer than z -40.
        Assert.True(gorilla.transform.position.z > -40);
        // As far from the origin as the chase point, but 30 behind it.
        car.transform.position = new Vector3(1, 0.5f, 30);
        gorilla.transform.position = new Vector3(1, 0, -15);
        Steps(2);
        // Two frames with the gorilla far from the chase point load nothing.
        Assert.Empty(loaded);
        gorilla.transform.position = Find("backchaseref").transform.position;
        Steps(2);
        // Once the gorilla stands on backchaseref, the stopped car is caught within two frames.
        // GorillaLeavesAMovingCarsRunAlone shows that a moving car is not.
        Assert.Equal(new[] { "final" }, loaded);
    }

    [Fact]
    public void SlowMotionSlowsTimeTurnsTheSecondCameraAndRestores()
    {
        Game();
        var slow = car.GetComponent<SlowDown>();
        var second = slow.secondcam;
        slow.slowmotion(1, 1, 4, 1);
        Assert.Equal(0.25f, Time.timeScale);
        // With a time scale of 0.25, the fixed step shrinks by the same factor, 0.02 × 0.25 =
        // 0.005. So each Step's 0.005 scaled seconds holds exactly one fixed step.
        Assert.Equal(0.005f, Time.fixedDeltaTime, 5);
        Steps(20);
        Assert.True(second.activeInHierarchy);
        // During slow motion, the main camera hangs under the second camera, which is turned by 2
        // to 4 degrees of yaw after 20 frames.
        Assert.Same(second.transform, slow.maincam.transform.parent);
        Assert.InRange(second.transform.eulerAngles.y, 2, 4);
        Steps(100);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime, 5);
        Assert.False(second.activeInHierarchy);
        Assert.Null(slow.maincam.transform.parent);
        // Afterwards, the second camera's rotation is set back exactly to identity, because struct
        // equality compares each field.
        Assert.Equal(Quaternion.identity, second.transform.rotation);
    }

    [Fact]
    public void CKeySwitchesBetweenTheCameras()
    {
        // Switchcamera finds the two cameras by name, so plain objects with these names are
        // enough.
        var main = new GameObject("Main Camera");
        var second = new GameObject("secondarycamera");
        Add<switchcamera>("camera switch");
        Host.Step();
        Assert.True(main.activeInHierarchy);
        Assert.False(second.activeInHierarchy);
        Tap(KeyCode.C);
        // Each C tap swaps which of the two cameras is active.
        Assert.False(main.activeInHierarchy);
        Assert.True(second.activeInHierarchy);
        Tap(KeyCode.C);
        Assert.True(main.activeInHierarchy);
    }

    [Fact]
    public void FollowCameraStaysBehindAndAboveTheCar()
    {
        Game();
        Steps(10);
        var camera = Find("Main Camera").transform;
        // The camera ends up one unit behind the car and 0.5 to 5.5 units above the ground. The
        // dot product of unit vectors is 1 only when the camera points straight at the car.
        Assert.Equal(car.transform.position.z - 1, camera.position.z, 3);
        Assert.InRange(camera.position.y, 0.5f, 5.5f);
        var look = (car.transform.position - camera.position).normalized;
        Assert.Equal(1, look.x * camera.forward.x + look.y * camera.forward.y + look.z * camera.forward.z, 3);
    }

    [Fact]
    public void CameraBobsBetweenZeroAndHalf()
    {
        var bob = Add<camjitter>("bob").transform;
        bob.position = new Vector3(3, 7, 9);
        var heights = Enumerable.Range(0, 100).Select(_ =>
        {
            Host.Step();
            return bob.position.y;
        }).ToList();
        // The starting height of 7 is overridden. Over two seconds, y stays within 0 to 0.5 and
        // spans more than 0.4 of it, while z stays at 9.
        Assert.All(heights, y => Assert.InRange(y, 0, 0.5f));
        Assert.True(heights.Max() - heights.Min() > 0.4f);
        Assert.Equal(9, bob.position.z);
    }

    [Fact]
    public void LadyCameraStaysAtTheLadyWithHerAngles()
    {
        Game();
        var lady = Find("Lady_final:Lady_root").transform;
        lady.localEulerAngles = new Vector3(0, 30, 0);
        Host.Step();
        var camera = Find("ladycamera").transform;
        // The lady camera copies the lady's world position and her local yaw of 30.
        Assert.Equal(lady.position, camera.position);
        Assert.Equal(30, camera.localEulerAngles.y, 3);
    }

    [Fact]
    public void DummyFollowsTheCarOnTheLevel()
    {
        new GameObject("car");
        var dummy = Add<dummyfollow>("dummy").transform;
        dummy.position = new Vector3(0, 3, 20);
        Steps(50);
        // The car object stands at the origin. The dummy, starting 20 ahead, settles 10 ahead of
        // it and keeps its height of 3.
        Assert.Equal(10, dummy.position.z, 3);
        Assert.Equal(3, dummy.position.y);
    }

    [Fact]
    public void SpawnPointStaysAheadOfTheCar()
    {
        Game();
        Steps(10);
        // The point stays exactly 200 ahead of the moving car after each frame.
        Assert.Equal(car.transform.position.z + 200, Find("refpointforenemycreation").transform.position.z, 3);
    }

    [Fact]
    public void StonesGetSizesAndGoBehindTheCar()
    {
        Game();
        var stone = Spawn("Smallstone", 50);
        Host.Step();
        var scale = stone.transform.localScale;
        // The stone's Start sets a random size, with x between 0.1 and 0.5 and z between 0.1 and
        // 0.7.
        Assert.InRange(scale.x, 0.1f, 0.5f);
        Assert.InRange(scale.z, 0.1f, 0.7f);
        // A stone 11 behind the car is gone after the next frame.
        stone.transform.position = car.transform.position - new Vector3(0, 0, 11);
        Host.Step();
        Assert.False(stone);
    }

    [Fact]
    public void FKeyShowsAndTintsTheFade()
    {
        var fade = new GameObject("fade");
        var texture = fade.AddComponent<GUITexture>();
        fade.AddComponent<screenfade>();
        Host.Step();
        // The first frame hides the fade, clears its colour and stretches it to the screen width.
        Assert.False(texture.enabled);
        Assert.Equal(Color.clear, texture.color);
        Assert.Equal(Screen.width, texture.pixelInset.width);
        // F is pressed and never released. Host clears the key-down state after the first frame,
        // so only the held state lasts through the 10 frames.
        Host.Press(KeyCode.F);
        Steps(10);
        Assert.True(texture.enabled);
        Assert.True(texture.color.g > 0);
    }

    [Fact]
    public void WaterScrollsWithTime()
    {
        var water = new GameObject("water");
        water.AddComponent<Renderer>();
        water.AddComponent<watermove>();
        Steps(50);
        // The offset follows time directly: after 1 second it is -0.25.
        Assert.Equal(-Time.time * 0.25f, water.GetComponent<Renderer>().material.mainTextureOffset.x, 3);
    }

    [Fact]
    public void SkidMarkShowsAboveSlipPointEightAndHidesAtPointSevenFive()
    {
        var wheel = Add<WheelCollider>("wheel");
        var mark = new GameObject("mark");
        var skid = Add<skimark>("skid");
        skid.CorrespondingCollider = wheel;
        skid.skidMarkPrefab = mark;
        bool Shown(float slip)
        {
            Host.SetGroundHit(wheel, slip);
            Host.Step();
            return mark.activeInHierarchy;
        }
        // The mark has hysteresis. It shows only once the absolute slip passes 0.8 (0.8 itself and
        // 0.79 are not enough, while -0.81 is). Once shown, it stays up at 0.76 and hides at 0.75.
        Assert.False(Shown(0.8f));
        Assert.True(Shown(-0.81f));
        Assert.True(Shown(0.76f));
        Assert.False(Shown(0.75f));
        Assert.False(Shown(0.79f));
    }

    [Fact]
    public void DrivingTorqueFollowsSteeringSpeedAndA()
    {
        Game(10);
        var move = car.GetComponent<perfectmove>();
        // At speed 10 with no steering, both rear wheels get 22.
        Assert.Equal(22, move.rearWheel1.motorTorque);
        Assert.Equal(22, move.rearWheel2.motorTorque);
        Host.SetAxis("Horizontal", 1);
        Host.Press(KeyCode.A);
        Host.Step();
        // Steering lowers the torque from 22 to 13, and holding A flips its sign. A stays held
        // into the next frame, which gives -22 without steering.
        Assert.Equal(-13, move.rearWheel1.motorTorque);
        Host.SetAxis("Horizontal", 0);
        Host.Step();
        Assert.Equal(-22, move.rearWheel1.motorTorque);
        Host.Release(KeyCode.A);
        car.rigidbody.velocity = new Vector3(0, 0, 26);
        Host.Step();
        // At speed 26 with no steering and no A, the torque is 13 instead of 22.
        Assert.Equal(13, move.rearWheel1.motorTorque);
    }

    [Fact]
    public void CarSetupFindsAndroidAndIgnoresLayers()
    {
        Game();
        Assert.Same(car.GetComponent<AndroidClasses>(), car.GetComponent<newcarcontrol>().androidclasses);
        Assert.True(Physics.GetIgnoreLayerCollision(9, 9));
        Assert.True(Physics.GetIgnoreLayerCollision(12, 9));
        Assert.True(Physics.GetIgnoreLayerCollision(11, 11));
        // Layers 9 with 9, 12 with 9 and 11 with 11 are set to ignore each other, while 9 and 11
        // still collide.
        Assert.False(Physics.GetIgnoreLayerCollision(9, 11));
    }

    [Fact]
    public void OnlyTheFirstGunStartsAndGStopsAtSix()
    {
        var guns = Enumerable.Range(1, 5).Select(i => new GameObject("gun" + i)).ToArray();
        var selection = Add<gunselection>("guns");
        (selection.gun1, selection.gun2, selection.gun3, selection.gun4, selection.gun5) = (guns[0], guns[1], guns[2], guns[3], guns[4]);
        Host.Step();
        // Only gun1 is active after the first frame.
        Assert.Equal(new[] { true, false, false, false, false }, guns.Select(g => g.activeInHierarchy));
        for (int i = 0; i < 7; i++)
            Tap(KeyCode.G);
        // Seven G taps leave the counter at 6, so it stops there.
        Assert.Equal(6, selection.increment);
    }

    [Fact]
    public void SceneButtonsLoadTheirLevels()
    {
        var buttons = Add<backpressed>("buttons");
        Assert.Contains("hideLeaderboardListview()", Output(() =>
        {
            // Host loads a requested level only at the end of a Step, so each button needs a frame
            // before its level shows up in loaded.
            buttons.gotoMenuScene();
            Host.Step();
        }));
        buttons.gotoGarageScene();
        Host.Step();
        buttons.gotoGameScene();
        Host.Step();
        buttons.gotoGameEndScene();
        Host.Step();
        Assert.Equal(new[] { "menu", "garage", "gameScene", "final" }, loaded);
    }

    [Fact]
    public void ToastButtonShowsSamba()
    {
        Assert.Contains("showToast(samba)", Output(() => Add<Toast>("button").clicked()));
    }

    [Fact]
    public void SceneSwitcherResetsTimeAndLoadsTheEnd()
    {
        Time.timeScale = 0.5f;
        Time.fixedDeltaTime = 0.01f;
        Add<sceneswitching>("switcher");
        // The first frame still runs at the old scale 0.5, so it is 0.01 seconds long. Every later
        // frame is 0.02. After 4 frames the time is 0.07 and nothing has loaded. By 7 frames
        // (0.13) the end level has loaded.
        Host.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
        Steps(3);
        Assert.Empty(loaded);
        Steps(3);
        Assert.Equal(new[] { "final" }, loaded);
    }

    [Fact]
    public void GoToPositionMakesAMonsterAndMovesToTheWaypoint()
    {
        var spawner = Add<gotoposition>("spawner");
        new GameObject("waypoint0").transform.position = new Vector3(5, 0, 7);
        Host.Step();
        var monster = Find("monster1(Clone)");
        // The monster is made at the origin on the first frame.
        Assert.Equal(Vector3.zero, monster.transform.position);
        spawner.moveto(monster);
        // Moveto places the monster on waypoint0 at once, without any frame.
        Assert.Equal(new Vector3(5, 0, 7), monster.transform.position);
    }
}
