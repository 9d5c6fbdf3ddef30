/*
 * Plays the main stage, which the constructor opens before every test, and checks block scoring,
 * the paddle following the mouse, the menu and space key, lives with paddle respawn, save slots,
 * the moving stopper and the back button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainGameTests : Play
{
    /// <summary>
    /// Play's constructor runs first, so each test starts from a fresh save copy before entering
    /// the main game.
    /// </summary>
    public MainGameTests() => Run("click MainGameButton");

    [Fact]
    public void BlocksScoreAndGoUnlessScoringIsOff()
    {
        Run("hit Block2");
        Assert.Equal("200", Text("Score"));
        Assert.Null(Find("Block2"));

        // With scoreBool set, the hit still removes Block1 but the score stays at 200.
        Get<Score>("Score").scoreBool = true;
        Run("hit Block1");
        Assert.Equal("200", Text("Score"));
        Assert.Null(Find("Block1"));
    }

    [Fact]
    public void PaddleFollowsTheMouse()
    {
        // A mouse x of 600 puts both paddle and ball at about 3.333, checked to three decimals.
        Run("mouse 600");
        Assert.Equal(10f / 3, Find("Paddle").transform.position.x, 3);
        Assert.Equal(10f / 3, Find("Ball").transform.position.x, 3);
    }

    [Fact]
    public void SpaceLeavesTheMenuAndRestartsAfterAGameOver()
    {
        Run("key space");
        Assert.Null(Find("Menu"));

        LoseAllLives();
        // Game over, then space goes to Select and the button reopens MainGame; the menu is still
        // there after the following space, and only the next space removes it.
        Run("key space", "click MainGameButton", "key space");
        Assert.Equal("MainGame", Scene);
        Assert.NotNull(Find("Menu"));
        Run("key space");
        Assert.Null(Find("Menu"));
    }

    [Fact]
    public void LosingABallRespawnsThePaddleAndTheLastLifeSaves()
    {
        // One lost ball leaves two lives and swaps the paddle for a clone under Canvas at y -4,
        // with exactly one ball and one paddle script left.
        Run("hit Block3", "hit Bottom");
        Assert.Equal("残り2", Text("Lives"));
        Assert.Null(Find("Paddle"));
        GameObject paddle = Find("Paddle(Clone)");
        Assert.Equal("Canvas", paddle.transform.parent.gameObject.name);
        Assert.Equal(-4, paddle.transform.position.y);
        Assert.Equal("Ball", Assert.Single(GameObject.FindGameObjectsWithTag("Ball")).name);
        Assert.Single(Object.FindObjectsOfType<Paddle_script>());

        Run("hit Bottom", "hit Bottom");
        Assert.Equal("GameOver", Scene);
        // Stage 1 writes its 300 to slot 0 and 1 to slot 4; the Bonus4 run below writes to slot 1
        // and puts 2 in slot 4.
        Assert.Equal(new[] { 300, 0, 0, 0, 1 }, Save.Take(5));
    }

    [Fact]
    public void BonusStageSavesInItsOwnSlot()
    {
        Run("scene Bonus4", "hit Block1");
        LoseAllLives();
        Assert.Equal(new[] { 0, 100, 0, 0, 2 }, Save.Take(5));
    }

    [Fact]
    public void StopperTurnsAtItsEndsAndPulsesWhenHit()
    {
        // After 1 second the stopper is near x 2, still there a second later, and near -2 after 3
        // more, within 0.2.
        foreach (float x in new[] { 2f, 2f, -2f })
        {
            Run(x < 0 ? "wait 3" : "wait 1");
            Assert.Equal(x, Find("Stopper").transform.position.x, 0.2f);
        }

        // Just after a hit its x scale lies between 0.8 and 0.95, and it is back to 1 half a
        // second later.
        Run("hit Stopper", "wait 0.05");
        Assert.InRange(Find("Stopper").transform.localScale.x, 0.8f, 0.95f);
        Run("wait 0.5");
        Assert.Equal(1, Find("Stopper").transform.localScale.x);
    }

    [Fact]
    public void BackButtonJumpsToSelect()
    {
        Run("click Back");
        Assert.Equal("Select", Scene);
    }
}
