/*
 * Checks the player's walk, the camera scripts and the footsteps by holding keys for counted
 * steps. Positions, animator states and played clips are compared with values traced from the
 * walkspeed 0.1 and sps 0.05 that Player sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void HoldingDWalksRightSpeedingUpToWalkspeed()
    {
        playercontrol player = Player(0f);

        // Speed grows by sps each step up to walkspeed, from 0 on the first step. After two steps
        // that gives 0 + 0.05 = 0.05, and after ten steps 0.05 + 8 × 0.1 = 0.85.
        Hold(2, KeyCode.D);
        Assert.Equal(0.05f, player.transform.position.x, 4);
        Hold(8, KeyCode.D);
        Assert.Equal(0.85f, player.transform.position.x, 4);
        Assert.Equal(player.walkspeed, player.movspeed);
        Assert.Equal(-1f, player.sprite.transform.localScale.x);
        Assert.Equal("walk2", State(player.sprite));

        Hold(1);
        Assert.Equal("idle3", State(player.sprite));

        // A CA wall of size 100 at 1 covers the player, so holding D keeps it idle. Moving the
        // wall to 500 lets the walk resume.
        GameObject wall = Tagged("CA", 1f, 100f);
        Hold(2, KeyCode.D);
        Assert.Equal("idle3", State(player.sprite));
        wall.transform.position = new Vector3(500f, 0f, 0f);
        Hold(2, KeyCode.D);
        Assert.Equal("walk2", State(player.sprite));
    }

    [Fact]
    public void CameraFollowsAndBobsWhileWalkingUpToMax()
    {
        playercontrol player = Player(0f);
        camera cam = Add<camera>("camera");
        cam.kiska = player.gameObject;
        cam.min = -1f;
        cam.max = 1f;
        cam.yspeed = 0.01f;
        cam.n = 2;
        ba back = Add<ba>("background");
        back.cum = cam.gameObject;
        back.speed = 0.5f;

        var ys = new List<float>();
        for (int i = 0; i < 4; i++)
        {
            Hold(1, KeyCode.D);
            ys.Add(cam.transform.position.y);
        }
        // y moves by yspeed 0.01 per step and turns every n steps, so the values run -0.01, -0.02,
        // -0.01, 0.
        Assert.Equal(new[] { -0.01f, -0.02f, -0.01f, 0f }, ys.Select(y => MathF.Round(y, 3)));
        float x = cam.transform.position.x;
        Hold(1, KeyCode.D);
        // In one step the camera's x advances by walkspeed less 0.001.
        Assert.Equal(x + player.walkspeed - 0.001f, cam.transform.position.x, 4);
        Assert.Equal(cam.transform.position.x * 1.5f, back.transform.position.x, 4);

        Hold(10, KeyCode.D);
        x = cam.transform.position.x;
        // By this point the camera's x has stopped, so three more D steps leave it unchanged.
        Hold(3, KeyCode.D);
        Assert.Equal(x, cam.transform.position.x);
    }

    [Fact]
    public void SlopesRaiseAndWidenTheCameraOneWayAndLowerItTheOther()
    {
        playercontrol player = Player(0f);
        Ymovement slope = Add<Ymovement>("camera");
        Camera view = slope.gameObject.AddComponent<Camera>();
        slope.Player = player.gameObject;
        (slope.Upreg1, slope.Upreg2, slope.Downreg1, slope.Downreg2) = (-5f, 5f, 20f, 30f);
        (slope.yspeed, slope.sizespeed) = (0.1f, 0.5f);
        (slope.miny, slope.maxy, slope.minsize, slope.maxsize) = (-0.15f, 0.15f, 4f, 6f);
        (float, float) seen() => (MathF.Round(slope.transform.position.y, 2), view.orthographicSize);

        // Between Upreg1 -5 and Upreg2 5, D raises the camera and widens it, while A lowers and
        // narrows it. Five steps at yspeed 0.1 give 0.2, one step past maxy 0.15, and sizespeed
        // 0.5 takes the size to maxsize 6.
        Hold(5, KeyCode.D);
        Assert.Equal((0.2f, 6f), seen());
        Hold(10, KeyCode.A);
        Assert.Equal((-0.2f, 4f), seen());

        // Between Downreg1 20 and Downreg2 30 the keys swap: A raises and widens, D lowers and
        // narrows.
        player.transform.position = new Vector3(25f, 0f, 0f);
        Hold(10, KeyCode.A);
        Assert.Equal((0.2f, 6f), seen());
        Hold(10, KeyCode.D);
        Assert.Equal((-0.2f, 4f), seen());
    }

    [Fact]
    public void FootstepsTakeTurnsWhileWalkingButNotWhenLedOrAgainstAWall()
    {
        playercontrol player = Player(0f);
        AudioSource audio = player.gameObject.AddComponent<AudioSource>();
        soundmanager steps = player.gameObject.AddComponent<soundmanager>();
        steps.walkingsound1 = new AudioClip { name = "step1" };
        steps.walkingsound2 = new AudioClip { name = "step2" };
        steps.timeint = 0.1f;

        // Forty D steps with timeint 0.1 give step1, step2, step1 in turn.
        Hold(40, KeyCode.D);
        Assert.Equal(new[] { "step1", "step2", "step1" }, audio.played.Select(clip => clip.name));

        audio.played.Clear();
        // Forty steps with moving false, then forty more against a CA wall over the player, must
        // play nothing.
        player.moving = false;
        Hold(40, KeyCode.D);
        player.moving = true;
        Tagged("CA", 0f, 100f);
        Hold(40, KeyCode.D);
        Assert.Empty(audio.played);
    }
}
