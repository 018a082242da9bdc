/*
 * Drives the hint scripts, TribeAI, Gun and healthScript through the stub engine frame by frame.
 * Each test builds its scene after clearing the shared static object list. Every assertion reads
 * state after a RunFrame call. The constructor resets the static values that one test may leave
 * changed for the next.
 */
using System;
using UnityEngine;
using Xunit;

// TribeAI.isPlayerAlive and the scene are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every one. It matters
    /// because the health test leaves isPlayerAlive false.
    /// </summary>
    public GameTests()
    {
        TribeAI.isPlayerAlive = true;
        Screen.width = 1920;
        Screen.height = 1080;
        Time.deltaTime = 1f / 60;
    }

    [Fact]
    public void HintBoxShowsOnlyWhileOtherIsCloserThanMaxDistance()
    {
        // Each entry gives the box width and height expected from a hint, plus a fragment of its
        // text.
        var hints = new (Type type, float width, float height, string text)[]
        {
            (typeof(Charge), 200, 30, "Charge! Kill the Reds!"),
            (typeof(JoinTheBatle), 820, 90, "join the war Red!"),
            (typeof(L5Into), 800, 80, "through the city!"),
            (typeof(L7Intro), 600, 80, "lost your unit!"),
            (typeof(L8intro), 620, 80, "Blue Commander is in this town!"),
            (typeof(L9Intro), 600, 80, "Blue Commander has survived!"),
            (typeof(Sorry), 1000, 40, "find another way round!"),
            (typeof(Thanks), 400, 40, "Thanks for the help chap!"),
            (typeof(Welcometothejungle), 810, 80, "Welcome to the jungle!"),
            (typeof(combat), 800, 80, "enemy tanks!"),
            (typeof(l4Intro), 800, 80, "attacked the city!"),
        };
        foreach (var (type, width, height, text) in hints)
        {
            Engine.Clear();
            var hint = new GameObject("Player").AddComponent(type);
            var other = new GameObject("Other").transform;
            type.GetField("maxDistance").SetValue(hint, 10f);
            type.GetField("other").SetValue(hint, other);

            // The hint's object sits at the origin, so 9.9 is inside maxDistance 10 and one box is
            // expected.
            other.position = new Vector3(0, 0, 9.9f);
            Engine.RunFrame();
            var box = Assert.Single(GUI.boxes);
            // Boxes are expected centred on the 1920-wide screen and set against its bottom edge.
            // For combat, x = 960 - 400 = 560 and y = 1080 - 80 = 1000. Charge alone is expected
            // at y 360.
            Assert.Equal(new Rect(960 - width / 2, type == typeof(Charge) ? 360 : 1080 - height, width, height), box.rect);
            Assert.Contains(text, box.text);

            // At exactly 10 no box is expected, so the distance test must be strict.
            other.position = new Vector3(0, 0, 10);
            Engine.RunFrame();
            Assert.Empty(GUI.boxes);

            other.position = new Vector3(0, 0, 1);
            // Even at distance 1, a null other is expected to show nothing.
            type.GetField("other").SetValue(hint, null);
            Engine.RunFrame();
            Assert.Empty(GUI.boxes);
        }
    }

    // A player at the origin and an enemy facing +Z at (distance, 0, 0), set up as the Inspector would.
    static (GameObject player, healthScript health, Transform enemy, Animation animation) Scene(float distance)
    {
        Engine.Clear();
        var player = new GameObject("Player");
        player.tag = "Player";
        var health = player.AddComponent<healthScript>();
        health.health = 10;
        player.AddComponent<Collider>();
        var enemy = new GameObject("Enemy");
        enemy.transform.position = new Vector3(distance, 0, 0);
        enemy.AddComponent<Collider>();
        var ai = enemy.AddComponent<TribeAI>();
        ai.player = player.transform;
        ai.rotationDamping = 2;
        ai.moveSpeed = 6;
        ai.gun = enemy.AddComponent<Gun>();
        ai.gun.damage = 3;
        return (player, health, enemy.transform, enemy.AddComponent<Animation>());
    }

    [Fact]
    public void EnemyTurnsRunsAndShootsByDistance()
    {
        // At 40 units the enemy is expected to do nothing: no move, no turn, no clip.
        var (_, _, enemy, animation) = Scene(40);
        Engine.RunFrame();
        Assert.Equal(new Vector3(40, 0, 0), enemy.position);
        Assert.Equal(Vector3.forward, enemy.forward);
        Assert.Null(animation.playing);

        (_, _, enemy, animation) = Scene(29);
        Engine.RunFrame();
        Assert.True(enemy.forward.x < 0);
        Assert.Equal(new Vector3(29, 0, 0), enemy.position);
        Assert.Null(animation.playing);

        (_, _, enemy, animation) = Scene(20);
        enemy.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
        Engine.RunFrame();
        Assert.Equal("Run", animation.playing);
        Assert.True(Vector3.Distance(enemy.position, new Vector3(0, 0, 0)) < 20);

        // From 2 units, facing the player, the ray starts inside the enemy's own collider, so that
        // collider is skipped. It enters the player's sphere at 2 - 0.5 = 1.5. One shot of 3 takes
        // health from 10 to 7.
        var (player, health, attacker, attack) = Scene(2);
        attacker.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
        Engine.RunFrame();
        Assert.Equal("Attack", attack.playing);
        Assert.Equal(7, health.health);

        // With the tag removed, no further damage is expected, so the enemy must find its target
        // by the Player tag.
        player.tag = "Untagged";
        Engine.RunFrame();
        Assert.Equal(7, health.health);
    }

    [Fact]
    public void HealthAtZeroDestroysItsObjectAndStopsEveryEnemy()
    {
        // Health 1 must leave the player alive and the shared flag set.
        var (player, health, enemy, animation) = Scene(20);
        health.health = 1;
        Engine.RunFrame();
        Assert.True(player);
        Assert.True(TribeAI.isPlayerAlive);

        health.health = 0;
        // The position is taken before both frames and must not change across them once the player
        // is gone.
        var at = enemy.position;
        Engine.RunFrame();
        Engine.RunFrame();
        Assert.False(player);
        Assert.False(TribeAI.isPlayerAlive);
        Assert.Equal(at, enemy.position);
    }
}
