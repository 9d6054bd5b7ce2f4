// The start: plays level 1 on the engine stand-in frame by frame, with a wall change and a slide
// under the box, then follows the scene loads that the game asks for: the score menu, then the
// main menu.
using System;
using UnityEngine;

// Registers the scene builders, loads Level_1 and drives it frame by frame with Scenes.Step,
// replacing a Step with a Scenes.Swipe once each when the pivot's z passes 30 and 52, and prints
// one status line per whole second of level time. The level loop ends only when the game itself
// loads another scene. The saved keys are then printed, one Step lets the score menu start, and a
// GoToMainMenu message plus further Steps lead to the main menu, whose buttons are listed.
Scenes.Register();
Engine.Load("Level_1");
// Set by the Level_1 builder that Engine.Load has just run; the loop reads this same record every
// frame.
Level l = Scenes.level;
bool turned = false, slid = false;
int shown = 0;
while (Application.loadedLevelName == "Level_1")
{
    float z = l.pivot.transform.position.z;
    // Each flag makes its swipe happen once, and Swipe runs three Steps with the level, so the
    // track's triggers still fire on those frames.
    if (!turned && z >= 30)
    {
        turned = true;
        Console.WriteLine($"z {z:F1}: swipe right");
        Scenes.Swipe(100, 0, l);
    }
    else if (!slid && z >= 52)
    {
        slid = true;
        Console.WriteLine($"z {z:F1}: swipe down");
        Scenes.Swipe(0, -100, l);
    }
    else Scenes.Step(l);
    // The name is checked again because the frame just run may have loaded the score menu, which
    // empties the level and resets timeSinceLevelLoad; shown gives one line per whole second, e.g.
    // at 1.00 s it goes from 0 to 1.
    if (Application.loadedLevelName == "Level_1" && Time.timeSinceLevelLoad >= shown + 1)
    {
        shown++;
        Console.WriteLine($"{shown,2} s  z {l.pivot.transform.position.z,6:F1}  wall {l.runner.currentWall,2}  time {l.timer.counterMinutes.Text}:{l.timer.counterSeconds.Text}.{l.timer.counterMiliSeconds.Text}" +
            $"  score {l.score.scoreText.Text}  bonus {l.bonusText.bonusScoreText.Text}  boxes {l.boxText.yellowBoxScoreText.Text}  speed {l.runner.currentSpeed}");
    }
}
Console.WriteLine($"Finish: saved Level1_bonusCount {PlayerPrefs.GetInt("Level1_bonusCount")}, Level1_yellowBoxCount {PlayerPrefs.GetInt("Level1_yellowBoxCount")}, " +
    $"Level1_restTimeValue {PlayerPrefs.GetFloat("Level1_restTimeValue"):F2}, Level2_Unlock {PlayerPrefs.GetInt("Level2_Unlock")}");

// ScoreMenu.Start runs only in the first frame after the load, so its texts are empty until this
// Step.
Scenes.Step();
Console.WriteLine($"Scene {Application.loadedLevelName}: bonus {Scenes.scoreMenu.bonusScoreText.Text}, boxes {Scenes.scoreMenu.powerBoxScoreText.Text}, " +
    $"seconds left {Scenes.scoreMenu.restTimeScoreText.Text}, final score {Scenes.scoreMenu.levelScoreText.Text}, stars {PlayerPrefs.GetInt("Level1_State")}");
Console.WriteLine("Tap: main menu");
Scenes.menuButtons.gameObject.SendMessage("GoToMainMenu");
while (Application.loadedLevelName == "ScoreMenu") Scenes.Step();

// As with the score menu, the buttons' scripts start in the first frame after the load.
Scenes.Step();
Console.WriteLine($"Scene {Application.loadedLevelName}:");
foreach (LevelState button in Scenes.levelButtons)
    Console.WriteLine($"  level {button.levelNumber}: {(button.locked.transform.position.z > 0 ? "unlocked" : "locked")}, " +
        $"stars {(button.bad.active ? 1 : 0) + (button.good.active ? 1 : 0) + (button.excellent.active ? 1 : 0)}, score '{button.scoreText.Text}'");
