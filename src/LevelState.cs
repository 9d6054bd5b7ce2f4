/*
 * Sets up one level button on the level-select screen from its levelNumber. Awake builds the scene
 * name and PlayerPrefs key names and reads the unlock and rating values. Start places the lock
 * icon and score text and shows the rating marks. Load_level fades out and loads the scene after
 * one second, but only if the level is unlocked.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelState : MonoBehaviour
{
	public int levelNumber;
	public GameObject bad;
	public GameObject good;
	public GameObject excellent;
	public UIButton locked;
	public SpriteText scoreText;
	public UIPanel loadingPanel;
	public UIPanel blackPanel;
	
	private string levelName;
	private string levelStateName;
	private string levelUnlockName;
	private int levelUnlockNameInt;
	private int levelStateNameInt;

	public virtual void Awake()
	{
		// Runs on every level button, so level 1 is unlocked even after a preference wipe.
		PlayerPrefs.SetInt("Level1_Unlock", 1);
		// Example: levelNumber 5 gives scene "Level_5" and keys "Level5_State" and
		// "Level5_Unlock". Missing keys read as 0, which means locked and unrated.
		levelName = "Level_" + levelNumber;
		levelStateName = "Level" + levelNumber + "_State";
		levelUnlockName = "Level" + levelNumber + "_Unlock";
		levelUnlockNameInt = PlayerPrefs.GetInt(levelUnlockName);
		levelStateNameInt = PlayerPrefs.GetInt(levelStateName);
	}

	public virtual void Start()
	{
		// timeScale persists across scenes. If gameplay left it at 0, the WaitForSeconds in
		// LoadLevel would never finish.
		Time.timeScale = 1;
		if (levelUnlockNameInt == 1)
		{
			Vector3 lockPosition;
			Vector3 scorePosition;

			lockPosition = locked.transform.position;
			lockPosition.z = 0.5f;
			locked.transform.position = lockPosition;
			
			scorePosition = scoreText.gameObject.transform.position;
			scorePosition.z = -1;
			scoreText.gameObject.transform.position = scorePosition;
		}
		// A value other than 0 or 1 matches neither branch and leaves both objects where the scene
		// placed them.
		if (levelUnlockNameInt == 0)
		{
			Vector3 lockPosition;
			Vector3 scorePosition;
			
			lockPosition = locked.transform.position;
			lockPosition.z = -1;
			locked.transform.position = lockPosition;
			
			scorePosition = scoreText.gameObject.transform.position;
			scorePosition.z = 1;
			scoreText.gameObject.transform.position = scorePosition;
			scoreText.Text = string.Empty;
		}
		// Rating ladder: 3 shows all three marks, 2 shows bad and good, 1 shows only bad, and any
		// other value, including a missing key, shows none.
		if (levelStateNameInt == 3)
		{
			bad.active = true;
			good.active = true;
			excellent.active = true;
		}
		else
		{
			if (levelStateNameInt == 2)
			{
				bad.active = true;
				good.active = true;
				excellent.active = false;
			}
			else
			{
				if (levelStateNameInt == 1)
				{
					bad.active = true;
					good.active = false;
					excellent.active = false;
				}
				else
				{
					bad.active = false;
					good.active = false;
					excellent.active = false;
				}
			}
		}
	}

	public virtual void Load_level()
	{
		if (levelUnlockNameInt == 1)
		{
			loadingPanel.StartTransition("Bring In Forward");
			blackPanel.StartTransition("Bring In Forward");
			StartCoroutine(LoadLevel());
		}
	}

	public virtual IEnumerator LoadLevel()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel(levelName);
	}
}
