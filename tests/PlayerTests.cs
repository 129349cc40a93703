/*
 * Plays the Game scene for the player. It covers floor triggers and the floor number, the walk
 * animation, and walking to a clicked point. It also covers turning and firing at the target, the
 * automatic and manual ammo choice, and the input that is ignored once the player is killed.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
    static PlayerControllerClass.Piso PlayerFloor() => Get<PlayerControllerClass>("Player").piso;

    [Fact]
    public void FloorTriggersShowTheFloorAndSetTheFloorNumber()
    {
        Load("Game");
        Play("enter Player Trigger_Floor_2");
        Assert.True(Shown("Floor_2"));
        Assert.Equal(PlayerControllerClass.Piso.dos, PlayerFloor());
        Play("enter Player Trigger_out_2_floor");
        Assert.False(Shown("Floor_2"));
        Assert.Equal(PlayerControllerClass.Piso.uno, PlayerFloor());
    }

    [Fact]
    public void FloorZeroAndOtherOutTriggersLeaveTheFloor()
    {
        Load("Game");
        Play("enter Player Trigger_Floor_2");
        // Renamed to an exit for floor 3, the trigger still hides the Floor_2 display, but the
        // floor number stays dos.
        Find("Trigger_out_2_floor").name = "Trigger_out_3_floor";
        Play("enter Player Trigger_out_3_floor");
        Assert.False(Shown("Floor_2"));
        Assert.Equal(PlayerControllerClass.Piso.dos, PlayerFloor());
        // With numFloor 0, the floor-2 trigger shows Floor_2 again but leaves the floor number
        // unchanged.
        Get<Trigger_Floor>("Trigger_Floor_2").numFloor = 0;
        Play("exit Player Trigger_Floor_2", "enter Player Trigger_Floor_2");
        Assert.True(Shown("Floor_2"));
        Assert.Equal(PlayerControllerClass.Piso.dos, PlayerFloor());
    }

    [Fact]
    public void WalkAnimationIsOnWhileMoving()
    {
        Load("Game");
        var animator = Get<Animator>("Player");
        Play("click " + Floor, "wait 0.5");
        Assert.True(animator.bools["walking"]);
        Play("wait 2");
        Assert.False(animator.bools["walking"]);
    }

    [Fact]
    public void ShooterWalksFiresSwitchesAndDies()
    {
        Load("Game");
        var player = Find("Player").transform;
        Play("click " + Floor, "wait 2");
        // Two seconds after the floor click, the player stands within 0.25 of (5, 0, 0).
        Assert.InRange((player.position - new Vector3(5, 0, 0)).magnitude, 0, 0.25f);

        Play("click " + Target, "wait 0.5");
        var toTarget = Find("Target").transform.position - player.position;
        toTarget = new Vector3(toTarget.x, 0, toTarget.z).normalized;
        // Only the flat part of the facing is compared; a dot product above 0.99 means the player
        // is within about 8 degrees of the target's bearing.
        Assert.True(player.forward.x * toTarget.x + player.forward.z * toTarget.z > 0.99f);
        var bullet = Find("Bala(Clone)");
        Assert.True(bullet.GetComponent<TrailRenderer>().enabled);
        Assert.True(bullet.rigidbody.velocity.x > 0 && bullet.rigidbody.velocity.z > 0);

        // After M, the wheel changes the ammo to Misil for the next shot.
        Play("key M", "scroll", "click " + Target, "wait 0.5");
        Assert.Equal("Modo disparo: manual", Get<GUIText>("HUD_Modo").text);
        Assert.Equal("Munición: Misil", Get<GUIText>("HUD_Municion").text);
        var missile = Find("Misil(Clone)").transform;
        Assert.True(missile.GetChild(0).GetComponent<TrailRenderer>().enabled);
        Assert.True(missile.forward.z > 0.5f);

        player.position += Vector3.up;
        // Raised by 1 unit, the player walks to the screen-centre point and ends near (0, 1, 0),
        // keeping its height, with zero velocity once it arrives.
        Play("click 960 540", "wait 2");
        Assert.InRange((player.position - Vector3.up).magnitude, 0, 0.25f);
        Assert.Equal(0, Get<CharacterController>("Player").velocity.magnitude);

        Play("enter Target Player", "click 960 540");
        Assert.True(Host.quit);
    }

    [Fact]
    public void HoldingTheButtonRetargetsTheWalk()
    {
        Load("Game");
        // Pressing again beside the coin before the release moves the walk there, so the player
        // ends near (10, 0, -6).
        Play("press " + Floor, "wait 0.2", "press " + BesideCoin, "wait 1", "release " + BesideCoin, "wait 5");
        Assert.InRange((Find("Player").transform.position - new Vector3(10, 0, -6)).magnitude, 0, 0.25f);
    }

    [Theory]
    [InlineData(11, "Munición: Bala", "Bala(Clone)")]
    [InlineData(10, "Munición: Misil", "Misil(Clone)")]
    public void AutoModePicksTheAmmoByTheTargetsHealth(int health, string hud, string projectile)
    {
        Load("Game");
        // A health of 11 gives Bala and 10 gives Misil, so the automatic choice changes between
        // those two values.
        Get<healthClass>("Target").health = health;
        Play("click " + Target, "wait 0.5");
        Assert.Equal(hud, Get<GUIText>("HUD_Municion").text);
        Assert.NotNull(Find(projectile));
    }

    [Fact]
    public void ManualModeKeepsItsAmmoAndTheWheelSwitchesIt()
    {
        Load("Game");
        Play("key M", "click " + Target, "wait 0.5");
        Assert.NotNull(Find("Misil(Clone)"));
        Play("scroll");
        Assert.Equal("Munición: Bala", Get<GUIText>("HUD_Municion").text);
        // Back in automatic mode after A, the wheel no longer changes the ammo.
        Play("key A", "scroll");
        Assert.Equal("Munición: Bala", Get<GUIText>("HUD_Municion").text);
    }

    [Fact]
    public void FloorClickFiresAtAnEnemyInReachAndAnyOtherColliderCancelsIt()
    {
        Load("Game");
        var player = Find("Player").transform;
        // The player starts at the origin; a floor click beside the target fires instead of
        // walking, and a click beside the coin neither walks nor fires.
        Play("click " + BesideTarget, "wait 0.5");
        Assert.NotNull(Find("Bala(Clone)"));
        Assert.Equal(0, player.position.magnitude);
        Play("click " + BesideCoin, "wait 0.5");
        Assert.Equal(0, player.position.magnitude);
        Assert.Null(Find("Misil(Clone)"));
    }

    [Theory]
    [InlineData("click 960 540")]
    [InlineData("button Scape")]
    public void AfterDeathOnlyTheDialogAndScapeAnswer(string quit)
    {
        Load("Game");
        // After the target kills the player, M, the floor click and the target click are all
        // ignored; only the given quit input ends the game.
        Play("enter Target Player", "key M", "click " + Floor, "click " + Target, "wait 0.5");
        Assert.Equal("Modo disparo: automático", Get<GUIText>("HUD_Modo").text);
        Assert.Equal(0, Find("Player").transform.position.magnitude);
        Assert.Null(Find("Bala(Clone)"));
        Assert.False(Host.quit);
        Play(quit);
        Assert.True(Host.quit);
    }
}
