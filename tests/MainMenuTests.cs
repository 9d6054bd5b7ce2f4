/*
 * Exercises the main menu scripts: the button handler that opens sector panels, resets progress
 * and quits, the lock display of sector buttons, the sound toggles, the page circles under scroll
 * lists, the start-up fade and the link buttons. Components are built in code and their public
 * fields are filled by Wire before a Step lets them start.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Scenes;

public class MainMenuTests : SceneTest
{
    // Fills every field of the given type, as the scene's inspector does.
    static void Wire<T>(Component c, Func<string, T> make)
    {
        // Only public fields whose declared type equals T exactly are set. Each one gets its own
        // object from make, created from that field's name.
        foreach (FieldInfo f in c.GetType().GetFields())
            if (f.FieldType == typeof(T)) f.SetValue(c, make(f.Name));
    }

    /// <summary>
    /// Every UIPanel field of the button handler gets its own panel named after the field. The
    /// theme sound is set separately because it is not a panel.
    /// </summary>
    static ButtonInvoke Buttons() => Add<ButtonInvoke>(Make("Buttons"), b =>
    {
        Wire(b, name => Panel(name, 300));
        b.themaSFX = Sound("Theme", "Sound");
    });

    [Fact]
    public void SectorPanelsOpenOnlyWhenTheirKeyExists()
    {
        // Sector 2's key exists with value 0, and the test expects that to open it, so only the
        // key's presence counts. Sector 1 has no key and stays shut, while sector 0 opens without
        // any key.
        PlayerPrefs.SetInt("Sector2IsActive", 0);
        ButtonInvoke b = Buttons();
        Step();
        b.gameObject.SendMessage("sector_0_BackPanelBringIn");
        b.gameObject.SendMessage("sector_1_BackPanelBringIn");
        b.gameObject.SendMessage("sector_2_BackPanelBringIn");
        Assert.True(b.sector_0_Panel.isIn && b.sector_0_backPanel.isIn);
        Assert.False(b.sector_1_Panel.isIn || b.sector_1_backPanel.isIn);
        Assert.True(b.sector_2_Panel.isIn && b.sector_2_backPanel.isIn);
        // Opening a sector moves the selection panel out with a Dismiss Forward transition.
        Assert.Equal("Dismiss Forward", b.panelSectorSelection.lastTransition);
        // Dismissing sector 2 takes both of its panels out and brings the selection panel back.
        b.gameObject.SendMessage("sector_2_BackPanelDismiss");
        Assert.False(b.sector_2_Panel.isIn || b.sector_2_backPanel.isIn);
        Assert.True(b.panelSectorSelection.isIn);
    }

    [Fact]
    public void ResetWipesProgressAndReloadsTheMainMenuASecondLater()
    {
        PlayerPrefs.SetInt("Level5_Unlock", 1);
        PlayerPrefs.SetInt("Sector1IsActive", 1);
        // The Menu scene is loaded first so the later checks can tell the delayed reload apart
        // from the current scene.
        Engine.Load("Menu");
        ButtonInvoke b = Buttons();
        Step();
        // Reset is expected to mute the theme, bring in the black panel, delete the saved progress
        // keys and write level 1's unlock back at once.
        b.gameObject.SendMessage("ResetGame");
        Assert.True(b.themaSFX.mute && b.resetBlackPanel.isIn);
        Assert.False(PlayerPrefs.HasKey("Level5_Unlock") || PlayerPrefs.HasKey("Sector1IsActive"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1_Unlock"));
        // At 0.9 seconds the scene is unchanged, and by 1.1 seconds MainMenu is loaded.
        Run(0.9f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void QuitAndEscapeQuit(bool escape)
    {
        ButtonInvoke b = Buttons();
        Step();
        Assert.False(Application.quitRequested);
        // Escape is added as a pressed key for the next Step, while the other case sends QuitApp
        // directly. Both paths must set quitRequested.
        if (escape) Engine.keys.Add(KeyCode.Escape);
        else b.gameObject.SendMessage("QuitApp");
        Step();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LockedSectorsButtonsAreDisabled()
    {
        // Only sector 1's key exists. Its lock icon stays in the normal state, while every part of
        // sector 3's button is disabled.
        PlayerPrefs.SetInt("Sector1IsActive", 0);
        SectorLockedOnOff s = Add<SectorLockedOnOff>(Make("SectorLock"), c => Wire(c, name => Add<UIButton>(Make(name))));
        Step();
        Assert.Equal(UIButton.CONTROL_STATE.NORMAL, s.sector1_lockIcon.controlState);
        foreach (UIButton button in new[] { s.sector3_name, s.sector3_image, s.sector3_lockIcon })
            Assert.Equal(UIButton.CONTROL_STATE.DISABLED, button.controlState);
    }

    [Fact]
    public void MusicAndEffectsTogglesSaveAndApply()
    {
        // A stored GameSoundMute of 1 must mute the theme and show the music toggle as off at
        // start.
        PlayerPrefs.SetInt("GameSoundMute", 1);
        SoundOnOffTrigger s = Add<SoundOnOffTrigger>(Make("Sound"), c =>
        {
            Wire(c, name => Add<UIStateToggleBtn>(Make(name)));
            c.gameSound = Sound("Theme", "Sound");
        });
        Step();
        Assert.True(s.gameSound.mute);
        Assert.Equal("off", s.soundOnOffToggleBTN.StateName);
        // Each toggle is tapped before its trigger message is sent, as a button press would be.
        // Music then unmutes and saves 0, while effects save 1.
        s.soundOnOffToggleBTN.Tap();
        s.gameObject.SendMessage("SoundTrigger");
        s.soundFXOnOffToggleBTN.Tap();
        s.gameObject.SendMessage("SoundFXTrigger");
        Assert.False(s.gameSound.mute);
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("GameSoundMute"), PlayerPrefs.GetInt("GameSoundFXMute")));
    }

    /// <summary>
    /// Each case gives the component type, its item count and spring value, a scroll position and
    /// the expected circle offset. For 7 sector items at position 0.5 the offset is 3 * 39.52 / 6,
    /// about 19.76. The tutorial list gives 30 at 0.5 and 60 at 1, so its offset grows in step with
    /// the position.
    /// </summary>
    [Theory]
    [InlineData(typeof(SectorScrollListCircle), 7, 0.05f, 0.5f, 3 * 39.52f / 6)]
    [InlineData(typeof(TutorialScrollListCircle), 11, 0.02f, 0.5f, 30)]
    [InlineData(typeof(TutorialScrollListCircle), 11, 0.02f, 1, 60)]
    [InlineData(typeof(CreditsScrollListCircle), 5, 0.05f, 0.5f, 6.6f)]
    public void PageCirclesFollowTheScrollPosition(Type type, float items, float spring, float position, float offset)
    {
        GameObject o = Make("Circles");
        Component c = o.AddComponent(type);
        UIScrollList list = Add<UIScrollList>(Make("List"));
        UIButton circle = Add<UIButton>(Make("Circle"));
        // Every UIScrollList field is set to the one list and every UIButton field to the one
        // circle, whatever their names.
        Wire(c, _ => list);
        Wire(c, _ => circle);
        // These fields are set by name through reflection because the component is only known here
        // as a Type.
        type.GetField("itemValue").SetValue(c, items);
        type.GetField("springValue").SetValue(c, spring);
        Step();
        // The first Step lets the component start, and the second lets it react to the new scroll
        // position.
        list.ScrollPosition = position;
        Step();
        Assert.Equal(offset, circle.offset.x, 3);
    }

    [Fact]
    public void StartScreensFadeInAndLoadTheMainMenuAfterTwoSeconds()
    {
        UIPanel fade = Panel("FadeToBlack", 300);
        Add<FadeToBlack>(Make("Fade"), f => f.fadeToBlackPanel = fade);
        Add<LoadingButtonInvoke>(Make("Loading"));
        Step();
        // The fade panel is in after the first Step. The loader must not have switched scene at
        // 1.9 seconds, but must have by 2.1.
        Assert.True(fade.isIn);
        Run(1.9f);
        Assert.Equal("", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void WebLinksOpenTheirPages()
    {
        GameObject links = Make("Links");
        Add<WebLink>(links);
        Add<FaceBookWebLink>(links);
        // Both link components sit on one object, so each SendMessage reaches whichever of them
        // has that method. Each check only looks at the start of the opened address.
        links.SendMessage("CallWeb");
        Assert.StartsWith("http://www.", Application.openedURL);
        links.SendMessage("CallFacebook");
        Assert.StartsWith("http://www.facebook.com/", Application.openedURL);
        links.SendMessage("CallTwitter");
        Assert.StartsWith("https://twitter.com/", Application.openedURL);
    }
}
