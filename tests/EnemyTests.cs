/*
 * Plays the Game scene for two enemies. The ghost is made to appear and stay, then to fade, by
 * setting probabilidadAparicion and probabilidadDesaparicion. The alien closes on the player, is
 * knocked away by a bullet and ends the game on contact.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    [Fact]
    public void GhostAppearsOnThePlayersFloorFrightensWhileVisibleThenFades()
    {
        Load("Game");
        var ghost = Get<EnemyClass>("Ghost");
        var fobia = Get<Fobia>("SafeRoom");
        ghost.probabilidadAparicion = 100;
        ghost.probabilidadDesaparicion = 0;
        // 1.9 seconds after the floor-2 trigger and the contact, the ghost is still invisible, its
        // collider is off, and Ghost_text shows 2.
        Play("enter Player Trigger_Floor_2", "enter Ghost Player", "wait 1.9");
        Assert.False(ghost.GetComponent<CapsuleCollider>().enabled);
        Assert.Equal(0, ghost.renderer.material.color.a);
        Assert.Equal("2", Get<GUIText>("Ghost_text").text);

        Play("wait 0.15");
        var floor2 = new[] { "Spawn_2_1", "Spawn_2_2" }.Select(s => Find(s).transform.position.ToString());
        // Printed positions are compared, so the ghost must sit on one of the two floor-2 spawn
        // points.
        Assert.Contains(ghost.transform.position.ToString(), floor2);
        Assert.True(ghost.GetComponent<CapsuleCollider>().enabled);
        float fear = fobia.elapsedSeconds;
        Play("wait 1");
        Assert.Equal(1, ghost.renderer.material.color.a);
        // A visible ghost adds about 10 fear per second, hence the range of 9.5 to 10.5.
        Assert.InRange(fobia.elapsedSeconds - fear, 9.5f, 10.5f);
        Assert.True(Shown("Damage"));

        ghost.probabilidadDesaparicion = 100;
        Play("wait 1");
        Assert.False(Shown("Damage"));
        fear = fobia.elapsedSeconds;
        Play("wait 0.5");
        Assert.True(ghost.GetComponent<CapsuleCollider>().enabled);
        // Half a second into the fade the collider is still on, yet fear no longer rises.
        Assert.Equal(fear, fobia.elapsedSeconds);
        Assert.False(Shown("Damage"));
        Play("wait 0.5");
        Assert.Equal(0, ghost.renderer.material.color.a);
        Assert.False(ghost.GetComponent<CapsuleCollider>().enabled);
    }

    [Fact]
    public void AlienChasesThePlayerIsMovedByABulletAndKillsOnContact()
    {
        Load("Game");
        var alien = Find("Alien").transform;
        Play("wait 0.1");
        float distance = alien.position.magnitude;
        Play("wait 1");
        Assert.True(alien.forward.x > 0.9f);
        // In that second the alien faced +x and came about 1 unit nearer the origin.
        Assert.InRange(distance - alien.position.magnitude, 0.9f, 1.1f);

        Play("click " + Target, "wait 0.5", "enter Bala(Clone) Alien");
        Assert.False(Shown("AlienBody"));
        Assert.NotNull(Find("AlienWreck(Clone)"));
        Assert.Equal(100, alien.position.z);

        Play("enter Alien Player");
        Assert.Equal("Menu Muerte", Scenes.level);
    }
}
