/*
 * Greys out the sector-selection entries for locked sectors. For sectors 1 to 6, Awake records
 * whether an unlock key exists in PlayerPrefs. Start then puts the name, image and lock-icon
 * buttons of each locked sector into the DISABLED control state. It only ever disables: unlocked
 * sectors keep whatever state the scene gave them, and sector 0 is not touched.
 */
using System;
using UnityEngine;

[Serializable]
public class SectorLockedOnOff : MonoBehaviour
{
	public UIButton sector1_name;
	public UIButton sector1_image;
	public UIButton sector1_lockIcon;
	public UIButton sector2_name;
	public UIButton sector2_image;
	public UIButton sector2_lockIcon;
	public UIButton sector3_name;
	public UIButton sector3_image;
	public UIButton sector3_lockIcon;
	public UIButton sector4_name;
	public UIButton sector4_image;
	public UIButton sector4_lockIcon;
	public UIButton sector5_name;
	public UIButton sector5_image;
	public UIButton sector5_lockIcon;
	public UIButton sector6_name;
	public UIButton sector6_image;
	public UIButton sector6_lockIcon;
	
	/// <summary>
	/// 1 when the sector's key exists, else 0. Read once, so the display does not follow keys added
	/// later in this scene.
	/// </summary>
	private int sector1ActiveInt;
	private int sector2ActiveInt;
	private int sector3ActiveInt;
	private int sector4ActiveInt;
	private int sector5ActiveInt;
	private int sector6ActiveInt;

	public virtual void Awake()
	{
		// Presence alone decides, whatever value is stored. ButtonInvoke makes the same HasKey
		// check on the same keys, so an entry disabled here is also one that ButtonInvoke will not
		// open.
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

	public virtual void Start()
	{
		// Runs in Start, after every Awake in the loaded scene, so the flags above are already
		// set.
		if (sector1ActiveInt == 0)
		{
			sector1_name.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector1_image.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector1_lockIcon.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
		if (sector2ActiveInt == 0)
		{
			sector2_name.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector2_image.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector2_lockIcon.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
		if (sector3ActiveInt == 0)
		{
			sector3_name.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector3_image.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector3_lockIcon.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
		if (sector4ActiveInt == 0)
		{
			sector4_name.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector4_image.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector4_lockIcon.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
		if (sector5ActiveInt == 0)
		{
			sector5_name.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector5_image.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector5_lockIcon.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
		if (sector6ActiveInt == 0)
		{
			sector6_name.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector6_image.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			sector6_lockIcon.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}
	}
}
