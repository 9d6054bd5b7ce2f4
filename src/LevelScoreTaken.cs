/*
 * Shows a level's saved final score on its menu label. Awake takes the level number from the
 * LevelState on levelStateObject and loads the score, and Start writes it to the text.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelScoreTaken : MonoBehaviour
{
	private int levelNumber;
	private int levelNumberFinalScoreInt;
	private string levelNumberFinalScoreString;
	public SpriteText levelScoreText;
	public GameObject levelStateObject;

	public virtual void Awake()
	{
		LevelState levelStateScript = (LevelState)levelStateObject.GetComponent(typeof(LevelState));
		levelNumber = levelStateScript.levelNumber;
		// Example: level 3 reads "Level3_finalScore". An unplayed level has no key, reads 0, and
		// shows "0".
		levelNumberFinalScoreInt = PlayerPrefs.GetInt("Level" + levelNumber + "_finalScore");
		levelNumberFinalScoreString = levelNumberFinalScoreInt.ToString();
	}

	public virtual void Start()
	{
		levelScoreText.Text = levelNumberFinalScoreString;
	}
}
