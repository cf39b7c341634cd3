/*
 * Pins the limits and branches that the jobs rely on. These are the counts at which the road
 * changes world, the damage each monster kind deals, when a hit ends the game, and the thresholds
 * for spawns and supply boxes. Most tests set a static or a field just below a boundary and call
 * Touch, which runs the game's contact handlers without stepping a frame. As a result, the car and
 * the reference points stay where the first frame left them while the test reads positions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: where they branch and where they stop.</summary>
public class RuleTests : GameTest
{
    static GameObject Find(string name) => GameObject.Find(name);

    [Fact]
    public void WorldsSwitchAtLimitAndNineAndEighteenAfterIt()
    {
        Game();
        var road = pathcreation.road;
        // Z gives the start of a segment. End gives the end marker under one of its child
        // branches.
        float Z(int i) => road[i].transform.position.z;
        float End(int i, int child) => road[i].transform.GetChild(child).GetChild(0).position.z;
        // The second world loops below limit (3); from it on, the joint and the first world follow.
        pathcreation.roadcreationcount = 1;
        // Each setup sits one touch below a switch. With counts 1 and 10, the first touch still
        // loops within the current world and the second lays the joint.
        Touch(Find("SecondTileroadrefcubeB2"));
        Assert.Equal(End(9, 0), Z(7), 3);
        Touch(Find("SecondTileroadrefcubeB2"));
        Assert.Equal(End(9, 0), Z(13), 3);
        // The joint, segment 13, is laid after the old world's end. The new world's first segment
        // starts at the joint's child 2.
        Assert.Equal(road[13].transform.GetChild(2).position.z, Z(0), 3);
        Assert.Equal(End(0, 4), Z(1), 3);
        // The first world loops below limit + 9; then the joint and the third world.
        pathcreation.roadcreationcount = 10;
        Touch(Find("TileroadrefcubeB"));
        Assert.Equal(End(2, 4), Z(0), 3);
        Touch(Find("TileroadrefcubeB"));
        Assert.Equal(End(2, 4), Z(13), 3);
        Assert.Equal(road[13].transform.GetChild(2).position.z, Z(10), 3);
        Assert.Equal(End(10, 1), Z(11), 3);
        // The third world loops below limit + 18; then the second or the first world.
        Touch(Find("shortroadrefA"));
        Touch(Find("shortroadrefB"));
        Assert.Equal(End(12, 1), Z(10), 3);
        pathcreation.roadcreationcount = 20;
        Touch(Find("shortroadrefB"));
        // With the count at 20, the third world hands over to either the second world (segment 7)
        // or the first (segment 0), and either one passes.
        Assert.Contains(End(12, 1), new[] { Z(7), Z(0) });
    }

    [Fact]
    public void MonstersHurtByKindAndTheBoostBlocksThem()
    {
        Game();
        enemyAI Hit(string kind)
        {
            var monster = Spawn(kind);
            Touch(monster);
            return monster.GetComponent<enemyAI>();
        }
        var hit = new[] { Hit("monster1"), Hit("monster2"), Hit("monster3") };
        // Health starts at 100. Monster1 deals 15, monster2 30 and monster3 15, so 100 - 15 - 30 -
        // 15 = 40.
        Assert.Equal(40, Player.playershealth);
        Assert.All(hit, ai => Assert.True(ai.trigofafterattack));
        var nitrus = new GameObject("boost");
        // The Nitrus child carries a trigger collider. Touching it removes the whole boost object.
        Scenes.Part(nitrus, "Nitrus").AddComponent<Collider>().isTrigger = true;
        Touch(nitrus.transform.GetChild(0).gameObject);
        Assert.False(nitrus);
        Hit("monster2");
        Hit("monster3");
        // While the boost is on, monster2 and monster3 deal no damage. A board still deals its 10,
        // so health goes from 40 to 30.
        Assert.Equal(40, Player.playershealth);
        Touch(Spawn("woodenobs"));
        Assert.Equal(30, Player.playershealth);
    }

    [Fact]
    public void OneGameOverAndOnlyAtTenOrLess()
    {
        Game();
        Player.playershealth = 11;
        Touch(Spawn("monster3"));
        // The end is decided on the health before the hit. At 11, monster3's 15 still lands (11 -
        // 15 = -4) without ending the game.
        Assert.Equal(0, objectcontrol.end);
        Assert.Equal(-4, Player.playershealth);
        Touch(Spawn("monster3"));
        Assert.Equal(1, objectcontrol.end);
        // At -4, the next hit ends the game instead of dealing damage.
        Assert.Equal(-4, Player.playershealth);
        Player.kills = 5;
        Touch(Spawn("monster2"));
        // A hit after the end does not save the kills.
        Assert.Equal(0, PlayerPrefs.GetInt("kills"));
    }

    [Fact]
    public void SpawnsGrowAtCheckpointEightAndMonsterTwoComesAtThirteen()
    {
        Game();
        var spawner = car.GetComponent<creationofenemies>();
        var pool = creationofenemies.enemies.Take(34).ToList();
        // Touch runs no frame, so the spawn point read here stays valid for every wave below.
        float refz = Find("refpointforenemycreation").transform.position.z;
        // The union of five waves, each into an empty pool: offsets ahead of the point, and slots.
        (SortedSet<float> offsets, SortedSet<int> slots) Waves(int checkpost, string cube)
        {
            var result = (new SortedSet<float>(), new SortedSet<int>());
            for (int wave = 0; wave < 5; wave++)
            {
                // Clearing the pool before each wave means each wave's active monsters come only
                // from that touch.
                pool.ForEach(e => e.SetActive(false));
                // Noofcheckposts is set one below the checkpoint being tested, so the touch itself
                // reaches that checkpoint.
                spawner.noofcheckposts = checkpost - 1;
                Touch(Find(cube));
                foreach (var e in pool.Where(e => e.activeInHierarchy))
                {
                    // Floor(x + 0.5) rounds each offset to the nearest unit. This way, monsters
                    // placed on the same row collapse into one entry.
                    result.Item1.Add(Mathf.Floor(e.transform.position.z - refz + 0.5f));
                    result.Item2.Add(pool.IndexOf(e));
                }
            }
            return result;
        }
        Assert.Equal(new float[] { 0, 200, 400, 600 }, Waves(7, "SecondTileroadrefcubeB1").offsets);
        Assert.Equal(new float[] { 0, 200, 400 }, Waves(7, "SecondTileroadrefcubeB3").offsets);
        // From checkpoint 8 the rows get closer together: B1 goes from 200 to 100 apart, and B3
        // from 200 to 150 apart with one extra row.
        Assert.Equal(new float[] { 0, 100, 200, 300 }, Waves(8, "SecondTileroadrefcubeB1").offsets);
        Assert.Equal(new float[] { 0, 150, 300, 450 }, Waves(8, "SecondTileroadrefcubeB3").offsets);
        var before = Waves(12, "SecondTileroadrefcubeB1");
        Assert.Equal(new float[] { 0, 100, 200, 300, 400 }, before.offsets);
        Assert.True(before.slots.Max < 25);
        // Up to checkpoint 12, only slots 0 to 24 are used. At 13, a slot of 25 or more is filled.
        Assert.True(Waves(13, "SecondTileroadrefcubeB1").slots.Max >= 25);
    }

    [Fact]
    public void SupplyBoxesComeOnlyWhenLow()
    {
        Game();
        var cube = Find("SecondTileroadrefcubeA");
        (Player.bulletcount, Player.playershealth, Player.rocketbulletscount) = (10, 40, 2);
        Touch(cube);
        Assert.Null(Find("bulletpowerup(Clone)"));
        Assert.Null(Find("healthpowerup(Clone)"));
        // At 10 rounds, 40 health and 2 rockets, no supply box comes.
        Assert.Null(Find("rocketpowerup(Clone)"));
        (Player.bulletcount, Player.playershealth, Player.rocketbulletscount) = (9, 39, 1);
        Touch(cube);
        float z = cube.transform.GetChild(0).position.z;
        // One below each of those values (9, 39 and 1), each box comes. The bullet and health
        // boxes land 100 past the cube's first child, and the rocket box 150 past it.
        Assert.Equal(z + 100, Find("bulletpowerup(Clone)").transform.position.z, 3);
        Assert.Equal(z + 100, Find("healthpowerup(Clone)").transform.position.z, 3);
        Assert.Equal(z + 150, Find("rocketpowerup(Clone)").transform.position.z, 3);
    }

    [Fact]
    public void MonstersDieOnTheMarkBreakBoardsAndTurnToTheCameraAtTheEnd()
    {
        Game();
        Touch(Find("SecondTileroadrefcubeA"));
        var monster = Spawn("monster1", 20);
        var ai = monster.GetComponent<enemyAI>();
        var mark = new GameObject("zzzshoulddie");
        mark.AddComponent<Collider>().isTrigger = true;
        Host.Touch(monster, mark);
        // A monster touching the zzzshoulddie trigger ends up in its after-attack state.
        Assert.True(ai.trigofafterattack);
        var board = Spawn("woodenobs", 20);
        Host.Touch(monster, board);
        // A monster hitting a board frees the board's first piece.
        Assert.False(board.transform.GetChild(0).GetChild(0).gameObject.rigidbody.isKinematic);
        car.collider.isTrigger = true;
        Host.Step();
        Host.Step();
        // With the car's collider a trigger, as it is after a game over, the monster turns to face
        // the camera within two frames.
        Assert.Equal("Main Camera", ai.target.name);
    }

    [Fact]
    public void GorillaLeavesAMovingCarsRunAlone()
    {
        Game();
        Find("gorilla").transform.position = Find("backchaseref").transform.position;
        Steps(50);
        // A car at speed 25 gets away. Fifty frames with the gorilla on the chase point load
        // nothing, unlike the two frames that are enough for a stopped car.
        Assert.Empty(loaded);
    }

    [Fact]
    public void ShakeDecaysAndTRestoresTime()
    {
        Game();
        var slow = car.GetComponent<SlowDown>();
        var camera = slow.maincam.transform;
        camera.GetComponent<slowcam>().enabled = false;
        var still = camera.rotation;
        slow.shakethecamera(true, 10);
        Host.Step();
        Assert.NotEqual(still, camera.rotation);
        Steps(20);
        still = camera.rotation;
        Host.Step();
        // Twenty frames after a shake of 10, two frames in a row give the same rotation, so the
        // shake has died out.
        Assert.Equal(still, camera.rotation);
        camera.eulerAngles = new Vector3(10, 90, 0);
        slow.shakethecamera(true, 10);
        Host.Step();
        // A new shake moves the yaw by no more than 5 degrees around its current 90.
        Assert.InRange(camera.eulerAngles.y, 85, 95);
        slow.slowmotion(1, 5, 2, 0);
        // The third argument divides the time scale here: 2 gives 0.5, as 4 gave 0.25 in the slow
        // motion test.
        Assert.Equal(0.5f, Time.timeScale);
        Tap(KeyCode.T);
        Assert.Equal(1, Time.timeScale);
    }
}
