/*
 * Tests the player's scripts and the house's triggers one at a time. Each test adds a script
 * through World, which fills its references with fresh objects. The script is then driven by
 * presses, Click, Touch messages from tagged objects, and timed runs. Several tests check both
 * sides of a cooldown: one spray per second, five seconds of rest at the toilet, and doors that
 * close after five seconds.
 */
using System.Linq;
using Steamworks.Data;
using UnityEngine;
using Xunit;

/// <summary>The player's spray, interaction box, footsteps and look, and the house's doors, notes, fire and escape.</summary>
public class PlayerTests : World
{
    /// <summary>
    /// Holds the button for one 0.1 s frame, so the script sees a press and a release. Each Click
    /// also adds 0.1 s to the test's clock.
    /// </summary>
    static void Click(string button)
    {
        Host.Press(button);
        Run(0.1f);
        Host.Release(button);
    }

    [Fact]
    public void InteractBoxIsOutWhileSubmitIsHeld()
    {
        var hands = Add<PlayerInteract>();
        Host.Press("Submit");
        Run(0.2f);
        Assert.True(hands.interactBox.activeSelf);
        Host.Release("Submit");
        Run(0.1f);
        Assert.False(hands.interactBox.activeSelf);
    }

    [Fact]
    public void SprayFiresOncePerSecondAndRunsDry()
    {
        var spray = Add<SprayFire>();
        spray.sprayAmmo = 2;
        Run(0.1f);
        // The ammo text stays empty until hasSpray is set.
        Assert.Equal("", spray.sprayText.text);
        spray.hasSpray = true;
        Run(0.1f);
        Assert.Equal("ammo: 2", spray.sprayText.text);
        Click("Fire1");
        Assert.Equal(1, spray.sprayAmmo);
        Assert.True(Playing(spray.sprayTrigger, "SprayAnim") && spray.spraySound.isPlaying && spray.sprayBottle.activeSelf);
        Assert.True(spray.sprayFX.GetComponent<ParticleSystem>().isPlaying && spray.sprayFX2.GetComponent<ParticleSystem>().isPlaying);
        // Only about 0.6 s separates the first and second clicks, so the second must be ignored.
        // The third comes about 1.2 s after the first and fires, taking ammo from 1 to 0.
        Run(0.5f);
        Click("Fire1");
        Assert.Equal(1, spray.sprayAmmo);
        Run(0.5f);
        Click("Fire1");
        Assert.Equal(0, spray.sprayAmmo);
        // The last shot used real ammo, so the empty sound must not play.
        Assert.False(spray.sprayEmpty.isPlaying);
        // Raising ammo to 5 and clicking within the cooldown must leave it at 5.
        spray.sprayAmmo = 5;
        Click("Fire1");
        Assert.Equal(5, spray.sprayAmmo);
        // After a full second with ammo 0, a click must play sprayEmpty instead of spraySound and
        // keep ammo at 0.
        spray.sprayAmmo = 0;
        spray.spraySound.Stop();
        Run(1f);
        Click("Fire1");
        Assert.True(spray.sprayEmpty.isPlaying && !spray.spraySound.isPlaying);
        Assert.Equal(0, spray.sprayAmmo);
    }

    [Fact]
    public void ToiletRefillsTheSprayThenRestsFiveSeconds()
    {
        var toilet = Add<ToiletTrigger>();
        // The spray goes on the toilet's own player object, so the refill reaches the SprayFire
        // the toilet holds.
        var spray = Add<SprayFire>(toilet.player);
        spray.sprayAmmo = 1;
        Touch(toilet, "Player");
        Assert.True(toilet.interactPropmt.activeSelf);
        Assert.Equal("collect ammo", toilet.interactText.text);
        Touch(toilet, "InterBox");
        Assert.Equal(5, spray.sprayAmmo);
        Assert.True(toilet.toiletFlush.isPlaying && !toilet.interactPropmt.activeSelf && !toilet.GetComponent<BoxCollider>().enabled);
        spray.sprayAmmo = 0;
        toilet.toiletFlush.Stop();
        // Touches 4.9 s after a refill must do nothing. By 5.1 s the collider is back on and a
        // touch refills to 5 again.
        Run(4.9f);
        Touch(toilet, "Player");
        Touch(toilet, "InterBox");
        Assert.False(toilet.interactPropmt.activeSelf || toilet.toiletFlush.isPlaying);
        Assert.Equal(0, spray.sprayAmmo);
        Run(0.2f);
        Assert.True(toilet.GetComponent<BoxCollider>().enabled);
        Touch(toilet, "InterBox");
        Assert.Equal(5, spray.sprayAmmo);
    }

