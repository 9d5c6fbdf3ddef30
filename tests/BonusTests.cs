/*
 * Plays the Bonus4 scene through host commands and checks the score and gauge text, animator
 * parameters, sound play counts, scale and position against fixed expectations. Each test begins
 * by loading Bonus4. Waits are counted in 60ths of a second, so wait 0.4 is 24 frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BonusTests : Play
{
    public BonusTests() => Run("scene Bonus4");

    static int Plays(string name) => Get<AudioSource>(name).plays;

    [Fact]
    public void HeartAndSidesIgnoreTheBallUntilAllClear()
    {
        Run("hit Heart", "hit SideR", "wait 0.5");
        Assert.Equal("0", Text("Score"));
        Assert.Equal(0, Plays("SideR"));
        Assert.Equal(1, Find("Heart").transform.localScale.x);

        ClearBlocks();
        // Engine.Collide ignores hits on trigger colliders, so these three must be solid for later
        // hits to reach their scripts.
        Assert.False(Get<Collider2D>("Heart").isTrigger);
        Assert.False(Get<Collider2D>("SideR").isTrigger);
        Assert.False(Get<Collider2D>("SideL").isTrigger);
    }

    [Fact]
    public void HeartShakesShrinksAndScoresEveryThirdFrame()
    {
        ClearBlocks();
        Run("hit Heart", "wait 0.25");
        // wait 0.25 is 15 frames, by which time the heart must have shrunk below 0.95. After 36
        // more frames it must be back to scale 1 at (0, 1, 0).
        Assert.True(Find("Heart").transform.localScale.x < 0.95f);
        Run("wait 0.6");
        Assert.Equal(1, Find("Heart").transform.localScale.x);
        Assert.Equal(new Vector3(0, 1, 0), Find("Heart").transform.position);
        Assert.Equal("610", Text("Score"));
    }

    [Fact]
    public void SideTargetsScoreRaiseTheGaugeAndLoopOnTheirButton()
    {
        ClearBlocks();
        Run("hit SideR");
        Assert.Equal((1, "3", "650", true), (Plays("SideR"), Text("GaugeNumber"), Text("Score"), Param("SideR", "anime")));
        Run("wait 0.7");
        Assert.Equal(false, Param("SideR", "anime"));

        // Play counts include the first hit, so the looped second adds four plays. A second
        // LoopButton click must stop them, leaving 5 after another 60 frames.
        Run("click LoopButton", "hit SideR", "wait 1");
        Assert.Equal((5, "12", true), (Plays("SideR"), Text("GaugeNumber"), Param("SideR", "anime")));
        Run("click LoopButton", "wait 1");
        Assert.Equal((5, false), (Plays("SideR"), Param("SideR", "anime")));
    }

    [Fact]
    public void StarsCycleScoreAndPulse()
    {
        Run("click Star0");
        Assert.Equal("10", Text("Score"));
        // Two more clicks 24 frames apart must give star values 2 then 0, and a ball hit must give
        // 1. Each click must also leave the star shrunk below scale 1.
        foreach (int expected in new[] { 2, 0 })
        {
            Run("wait 0.4", "click Star0");
            Assert.Equal(expected, Param("Star0", "star"));
            Assert.True(Find("Star0").transform.localScale.x < 1);
        }
        Run("hit Star0");
        Assert.Equal(1, Param("Star0", "star"));
    }

    [Fact]
    public void StarRowsFireTheirTargets()
    {
        // Star3 to Star5 fire the heart only, while Star0 to Star2 fire both sides once all three
        // are clicked. wait 3 (180 frames) lets the heart settle back to scale 1 between rows.
        Run("click Star3", "click Star4", "click Star5");
        Assert.True(Find("Heart").transform.localScale.x < 1);
        Assert.Equal(0, Plays("SideR"));

        Run("wait 3", "click Star0", "click Star1");
        Assert.Equal(0, Plays("SideR"));
        Assert.Equal(1, Find("Heart").transform.localScale.x);
        Run("click Star2");
        Assert.Equal((1, 1), (Plays("SideR"), Plays("SideL")));
        Assert.True(Find("Heart").transform.localScale.x < 1);

        Run("wait 3", "click Star0", "click Star1", "click Star2");
        Assert.Equal((2, 2), (Plays("SideR"), Plays("SideL")));
    }

    [Fact]
    public void MatchingHighStarsAdvanceAllSix()
    {
        // One high star alone fires nothing; the matching pair sets every ordinary star to 1 and
        // fires both sides and the heart.
        Run("click HighStar6");
        Assert.Equal(0, Plays("SideR"));
        Run("click HighStar7");
        Assert.All(Enumerable.Range(0, 6), i => Assert.Equal(1, Param("Star" + i, "star")));
        Assert.Equal((1, 1), (Plays("SideR"), Plays("SideL")));
        Assert.True(Find("Heart").transform.localScale.x < 1);
    }

    [Fact]
    public void GaugeClimaxesAtAHundredAndFallsBackToTwentyFive()
    {
        Run("click LoopButton", "wait 9.7");
        Assert.Equal(("50", 0.5f, 1), (Text("GaugeNumber"), Get<Image>("Gauge").fillAmount, Param("Ecstasy", "anime")));
        Run("wait 10", "click LoopButton");
        // The fill is the gauge over 100 in both checks: 50 gives 0.5 and 25 gives 0.25. The range
        // up to 103 leaves room for the last gain passing 100.
        Assert.InRange(int.Parse(Text("GaugeNumber")), 100, 103);
        Assert.Equal((2, true), (Param("Ecstasy", "anime"), Param("Shio", "anime")));
        Assert.True(Find("Heart").transform.localScale.x < 1);

        Run("wait 2");
        Assert.Equal((1, false), (Param("Ecstasy", "anime"), Param("Shio", "anime")));
        Run("wait 1");
        Assert.Equal(("25", 0.25f), (Text("GaugeNumber"), Get<Image>("Gauge").fillAmount));
    }

    [Fact]
    public void GaugeThresholdsSpeakOnceAndWaitForTheDrop()
    {
        Ecstasy gauge = Get<Ecstasy>("Ecstasy");
        // Gains are applied directly, outside any frame. 49 leaves the anime parameter never set
        // (null), and one more reaches 50 and stage 1. Adding 25 makes 75 and stage 2 at once, and
        // adding 30 makes 105, which resets dankai to 0 and starts Shio.
        gauge.ePluss(49);
        Assert.Null(Param("Ecstasy", "anime"));
        gauge.ePluss(1);
        Run("wait 1");
        Assert.Equal((1, 1, "Line 2."), (gauge.dankai, Param("Ecstasy", "anime"), Text("Serihu")));
        gauge.ePluss(25);
        Assert.Equal((2, 2), (gauge.dankai, Param("Ecstasy", "anime")));
        gauge.ePluss(30);
        Run("wait 1");
        Assert.Equal((0, true, "Line 4."), (gauge.dankai, Param("Shio", "anime"), Text("Serihu")));
        gauge.ePluss(1);
        Run("wait 0.5");
        Assert.Equal((true, "Line 4."), (Param("Shio", "anime"), Text("Serihu")));

        // Three seconds into the climax the gauge is back to 25; adding 25 then reaches stage 1
        // again without a new line.
        Run("wait 2.5");
        Assert.Equal((25, false, "Line 5."), (gauge.math, Param("Shio", "anime"), Text("Serihu")));
        gauge.ePluss(25);
        Run("wait 1");
        Assert.Equal((1, "Line 5."), (gauge.dankai, Text("Serihu")));
    }

    [Fact]
    public void DialogueTypesAndEachCallMovesToTheNextLine()
    {
        Assert.Equal("L", Text("Serihu"));
        Run("wait 0.1");
        Assert.Equal("Li", Text("Serihu"));
        Serihu serihu = Get<Serihu>("Serihu");
        serihu.serihuStart();
        Assert.Equal("L", Text("Serihu"));
        Run("wait 1");
        Assert.Equal("Line 2.", Text("Serihu"));

        foreach (int line in new[] { 3, 4, 5, 6, 7, 5, 6, 7, 5 })
        {
            serihu.serihuStart();
            Run("wait 1");
            Assert.Equal("Line " + line + ".", Text("Serihu"));
        }
    }
}
