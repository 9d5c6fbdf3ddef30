/*
 * Checks the game-over result screen, the select screen's best label and the Bonus4 button against
 * the save file. Each test either plays a run through commands or seeds the save with Finished and
 * loads a scene directly, then reads UI text, animator parameters or the active scene. Slot 6 of
 * the save is where the best score ends up.
 */
using System;
using System.IO;
using Xunit;

public class GameOverTests : Play
{
    [Fact]
    public void ResultShowsTheRunAndSavesANewBest()
    {
        Run("click MainGameButton", "hit Block1");
        LoseAllLives();
        Assert.Equal("100", Text("ResultScore"));
        Assert.Equal("100", Text("ResultBest"));
        // The fresh save starts with a best of 0, so this run's 100 becomes the new best.
        Assert.Equal(100, Save[6]);
    }

    [Fact]
    public void ResultKeepsAHigherBest()
    {
        // A score of 300 under a best of 500 must leave 500 in place.
        Finished(300, 500);
        Run("scene GameOver");
        Assert.Equal("300", Text("ResultScore"));
        Assert.Equal("500", Text("ResultBest"));
        Assert.Equal(500, Save[6]);
    }

    [Fact]
    public void CommentFollowsTheScore()
    {
        // Each pair reseeds the save and reloads the scene: 500 gives comment 0, 2000 comment 1,
        // 3000 comment 2, 3001 comment 3, and a negative score comment 4.
        foreach ((int score, string comment) in new[] { (-1, "Comment 4."), (500, "Comment 0."), (2000, "Comment 1."), (3000, "Comment 2."), (3001, "Comment 3.") })
        {
            Finished(score, 5000);
            Run("scene GameOver", "wait 1");
            Assert.Equal(comment, Text("ResultSerihu"));
        }
    }

    [Fact]
    public void BestLabelAndStageButtonsFollowTheSave()
    {
        // With the untouched save, Bonus4Button keeps the player on Select; after a best of 500
        // the same click loads Bonus4.
        Assert.Equal("最高得点…0", Text("Best"));
        Run("click Bonus4Button");
        Assert.Equal("Select", Scene);

        Finished(0, 500);
        Run("scene Select");
        Assert.Equal("最高得点…500", Text("Best"));
        Run("click Bonus4Button");
        Assert.Equal("Bonus4", Scene);
    }

    [Fact]
    public void SpaceReturnsToSelectAndAMissingSceneLogsAnError()
    {
        Finished(0, 0);
        Run("scene GameOver", "key space");
        Assert.Equal("Select", Scene);

        // Console output is captured to check the error text; the active scene stays Select after
        // the unknown name.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Run("scene Nowhere");
        Console.SetOut(console);
        Assert.Contains("Error: Scene 'Nowhere'", log.ToString());
        Assert.Equal("Select", Scene);
    }

    [Fact]
    public void EighthTapPlaysTheLastSentenceAndRetryRestartsTheBonus()
    {
        Finished(0, 0);
        Run("scene GameOver", "wait 1");
        Assert.Equal("One.", Text("OverSerihu"));
        // Six clicks leave the animator without an anime value. The seventh sets it to 1 and shows
        // "Two.", and Retry stays on GameOver. Two more clicks set it to 2 and show "Three.", and
        // only then does Retry load Bonus4.
        for (int tap = 1; tap <= 6; tap++) Run("click OverSerihu");
        Assert.Null(Param("OverSerihu", "anime"));

        Run("click OverSerihu", "wait 2");
        Assert.Equal(1, Param("OverSerihu", "anime"));
        Assert.Equal("Two.", Text("OverSerihu"));
        Run("click Retry");
        Assert.Equal("GameOver", Scene);

        Run("click OverSerihu", "wait 2", "click OverSerihu");
        Assert.Equal(2, Param("OverSerihu", "anime"));
        Assert.Equal("Three.", Text("OverSerihu"));
        Run("click Retry");
        Assert.Equal("Bonus4", Scene);
    }
}
