/*
 * Drives the whole game through Program.Run's text commands (wait, down, move, up, send, key,
 * hit), then checks the objects, sprites, sounds and printed text that result, and that
 * Engine.Errors stayed empty. Each test first calls Start, which replaces the GameManager and
 * AdsHandler singletons, restarts the program and can load a later scene, so a test may begin at
 * any step of the game. Play captures what the game prints, so URLs and ad messages can be
 * asserted, and the helpers find objects, inactive ones included, and compare floats to within
 * 0.01. Longer setups chain: PlayToPour runs MixIngredients, which itself begins with Start(1).
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/jobs.md, played with the program's own commands, then the rules and
/// branches that the jobs rest on.
/// </summary>
public class GameTests
{
    // Starts the game afresh at scene 0, then loads build index scene with flavour already chosen.
    private static void Start(int scene, int flavour = 0)
    {
        GameManager.Instance = new GameManager();
        // The flavour is set before Program.Start, so a scene loaded next, such as baking in
        // Start(2, 4), already finds it chosen.
        GameManager.Instance.FlavourSelect = flavour;
        AdsHandler.Instance = new AdsHandler();
        Program.Start();
        // One frame brings scene 0 up; since a load only takes effect at the end of a frame, the
        // second Frame is what makes the requested scene active before the first command.
        Engine.Frame();
        if (scene > 0)
        {
            SceneManager.LoadScene(scene);
            Engine.Frame();
        }
    }

    // Plays the commands; returns what the game printed.
    private static string Play(params string[] commands)
    {
        StringWriter printed = new StringWriter();
        TextWriter console = Console.Out;
        // Whatever the game writes to the console, such as OpenURL's and Quit's lines, lands in
        // printed while the commands run.
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands)
                Program.Run(command);
        }
        finally
        {
            // Restored in finally, so a command that throws does not leave later tests writing
            // into this buffer.
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    private static GameObject Find(string name)
    {
        // Inactive objects are found too: tests read activeInHierarchy false through it for the
        // flavour locks and dialog pages, and an object that is gone gives null, as the cookie
        // tests assert.
        return Engine.Find(name, true);
    }

    private static void Near(float expected, float actual)
    {
        // The tolerance is 0.01 each way, so an expected 2.87 accepts anything from 2.86 to 2.88.
        Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
    }

    private static void At(string name, float x, float y)
    {
        Vector3 p = Find(name).transform.position;
        Near(x, p.x);
        Near(y, p.y);
    }

    private static tk2dSprite Sprite(string name)
    {
        return Find(name).GetComponent<tk2dSprite>();
    }

    private static bool Plays(string name)
    {
        GameObject g = Find(name);
        // An object with an AudioSource is judged by it, and any other is read as a
        // ParticleSystem.
        return g.GetComponent<AudioSource>() != null ? g.GetComponent<AudioSource>().isPlaying : g.GetComponent<ParticleSystem>().isPlaying;
    }

    private static int Scene()
    {
        // This index changes only once the frame that asked for a load has ended, which is why the
        // load tests wait before reading it.
        return SceneManager.GetActiveScene().buildIndex;
    }

    // Scene2 from its start to the flavour dialog: every ingredient, then the mixer, to the bowl.
    private static void MixIngredients()
    {
        Start(1);
        Play("wait 7.5");
        // Each item is dropped on the bowl in this order and given 10 s before the next one.
        foreach (string item in new[] { "Item1", "Item2", "Item3", "Item4", "Item5", "Mixer" })
            Play("down " + item, "move Bowl", "up", "wait 10");
    }

    // Then a flavour, its colour and the second mixer, until the bowl can pour.
    private static void PlayToPour(int flavour)
    {
        MixIngredients();
        // The steps are the flavour through the dialog, 3 s, the colour bottle onto the bowl, 6 s,
        // the second mixer onto the bowl, then 10 s.
        Play("send FlavourSelection " + flavour, "wait 3", "down ColorBotle", "move Bowl", "up", "wait 6", "down Mixer2", "move Bowl", "up", "wait 10");
    }

    [Fact]
    public void TitleScreen()
    {
        Start(0);
        Play("wait 3");
        At("Title", 0, -1.54f);
        At("Play", 0.77f, -0.03f);
        Assert.True(Find("Play").transform.localScale.x > 1);
        Assert.True(Plays("MainBgSound"));
        // More and Policy print the URLs they open, and Play asks for scene 1.
        string printed = Play("send More", "send Policy", "send Play", "wait 1.9");
        Assert.Contains("Opening https://play.google.com/store/search?q=sampledev", printed);
        Assert.Contains("Opening http://www.sampledev.example/privacy-policy/", printed);
        // The title is still shown 1.9 s after Play, and scene 1 is active 0.2 s later, so the
        // load lands between 1.9 and 2.1 s after the press.
        Assert.Equal(0, Scene());
        Play("wait 0.2");
        Assert.Equal(1, Scene());
        // Escape in scene 1 returns to the title, and only Escape on the title itself quits.
        Play("key Escape", "wait 0.1");
        Assert.Equal(0, Scene());
        Assert.False(Engine.quit);
        Assert.Contains("The game quits", Play("key Escape"));
        Assert.True(Engine.quit);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ButtonSwingsBetweenTwentyAndMinusTwenty()
    {
        Start(0);
        Transform more = Find("More").transform;
        Assert.Equal(20, more.localEulerAngles.z);
        float[] z = new float[120];
        // z[i] holds the angle after i + 1 frames.
        for (int i = 0; i < z.Length; i++)
        {
            Engine.Frame();
            z[i] = more.localEulerAngles.z;
        }
        // The ends come at frames 30, 60 and 90, so one 40-degree swing takes 30 frames.
        Near(-20, z[29]);
        Near(20, z[59]);
        Near(-20, z[89]);
        // The angle comes within one degree of each end and never passes it by more than 0.001.
        Assert.InRange(z.Min(), -20.001f, -19);
        Assert.InRange(z.Max(), 19, 20.001f);
    }

    [Fact]
    public void BackgroundScrollsAndWraps()
    {
        Start(0);
        Play("wait 6");
        float x = Find("Background").transform.position.x;
        // The background moves 2 units a second and wraps every 10: just over 6 s have run, so 2 ×
        // time is just over 12 and Repeat gives just over 2.
        Near(Mathf.Repeat(Time.time * 2, 10), x);
        Assert.InRange(x, 2, 2.2f);
    }

    [Fact]
    public void KeptObjectSurvivesLoadsAndEscapeReturnsToTitle()
    {
        Start(0);
        GameObject music = Find("MainBgSound");
        Play("send Play", "wait 2.1");
        Assert.Equal(1, Scene());
        // After the load the music is the same instance, not a fresh copy, and it is still
        // playing.
        Assert.Same(music, Find("MainBgSound"));
        Assert.True(Plays("MainBgSound"));
        Play("key Escape");
        Assert.Equal(0, Scene());
        // With Escape given as key Escape 0.5, exactly one Scene 0 loaded line and no quit mean
        // the press is acted on once, by scene 1, and not again by the title it loads.
        string printed = Play("send Play", "wait 2.1", "key Escape 0.5");
        Assert.Equal(0, Scene());
        Assert.Single(printed.Split('\n'), line => line.StartsWith("Scene 0 loaded"));
        Assert.False(Engine.quit);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void IngredientsAndMixerGoIntoTheBowlInOrder()
    {
        MixIngredients();
        Near(1, Find("MilkLayer").transform.localScale.x);
        Assert.True(Find("MilkLayer").GetComponent<tk2dSpriteAnimator>().Playing);
        Near(0, Find("FlorLayer").transform.localScale.x);
        Assert.True(Find("Almond5").activeInHierarchy);
        foreach (string particles in new[] { "MilkParticle", "FlorParticle", "AlmondParticle", "SugerParticle1", "SugerParticle2", "SugerParticle3", "ConefecSugerParticle" })
            Assert.True(Plays(particles), particles);
        // Each used item ends at x -8 without its Drag, so it cannot be picked up again.
        foreach (string item in new[] { "Item1", "Item2", "Item3", "Item4", "Item5" })
        {
            Near(-8, Find(item).transform.position.x);
            Assert.Null(Find(item).GetComponent<Drag>());
        }
        // Once mixed, the bowl's mixing sound has stopped, the mixer shows mixer-after and the
        // dialog has slid to local x 0.
        Assert.False(Plays("Mixing in Bowl"));
        Assert.Equal("mixer-after", Sprite("Mixer").spriteName);
        Near(0, Find("Dailouge").transform.localPosition.x);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ItemLetGoAwayGoesBackAndNextWaitsItsTurn()
    {
        Start(1);
        // Item2 dropped on the bowl before Item1 goes to (-8, -1.5) and pours nothing.
        Play("wait 7.5", "down Item2", "move Bowl", "up");
        At("Item2", -8, -1.5f);
        Assert.False(Plays("FlorParticle"));
        // Item1 let go at (0, 2), away from the bowl, returns to (-3.5, -1.5), and only the later
        // drop on the bowl pours it.
        Play("down Item1", "move 0 2", "up");
        At("Item1", -3.5f, -1.5f);
        Assert.False(Plays("MilkParticle"));
        Play("down Item1", "move Bowl", "up");
        Assert.True(Plays("MilkParticle"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FlavourPagesStopAtFirstAndLast()
    {
        Start(1);
        // This lists the numbers of the active pages, so "1" means page 1 alone is shown.
        Func<string> shown = () => string.Join(",", Enumerable.Range(1, 4).Where(i => Find("DailougePage" + i).activeInHierarchy));
        Play("send DailougeBack");
        Assert.Equal("1", shown());
        Play("send DailougeNext", "send DailougeNext", "send DailougeNext");
        Assert.Equal("4", shown());
        Play("send DailougeNext");
        Assert.Equal("4", shown());
        Play("send DailougeBack", "send DailougeBack", "send DailougeBack", "send DailougeBack");
        Assert.Equal("1", shown());
    }

    [Fact]
    public void FreeFlavourIsChosenAndOutOfRangeDoesNothing()
    {
        Start(1);
        // Neither 0 nor 12 picks anything: the bottle keeps its plain sprite and no Drag, Dot1 is
        // unchanged and no rewarded ad is offered.
        string printed = Play("send FlavourSelection 0", "send FlavourSelection 12", "wait 3");
        Assert.Equal("ColorBotle", Sprite("ColorBotle").spriteName);
        Assert.Null(Find("ColorBotle").GetComponent<Drag>());
        Assert.Equal("Dot1", Sprite("Dot1").spriteName);
        Assert.DoesNotContain("Rewarded", printed);
        // Flavour 3 needs no ad, so the bottle takes 3-color and moves to (3.51, 1.5), and Dot5
        // shows bowl-3.
        Play("send FlavourSelection 3", "wait 3");
        Assert.Equal("3-color", Sprite("ColorBotle").spriteName);
        At("ColorBotle", 3.51f, 1.5f);
        Assert.Equal("bowl-3", Sprite("Dot5").spriteName);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LockedFlavourOpensOnlyForAnAdWatchedToTheEnd()
    {
        Start(1);
        // Without WatchedToEnd the video is reported skipped and flavour 7 stays locked, its pref
        // at 0.
        Assert.Contains("skipped", Play("send FlavourSelection 7"));
        Assert.Equal(0, PlayerPrefs.GetInt("Flavour7"));
        Assert.True(Find("Reward7").activeInHierarchy);
        Assert.Equal("ColorBotle", Sprite("ColorBotle").spriteName);
        // The flag is static, so it is set back in finally for the tests that follow.
        RewardedVideo.WatchedToEnd = true;
        try
        {
            Play("send FlavourSelection 7");
        }
        finally
        {
            RewardedVideo.WatchedToEnd = false;
        }
        // Watching to the end stores Flavour7 = 1 and hides only lock 7, while flavour 8 stays
        // locked.
        Assert.Equal(1, PlayerPrefs.GetInt("Flavour7"));
        Assert.False(Find("Reward7").activeInHierarchy);
        Assert.True(Find("Reward8").activeInHierarchy);
        Play("send FlavourSelection 7");
        Assert.Equal("7-color", Sprite("ColorBotle").spriteName);
        // The unlock holds after a reload because PlayerPrefs lasts the whole run; Start does not
        // clear it, so later tests in the run see flavour 7 unlocked.
        SceneManager.LoadScene(1);
        Play("wait 0.1");
        Assert.False(Find("Reward7").activeInHierarchy);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ColourSecondMixAndPourFillTheMould()
    {
        PlayToPour(3);
        // For flavour 3, both particle systems take element 2 of myFrlovurColor.
        Color colour = Camera.main.GetComponent<Scene2>().myFrlovurColor[2];
        Assert.Equal(colour, Find("ColorParticle").GetComponent<ParticleSystem>().startColor);
        Assert.Equal(colour, Find("FlavorParticle").GetComponent<ParticleSystem>().startColor);
        Assert.Equal("bowl-3", Sprite("ColorLayer").spriteName);
        Near(1, Sprite("ColorLayer").color.a);
        Assert.True(Find("Dot5").activeInHierarchy);
        At("Bowl", 2.87f, -1);
        At("Mould", -1.44f, -1.5f);
        // Dragging the bowl over the mould tilts it to 75 degrees and starts the pour and its
        // sound.
        Play("down Bowl", "move Mould");
        Near(75, Find("Bowl").transform.localEulerAngles.z);
        Assert.True(Plays("FlavorParticle") && Plays("LiquidPour"));
        for (int i = 1; i < 7; i++)
        {
            Assert.Equal("mold-fill3", Sprite("Fill" + i).spriteName);
            // 200 hits grow one mould from its mold-fill3 sprite to an x scale of 1.11.
            Play("hit FlavorParticle Fill" + i + " 200");
            Near(1.11f, Sprite("Fill" + i).scale.x);
        }
        // After the sixth mould the bowl loses its Drag, tilts back to 0 and stops pouring while
        // still held; let go, it returns, and 1.5 s later NextBtn is at local x 4.
        Assert.Null(Find("Bowl").GetComponent<Drag>());
        Near(0, Find("Bowl").transform.localEulerAngles.z);
        Assert.False(Plays("FlavorParticle") || Plays("LiquidPour"));
        Play("up", "wait 1.5");
        At("Bowl", 2.87f, -1);
        Near(4, Find("NextBtn").transform.localPosition.x);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PourEndsOnlyWhenAllSixMouldsPassFull()
    {
        PlayToPour(2);
        // 101 hits fill Fill1; letting go first stops the pour, yet Fill1 keeps its count, since
        // the second pour hits only Fill2 to Fill6.
        Play("down Bowl", "move Mould", "hit FlavorParticle Fill1 101", "up", "wait 0.5");
        Near(0, Find("Bowl").transform.localEulerAngles.z);
        Assert.False(Plays("FlavorParticle"));
        At("Bowl", 2.87f, -1);
        Play("down Bowl", "move Mould");
        for (int i = 2; i < 6; i++)
            Play("hit FlavorParticle Fill" + i + " 101");
        // 100 hits on Fill6 is not past full, so the bowl keeps its Drag and NextBtn stays at x 9.
        Play("hit FlavorParticle Fill6 100", "wait 1.5");
        Assert.NotNull(Find("Bowl").GetComponent<Drag>());
        Near(9, Find("NextBtn").transform.position.x);
        // One more hit, with the command's default count, takes Fill6 past full and ends the pour.
        Play("hit FlavorParticle Fill6", "wait 1.5");
        Assert.Null(Find("Bowl").GetComponent<Drag>());
        Near(4, Find("NextBtn").transform.position.x);
        // Once the pour is over the particle system is stopped, and a hit is reported as not
        // playing.
        Assert.Contains("not playing", Play("hit FlavorParticle Fill1"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MixingSceneNextShowsTheInterstitialAndLoadsBaking()
    {
        Start(1);
        // NextLevel shows the interstitial at once and starts GoodJob and FinalParticle, and scene
        // 2 arrives between 1.9 and 2.1 s later.
        Assert.Contains("Interstitial interstitial-ad-unit shown", Play("send NextLevel"));
        Assert.True(Plays("GoodJob") && Plays("FinalParticle"));
        Play("wait 1.9");
        Assert.Equal(1, Scene());
        Play("wait 0.2");
        Assert.Equal(2, Scene());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MouldBakesInTheOven()
    {
        // Flavour 4 is chosen before the load, so the moulds show mold-fill4 and the bakes 4-bake.
        Start(2, 4);
        Play("wait 2.5");
        Assert.Equal("mold-fill4", Sprite("Fill6").spriteName);
        Assert.Equal("4-bake", Sprite("Bake6").spriteName);
        // Dropped on the oven, the mould goes to (0.44, -0.49), the door comes to sorting order 12
        // with x scale 1, and the clock moves to (-3.2, 0.51).
        Play("down Mold", "move Oven", "up", "wait 3");
        At("Mold", 0.44f, -0.49f);
        Assert.Equal(12, Find("OvenDoor").GetComponent<Renderer>().sortingOrder);
        Near(1, Find("OvenDoor").transform.localScale.x);
        At("Clock", -3.2f, 0.51f);
        // 19 s later the needle is at -270 degrees, every Bake sprite is opaque, the door's x
        // scale is -1, the mould is at (0.07, -1.67) and NextBtn is at local x 4.
        Play("wait 19");
        Near(-270, Find("ClockNidle").transform.localEulerAngles.z);
        for (int i = 1; i < 7; i++)
            Assert.True(Sprite("Bake" + i).color.a >= 1);
        Near(-1, Find("OvenDoor").transform.localScale.x);
        At("Mold", 0.07f, -1.67f);
        Near(4, Find("NextBtn").transform.localPosition.x);
        Play("send NextLevel", "wait 2.1");
        Assert.Equal(3, Scene());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MouldLetGoAwayFromTheOvenStaysAndBakesNothing()
    {
        Start(2, 4);
        // Dropped at (-2, 2), away from the oven, the mould stays there, nothing bakes, the clock
        // stays at x -13.2 and Drag2 is kept for another try.
        Play("wait 2.5", "down Mold", "move -2 2", "up", "wait 20");
        At("Mold", -2, 2);
        Assert.Equal(0, Sprite("Bake1").color.a);
        Near(-13.2f, Find("Clock").transform.position.x);
        Assert.NotNull(Find("Mold").GetComponent<Drag2>());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CreamAndTopAreChosenThenNextCarriesTheCookie()
    {
        Start(3, 2);
        // Entering scene 3 loads an interstitial within 0.1 s, and the bottom sprite follows the
        // flavour 2 given to Start.
        Assert.Contains("Interstitial interstitial-ad-unit loaded", Play("wait 0.1"));
        Assert.Equal("2.bottom", Sprite("Bottom").spriteName);
        // In the cream dialog FlavourSelection picks the cream, so 3 gives 3.cream.
        Play("send CreamBtnCall", "wait 1.5", "send DailougeNext");
        Near(0, Find("Dailouge1").transform.localPosition.x);
        Assert.True(Find("Dailouge1Page2").activeInHierarchy && !Find("Dailouge1Page1").activeInHierarchy);
        Play("send FlavourSelection 3", "wait 4");
        Assert.Equal("3.cream", Sprite("Cream").spriteName);
        Near(1, Find("Cream").transform.localScale.x);
        // With only the cream chosen NextBtn stays at x 9, and choosing a top through
        // FlavourSelection2 brings it to x 4.
        Near(9, Find("NextBtn").transform.position.x);
        Play("send TopBtnCall", "wait 2.5", "send DailougeNext2");
        Near(0, Find("Dailouge2").transform.localPosition.x);
        Assert.True(Find("Dailouge2Page2").activeInHierarchy);
        Play("send FlavourSelection2 4", "wait 3.5");
        Assert.Equal("4.top", Sprite("Top").spriteName);
        Near(4, Find("NextBtn").transform.position.x);
        Play("send NextLevel", "wait 2.1");
        Assert.Equal(4, Scene());
        // The bottom chosen in scene 3 still shows in scene 4.
        Assert.Equal("2.bottom", Sprite("Bottom").spriteName);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ToppingsArePlacedMovedResetAndFrozen()
    {
        Start(3, 2);
        Play("send NextLevel", "wait 2.1");
        Assert.Same(Find("Cookies").transform, Find("Cookie").transform.parent);
        Transform collect = Find("Collect").transform;
        // Each tap on Cookies creates a clone of the selected topping at the tap point, added
        // under Collect in creation order: two Topping2 clones, then a Topping3.
        Play("send ItemSelect 2", "down Cookies 1 0.5", "down Cookies -1 0.5", "send ItemSelect 3", "down Cookies 0 0");
        Assert.Equal(3, collect.childCount);
        Assert.Equal("Topping3(Clone)", collect.GetChild(2).gameObject.name);
        At("Topping2(Clone)", 1, 0.5f);
        // Find gives the first Topping2 clone, which can be dragged to a new place.
        Play("down Topping2(Clone)", "move -1 -1.5", "up");
        At("Topping2(Clone)", -1, -1.5f);
        Play("send Reset");
        Assert.Equal(0, collect.childCount);
        // NextBtn loads scene 5 and freezes the cookie: Cookies stops creating toppings, and each
        // topping loses Drag2 and its BoxCollider.
        Play("down Cookies 1 0.5", "send NextBtn");
        Assert.Equal(5, Scene());
        Assert.Null(Find("Cookies").GetComponent<ObjectCreateOnClick>());
        Assert.Null(collect.GetChild(0).gameObject.GetComponent<Drag2>());
        Assert.Null(collect.GetChild(0).gameObject.GetComponent<BoxCollider>());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CookieIsEatenInFourBitesThenReplay()
    {
        Start(4);
        Play("send NextBtn", "wait 8");
        At("TapToEat", 0, 2.32f);
        At("Replay", -1.56f, 1.11f);
        At("Rate", 1.57f, 1.11f);
        At("Home", 0, 1.4f);
        Assert.NotEqual(0, Find("Circle").transform.localEulerAngles.z);
        At("Cookies", 0, -1);
        // Each tap on Bg takes 0.25 from the cookie's scale: one leaves 0.75, four leave 0, and a
        // fifth keeps it at 0.
        Play("down Bg");
        Near(0.75f, Find("Cookies").transform.localScale.x);
        Play("down Bg", "down Bg", "down Bg", "down Bg");
        Near(0, Find("Cookies").transform.localScale.x);
        Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.calderia.pasta.maker", Play("send Rate"));
        // Replay goes back to the mixing scene, and the cookie carried between scenes is gone.
        Play("send Replay");
        Assert.Equal(1, Scene());
        Assert.Null(Find("Cookies"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void HomeAndEscapeClearTheCookie()
    {
        Start(4);
        // Home to the title and Escape both remove the carried cookie.
        Play("send NextBtn", "wait 1", "send Home");
        Assert.Equal(0, Scene());
        Assert.Null(Find("Cookies"));
        Start(4);
        Play("send NextBtn", "wait 1", "key Escape");
        Assert.Null(Find("Cookies"));
        Assert.Empty(Engine.Errors);
    }
}
