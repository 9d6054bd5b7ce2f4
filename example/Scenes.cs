// The host's part: the game's scenes (not part of the project) built from its own classes and wired
// as the scenes wire them, and what physics and the touch screen would send. Art is left blank.
// Used by the example (Program.cs) and by the tests.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level
{
    public PerLevelState state;
    public TimeCounter timer;
    public GameObject pivot, model, rootJoint;
    public GP_CharacterController runner;
    public CharacterSoundFX sounds;
    public ScoreText score;
    public BonusCountText bonusText;
    public YellowBoxCountText boxText;
    public UIPanel nitroPanel, timeStopperPanel, ghostRunnerPanel, bonusMagnetPanel, scorePanel;
    public GameObject bonus, box, redLine, nitro, finish;
    public readonly List<GameObject> track = new List<GameObject>();
}

public static class Scenes
{
    /// <summary>
    /// Every Step is one frame of 0.02 s of real time, so 50 Steps make one second; Swipe passes
    /// the same value as the touch's deltaTime.
    /// </summary>
    public const float dt = 0.02f;
    public static Level level;
    public static ScoreMenu scoreMenu;
    public static MenuTrigger menuButtons;
    public static LevelState[] levelButtons;

    public static void Register()
    {
        // Levels 1 to 30 all get the same layout and differ only in currentLevel; the main menu
        // gets buttons for levels 1 and 2.
        for (int n = 1; n <= 30; n++)
        {
            // A copy of the loop variable, because a C# for loop shares one variable among its
            // lambdas and without the copy every builder would see 31.
            int number = n;
            Engine.scenes["Level_" + n] = () => level = Level(number);
        }
        Engine.scenes["ScoreMenu"] = () => ScoreMenu();
        Engine.scenes["MainMenu"] = () => MainMenu(1, 2);
    }

