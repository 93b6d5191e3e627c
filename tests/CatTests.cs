/*
 * Drives each cat's script through reflection-set fields and simulated time. It asserts on agent
 * speed and destination, collider state, animator states, prompts, and the static flags shared
 * with CatSpawner, DoorOpen, TimeScript, CreamTrigger and ChickenTrigger. Cat builds any cat type
 * on a fresh object, so one builder serves every theory. Tests set CatSpawner's spawn flags before
 * touching a cat, because the scripts clear them when the cat leaves and the assertions read them
 * afterwards. Each timed event is bracketed by one run that ends just before it and one that ends
 * just after it.
 */
using System;
using System.Linq;
using Steamworks.Data;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>The cats of the house: koobu, creamsicle, wumbo and the chicken, dan, weex and the baby lynx.</summary>
public class CatTests : World
{
    /// <summary>A cat's script on its own object, which its self field names, with a player to chase.</summary>
    static Component Cat(Type type)
    {
        var cat = Add(type);
        // GetField returns null for names the type does not declare, and the ?. then skips them.
        // Only the matching self field, if there is one, is pointed at the cat's own object.
        foreach (var self in new[] { "koobu", "creamsicle", "dan", "weexmoo", "wumbo" }) type.GetField(self)?.SetValue(cat, cat.gameObject);
        // This is a starting health for any type with a weexHealth field. The weex tests overwrite
        // it with 3 or 1 to control when it collapses.
        type.GetField("weexHealth")?.SetValue(cat, 10f);
        type.GetField("player")?.SetValue(cat, Player());
        return cat;
    }

    static T Cat<T>() where T : Component => (T)Cat(typeof(T));

    static float Speed(Component cat) => cat.GetComponent<NavMeshAgent>().speed;
    /// <summary>
    /// All is true on an empty sequence, so an object with no colliders at all also counts as
    /// having its colliders off.
    /// </summary>
    static bool CollidersOff(Component cat) => cat.GetComponents<Collider>().All(c => !c.enabled);

    [Fact]
    public void PettedKoobuLiesDownAndVanishes()
    {
        var koobu = Cat<KoobuScript>();
        // The barrel is moved away from the origin so that the agent's destination, checked after
        // one run, can only have come from the barrel.
        koobu.barrel.transform.position = new Vector3(5, 0, 5);
        Run(0.1f);
        Assert.Equal(new Vector3(5, 0, 5), koobu.GetComponent<NavMeshAgent>().destination);
        Touch(koobu, "Player");
        Assert.True(koobu.petPrompt.activeSelf);
        Assert.Equal("pet koobu", koobu.promptText.text);
        // The flag is raised before petting so the final asserts can show that koobu's leaving
        // clears it.
        CatSpawner.koobuIsSpawn = true;
        Touch(koobu, "InterBox");
        // Right after the InterBox touch, and before any run, the colliders are already off, the
        // purr plays and the lie-down state is set.
        Assert.True(CollidersOff(koobu) && koobu.catPur.isPlaying && State(koobu.gameObject, "CatLie"));
        Run(0.1f);
        Assert.False(koobu.petPrompt.activeSelf);
        // Timeline after petting: the prompt is gone by 0.1 s. There is no poof at 2.8 s. By 3.0 s
        // there is exactly one poof while koobu is still active and still flagged. By 3.1 s both
        // are cleared, so the poof comes before the removal.
        Run(2.7f);
        Assert.Empty(Named("poof(Clone)"));
        Run(0.2f);
        Assert.Single(Named("poof(Clone)"));
        Assert.True(koobu.gameObject.activeSelf && CatSpawner.koobuIsSpawn);
        Run(0.1f);
        Assert.False(koobu.gameObject.activeSelf || CatSpawner.koobuIsSpawn);
    }

