using System;
using UnityEngine;

/// <summary>
/// The score menu: shows the results saved at the level's Finish, adds them up to the level's final
/// score and grades it with the limits that PerLevelState saved.
/// </summary>
[Serializable]
public class ScoreMenu : MonoBehaviour
{
	public SpriteText bonusScoreText;
	public SpriteText powerBoxScoreText;
	public SpriteText restTimeScoreText;
	public SpriteText levelScoreText;

	private int currentLevelIndex;
	private string currentLevel;
	private int bonusCount;
	private int yellowBoxCount;
	private int restTime;
	private int finalScore;

	/// <summary>
	/// With index 3 the keys read are Level3_bonusCount, Level3_yellowBoxCount and
	/// Level3_restTimeValue, whose whole seconds count; the sum is saved as Level3_finalScore and
	/// graded into Level3_State: 3 from the excellent limit up, 2 from the good limit up, else 1.
	/// </summary>
	public virtual void Start()
	{
		currentLevelIndex = PlayerPrefs.GetInt("currentLevelIndex");
		currentLevel = "Level" + currentLevelIndex;
		bonusCount = PlayerPrefs.GetInt(currentLevel + "_bonusCount");
		yellowBoxCount = PlayerPrefs.GetInt(currentLevel + "_yellowBoxCount");
		restTime = (int)Mathf.Floor(PlayerPrefs.GetFloat(currentLevel + "_restTimeValue"));
		finalScore = bonusCount + yellowBoxCount + restTime;
		bonusScoreText.Text = bonusCount.ToString();
		powerBoxScoreText.Text = yellowBoxCount.ToString();
		restTimeScoreText.Text = restTime.ToString();
		levelScoreText.Text = finalScore.ToString();
		PlayerPrefs.SetInt(currentLevel + "_finalScore", finalScore);
		if (finalScore >= PlayerPrefs.GetInt(currentLevel + "_excellentLimit"))
		{
			PlayerPrefs.SetInt(currentLevel + "_State", 3);
		}
		else if (finalScore >= PlayerPrefs.GetInt(currentLevel + "_goodLimit"))
		{
			PlayerPrefs.SetInt(currentLevel + "_State", 2);
		}
		else
		{
			PlayerPrefs.SetInt(currentLevel + "_State", 1);
		}
	}
}