    /// <summary>
    /// localPosition is set after the parent, so y and z count from the parent; a null parent
    /// leaves a root object, which Engine.Load removes on the next load unless it is kept.
    /// </summary>
    public static GameObject Make(string name, string tag = "Untagged", float z = 0, GameObject parent = null, float y = 0)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(0, y, z);
        return o;
    }

    /// <summary>
    /// The callback runs right after AddComponent; since Start is only called from Engine.Frame,
    /// fields set here are in place when Start runs.
    /// </summary>
    public static T Add<T>(GameObject o, Action<T> wire = null) where T : Component
    {
        T c = o.AddComponent<T>();
        wire?.Invoke(c);
        return c;
    }

    // Something physics can touch: a collider with the given tag.
    public static GameObject Thing(string tag, float z = 0)
    {
        GameObject o = Make(tag, tag, z);
        Add<Collider>(o);
        return o;
    }

    // A panel that the scene puts at y, and that shows at y shown and is hidden at y hidden.
    public static UIPanel Panel(string name, float y = 0, float hidden = 300, float shown = 0) => Add<UIPanel>(Make(name, y: y), p =>
    {
        p.shownPosition = new Vector3(0, shown, 0);
        p.hiddenPosition = new Vector3(0, hidden, 0);
    });
    public static SpriteText Text(string name) => Add<SpriteText>(Make(name));
    public static AudioSource Sound(string name, string tag = "SoundFX") => Add<AudioSource>(Make(name, tag));

    // What physics sends when two colliders meet: each object gets the other's collider.
    public static void Trigger(GameObject a, GameObject b, string message = "OnTriggerEnter")
    {
        // b's Collider, or null if it has none, goes to a, and a's goes to b, so scripts on either
        // side see whom they met.
        a.SendMessage(message, b.GetComponent<Collider>());
        b.SendMessage(message, a.GetComponent<Collider>());
    }

    // One frame; then the triggers along the track that the runner has reached.
    public static void Step(Level l = null)
    {
        Engine.Frame(dt);
        // With no level, or once the runner is destroyed by a scene load, only the frame runs.
        if (l == null || !l.runner) return;
        // Iterates a copy because met objects are removed, so each triggers at most once, on the
        // first Step in which the pivot's world z reaches its z; e.g. the bonus at z 20 fires in
        // the first Step with the pivot at 20 or more. Destroyed objects are dropped without a
        // trigger.
        foreach (GameObject t in l.track.ToArray())
            if (!t || t.transform.position.z <= l.pivot.transform.position.z)
            {
                l.track.Remove(t);
                if (t) Trigger(l.pivot, t);
            }
    }

    // A finger put down, moved by (x, y) and lifted, over three frames.
    public static void Swipe(float x, float y, Level l = null)
    {
        // Engine.Frame clears the touches after each frame, so each phase is seen in exactly one
        // frame; all three carry the full (x, y) delta.
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
        {
            Engine.touches = new[] { new Touch { phase = phase, deltaPosition = new Vector2(x, y), deltaTime = dt } };
            Step(l);
        }
    }

    // The runner's body, with its clips.
    public static GameObject Model(GameObject pivot)
    {
        // A child of the pivot at zero offset, so it moves with the pivot; five clips last 0.9 s
        // and the two side jumps 0.6 s.
        GameObject model = Make("Character", parent: pivot);
        Animation clips = Add<Animation>(model);
        foreach (string clip in new[] { "run", "jump", "slide", "death", "timedeath" }) clips.AddClip(clip, 0.9f);
        clips.AddClip("leftjump", 0.6f);
        clips.AddClip("rightjump", 0.6f);
        return model;
    }

    public static Level Level(int n)
    {
        var l = new Level();
        // The level number, the good and excellent values, a level time of 30 and the three
        // switches go to PerLevelState, whose GameObject the timer, the runner and the finish all
        // share.
        l.state = Add<PerLevelState>(Make("PerLevelState"), s =>
        {
            s.currentLevel = n;
            s.good = 10;
            s.excellent = 20;
            s.levelTime = 30;
            s.sliding = s.jumping = s.gravity = true;
        });
        // Tagged Character and given a Collider, the pivot is the object that Step passes to every
        // track object it meets.
        l.pivot = Make("CharacterPivot", "Character");
        Add<Collider>(l.pivot);
        l.model = Model(l.pivot);
        Add<Renderer>(l.model);
        // One unit above the model and its child, so it follows the pivot too.
        l.rootJoint = Make("RootJoint", parent: l.model, y: 1);
        // The timer updates before the runner that reads it, as the scene's script order has it.
        l.timer = Add<TimeCounter>(Make("TimeCounter"), t =>
        {
            t.counterMinutes = Text("Minutes");
            t.counterSeconds = Text("Seconds");
            t.counterMiliSeconds = Text("MiliSeconds");
            t.character = l.pivot;
            t.perLevelStateObject = l.state.gameObject;
        });
        // The four power-up panels start at y 300, their hidden height, and the score panel at 0,
        // where it shows.
        l.nitroPanel = Panel("NitroPanel", 300);
        l.timeStopperPanel = Panel("TimeStopperPanel", 300);
        l.ghostRunnerPanel = Panel("GhostRunnerPanel", 300);
        l.bonusMagnetPanel = Panel("BonusMagnetPanel", 300);
        l.scorePanel = Panel("ScoreTextPanel");
        GameObject streak = Make("NitroLightStreakFX", z: -100);
        Add<ParticleEmitter>(streak);
        l.runner = Add<GP_CharacterController>(l.pivot, r =>
        {
            r.character = l.model;
            r.characterPivot = l.pivot;
            r.rootJoint = l.rootJoint.transform;
            r.nitroPanel = l.nitroPanel;
            r.timeStopperPanel = l.timeStopperPanel;
            r.ghostRunnerPanel = l.ghostRunnerPanel;
            r.bonusMagnetPanel = l.bonusMagnetPanel;
            r.scoreTextPanel = l.scorePanel;
            r.nitroFX = Make("NitroFX", z: -100);
            r.nitroLightStreakFX = streak;
            r.nitroTime = r.timeStopperTime = r.ghostRunnerTime = r.bonusMagnetTime = 3;
            r.jumpSFX = Sound("JumpSFX");
            r.slideSFX = Sound("SlideSFX");
            r.staticDeathSFX = Sound("StaticDeathSFX");
            r.timeDeathSFX = Sound("TimeDeathSFX");
            r.wallJumpSFX = Sound("WallJumpSFX");
            r.counterSFX = Sound("CounterSFX");
            r.runSpeed = 10;
            r.deathSpeed = 10;
            r.timeCounter = l.timer.gameObject;
            r.perLevelState = l.state.gameObject;
            // The scene name the runner loads after the finish; it must match the key that
            // Register gives the score menu builder, or Engine.Load builds nothing.
            r.scoreMenuLevel = "ScoreMenu";
        });
        l.sounds = Add<CharacterSoundFX>(l.pivot, s =>
        {
            s.crashSFX = Sound("CrashSFX");
            s.characterLastBreathSFX = Sound("LastBreathSFX");
            s.electricalDeathSFX = Sound("ElectricalDeathSFX");
            s.endOfLevelSFX = Sound("EndOfLevelSFX");
            s.yellowBoxSFX1 = Sound("YellowBoxSFX1");
            s.yellowBoxSFX2 = Sound("YellowBoxSFX2");
            s.bonusSFX1 = Sound("BonusSFX");
            s.bonusMagnetSFX = Sound("BonusMagnetSFX");
            s.ghostRunnerSFX = Sound("GhostRunnerSFX");
            s.nitroSFX = Sound("NitroSFX");
            s.timeStopperSFX = Sound("TimeStopperSFX");
            s.redLineTriggerSFX = Sound("RedLineSFX");
            s.bonusFeaturesPanelBeepSFX = Sound("BeepSFX");
        });
        Add<ChangeCharacterMaterial>(l.model, c =>
        {
            c.materialNormal = new Material { name = "Normal" };
            c.materialGhostRunner = new Material { name = "GhostRunner" };
            c.characterPivot = l.pivot;
        });
        GameObject hud = Make("HUD");
        // All three HUD scripts sit on one object and read the pivot.
        l.score = Add<ScoreText>(hud, s => { s.scoreText = Text("ScoreText"); s.character = l.pivot; });
        l.bonusText = Add<BonusCountText>(hud, s => { s.bonusScoreText = Text("BonusCount"); s.character = l.pivot; });
        l.boxText = Add<YellowBoxCountText>(hud, s => { s.yellowBoxScoreText = Text("YellowBoxCount"); s.character = l.pivot; });

        GameObject Along(string tag, float z)
        {
            GameObject o = Thing(tag, z);
            l.track.Add(o);
            return o;
        }
        l.bonus = Along("Bonus", 20);
        Add<BonusCollect>(l.bonus, b => b.bonusFXPlus = Make("BonusFX", z: -100).transform);
        // Tagged Death; the example swipes down at z 52, eight units before it.
        l.box = Along("Death", 60);
        Add<BoxExplosion>(l.box, b => b.explosionPrefab = Make("BoxExplosionFX", z: -100).transform);
        l.redLine = Along("RedLine", 90);
        Add<RedLinePenalty>(l.redLine, r => { r.redLinePenaltyFX = Make("RedLineFX", z: -100).transform; r.redObject = l.redLine; });
        l.nitro = Along("Nitro", 110);
        l.finish = Along("Finish", 200);
        // The finish reaches the same PerLevelState object as the runner and the timer.
        Add<UnlockNextLevel>(l.finish, u => u.perLevelStateObject = l.state.gameObject);
        return l;
    }

    public static void ScoreMenu()
    {
        GameObject menu = Make("ScoreMenu");
        // ScoreMenu and MenuTrigger share one object, so a message sent to menuButtons.gameObject
        // reaches both scripts.
        scoreMenu = Add<ScoreMenu>(menu, s =>
        {
            s.bonusScoreText = Text("BonusScore");
            s.powerBoxScoreText = Text("PowerBoxScore");
            s.restTimeScoreText = Text("RestTimeScore");
            s.levelScoreText = Text("LevelScore");
        });
        menuButtons = Add<MenuTrigger>(menu, m =>
        {
            m.nextLevelNumber = Text("NextLevelNumber");
            m.nextLevelLevelText = Text("NextLevelLevelText");
            m.nextLevelMainText = Text("NextLevelMainText");
            m.nextLevelMenuText = Text("NextLevelMenuText");
            m.levelNamePanel = Panel("LevelNamePanel");
            // Panels given 300 start hidden; the others start at 0, where they show.
            m.nextLevelPanel = Panel("NextLevelPanel", 300);
            m.mainMenuPanel = Panel("MainMenuPanel", 300);
            m.bonusScorePanel = Panel("BonusScorePanel");
            m.levelScorePanel = Panel("LevelScorePanel");
            m.powerBoxScorePanel = Panel("PowerBoxScorePanel");
            m.buttonPanel = Panel("ButtonPanel");
            m.restTimeScorePanel = Panel("RestTimeScorePanel");
            m.loadingTextPanel = Panel("LoadingTextPanel", 300);
            m.restartingTextPanel = Panel("RestartingTextPanel", 300);
        });
    }

    // The level buttons; each shows its score through LevelScoreTaken, which starts first.
    public static void MainMenu(params int[] levels)
    {
        // The SpriteText made per button is given to both scripts, and levelStateObject is the
        // button itself, the object that also carries LevelState.
        levelButtons = Array.ConvertAll(levels, n =>
        {
            GameObject button = Make("Level" + n);
            SpriteText scoreText = Text("Level" + n + "Score");
            Add<LevelScoreTaken>(button, s => { s.levelScoreText = scoreText; s.levelStateObject = button; });
            return Add<LevelState>(button, s =>
            {
                s.levelNumber = n;
                s.bad = Make("Bad");
                s.good = Make("Good");
                s.excellent = Make("Excellent");
                // Locked is a UIButton on its own root object; the example reads its z to tell
                // locked from unlocked.
                s.locked = Add<UIButton>(Make("Locked"));
                s.scoreText = scoreText;
                s.loadingPanel = Panel("LoadingPanel", 300);
                s.blackPanel = Panel("BlackPanel", 300);
            });
        });
    }
}