    [Fact]
    public void KoobuAtTheBarrelStartsTheDestruction()
    {
        var koobu = Cat<KoobuScript>();
        Run(0.1f);
        // Touching the barrel tag switches on destructSequence and deactivates koobu in the same
        // call.
        Touch(koobu, "Barrel");
        Assert.True(koobu.destructSequence.activeSelf);
        Assert.False(koobu.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(typeof(KoobuScript))]
    [InlineData(typeof(CreamScript))]
    [InlineData(typeof(DanScript))]
    [InlineData(typeof(WeexScript))]
    [InlineData(typeof(LynxScript))]
    public void CatStopsOnceThePlayerIsDead(Type type)
    {
        var cat = Cat(type);
        // A nonzero speed is set first. The first run shows the script leaves it alone while the
        // player lives, so the later 0 can only come from playerDead.
        cat.GetComponent<NavMeshAgent>().speed = 10;
        Run(0.1f);
        Assert.Equal(10, Speed(cat));
        DoorOpen.playerDead = true;
        Run(0.1f);
        Assert.Equal(0, Speed(cat));
        // Only koobu also switches off its barrel's collider on death.
        if (cat is KoobuScript koobu) Assert.False(koobu.barrel.GetComponent<BoxCollider>().enabled);
    }

    /// <summary>
    /// Koobu and the lynx are left out of the time-up theory; only these three are checked for
    /// stopping and dropping their colliders.
    /// </summary>
    [Theory]
    [InlineData(typeof(CreamScript))]
    [InlineData(typeof(DanScript))]
    [InlineData(typeof(WeexScript))]
    public void TimeUpStopsTheChase(Type type)
    {
        var cat = Cat(type);
        cat.GetComponent<NavMeshAgent>().speed = 10;
        Run(0.1f);
        TimeScript.timesUp = true;
        Run(0.1f);
        Assert.Equal(0, Speed(cat));
        Assert.True(CollidersOff(cat));
    }

    [Theory]
    [InlineData(typeof(CreamScript), "creamCam", "creamScream")]
    [InlineData(typeof(DanScript), "danCam", "danHiss")]
    [InlineData(typeof(WeexScript), "weexCam", "weexRoar")]
    [InlineData(typeof(LynxScript), "lynxCam", "lynxScream")]
    public void CatchingThePlayerEndsTheGame(Type type, string cam, string scream)
    {
        var cat = Cat(type);
        // This is the player object that Cat assigned through the player field.
        var player = Get<GameObject>(cat, "player");
        player.transform.position = new Vector3(3, 0, 4);
        Run(0.1f);
        // After one run the agent's destination equals the player's moved position, so the cat
        // chases the player.
        Assert.Equal(player.transform.position, cat.GetComponent<NavMeshAgent>().destination);
        Touch(cat, "Player");
        // A single touch by the player sets playerDead, switches on the cat's own camera and plays
        // its scream. It also hides the player, enters CatScare, starts gameOverSeq and zeroes the
        // speed.
        Assert.True(DoorOpen.playerDead && Get<GameObject>(cat, cam).activeSelf && Get<AudioSource>(cat, scream).isPlaying);
        Assert.False(player.activeSelf);
        Assert.True(State(cat.gameObject, "CatScare") && Get<GameObject>(cat, "gameOverSeq").activeSelf);
        Assert.Equal(0, Speed(cat));
    }

    [Fact]
    public void CreamsicleCollapsesInTheOffice()
    {
        var cream = Cat<CreamScript>();
        var office = Add<CreamTrigger>();
        cream.pauseMenu.SetActive(true);
        CatSpawner.creamIsSpawn = true;
        Run(0.1f);
        // The office trigger reacts to the CreamCat tag, plays its meow and sets the static
        // isTriggered that CreamScript then reacts to.
        Touch(office, "CreamCat");
        Assert.True(office.meow.isPlaying && CreamTrigger.isTriggered);
        // Timeline from the office touch: collapse, colliders off and speed 0 by 0.1 s. There is
        // no poof at 2.5 s, one poof at 2.6 s, and by 2.7 s the cat is inactive with both
        // creamIsSpawn and isTriggered cleared.
        Run(0.1f);
        Assert.True(State(cream.gameObject, "CatCollapse") && CollidersOff(cream));
        Assert.Equal(0, Speed(cream));
        Run(2.4f);
        Assert.Empty(Named("poof(Clone)"));
        Run(0.1f);
        Assert.Single(Named("poof(Clone)"));
        Run(0.1f);
        Assert.False(cream.gameObject.activeSelf || CatSpawner.creamIsSpawn || CreamTrigger.isTriggered);
    }

    [Fact]
    public void CreamsicleCatchingThePlayerClosesThePauseMenu()
    {
        var cream = Cat<CreamScript>();
        cream.pauseMenu.SetActive(true);
        Run(0.1f);
        // Catching the player switches the open pause menu off.
        Touch(cream, "Player");
        Assert.False(cream.pauseMenu.activeSelf);
    }

    [Fact]
    public void SlowedCreamsicleIgnoresSpeedZones()
    {
        var cream = Cat<CreamScript>();
        // A speed zone sets speed 7 on a normal creamsicle. Once isTriggered is set with speed 0,
        // a second zone leaves it at 0.
        Touch(cream, "SpeedZone");
        Assert.Equal(7, Speed(cream));
        cream.GetComponent<NavMeshAgent>().speed = 0;
        CreamTrigger.isTriggered = true;
        Touch(cream, "SpeedZone");
        Assert.Equal(0, Speed(cream));
    }

    [Fact]
    public void ChickenIsTakenOnceAndEarnsItsAchievementWithoutWeex()
    {
        // SteamIntegration is added and given a run before any touch, because the achievement
        // asserts read the Steamworks state.
        Add<SteamIntegration>();
        var chicken = Add<ChickenTrigger>();
        Run(0.1f);
        CatSpawner.weexIsSpawn = true;
        // While weex is spawned, the player's touch does not unlock ACH_CHICKEN. The same touch
        // with weex gone shows the prompt and unlocks it.
        Touch(chicken, "Player");
        Assert.False(new Achievement("ACH_CHICKEN").State);
        CatSpawner.weexIsSpawn = false;
        Touch(chicken, "Player");
        Assert.True(chicken.interactPropmt.activeSelf && new Achievement("ACH_CHICKEN").State);
        Assert.Equal("take chicken", chicken.interactText.text);
        // Taking the chicken shows the leg, plays the sound and sets the static hasChik. It also
        // hides the prompt and disables the trigger's collider so the chicken cannot be taken
        // again.
        Touch(chicken, "InterBox");
        Assert.True(chicken.chickenLeg.activeSelf && chicken.chickenSound.isPlaying && ChickenTrigger.hasChik);
        Assert.False(chicken.interactPropmt.activeSelf || chicken.GetComponent<BoxCollider>().enabled);
    }

    /// <summary>
    /// Builds a wumbo whose countdown starts at 5. Its chicken collider is off, so
    /// FedWumboEatsAndLeaves can see leaving switch it back on.
    /// </summary>
    WUMscript Wumbo()
    {
        var wumbo = Cat<WUMscript>();
        wumbo.playerCam.SetActive(true);
        // The mesh is parented second, which makes it the child that HungryWumboAttacksAtZero
        // reads through GetChild(1).
        Obj("body").transform.SetParent(wumbo.transform);
        Obj("mesh").transform.SetParent(wumbo.transform);
        wumbo.wumAttackTimeMax = 5;
        wumbo.longMeow.SetActive(true);
        wumbo.chicken.GetComponent<BoxCollider>().enabled = false;
        Run(0.1f);
        // The flag is set after the first run. FedWumboEatsAndLeaves reads 4 one second after this
        // method returns, so the countdown starts from the full 5 here.
        CatSpawner.wumIsSpawn = true;
        return wumbo;
    }

    /// <summary>
    /// Reads the private wumAttackTime field through World's Get.
    /// </summary>
    static float Countdown(WUMscript wumbo) => Get<float>(wumbo, "wumAttackTime");

    [Fact]
    public void FedWumboEatsAndLeaves()
    {
        var wumbo = Wumbo();
        ChickenTrigger.hasChik = true;
        wumbo.chickenHand.SetActive(true);
        Run(1f);
        // The countdown is 5 − 1 = 4, compared to three decimal places.
        Assert.Equal(4f, Countdown(wumbo), 3);
        Touch(wumbo, "Player");
        Assert.True(wumbo.promt.activeSelf);
        Assert.Equal("feed wumbo", wumbo.promptText.text);
        Touch(wumbo, "InterBox");
        Assert.True(State(wumbo.gameObject, "CatEat") && wumbo.chickenBowl.activeSelf && wumbo.wumEat.isPlaying && CollidersOff(wumbo));
        Assert.False(wumbo.chickenHand.activeSelf || wumbo.promt.activeSelf || ChickenTrigger.hasChik);
        // Eating holds the countdown: 3.9 s later it still reads 4 and the bowl is still shown.
        Run(3.9f);
        Assert.True(wumbo.chickenBowl.activeSelf);
        Assert.Equal(4f, Countdown(wumbo), 3);
        // Timeline after feeding: one poof at 4.0 s. At 4.1 s the flag is cleared, wumbo is back
        // at (0, 0.23, 0) and the chicken's collider is on again. At 4.2 s the countdown is reset
        // to wumAttackTimeMax.
        Run(0.1f);
        Assert.Single(Named("poof(Clone)"));
        Run(0.1f);
        Assert.False(CatSpawner.wumIsSpawn);
        Assert.Equal(new Vector3(0, 0.23f, 0), wumbo.transform.position);
        Assert.True(wumbo.chicken.GetComponent<BoxCollider>().enabled);
        Run(0.1f);
        Assert.Equal(5f, Countdown(wumbo));
    }

    [Fact]
    public void WumboWithoutChickenOnlyAsksForIt()
    {
        var wumbo = Wumbo();
        // Without hasChik the player's touch shows chickenPrompt instead of the feed prompt, and
        // InterBox does not start eating.
        Touch(wumbo, "Player");
        Assert.True(wumbo.chickenPrompt.activeSelf);
        Assert.False(wumbo.promt.activeSelf);
        Touch(wumbo, "InterBox");
        Assert.False(wumbo.chickenBowl.activeSelf || CollidersOff(wumbo));
    }

    [Fact]
    public void HungryWumboAttacksAtZero()
    {
        var wumbo = Wumbo();
        // The countdown starts at 5, so after 4.9 s it stands at 0.1 and nobody is dead. The next
        // 0.2 s takes it past zero.
        Run(4.9f);
        Assert.False(DoorOpen.playerDead);
        Run(0.2f);
        Assert.True(DoorOpen.playerDead && wumbo.wumAttackSound.activeSelf && wumbo.wumAttack.activeSelf && State(wumbo.wumAttack, "Attack"));
        // The attack hides the mesh child and disables movement, spraying, the player camera and
        // its listener. It hands the view to wumCam and stops longMeow.
        Assert.False(wumbo.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.False(wumbo.player.GetComponent<FirstPersonController>().enabled || wumbo.player.GetComponent<SprayFire>().enabled);
        Assert.False(wumbo.playerCam.GetComponent<Camera>().enabled || wumbo.playerCam.GetComponent<AudioListener>().enabled);
        Assert.True(wumbo.wumCam.activeSelf && wumbo.gameOverSeq.activeSelf);
        Assert.False(wumbo.longMeow.activeSelf);
    }

    [Fact]
    public void LookedAtDanScattersAndLeaves()
    {
        var dan = Cat<DanScript>();
        CatSpawner.danIsSpawn = true;
        Run(0.1f);
        // The PlayerLook tag is what frightens dan. It scatters at once: fright state, squeak,
        // colliders off and speed 0.
        Touch(dan, "PlayerLook");
        Assert.True(State(dan.gameObject, "CatFright") && dan.danSqueak.isPlaying && CollidersOff(dan));
        Assert.Equal(0, Speed(dan));
        // No poof at 2.5 s after the look. By 2.7 s there is one poof and dan is inactive and
        // unflagged.
        Run(2.4f);
        Assert.Empty(Named("poof(Clone)"));
        Run(0.2f);
        Assert.Single(Named("poof(Clone)"));
        Assert.False(dan.gameObject.activeSelf || CatSpawner.danIsSpawn);
    }

    [Fact]
    public void SprayedWeexCollapsesAndLeaves()
    {
        var weex = Cat<WeexScript>();
        weex.weexHealth = 3;
        CatSpawner.weexIsSpawn = true;
        Run(0.1f);
        // Each spray is delivered through OnParticleCollision. One hit takes health from 3 to 1.6,
        // a loss of 1.4, and shows a hitmarker that is off again by 0.3 s.
        Touch(weex, "WaterSpray", "OnParticleCollision");
        Assert.Equal(1.6f, weex.weexHealth, 3);
        Assert.True(weex.weexOof.isPlaying && weex.hitmarker.activeSelf);
        Run(0.3f);
        Assert.False(weex.hitmarker.activeSelf);
        // Two more hits take 1.6 to −1.2, and the next run shows the collapse. Timeline from that
        // run: no poof at 3.0 s, then one poof with weex gone and unflagged by 3.2 s.
        Touch(weex, "WaterSpray", "OnParticleCollision");
        Touch(weex, "WaterSpray", "OnParticleCollision");
        Run(0.1f);
        Assert.True(State(weex.gameObject, "CatCollapse") && weex.weexMoan.isPlaying && CollidersOff(weex));
        Assert.Equal(0, Speed(weex));
        Run(2.9f);
        Assert.Empty(Named("poof(Clone)"));
        Run(0.2f);
        Assert.Single(Named("poof(Clone)"));
        Assert.False(weex.gameObject.activeSelf || CatSpawner.weexIsSpawn);
    }

    [Fact]
    public void WeexSpeedZonesStopOnceItCollapses()
    {
        var weex = Cat<WeexScript>();
        weex.weexHealth = 1;
        // While health is positive, entering a zone sets speed 7 and leaving it sets 15. At health
        // 0 entering a zone leaves 15 untouched.
        Touch(weex, "SpeedZone");
        Assert.Equal(7, Speed(weex));
        Touch(weex, "SpeedZone", "OnTriggerExit");
        Assert.Equal(15, Speed(weex));
        weex.weexHealth = 0;
        Touch(weex, "SpeedZone");
        Assert.Equal(15, Speed(weex));
    }

    [Fact]
    public void LynxTriggerSetsTheLynxLoose()
    {
        var trigger = Add<LynxTrigger>();
        trigger.triggerBoxes.SetActive(true);
        Touch(trigger, "Player");
        // The trigger's babyLynx is passed as its Transform so Speed can find its NavMeshAgent.
        // The player's touch sets that agent's speed to 20.
        Assert.Equal(20, Speed(trigger.babyLynx.transform));
        Assert.True(trigger.lynxBark.activeSelf);
        Assert.False(trigger.triggerBoxes.activeSelf);
    }
}
