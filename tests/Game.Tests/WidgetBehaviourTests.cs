/*
 * Runs small Example parts for a countdown, a flying gem, an NPC collider and swipes, and compares
 * their printed lines.
 */
using System;
using System.IO;
using Xunit;

public class WidgetBehaviourTests
{
    private static string[] Run(Action<TextWriter> part)
    {
        StringWriter output = new StringWriter();
        part(output);
        // Empty lines are dropped, so a trailing newline adds no element.
        return output.ToString().Replace("\r", "").Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void CountdownWritesTheTimeLeftAndExpiresOnce()
    {
        Assert.Equal(new[] { "Countdown:", "  00:00:03 running True", "  00:00:02 running True", "  00:00:01 running True", "  expired, after 192 ticks: 00:00:00", "  00:00:00 running False" }, Run(Example.Countdown));
    }

    [Fact]
    public void GemFliesAlongItsCurveAndAPooledItemTakesTheNewSprite()
    {
        string[] lines = Run(Example.Gem);

        string[] points = lines[0].Split(": ")[1].Split(' ');
        Assert.StartsWith("Gem gem_red from the icon, 20 updates", lines[0]);
        Assert.Equal("(-200,100)", points[0]);
        // Point 19 of the 20 is t = 0.95 on the cubic curve from (-200,100) through controls (0,0)
        // and (100,50) to (300,-150), which gives (271,-122).
        double t = 0.95, u = 1 - t;
        double x = u * u * u * -200 + 3 * u * u * t * 0 + 3 * u * t * t * 100 + t * t * t * 300;
        double y = u * u * u * 100 + 3 * u * u * t * 0 + 3 * u * t * t * 50 + t * t * t * -150;
        Assert.Equal("(" + Math.Round(x) + "," + Math.Round(y) + ")", points[19]);
        Assert.Equal("  released, items shown: 0", lines[1]);
        // A released gem leaves no items shown. The next one reuses the pooled object, still one
        // copy, with the new sprite.
        Assert.Equal("  again from the pool: gem_blue, copies 1", lines[2]);
    }

    [Fact]
    public void TerrainHitInsideTheRadiusSetsTheNpcBackOtherLayersDoNot()
    {
        Assert.Equal(new[] { "NPC after a terrain hit 0.6 away, radius 1: (9.6, 2, 10)", "NPC after a hit on another layer: (9.6, 2, 10)" }, Run(Example.Collider));
    }

    [Fact]
    public void SwipesReportTheirSideOnceAndStopTheClick()
    {
        // A swipe to the right reports HorizontalLeft and one to the left reports HorizontalRight;
        // only the tap clicks.
        Assert.Equal(new[] { "Swipes right, left, then a tap: HorizontalLeft, HorizontalRight, click" }, Run(Example.Swipe));
    }
}
