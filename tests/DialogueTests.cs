using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DialogueTests : SceneTest
{
    static dialog Person(float x, params string[] lines)
    {
        // The lines are copied into the playertalk array the talk already holds, so more lines
        // than that array's length make CopyTo throw.
        dialog talk = Talker<dialog>(x);
        talk.E = Animated("E");
        talk.ramka = Animated("their frame");
        talk.ramka.transform.position = new Vector3(x, 1f, 0f);
        talk.playertalkto = Add<UnityEngine.UI.Text>("their text").gameObject;
        lines.CopyTo(talk.playertalk, 0);
        talk.playerlen = lines.Length;
        talk.face = true;
        return talk;
    }

    static string Mesh(GameObject obj)
    {
        return obj.GetComponent<TextMesh>().text;
    }

    [Fact]
    public void TwoPersonTalkLeadsThePlayerAndShowsEachLineInItsSpeakersText()
    {
        playercontrol player = Player(0f);
        dialog talk = Person(2f, "a", "b", "c");
        // The speakers per line, as the asserts below bear out: a appears in the player's text, b
        // in the other's, then c in the player's again, so 1 marks the player and 2 the other
        // side.
        new[] { 1, 2, 1 }.CopyTo(talk.playerphrases2, 0);
        pomogite frame = Add<pomogite>("frame", -5f);
        frame.Player = player.gameObject;
        frame.devtrans = Make("devtrans");

        // Boxes of size 1 are centred on their objects. With the player at 0 and the talker at 2,
        // the spans -0.5..0.5 and 1.5..2.5 do not meet. At 1.5 the player spans 1..2 and overlaps.
        Hold(2);
        Assert.Equal("dawn", State(talk.E));
        player.transform.position = new Vector3(1.5f, 0f, 0f);
        Hold(2);
        Assert.Equal("ap", State(talk.E));

        Hold(2, KeyCode.E);
        Assert.Equal("a", Shown(player.text));
        // The 28 steps are enough for the player to reach x 2, within 1.9 to 2.1, facing with
        // scale x -1. The frame moves to (2, 1), the position Person gave talk.ramka.
        Hold(28);
        Assert.InRange(player.transform.position.x, 1.9f, 2.1f);
        Assert.Equal(-1f, player.sprite.transform.localScale.x);
        Assert.Equal((2f, 1f), (frame.transform.position.x, frame.transform.position.y));
        Press();
        Assert.Equal(("", "b"), (Shown(player.text), Shown(talk.playertalkto)));
        Press();
        Assert.Equal(("c", ""), (Shown(player.text), Shown(talk.playertalkto)));
        Press();
        Assert.Equal(("", ""), (Shown(player.text), Shown(talk.playertalkto)));
        Assert.True(talk.ok);
        // Four clips are expected from the talker's AudioSource, one more than the three lines.
        Assert.Equal(4, talk.GetComponent<AudioSource>().played.Count);
        Assert.Equal(-5f, frame.transform.position.x);

        // Once the talk ends, holding D walks the player on past 2.1.
        Hold(5, KeyCode.D);
        Assert.True(player.transform.position.x > 2.1f);
    }

    /// <summary>
    /// Runs once with E, expecting reply o1, and once with Q, expecting o2.
    /// </summary>
    [Theory]
    [InlineData(KeyCode.E, "o1")]
    [InlineData(KeyCode.Q, "o2")]
    public void ChoiceTalkShowsBothAnswersAndTheReplyToTheOneChosen(KeyCode answer, string reply)
    {
        playercontrol player = Player(0f);
        dialog2 talk = Add<dialog2>("chooser");
        Trigger(talk);
        talk.playertalkto = Add<TextMesh>("their text").gameObject;
        talk.ramka = Animated("their frame");
        new[] { "o0", "o1", "o2" }.CopyTo(talk.playertalk2, 0);
        new[] { "p0", "p1", "p2" }.CopyTo(talk.playertalk3, 0);
        talk.playerphrases[0] = 2;
        talk.playerlen = 4;

        // The chooser sits at 0 on the player, so its trigger overlaps at once and p0 shows
        // without any E. Q then brings o0 into the other side's text.
        Hold(2);
        Assert.Equal("p0", Mesh(player.text));
        Press(KeyCode.Q);
        Assert.Equal(("", "o0"), (Mesh(player.text), Mesh(talk.playertalkto)));
        Press();
        // At the choice, the player's two texts hold p2 and p1, and the key pressed next picks the
        // reply.
        Assert.Equal(("p2", "p1"), (Mesh(player.text), Mesh(player.text2)));
        Press(answer);
        Assert.Equal(reply, Mesh(talk.playertalkto));
        // One more E step clears all three texts.
        Hold(1, KeyCode.E);
        Assert.Equal(("", "", ""), (Mesh(player.text), Mesh(player.text2), Mesh(talk.playertalkto)));
        Assert.True(talk.ok);
    }

    [Fact]
    public void MonologueShowsItsLinesInThePlayersTextAndHoldsTheCamera()
    {
        playercontrol player = Player(0f);
        dialog3 thought = Talker<dialog3>(0f);
        thought.E = Animated("E");
        new[] { "m0", "m1" }.CopyTo(thought.playertalk, 0);
        thought.playerlen = 2;
        // With the player between Upreg1 -5 and Upreg2 5, walking right would lift this camera.
        // The test expects y to stay 0 while the monologue runs and to rise once it ends.
        Ymovement slope = Add<Ymovement>("camera");
        slope.gameObject.AddComponent<Camera>();
        slope.Player = player.gameObject;
        (slope.Upreg1, slope.Upreg2, slope.yspeed, slope.maxy) = (-5f, 5f, 0.1f, 1f);

        Hold(2);
        Hold(2, KeyCode.E);
        Assert.Equal("m0", Shown(player.text));
        Hold(28, KeyCode.D);
        Assert.Equal(0f, slope.transform.position.y);
        Press();
        Assert.Equal("m1", Shown(player.text));
        Press();
        Assert.Equal("", Shown(player.text));
        Assert.True(thought.ok);
        Hold(5, KeyCode.D);
        Assert.True(player.transform.position.x > 0.1f);
        Assert.True(slope.transform.position.y > 0f);
    }

    [Fact]
    public void LineThatLeavesClosesAndLoadsItsScene()
    {
        playercontrol player = Player(0f);
        dialog talk = Person(0f, "hi", "go");
        new[] { 1, 1 }.CopyTo(talk.playerphrases2, 0);
        SceneSwitch2 leave = Add<SceneSwitch2>("leave");
        leave.player = player.gameObject;
        // leave.text equals the second line, go.
        leave.text = "go";
        leave.Loading = Animated("Loading");
        leave.SceneName = "home";

        Hold(2);
        Hold(2, KeyCode.E);
        Hold(30);
        Hold(1, KeyCode.E);
        // Traced steps: 2 to overlap, 2 with E to start, 30 for the first line, then 1 E step for
        // go. After 49 more steps Loading is still unset; it turns to close on the 50th. The scene
        // name stays empty for 24 further steps and becomes home on the next.
        Hold(49);
        Assert.Null(State(leave.Loading));
        Hold(1);
        Assert.Equal("close", State(leave.Loading));
        Hold(24);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Hold(1);
        Assert.Equal("home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StrangersEAwayAndTriggersDuringATalkStartNothing()
    {
        playercontrol player = Player(-5f);
        dialog talk = Person(0f, "hi");
        // A box tagged dog on top of the talker, with the player at -5, must not start the talk
        // when E is held.
        Tagged("dog", 0f);
        dialog2 chooser = Add<dialog2>("chooser", 20f);
        Trigger(chooser);

        Hold(2, KeyCode.E);
        Assert.Equal("dawn", State(talk.E));
        Assert.False(player.dialog);
        Assert.True(player.moving);

        player.transform.position = new Vector3(0f, 0f, 0f);
        Hold(1);
        Hold(2, KeyCode.E);
        // Once a talk is running, moving the chooser's trigger onto the player leaves dialog2
        // false.
        chooser.transform.position = player.transform.position;
        Hold(2);
        Assert.True(player.dialog);
        Assert.False(player.dialog2);
    }
}
