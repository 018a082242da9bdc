// Does Unity's part on the stand-in engine: builds a scene in code, sets the scripts' public fields
// as the Inspector would, runs frames and prints what the scripts did.
using System;
using System.Linq;
using UnityEngine;

// The first argument names the hint script to show and defaults to combat. It must be a full type
// name, because GetType searches only the assembly that holds TribeAI.
string hintName = args.Length > 0 ? args[0] : "combat";
Type hintType = typeof(TribeAI).Assembly.GetType(hintName);
// GetType gives null for an unknown name. A script without a public maxDistance field is refused
// with exit code 1.
if (hintType == null || hintType.GetField("maxDistance") == null)
{
    Console.Error.WriteLine($"{hintName} is no mission hint script");
    return 1;
}

var player = new GameObject("Player");
player.tag = "Player";
var health = player.AddComponent<healthScript>();
health.health = 5;
player.AddComponent<Collider>();

// The enemy starts 20 units along +X with an identity rotation, so it faces +Z, a right angle off
// the player.
var enemy = new GameObject("Enemy");
enemy.transform.position = new Vector3(20, 0, 0);
enemy.AddComponent<Collider>();
var animation = enemy.AddComponent<Animation>();
var ai = enemy.AddComponent<TribeAI>();
ai.player = player.transform;
ai.rotationDamping = 3;
ai.moveSpeed = 6;
ai.gun = enemy.AddComponent<Gun>();
ai.gun.damage = 1;

var hint = player.AddComponent(hintType);
hintType.GetField("other").SetValue(hint, enemy.transform);
// SetValue needs the field's own type, so maxDistance must be a float field to take 10f.
hintType.GetField("maxDistance").SetValue(hint, 10f);

Time.deltaTime = 1f / 60;
string last = null;
float lastDistance = 0;
int destroyedAt = 0;
// The cap is 1200 frames, 20 seconds at 1/60. Once the player is destroyed, the loop runs 60 more
// frames to show that the enemy stays put.
for (int frame = 1; frame <= 1200 && (destroyedAt == 0 || frame <= destroyedAt + 60); frame++)
{
    Engine.RunFrame();
    if (destroyedAt == 0 && !player) destroyedAt = frame;
    var boxes = GUI.boxes.Select(b => $"{b.rect} \"{b.text.Replace("\n", "\\n")}\"");
    Vector3 toPlayer = player.transform.position - enemy.transform.position, facing = enemy.transform.forward;
    float distance = Vector3.Distance(enemy.transform.position, player.transform.position);
    // The angle comes from the dot product divided by distance alone, because forward is a unit
    // vector. The clamp keeps rounding inside Acos's domain.
    double turn = Math.Acos(Math.Clamp((facing.x * toPlayer.x + facing.y * toPlayer.y + facing.z * toPlayer.z) / distance, -1, 1)) * 180 / Math.PI;
    string line = $"facing {turn:F0} degrees off the player, clip {animation.playing ?? "none"}, " +
        $"player {(player ? $"health {health.health}" : "destroyed")}, boxes: {(boxes.Any() ? string.Join("; ", boxes) : "none")}";
    // A line is printed only when its text changes or the distance crosses a whole unit (20.0 to
    // 19.9 floors from 20 to 19), so unchanged frames stay quiet.
    if (line != last || Math.Floor(distance) != Math.Floor(lastDistance)) Console.WriteLine($"frame {frame}: enemy at {distance:F1}, {line}");
    lastDistance = distance;
    last = line;
}
Console.WriteLine(destroyedAt > 0 ? $"player destroyed at frame {destroyedAt}; 60 frames on the enemy stands still at {lastDistance:F1}" : "stopped at the frame cap");
return 0;
