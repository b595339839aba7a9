/*
 * Drives a new Scene through the same text events the console program reads, then checks the
 * disc's position and velocity, the slider values, the score text and the console output. xUnit
 * makes a new instance for each test, so every test gets a fresh Scene and its own log. Positions
 * and velocities are compared as the stub's two-decimal strings.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the static score, so they stay in this one class and run in turn.
public class Jobs
{
    private Scene scene = new Scene();
    private StringWriter log = new StringWriter();

    public Jobs()
    {
        // Captures everything later written to Console, including what the stub's Debug.Log and
        // Debug.DrawRay print, which two of the tests search.
        Console.SetOut(log);
    }

    private DiskLaunsh Launsh => scene.disc.GetComponent<DiskLaunsh>();
    private Rigidbody Body => scene.disc.GetComponent<Rigidbody>();

    /// <summary>
    /// Plays the lines in order and returns only the last line's display, or null when no line is
    /// given.
    /// </summary>
    private string Play(params string[] lines)
    {
        string shown = null;
        foreach (string line in lines)
        {
            shown = scene.Play(line);
        }
        return shown;
    }

    [Fact]
    public void PreviewShowsHeightThenAimThenForceSwingingBetweenBounds()
    {
        // One frame moves the disc from its start at (17, 2, 0) to a height of 2.23; each throw
        // followed by a frame changes what is shown, first in x, then in z.
        Assert.Equal("disc (17.00, 2.23, 0.00)  Score: 0", Play("wait 1"));
        Assert.Equal("disc (17.81, 2.23, 0.00)  Score: 0", Play("throw", "wait 1"));
        Assert.Equal("disc (17.81, 2.23, 0.07)  Score: 0", Play("throw", "wait 1"));
        Play("reset", "height -505", "wait 1");
        Assert.Equal(-496, Launsh.UppDownValue);
    }

    [Fact]
    public void ThirdThrowLaunchesTheStoppedValuesAndLaterOnesNothing()
    {
        // After three throws and a frame, the disc is back at (17, 2, 0).
        Play("height 100", "throw", "aim 50", "throw", "wait 1", "throw");
        Assert.Equal("(17.00, 2.00, 0.00)", scene.disc.transform.position.ToString());
        Play("wait 1");
        // The y velocity drops by about 9.81 × 0.02 ≈ 0.196 per frame from the stub's gravity, so
        // 1.80 becomes 1.61, while x and z hold; the fourth throw adds nothing.
        Assert.Equal("(1.00, 1.80, -0.10)", Body.velocity.ToString());
        Play("throw", "wait 1");
        Assert.Equal("(1.00, 1.61, -0.10)", Body.velocity.ToString());
    }

    [Fact]
    public void ScoreIsTheHorizontalDistanceFromTheOrigin()
    {
        string shown = Play("height 100", "throw", "aim 0", "throw", "wait 60", "throw", "wait 100");
        Vector3 landed = scene.disc.transform.position;
        // x stays 17 and y is 0 after landing, so the score is the distance in the x-z plane,
        // about √(289 + 6.14²) ≈ 18.07.
        Assert.Equal("disc (17.00, 0.00, 6.14)  Score: " + Mathf.Sqrt(17 * 17 + landed.z * landed.z), shown);
    }

    [Fact]
    public void ResetStopsTheDiscAndRestartsTheSwings()
    {
        Assert.Equal("(17.00, 2.00, 0.00)", scene.disc.transform.position.ToString());
        Play("throw", "throw", "throw", "wait 5");
        // The stub's Simulate never changes angularVelocity, so the test sets a nonzero value by
        // hand to see reset clear it.
        Body.angularVelocity = new Vector3(0, 5, 0);
        Play("reset");
        Assert.Equal("(17.00, 2.00, 0.00)", scene.disc.transform.position.ToString());
        Assert.Equal("(0.00, 0.00, 0.00)", Body.velocity.ToString());
        Assert.Equal("(0.00, 0.00, 0.00)", Body.angularVelocity.ToString());
        Assert.False(Body.useGravity);
        Assert.Equal("disc (17.00, 2.23, 0.00)  Score: 0", Play("wait 1"));
    }

    [Fact]
    public void WindPushesOnlyWhileInsideAWindArea()
    {
        // A collider on an untagged object, sent as a trigger, must leave the velocity at zero.
        Collider other = new GameObject().AddComponent<Collider>();
        scene.disc.SendMessage("OnTriggerEnter", other);
        Play("wait 1");
        Assert.Equal("(0.00, 0.00, 0.00)", Body.velocity.ToString());
        Play("wind 0 0 2 5", "wait 1");
        scene.disc.SendMessage("OnTriggerExit", other);
        Play("wait 1");
        // 0.40 is two frames of 2 × 5 × 0.02 = 0.2 each at the stub's unit mass: the frame after
        // wind and the frame after the untagged collider leaves.
        Assert.Equal("(0.00, 0.00, 0.40)", Body.velocity.ToString());
        // After calm, the z velocity stays at 0.40.
        Play("calm", "wait 1");
        Assert.Equal("(0.00, 0.00, 0.40)", Body.velocity.ToString());
    }

    [Fact]
    public void SlidersSetTheirValues()
    {
        Play("height 100", "aim 50", "force 700");
        Assert.Equal(100, Launsh.UppDownValue);
        Assert.Equal(50, Launsh.LeftRightValue);
        Assert.Equal(700, Launsh.ForceValue);
        Assert.Contains("Upp angle is: 100", log.ToString());
    }

    [Fact]
    public void LandingDrawsTheContactNormal()
    {
        Play("throw", "throw", "throw", "wait 40");
        // The stub prints the landing contact as "ray", the point and the upward normal.
        Assert.Contains("ray (17.01, 0.00, 0.01) (0.00, 1.00, 0.00)", log.ToString());
    }
}
