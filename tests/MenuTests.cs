/*
 * Checks the score menu and the level select buttons. The score menu reads the current level's
 * saved counts and limits, shows four figures, stores the final score and a star count, and its
 * buttons load a scene about one second after the panels move. The level buttons show lock state,
 * score and stars from saved keys, and only an unlocked one loads its level.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class MenuTests : SceneTest
{
    /// <summary>
    /// With limits 10 and 20, the final score is the bonus count plus the box count plus the whole
    /// rest seconds. So 3 + 2 + 5 = 10 reaches the good limit for 2 stars, 5 + 5 + 10 = 20 reaches
    /// the excellent limit for 3, and 1 + 1 + 1 = 3 gives 1.
    /// </summary>
    [Theory]
    [InlineData(3, 2, 5.9f, 10, 2)]
    [InlineData(5, 5, 10.5f, 20, 3)]
    [InlineData(1, 1, 1, 3, 1)]
    public void ScoreMenuShowsAndSavesTheFinalScoreAndStars(int bonus, int boxes, float rest, int final, int stars)
    {
        PlayerPrefs.SetInt("currentLevelIndex", 2);
        PlayerPrefs.SetInt("Level2_goodLimit", 10);
        PlayerPrefs.SetInt("Level2_excellentLimit", 20);
        PlayerPrefs.SetInt("Level2_bonusCount", bonus);
        PlayerPrefs.SetInt("Level2_yellowBoxCount", boxes);
        PlayerPrefs.SetFloat("Level2_restTimeValue", rest);
        Engine.Load("ScoreMenu");
        Step();
        // The rest time is shown truncated, as the int cast in the expected string does, so 5.9
        // shows as 5.
        Assert.Equal(bonus + " " + boxes + " " + (int)rest + " " + final, scoreMenu.bonusScoreText.Text + " " +
            scoreMenu.powerBoxScoreText.Text + " " + scoreMenu.restTimeScoreText.Text + " " + scoreMenu.levelScoreText.Text);
        Assert.Equal(final, PlayerPrefs.GetInt("Level2_finalScore"));
        Assert.Equal(stars, PlayerPrefs.GetInt("Level2_State"));
    }

    [Fact]
    public void ALevelPlayedToItsFinishShowsItsStarsAndScoreInTheMainMenu()
    {
        Level l = Level(1);
        Run(4);
        Trigger(l.pivot, l.bonus);
        Run(0.1f);
        Trigger(l.pivot, l.finish);
        Run(0.1f);
        Assert.Equal("28", scoreMenu.levelScoreText.Text);
        menuButtons.gameObject.SendMessage("GoToMainMenu");
        Run(1.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal("28", levelButtons[0].scoreText.Text);
        // A score of 28 is above the excellent limit, so the first button lights its excellent
        // star. Level 2's lock icon sits at z 0.5, the value an unlocked button shows in
        // LevelButtonsShowLockScoreAndStars.
        Assert.True(levelButtons[0].excellent.active);
        Assert.Equal(0.5f, levelButtons[1].locked.transform.position.z);
    }

    [Theory]
    [InlineData("GoToMainMenu", "MainMenu")]
    [InlineData("CallLevel", "Level_4")]
    [InlineData("RestartLevel", "Level_3")]
    public void ScoreMenuButtonsLoadTheirSceneASecondAfterThePanelsMove(string button, string scene)
    {
        // currentLevelIndex 3 decides the targets: CallLevel loads level 4 and RestartLevel
        // reloads level 3.
        PlayerPrefs.SetInt("currentLevelIndex", 3);
        Engine.Load("ScoreMenu");
        Step();
        menuButtons.gameObject.SendMessage(button);
        // The button panel leaves at once, but the scene only changes between 0.9 and 1.1 seconds
        // later.
        Assert.False(menuButtons.buttonPanel.isIn);
        Run(0.9f);
        Assert.Equal("ScoreMenu", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void LevelButtonsShowLockScoreAndStars()
    {
        PlayerPrefs.SetInt("Level1_State", 3);
        PlayerPrefs.SetInt("Level1_finalScore", 25);
        // Level 2 has a saved score but no unlock key, and its score text must stay empty.
        PlayerPrefs.SetInt("Level2_finalScore", 7);
        Engine.Load("MainMenu");
        Step();
        LevelState open = levelButtons[0], locked = levelButtons[1];
        // Lock icon and score text trade depths. An open level puts the lock at z 0.5 and the
        // score at -1, and a locked level the reverse.
        Assert.Equal((0.5f, -1f, "25"), (open.locked.transform.position.z, open.scoreText.transform.position.z, open.scoreText.Text));
        Assert.Equal((-1f, 1f, ""), (locked.locked.transform.position.z, locked.scoreText.transform.position.z, locked.scoreText.Text));
        Assert.True(open.bad.active && open.good.active && open.excellent.active);
        Assert.False(locked.bad.active || locked.good.active || locked.excellent.active);
    }

    /// <summary>
    /// State 1 lights only the bad star and state 2 adds the good one. A state of 4 lights none.
    /// </summary>
    [Theory]
    [InlineData(2, true, true, false)]
    [InlineData(1, true, false, false)]
    [InlineData(4, false, false, false)]
    public void StarsFollowTheLevelsState(int state, bool bad, bool good, bool excellent)
    {
        PlayerPrefs.SetInt("Level1_State", state);
        Engine.Load("MainMenu");
        Step();
        Assert.Equal((bad, good, excellent), (levelButtons[0].bad.active, levelButtons[0].good.active, levelButtons[0].excellent.active));
    }

    [Fact]
    public void ALevelLoadsASecondAfterItsTapAndALockedOneIgnoresIt()
    {
        Engine.Load("MainMenu");
        Step();
        // Level 2 is locked, so its tap leaves the scene and loading panel unchanged even after
        // 1.5 seconds.
        levelButtons[1].gameObject.SendMessage("Load_level");
        Run(1.5f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.False(levelButtons[1].loadingPanel.isIn);
        levelButtons[0].gameObject.SendMessage("Load_level");
        Assert.True(levelButtons[0].loadingPanel.isIn && levelButtons[0].blackPanel.isIn);
        Run(0.9f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("Level_1", Application.loadedLevelName);
    }
}