    [Theory]
    [InlineData("Player")]
    [InlineData("Cat")]
    [InlineData("CreamCat")]
    public void DoorOpensAndClosesBehind(string tag)
    {
        var door = Add<DoorOpen>();
        Run(0.1f);
        Touch(door, tag);
        Assert.True(Playing(door.leftDoor, "DoorAnimLeft") && Playing(door.rightDoor, "DoorAnimRight") && door.doorOpen.isPlaying);
        // The close sound is silent at 4.8 s after the touch and playing by 5.0 s.
        Run(4.8f);
        Assert.False(door.doorClose.isPlaying);
        Run(0.2f);
        Assert.True(door.doorClose.isPlaying);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void DoorStaysShutOnceThePlayerIsDeadOrTimeIsUp(bool dead, bool timeUp)
    {
        var door = Add<DoorOpen>();
        Run(0.1f);
        // Each case sets one of the two flags, and either must keep the doors from opening.
        DoorOpen.playerDead = dead;
        TimeScript.timesUp = timeUp;
        Touch(door, "Player");
        Assert.False(Playing(door.leftDoor, "DoorAnimLeft") || door.doorOpen.isPlaying);
    }

    [Fact]
    public void NoteShowsWhileThePlayerReads()
    {
        var note = Add<NoteTrigger>();
        Touch(note, "Player");
        Assert.True(note.note.activeSelf && Playing(note.note, "PauseAnim") && note.pageSound.isPlaying);
        // The page sound is stopped so that the check after leaving proves it was played again.
        note.pageSound.Stop();
        Touch(note, "Player", "OnTriggerExit");
        Assert.True(Playing(note.note, "PauseAnim2") && note.pageSound.isPlaying);
        Run(0.4f);
        Assert.True(note.note.activeSelf);
        Run(0.2f);
        Assert.False(note.note.activeSelf);
    }

    [Fact]
    public void SprayedFireSwapsItsParticles()
    {
        // The Steam integration is added first so the fire's ACH_FIRE state can be read back.
        Add<SteamIntegration>();
        var fire = Add<FireTrigger>();
        // The old particles start on, so the later check shows the spray turning them off.
        // particle[0] must still be on just after the hit and off 0.5 s later.
        foreach (var old in fire.particle) old.SetActive(true);
        Run(0.1f);
        // A particle message carries the tagged GameObject itself, not a collider.
        Touch(fire, "WaterSpray", "OnParticleCollision");
        Assert.All(fire.particle2.Take(5), p => Assert.True(p.activeSelf));
        Assert.True(fire.fireWoosh.isPlaying && new Achievement("ACH_FIRE").State && fire.particle[0].activeSelf);
        Run(0.5f);
        Assert.All(fire.particle.Take(5), p => Assert.False(p.activeSelf));
        Assert.False(fire.gameObject.activeSelf);
    }

    [Fact]
    public void EscapingThePlayerUnlocksTheLynxAchievement()
    {
        Add<SteamIntegration>();
        var escape = Add<EscapeTrigger>();
        Run(0.1f);
        // A Cat leaving must not unlock ACH_LYNX; only the Player does.
        Touch(escape, "Cat");
        Assert.False(new Achievement("ACH_LYNX").State);
        Touch(escape, "Player");
        Assert.True(new Achievement("ACH_LYNX").State);
    }

    [Fact]
    public void StepsFollowTheLastGroundAndTheRunKey()
    {
        var steps = Add<StepController>();
        GameObject[] sounds = { steps.tileWalk, steps.tileRun, steps.grassWalk, steps.grassRun };
        // SingleOrDefault throws if two sounds are on, so every check also proves that at most one
        // step sound plays.
        GameObject On() => sounds.SingleOrDefault(s => s.activeSelf);
        Run(0.1f);
        Assert.Null(On());
        Host.Press("Vertical");
        Run(0.1f);
        Assert.Equal(steps.tileWalk, On());
        Host.Press(KeyCode.LeftShift);
        Run(0.1f);
        Assert.Equal(steps.tileRun, On());
        // Ground comes from the last trigger touched and running from LeftShift, so grass keeps
        // the running state.
        Touch(steps, "GrassTrigger");
        Run(0.1f);
        Assert.Equal(steps.grassRun, On());
        Host.Release(KeyCode.LeftShift);
        Run(0.1f);
        Assert.Equal(steps.grassWalk, On());
        Touch(steps, "TileTrigger");
        Run(0.1f);
        Assert.Equal(steps.tileWalk, On());
        Host.Release("Vertical");
        Run(0.1f);
        Assert.Null(On());
    }

    [Fact]
    public void CastingMeasuresTheDistanceAheadAndKeepsTheLast()
    {
        var eye = Add<PlayerCasting>();
        // A 90° yaw points forward along +x from the origin. The wall's unit box at x 5 has its
        // near face at 4.5; "far" is hidden behind it and "behind" lies the other way.
        eye.transform.eulerAngles = new Vector3(0, 90, 0);
        var near = new GameObject("wall");
        near.AddComponent<BoxCollider>();
        near.transform.position = new Vector3(5, 0, 0);
        new GameObject("far").AddComponent<BoxCollider>().transform.position = new Vector3(9, 0, 0);
        new GameObject("behind").AddComponent<BoxCollider>().transform.position = new Vector3(-2, 0, 0);
        Run(0.1f);
        Assert.Equal(4.5f, eye.toTarget, 3);
        Assert.Equal(4.5f, PlayerCasting.distanceFromTarget, 3);
        // Facing +z hits nothing, and toTarget must keep the last 4.5.
        eye.transform.eulerAngles = new Vector3(0, 0, 0);
        Run(0.1f);
        Assert.Equal(4.5f, eye.toTarget, 3);
    }
}
