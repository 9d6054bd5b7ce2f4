/*
 * Moves the sector-list page indicator across seven positions, 0 to 6, from the scroll list's
 * ScrollPosition each frame. Start divides 39.52 units by itemValue - 1 to get the step size. With
 * itemValue 7, each step is about 6.59 units and step 6 lands at 39.52.
 */
using System;
using UnityEngine;

[Serializable]
public class SectorScrollListCircle : MonoBehaviour
{
	public UIScrollList sectorScrollList;
	public float itemValue;
	public UIButton circle;
	public float springValue;
	
	private float offsetTotalValue;
	private float offsetValue;
	private float scrollListPos;
	private float tweenValue;
	private int rate;
	private int ratePlus;

	public virtual void Start()
	{
		tweenValue = itemValue - 1;
		offsetTotalValue = 39.52f;
		offsetValue = offsetTotalValue / tweenValue;
		rate = 0;
		ratePlus = 0;
	}

	public virtual void Update()
	{
		scrollListPos = sectorScrollList.ScrollPosition;
		if (scrollListPos < ((1 / tweenValue) - springValue))
		{
			circle.SetOffset(new Vector3(0, 0, 0));
		}
		// Each band covers one gap widened by springValue at both ends, so neighbouring bands
		// overlap. The checks run in order, so where two bands match, the higher step is applied
		// last.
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
		// Has no upper bound, so any position above 6/tweenValue - springValue holds the circle at
		// step 6.
		if (scrollListPos > ((1 / tweenValue) * 6 - springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 6, 0, 0));
		}
	}
}
