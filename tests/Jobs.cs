/*
 * Runs the example end to end: each test gives its commands as console input, one per line, lets
 * Main play until the input ends, and matches everything printed against a pattern whose (?s) lets
 * .* run across the status lines. The Damage test first plays an empty input to build the level,
 * then calls the player script directly and reads one more status line through Play.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Jobs
{
    static void Shows(string keys, string screen)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(keys));
        Program.Main();
        Assert.Matches("(?s)" + screen, output.ToString());
    }

    [Fact]
    public void Run() => Shows("right 50\nleft 25\nwait 1", "5.88 0.00 facing 1 moving.*3.12 0.00 facing -1 moving.*-1 idle");

    [Fact]
    public void Jump() => Shows("jump\nwait 10\njump\nwait 10\nwait 150", "2.58.*4.97.* 0.00 facing");

    [Fact]
    public void Camera() => Shows("left 40\nleft 40", "camera 0.00, player -4.68.*camera -3.72");

    [Fact]
    public void Fall() => Shows("left 200\nright 10", "-22.20 -6.*Health 0.*over.*-22.20");

    [Fact]
    public void Arrows() => Shows("wait 100\nright 30\nwait 300\njump\nright 142\nwait 100", "s 0\n.*s 2\n.*100, arrows 1\n.*over");

    [Fact]
    public void Spike() => Shows("right 50\nright 20\nleft 20\nright 40", "100, a.*spike.*-1 moving, Health 100, a.*Spike hit player!.*over");

    [Fact]
    public void Restart() => Shows("right 10\nrestart\nleft 200\nrestart", "1.20.*over.*0.00 0.00 facing 1 idle, Health 100");

    [Fact]
    public void Damage()
    {
        // Empty input still loads the level and prints nothing.
        Shows("", "");
        var player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
        player.TakeDamage(30);
        Assert.Equal(70, player.Health);
        player.TakeDamage(200);
        Assert.EndsWith("game over", Program.Play("wait 1"));
    }
}
