/*
 * Checks the in-level HUD: the score counter and its colour, the bonus and yellow-box counters,
 * the power-up countdowns with their beeps, and the progress icon that slides toward the finish.
 * Each test builds a level through the shared scene helpers and advances simulated time with Run.
 * It then reads the text, colour or offset that the HUD components expose.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class HudTests : SceneTest
{
    [Fact]
    public void ScoreGrows200ASecondAfterTheFirstTwoAndCountsShow()
    {
        Level l = Level(1);
        Run(2);
        // After two seconds the score still reads 0. One more second brings it to 200, so the
        // score only starts climbing once the first two seconds are past.
        Assert.Equal("0", l.score.scoreText.Text);
        Run(1);
        Assert.Equal("200", l.score.scoreText.Text);
        Assert.Equal(new Color(0, 1, 1), l.score.scoreText.color);
        // With scoreFreeze cleared, the score is expected to stop at 200 and its text to turn red.
        l.runner.scoreFreeze = 0;
        Run(1);
        Assert.Equal("200", l.score.scoreText.Text);
        Assert.Equal(new Color(1, 0, 0), l.score.scoreText.color);
        // One bonus pickup, then a box hit made while sliding. After a Step, the bonus counter and
        // the yellow box counter are each expected to read 1.
        Trigger(l.pivot, Thing("Bonus"));
        Swipe(0, -100);
        Trigger(l.pivot, Thing("Death"));
        Step();
        Assert.Equal("1", l.bonusText.bonusScoreText.Text);
        Assert.Equal("1", l.boxText.yellowBoxScoreText.Text);
    }

    [Fact]
    public void TheScoreIsSavedUnderItsLevelsKey()
    {
        Level l = Level(2);
        Run(3);
        // Calls the score's trigger handler directly with the pivot's own collider. After three
        // seconds the stored value is 200, under the key built from level number 2.
        l.score.OnTriggerEnter(l.pivot.GetComponent<Collider>());
        Assert.Equal(200, PlayerPrefs.GetInt("Level2_restTimeScore"));
    }

    [Fact]
    public void PowerUpSecondsLeftShowWithBeepsAtTwoAndOne()
    {
        Level l = Level(1);
        // Builds the power-up HUD by hand, wiring one text per power-up and the two beep sounds.
        BonusFeaturesText hud = Add<BonusFeaturesText>(Make("BonusFeatures"), b =>
        {
            b.characterPivot = l.pivot;
            b.nitroTimeText = Text("Nitro");
            b.timeStopperTimeText = Text("TimeStopper");
            b.ghostRunnerTimeText = Text("GhostRunner");
            b.bonusMagnetTimeText = Text("BonusMagnet");
            b.beepSFX = Sound("Beep");
            b.beepFinishSFX = Sound("BeepFinish");
        });
        Step();
        Assert.Equal("0", hud.nitroTimeText.Text);
        Trigger(l.pivot, Thing("Nitro"));
        // Half a second into a Nitro the display reads 3, other power-ups still show 0, and no
        // beep has played yet.
        Run(0.5f);
        Assert.Equal("3", hud.nitroTimeText.Text);
        Assert.Equal("0", hud.ghostRunnerTimeText.Text);
        Assert.Equal(0, hud.beepSFX.playCount);
        // Each further second lowers the display by one. Beeps come at 2 and at 1, so the beep
        // play count is 2 by the time 1 shows.
        Run(1);
        Assert.Equal("2", hud.nitroTimeText.Text);
        Run(1);
        Assert.Equal("1", hud.nitroTimeText.Text);
        Assert.Equal(2, hud.beepSFX.playCount);
    }

    [Fact]
    public void ProgressIconMovesAlongItsBarUpTo52()
    {
        Level l = Level(1);
        UIButton icon = Add<UIButton>(Make("Icon"));
        Add<KosanAdamIkon>(Make("Progress"), k => { k.triggerFinish = l.finish.transform; k.characterPivot = l.pivot; k.kosanAdamikon = icon; });
        Run(8.5f);
        // The offset grows in proportion to the distance covered. After 8.5 seconds at 10 units a
        // second the runner is 85 of the 170 units to the finish, so the offset is 85 * 52 / 170,
        // about 26.
        Assert.Equal(85 * 52 / 170f, icon.offset.x, 1);
        Run(9);
        // After 17.5 seconds the runner is past the finish distance, and the offset is held at 52
        // instead of growing further.
        Assert.Equal(52, icon.offset.x);
    }
}
