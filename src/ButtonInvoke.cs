/*
 * Drives the sector-selection menu. Each sector button swaps the selection panel for that sector's
 * two panels, and each back button reverses the swap with the matching "Back" transitions. Sectors
 * 1 to 6 open only if their unlock key existed in PlayerPrefs when Awake ran, while sector 0
 * always opens. ResetGame wipes all saved preferences, re-unlocks level 1, fades in a black panel
 * and reloads the MainMenu scene one second later. Escape quits the app from any state.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ButtonInvoke : MonoBehaviour
{
	/// <summary>
	/// Shown while no sector is open: every bring-in dismisses it forward, and every dismiss brings
	/// it back.
	/// </summary>
	public UIPanel panelSectorSelection;
	public UIPanel sector_0_backPanel;
	public UIPanel sector_1_backPanel;
	public UIPanel sector_2_backPanel;
	public UIPanel sector_3_backPanel;
	public UIPanel sector_4_backPanel;
	public UIPanel sector_5_backPanel;
	public UIPanel sector_6_backPanel;
	public UIPanel sector_0_Panel;
	public UIPanel sector_1_Panel;
	public UIPanel sector_2_Panel;
	public UIPanel sector_3_Panel;
	public UIPanel sector_4_Panel;
	public UIPanel sector_5_Panel;
	public UIPanel sector_6_Panel;
	public UIPanel resetBlackPanel;
	public AudioSource themaSFX;
	
	private int gameSoundSavedVar;
	/// <summary>
	/// Cached unlock flags, 1 or 0, set once in Awake and not changed again here, so a sector
	/// unlocked later stays closed until the scene reloads.
	/// </summary>
	private int sector1ActiveInt;
	private int sector2ActiveInt;
	private int sector3ActiveInt;
	private int sector4ActiveInt;
	private int sector5ActiveInt;
	private int sector6ActiveInt;

	public virtual void Awake()
	{
		// Only the key's presence counts, not its value, so a stored 0 still unlocks the sector.
		// DeleteAll in ResetGame removes these keys, so after a reset all six read as locked.
		if (PlayerPrefs.HasKey("Sector1IsActive"))
		{
			sector1ActiveInt = 1;
		}
		else
		{
			sector1ActiveInt = 0;
		}
		if (PlayerPrefs.HasKey("Sector2IsActive"))
		{
			sector2ActiveInt = 1;
		}
		else
		{
			sector2ActiveInt = 0;
		}
		if (PlayerPrefs.HasKey("Sector3IsActive"))
		{
			sector3ActiveInt = 1;
		}
		else
		{
			sector3ActiveInt = 0;
		}
		if (PlayerPrefs.HasKey("Sector4IsActive"))
		{
			sector4ActiveInt = 1;
		}
		else
		{
			sector4ActiveInt = 0;
		}
		if (PlayerPrefs.HasKey("Sector5IsActive"))
		{
			sector5ActiveInt = 1;
		}
		else
		{
			sector5ActiveInt = 0;
		}
		if (PlayerPrefs.HasKey("Sector6IsActive"))
		{
			sector6ActiveInt = 1;
		}
		else
		{
			sector6ActiveInt = 0;
		}
	}

	public virtual void QuitApp()
	{
		Application.Quit();
	}

	/// <summary>
	/// Sector 0 has no flag, so this runs on every call.
	/// </summary>
	public virtual void sector_0_BackPanelBringIn()
	{
		sector_0_backPanel.StartTransition("Bring In Forward");
		sector_0_Panel.StartTransition("Bring In Forward");
		panelSectorSelection.StartTransition("Dismiss Forward");
	}

	public virtual void sector_0_BackPanelDismiss()
	{
		sector_0_backPanel.StartTransition("Dismiss Back");
		panelSectorSelection.StartTransition("Bring In Back");
		sector_0_Panel.StartTransition("Dismiss Back");
	}

	public virtual void sector_1_BackPanelBringIn()
	{
		// While the sector is locked the tap does nothing and the selection panel stays in place.
		if (sector1ActiveInt == 1)
		{
			sector_1_backPanel.StartTransition("Bring In Forward");
			sector_1_Panel.StartTransition("Bring In Forward");
			panelSectorSelection.StartTransition("Dismiss Forward");
		}
	}

	/// <summary>
	/// Not gated by the flag, so it plays its transitions even if the sector was never brought in.
	/// </summary>
	public virtual void sector_1_BackPanelDismiss()
	{
		sector_1_backPanel.StartTransition("Dismiss Back");
		panelSectorSelection.StartTransition("Bring In Back");
		sector_1_Panel.StartTransition("Dismiss Back");
	}

	public virtual void sector_2_BackPanelBringIn()
	{
		if (sector2ActiveInt == 1)
		{
			sector_2_backPanel.StartTransition("Bring In Forward");
			sector_2_Panel.StartTransition("Bring In Forward");
			panelSectorSelection.StartTransition("Dismiss Forward");
		}
	}

	public virtual void sector_2_BackPanelDismiss()
	{
		sector_2_backPanel.StartTransition("Dismiss Back");
		panelSectorSelection.StartTransition("Bring In Back");
		sector_2_Panel.StartTransition("Dismiss Back");
	}

	public virtual void sector_3_BackPanelBringIn()
	{
		if (sector3ActiveInt == 1)
		{
			sector_3_backPanel.StartTransition("Bring In Forward");
			sector_3_Panel.StartTransition("Bring In Forward");
			panelSectorSelection.StartTransition("Dismiss Forward");
		}
	}

	public virtual void sector_3_BackPanelDismiss()
	{
		sector_3_backPanel.StartTransition("Dismiss Back");
		panelSectorSelection.StartTransition("Bring In Back");
		sector_3_Panel.StartTransition("Dismiss Back");
	}

	public virtual void sector_4_BackPanelBringIn()
	{
		if (sector4ActiveInt == 1)
		{
			sector_4_backPanel.StartTransition("Bring In Forward");
			sector_4_Panel.StartTransition("Bring In Forward");
			panelSectorSelection.StartTransition("Dismiss Forward");
		}
	}

	public virtual void sector_4_BackPanelDismiss()
	{
		sector_4_backPanel.StartTransition("Dismiss Back");
		panelSectorSelection.StartTransition("Bring In Back");
		sector_4_Panel.StartTransition("Dismiss Back");
	}

	public virtual void sector_5_BackPanelBringIn()
	{
		if (sector5ActiveInt == 1)
		{
			sector_5_backPanel.StartTransition("Bring In Forward");
			sector_5_Panel.StartTransition("Bring In Forward");
			panelSectorSelection.StartTransition("Dismiss Forward");
		}
	}

	public virtual void sector_5_BackPanelDismiss()
	{
		sector_5_backPanel.StartTransition("Dismiss Back");
		panelSectorSelection.StartTransition("Bring In Back");
		sector_5_Panel.StartTransition("Dismiss Back");
	}

	public virtual void sector_6_BackPanelBringIn()
	{
		if (sector6ActiveInt == 1)
		{
			sector_6_backPanel.StartTransition("Bring In Forward");
			sector_6_Panel.StartTransition("Bring In Forward");
			panelSectorSelection.StartTransition("Dismiss Forward");
		}
	}

	public virtual void sector_6_BackPanelDismiss()
	{
		sector_6_backPanel.StartTransition("Dismiss Back");
		panelSectorSelection.StartTransition("Bring In Back");
		sector_6_Panel.StartTransition("Dismiss Back");
	}

	public virtual void ResetGame()
	{
		// Read before DeleteAll, which removes this key too. A missing key reads as 0, which also
		// takes the mute branch.
		gameSoundSavedVar = PlayerPrefs.GetInt("GameSoundMute");
		if (gameSoundSavedVar == 0)
		{
			themaSFX.mute = true;
		}
		resetBlackPanel.StartTransition("Bring In Forward");
		// Clears every saved key, including scores, sound settings and sector flags. Level1_Unlock
		// is written straight back so the first level stays playable after the reset.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Level1_Unlock", 1);
		// The coroutine gives the black panel one second to come in before the scene is replaced.
		StartCoroutine(Reset());
	}

	public virtual IEnumerator Reset()
	{
		// WaitForSeconds counts scaled time, so with Time.timeScale at 0 this would never resume.
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MainMenu");
	}

	public virtual void Update()
	{
		// Checked every frame, whatever panel is showing. On Android the back key is reported as
		// Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
