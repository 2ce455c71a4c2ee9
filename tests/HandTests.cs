/*
 * Checks two hand scripts by holding keys for counted steps. The first is handmovement's height
 * and turn, with their limits and its F sound. The second is zefirca's colour steps while a
 * Player-tagged body touches it. The expected values are traced from the speeds and limits each
 * test sets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HandTests : SceneTest
{
    [Fact]
    public void HandMovesAndTurnsWithinItsBoundsAndSoundsOnF()
    {
        handmovement hand = Add<handmovement>("hand");
        AudioSource audio = hand.gameObject.AddComponent<AudioSource>();
        (hand.hand, hand.aud) = (Make("palm"), new AudioClip());
        (hand.yspeed, hand.ymin, hand.ymax) = (0.1f, -0.15f, 0.15f);
        (hand.xspeed, hand.rotmin, hand.rotmax) = (10f, -1, 1);

        // At yspeed 0.1, five W steps could reach 0.5, yet the expected height is 0.2, one step
        // past ymax 0.15. Ten S steps end at the mirror value, -0.2.
        Hold(5, KeyCode.W);
        Assert.Equal(0.2f, hand.transform.position.y, 4);
        Hold(10, KeyCode.S);
        Assert.Equal(-0.2f, hand.transform.position.y, 4);
        Hold(5, KeyCode.D);
        // At xspeed 10, five steps give only -10 or 10, so the turn is held at a bound.
        Assert.Equal(-10f, hand.hand.transform.eulerAngles.z);
        Hold(5, KeyCode.A);
        Assert.Equal(10f, hand.hand.transform.eulerAngles.z);

        // Three F steps give one sound, and a plain step after them adds a second.
        Hold(3, KeyCode.F);
        Assert.Single(audio.played);
        Hold(1);
        Assert.Equal(2, audio.played.Count);
    }

    [Fact]
    public void MarshmallowBrownsOverTheFireAndFStartsItAgain()
    {
        GameObject fire = Tagged("Player", 10f);
        zefirca zef = Add<zefirca>("zefirca");
        Trigger(zef);
        SpriteRenderer sprite = zef.gameObject.AddComponent<SpriteRenderer>();
        AudioSource audio = zef.gameObject.AddComponent<AudioSource>();
        (zef.Hand, zef.SFX, zef.time, zef.sec) = (Animated("hand"), new AudioClip(), 2, 0.1f);
        Color[] colors = Enumerable.Range(1, 6).Select(c => new Color(c, 0f, 0f, 1f)).ToArray();
        (zef.Col1, zef.Col2, zef.Col3, zef.Col4, zef.Col5, zef.Col6) = (colors[0], colors[1], colors[2], colors[3], colors[4], colors[5]);

        // The Player-tagged body at 10 does not touch the marshmallow, so the colour stays Col1.
        // At 0 the colour moves on one step every two steps, and it holds at Col6 once reached.
        Hold(3);
        Assert.Equal(colors[0], sprite.color);
        fire.transform.position = new Vector3(0f, 0f, 0f);
        Hold(1);
        Color[] seen = Enumerable.Range(0, 13).Select(s => { Hold(1); return sprite.color; }).ToArray();
        Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 5 }.Select(c => colors[c]), seen);

        // F after browning sets the hand to anim, and six steps later the colour is back at Col1.
        // The following F step still leaves a single sound played in total.
        Hold(1, KeyCode.F);
        Assert.Equal("anim", State(zef.Hand));
        Hold(6);
        Assert.Equal(colors[0], sprite.color);
        Hold(1, KeyCode.F);
        Assert.Single(audio.played);
    }
}
