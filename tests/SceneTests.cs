using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests : SceneTest
{
    static string Active => SceneManager.GetActiveScene().name;

    [Fact]
    public void TitleLoadsItsSceneAfterSecOrAtOnceOnE()
    {
        titleswitch title = Add<titleswitch>("title");
        (title.sec, title.SceneName) = (1f, "street");
        // With sec 1 the scene is still unset after 50 steps and loads on step 51.
        Hold(50);
        Assert.Equal("", Active);
        Hold(1);
        Assert.Equal("street", Active);

        // A second title with sec 10 loads at once on its first E step.
        title = Add<titleswitch>("title");
        (title.sec, title.SceneName) = (10f, "menu");
        Hold(1, KeyCode.E);
        Assert.Equal("menu", Active);
    }

    [Fact]
    public void BandTalksInTurnWithHeadsAndBoxesAndLeavesAtItsLine()
    {
        scene band = Add<scene>("band");
        AudioSource audio = band.gameObject.AddComponent<AudioSource>();
        GameObject[] said = new[] { "t1", "t2", "t3", "t4" }.Select(n => Add<UnityEngine.UI.Text>(n).gameObject).ToArray();
        GameObject[] boxes = new[] { "r1", "r2", "r3", "r4" }.Select(Animated).ToArray();
        GameObject[] heads = new[] { "h1", "h2", "h3", "h4" }.Select(Animated).ToArray();
        (band.text, band.text2, band.text3, band.text4) = (said[0], said[1], said[2], said[3]);
        (band.ramka, band.ramka2, band.ramka3, band.ramka4) = (boxes[0], boxes[1], boxes[2], boxes[3]);
        (band.head1, band.head2, band.head3, band.head4) = (heads[0], heads[1], heads[2], heads[3]);
        new[] { "d", "b", "x", "v" }.CopyTo(band.talk, 0);
        new[] { 1, 2, 3, 4 }.CopyTo(band.phrases2, 0);
        (band.len, band.phrase, band.dialog4) = (4, -1, true);
        SceneSwitch2 leave = Add<SceneSwitch2>("leave");
        (leave.player, leave.sootrue, leave.text, leave.SceneName) = (band.gameObject, true, "v", "club");
        leave.Loading = Animated("Loading");
        string[] shows =
        {
            "drumerbashka basistlol vokalsheklol", "idle basistlol vokalsheklol",
            "idle basistbashka_begin vokalsheklol", "idle basistlol vokalshekbashka",
        };

        // Each E press turns the previous speaker's box to text2. Seven steps later the next box
        // shows text1 with its line, and after 22 more it reaches textap1 while the first three
        // heads show that speaker's pose.
        for (int speaker = 0; speaker < 4; speaker++)
        {
            Hold(1, KeyCode.E);
            if (speaker > 0)
            {
                Assert.Equal("text2", State(boxes[speaker - 1]));
            }
            Hold(7);
            Assert.Equal(("text1", band.talk[speaker]), (State(boxes[speaker]), Shown(said[speaker])));
            Hold(22);
            Assert.Equal("textap1", State(boxes[speaker]));
            Assert.Equal(shows[speaker], string.Join(" ", heads.Take(3).Select(State)));
        }
        // The last press clears all four texts, sets dialog4 false, brings the sounds to five, and
        // closes Loading for the line v, which is leave.text. club becomes active 16 steps later.
        Press();
        Assert.All(said, text => Assert.Equal("", Shown(text)));
        Assert.False(band.dialog4);
        Assert.Equal("idle idle vokalsheklol", string.Join(" ", heads.Take(3).Select(State)));
        Assert.Equal(5, audio.played.Count);
        Assert.Equal("close", State(leave.Loading));
        Hold(16);
        Assert.Equal("club", Active);
    }

    [Fact]
    public void ExitClosesAndLoadsItsScene()
    {
        // The player starts at -5, outside the exit's trigger. Moved to 0, it closes Loading on
        // the next step, and the scene loads on the 25th step after that.
        GameObject player = Tagged("Player", -5f);
        SceneSwitch exit = Add<SceneSwitch>("exit");
        Trigger(exit);
        (exit.Loading, exit.SceneName) = (Animated("Loading"), "park");

        Hold(1);
        player.transform.position = new Vector3(0f, 0f, 0f);
        Hold(1);
        Assert.Equal("close", State(exit.Loading));
        Hold(24);
        Assert.Equal("", Active);
        Hold(1);
        Assert.Equal("park", Active);
    }

    [Fact]
    public void TrainGoesWithItsSoundAndTakesItsDialogAway()
    {
        // Both switches overlap the player at 0, but only the one with playsound plays a clip. The
        // dialog and the switch are still found after 1000 steps and are gone after 1001.
        Tagged("Player", 0f);
        Switch train = Add<Switch>("switch");
        Trigger(train);
        AudioSource audio = train.gameObject.AddComponent<AudioSource>();
        (train.Poezd, train.Dialog, train.playsound) = (Animated("poezd"), Make("dialog"), true);
        Switch quiet = Add<Switch>("quiet switch");
        Trigger(quiet);
        AudioSource silence = quiet.gameObject.AddComponent<AudioSource>();
        (quiet.Poezd, quiet.Dialog) = (Animated("other poezd"), Make("other dialog"));

        Hold(1);
        Assert.Equal("edet", State(train.Poezd));
        Assert.Single(audio.played);
        Assert.Empty(silence.played);
        Hold(999);
        Assert.NotNull(GameObject.Find("dialog"));
        Hold(1);
        Assert.Null(GameObject.Find("dialog"));
        Assert.Null(GameObject.Find("switch"));
    }

    [Fact]
    public void AmimPlaysAutroWhenThePlayerTouchesIt()
    {
        amim outro = Add<amim>("amim");
        Trigger(outro);
        outro.a = Animated("a");
        Tagged("Player", 0f);
        // A single step of overlap with the Player-tagged box is enough.
        Hold(1);
        Assert.Equal("autro2", State(outro.a));
    }

    [Fact]
    public void MusicOutlivesLoadsAndFadesAwayInMain()
    {
        audiosource music = Add<audiosource>("music");
        AudioSource source = music.gameObject.AddComponent<AudioSource>();
        (music.gameO, music.main, music.n, music.sped) = (music.gameObject, "main", 5, 0.1f);

        // After intro loads, the music object survives at full volume. After main loads, the
        // volume drops by sped 0.1 per step, to 0.6 after four steps. On the fifth step, at 0.5,
        // the object is gone.
        Hold(1);
        SceneManager.LoadScene("intro");
        Hold(1);
        Assert.NotNull(GameObject.Find("music"));
        Assert.Equal(1f, source.volume);
        SceneManager.LoadScene("main");
        Hold(4);
        Assert.Equal(0.6f, source.volume, 4);
        Assert.NotNull(GameObject.Find("music"));
        Hold(1);
        Assert.Equal(0.5f, source.volume, 4);
        Assert.Null(GameObject.Find("music"));
    }

    [Fact]
    public void HintsCloseAfterSecOrAfterTheirKey()
    {
        butnlol timed = Add<butnlol>("timed");
        butnlol byE = Add<butnlol>("byE");
        butnlol byF = Add<butnlol>("byF");
        foreach (butnlol hint in new[] { timed, byE, byF })
        {
            hint.gameObject.AddComponent<Animator>();
            hint.sec = hint == timed ? 1f : 100f;
        }
        byE.isE = true;

        // timed closes on step 51 from its sec of 1, and byE closes within that time on E. byF
        // ignores E and closes 50 steps after its F step, by which time the other two have been
        // destroyed.
        Hold(1, KeyCode.E);
        Hold(49);
        Assert.Null(State(timed.gameObject));
        Hold(1);
        Assert.Equal(("close", "close", null), (State(timed.gameObject), State(byE.gameObject), State(byF.gameObject)));
        Hold(1, KeyCode.F);
        Hold(49);
        Assert.Equal((null, null, null), (GameObject.Find("timed"), GameObject.Find("byE"), State(byF.gameObject)));
        Hold(1);
        Assert.Equal("close", State(byF.gameObject));
    }
}
