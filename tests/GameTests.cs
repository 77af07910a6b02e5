/*
 * Checks the game scripts through a scene's public objects: ball push and spin from keys, camera
 * speed, game over, score, road and mountain placement, the span's slide, and Play's text
 * protocol. Each test starts a new GameScene, directly or through Play, since the constructor
 * resets the shared static scene and speed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

// One class, as the scene's state is static.
public class GameTests
{
    /// <summary>
    /// Only the first listed of W, S, D and A is expected to move the ball, with Space lifting it
    /// on top.
    /// </summary>
    [Theory]
    [InlineData(0, 1, 1, W, S, D, A, Space)]
    [InlineData(0, 0, -1, S, D, A)]
    [InlineData(1, 0, 0, D, A)]
    [InlineData(-1, 0, 0, A)]
    public void KeysPushTheBallOneWayAtATimeInWSDAOrderAndSpaceLiftsAsWell(int x, int y, int z, params KeyCode[] keys)
    {
        var scene = new GameScene();
        scene.Run(1, keys);
        var at = scene.ball.transform.position;
        Assert.Equal((x, y, z), (MathF.Sign(at.x), MathF.Sign(at.y), MathF.Sign(at.z)));
        var spin = scene.ball.transform.GetComponent<Rigidbody>().angularVelocity;
        // Forward motion (z 1) should spin the ball about +x, and motion to the right (x 1) about
        // -z.
        Assert.Equal((z, -x), (MathF.Sign(spin.x), MathF.Sign(spin.z)));
    }

    [Fact]
    public void CameraRunsOnAtAGrowingSpeed()
    {
        var scene = new GameScene();
        scene.Run(50);
        // Fifty frames of 0.02 make one second, in which the camera, placed at z -3, should move
        // 2.01.
        Assert.Equal(1.0099f, Cameramover.multiplier, 4);
        Assert.Equal(-0.99f, scene.camera.transform.position.z, 2);
    }

    [Theory]
    [InlineData(-9f)]
    [InlineData(101f)]
    public void GameIsOverWhenTheBallIsTooFarBehindOrAhead(float z)
    {
        var scene = new GameScene();
        scene.Run(1);
        Assert.False(scene.gameOver.activeSelf);
        scene.ball.transform.position = new(0, 0, z);
        scene.Run(1);
        Assert.True(scene.gameOver.activeSelf);
        Assert.Equal("Game over", scene.cameraText.text);
    }

    [Fact]
    public void ScoreIsDistanceTimesSpeedAndHoldsBehindTheStart()
    {
        var scene = new GameScene();
        Cameramover.multiplier = 2f;
        scene.ball.transform.position = new(0, 0, 10);
        scene.Run(1);
        // Distance 10 times speed 2 gives 20. At z -1 the score keeps its last value.
        Assert.Equal("Score : 20", scene.score.text);
        scene.ball.transform.position = new(0, 0, -1);
        scene.Run(1);
        Assert.Equal("Score : 20", scene.score.text);
    }

    [Fact]
    public void RoadPiecesAndMountainsAreLaidAhead()
    {
        var scene = new GameScene();
        scene.Run(500);
        var roads = scene.Laid("road").Select(t => t.position.z).ToList();
        Assert.Equal(0f, roads[0]);
        for (int i = 1; i < roads.Count; i++)
        {
            // One piece further, and a shorter step for each gap.
            var gaps = (roads[i] - roads[i - 1] - 11.02f) / 5.02f;
            Assert.True(gaps > -0.1f);
            Assert.Equal(MathF.Round(gaps), gaps, 3);
        }
        var mountains = scene.Laid("mountain").ToList();
        Assert.Equal(100, mountains.Count(m => m.position.x == -9f && m.localScale.x is >= 150f and <= 250f));
        Assert.Equal(100, mountains.Count(m => m.position.x == 9.2f && m.localScale.x is >= 150f and <= 300f));
    }

    [Fact]
    public void SpanSlidesLeftFromMinusThree()
    {
        var scene = new GameScene();
        scene.Run(50);
        Assert.Equal(-7.9f, scene.span.transform.position.x, 3);
    }

    [Fact]
    public void QuitEndsTheRunAndMistakenWordsAreReported()
    {
        var output = new StringWriter();
        GameScene.Play(new StringReader("w jump 3\nquit\nd\n"), output);
        // Play is expected to stop at quit, so the d line never runs and only one status line
        // follows the error.
        Assert.Matches("^Unknown key: jump\nframe 3  ball [^\n]*\n$", output.ToString());
    }
}
