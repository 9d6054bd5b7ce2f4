/*
 * Handles the buttons on the end-of-level result screen. Each one hides the six result panels,
 * brings in a loading or restarting overlay, and starts a one-second coroutine that loads the main
 * menu, the next level or the same level again. Level scenes are named "Level_" plus an index read
 * from the currentLevelIndex preference.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MenuTrigger : MonoBehaviour
{
	public SpriteText nextLevelNumber;
	public SpriteText nextLevelLevelText;
	public SpriteText nextLevelMainText;
	public SpriteText nextLevelMenuText;
	
	/// <summary>
	/// Scene names are kept in fields because the coroutines read them after their delay. A second
	/// button press before the delay ends overwrites them.
	/// </summary>
	private int currentLevelIndex;
	private int nextLevelIndex;
	private string nextLevel;
	private string currentLevel;
	public UIPanel levelNamePanel;
	public UIPanel nextLevelPanel;
	public UIPanel mainMenuPanel;
	public UIPanel bonusScorePanel;
	public UIPanel levelScorePanel;
	public UIPanel powerBoxScorePanel;
	public UIPanel buttonPanel;
	public UIPanel restTimeScorePanel;
	public UIPanel loadingTextPanel;
	public UIPanel restartingTextPanel;

	public virtual void GoToMainMenu()
	{
		levelNamePanel.StartTransition("Dismiss Back");
		bonusScorePanel.StartTransition("Dismiss Back");
		levelScorePanel.StartTransition("Dismiss Back");
		powerBoxScorePanel.StartTransition("Dismiss Back");
		buttonPanel.StartTransition("Dismiss Back");
		restTimeScorePanel.StartTransition("Dismiss Back");
		loadingTextPanel.StartTransition("Bring In Forward");
		mainMenuPanel.StartTransition("Bring In Forward");
		StartCoroutine(LoadMainMenu());
	}

	public virtual IEnumerator LoadMainMenu()
	{
		// The panels are started before this wait so they animate during it. WaitForSeconds uses
		// scaled time, so Time.timeScale must be above 0.
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MainMenu");
	}

	public virtual void CallLevel()
	{
		// A missing key reads as 0, which sends the player to "Level_1". Example: index 4 loads
		// "Level_5" and shows 5 on the label.
		currentLevelIndex = PlayerPrefs.GetInt("currentLevelIndex");
		nextLevelIndex = currentLevelIndex + 1;
		nextLevel = "Level_" + nextLevelIndex;
		currentLevel = "Level_" + currentLevelIndex;
		nextLevelNumber.Text = nextLevelIndex.ToString();
		levelNamePanel.StartTransition("Dismiss Back");
		bonusScorePanel.StartTransition("Dismiss Back");
		levelScorePanel.StartTransition("Dismiss Back");
		powerBoxScorePanel.StartTransition("Dismiss Back");
		buttonPanel.StartTransition("Dismiss Back");
		restTimeScorePanel.StartTransition("Dismiss Back");
		nextLevelPanel.StartTransition("Bring In Forward");
		loadingTextPanel.StartTransition("Bring In Forward");
		StartCoroutine(LoadNextLevel());
	}

	public virtual IEnumerator LoadNextLevel()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel(nextLevel);
	}

	public virtual void RestartLevel()
	{
		currentLevelIndex = PlayerPrefs.GetInt("currentLevelIndex");
		currentLevel = "Level_" + currentLevelIndex;
		// The label shows the current index because the same level is reloaded.
		nextLevelNumber.Text = currentLevelIndex.ToString();
		levelNamePanel.StartTransition("Dismiss Back");
		bonusScorePanel.StartTransition("Dismiss Back");
		levelScorePanel.StartTransition("Dismiss Back");
		powerBoxScorePanel.StartTransition("Dismiss Back");
		buttonPanel.StartTransition("Dismiss Back");
		restTimeScorePanel.StartTransition("Dismiss Back");
		nextLevelPanel.StartTransition("Bring In Forward");
		restartingTextPanel.StartTransition("Bring In Forward");
		Debug.Log(currentLevelIndex);
		StartCoroutine(RestartCurrentLevel());
	}

	public virtual IEnumerator RestartCurrentLevel()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel(currentLevel);
	}
}
