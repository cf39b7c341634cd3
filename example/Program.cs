// The start: plays the game scene as the Unity player would, and prints what happens. The car
// drives at its velocity (the host's physics) and touches what it reaches; the player fires at the
// closest monster; after the given seconds the car leaves the road, which ends the game, and the
// end screen shows what the scripts saved. Arguments: driving speed (25), seconds to drive (90).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

float speed = args.Length > 0 ? float.Parse(args[0]) : 25;
float seconds = args.Length > 1 ? float.Parse(args[1]) : 90;
Scenes.Setup();
Console.WriteLine("level loaded: gameScene");
var car = Scenes.Game(speed);
var player = car.GetComponent<objectcontrol>();
var touching = new HashSet<GameObject>();
bool ended = false;
for (int frame = 0; !GameObject.Find("endscreen") && frame < (seconds + 60) * 50; frame++)
{
    Host.Release(KeyCode.Space);
    Host.Release(KeyCode.R);
    if (car)
    {
        foreach (Collider other in UnityEngine.Object.FindObjectsOfType(typeof(Collider)))
        {
            var g = other.gameObject;
            var gap = g.transform.position - car.transform.position;
            bool near = Mathf.Abs(gap.x) < 4 && Mathf.Abs(gap.y) < 4 && Mathf.Abs(gap.z) < 2;
            if (!near || g == car || g.transform.parent == car.transform)
                touching.Remove(g);
            else if (touching.Add(g))
            {
                Host.Touch(car, g);
                if (g.tag == "creationtag")
                    Console.WriteLine($"{Time.time,5:F1}s {g.name}: road count {pathcreation.roadcreationcount}, health {player.playershealth}, " +
                        $"bullets {player.bulletcount}, rockets {player.rocketbulletscount}, kills {player.kills}, coins {objectcontrol.coins}, " +
                        $"monsters out {creationofenemies.enemies.Count(e => e && e.activeInHierarchy)}");
            }
        }
        var enemy = creationofenemies.closestenemy;
        if (frame % 10 == 0 && objectcontrol.end == 0 && enemy && enemy.activeInHierarchy && enemy.animation.enabled)
            Host.Press(player.bulletcount > 0 ? KeyCode.Space : KeyCode.R);
        if (Time.time > seconds && objectcontrol.end == 0)
        {
            Console.WriteLine($"{Time.time,5:F1}s the car leaves the road");
            car.transform.position -= new Vector3(0, 12, 0);
        }
        if (objectcontrol.end != 0 && !ended)
        {
            ended = true;
            Console.WriteLine($"{Time.time,5:F1}s game over: health {player.playershealth}, kills {player.kills}, coins {objectcontrol.coins}");
        }
    }
    Host.Step();
}
Host.Step();
foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
    Console.WriteLine($"end screen {label.gameObject.name}: {label.text}");
