/*
 * Moves the tutorial page indicator across eleven positions, 0 to 10, following the scroll list's
 * ScrollPosition each frame. Start spreads 60 units over itemValue - 1 gaps. With itemValue 11,
 * each step is 6 units and step 10 lands at 60, and itemValue must be above 1.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialScrollListCircle : MonoBehaviour
{
	public UIScrollList tutorialScrollList;
	public float itemValue;
	public UIButton circle;
	public float springValue;
	
	private float offsetTotalValue;
	private float offsetValue;
	private float scrollListPos;
	private float tweenValue;

	public virtual void Start()
	{
		// tweenValue is the number of gaps between pages, and every band edge in Update is a
		// multiple of 1 / tweenValue.
		tweenValue = itemValue - 1;
		offsetTotalValue = 60;
		offsetValue = offsetTotalValue / tweenValue;
	}

	/// <summary>
	/// Past 10 / tweenValue the circle reaches step 10, the end of its bar.
	/// </summary>
	public virtual void Update()
	{
		scrollListPos = tutorialScrollList.ScrollPosition;
		// Worked example with itemValue 11 and springValue 0.02: bands sit 0.1 apart. Position
		// 0.05 is below 0.08 and gives offset 0. Position 0.25 falls only in the step-2 band, 0.18
		// to 0.32, and gives offset 12.
		if (scrollListPos < ((1 / tweenValue) - springValue))
		{
			circle.SetOffset(new Vector3(0, 0, 0));
		}
		// Bands overlap by twice springValue, and where two match, the later check runs last and
		// sets the step. Only at exactly 1/tweenValue - springValue does nothing match, and the
		// circle keeps its previous offset.
		if (scrollListPos > ((1 / tweenValue) - springValue) && scrollListPos < ((1 / tweenValue) * 2 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 2 - springValue) && scrollListPos < ((1 / tweenValue) * 3 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 2, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 3 - springValue) && scrollListPos < ((1 / tweenValue) * 4 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 3, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 4 - springValue) && scrollListPos < ((1 / tweenValue) * 5 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 4, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 5 - springValue) && scrollListPos < ((1 / tweenValue) * 6 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 5, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 6 - springValue) && scrollListPos < ((1 / tweenValue) * 7 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 6, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 7 - springValue) && scrollListPos < ((1 / tweenValue) * 8 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 7, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 8 - springValue) && scrollListPos < ((1 / tweenValue) * 9 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 8, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 9 - springValue) && scrollListPos < ((1 / tweenValue) * 10 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 9, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 10 - springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 10, 0, 0));
		}
	}
}
