/*
 * Moves a page-indicator circle along a bar in four steps, 0 to 3, as the credits scroll list
 * moves, picking the step again every frame from ScrollPosition. Start spreads 13.2 units over
 * itemValue - 1 gaps, so itemValue must be above 1.
 */
using System;
using UnityEngine;

[Serializable]
public class CreditsScrollListCircle : MonoBehaviour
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
		tweenValue = itemValue - 1;
		offsetTotalValue = 13.2f;
		offsetValue = offsetTotalValue / tweenValue;
	}

	public virtual void Update()
	{
		scrollListPos = tutorialScrollList.ScrollPosition;
		if (scrollListPos < ((1 / tweenValue) - springValue))
		{
			circle.SetOffset(new Vector3(0, 0, 0));
		}
		// Example with itemValue 4 and springValue 0.05: gaps are 1/3 and steps are 4.4 units
		// apart. Position 0.65 falls in both this band and the next, and the later check sets 8.8
		// last. Only at exactly 1/tweenValue - springValue does no check match, and the circle
		// keeps its previous offset.
		if (scrollListPos > ((1 / tweenValue) - springValue) && scrollListPos < ((1 / tweenValue) * 2 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 2 - springValue) && scrollListPos < ((1 / tweenValue) * 3 + springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 2, 0, 0));
		}
		if (scrollListPos > ((1 / tweenValue) * 3 - springValue))
		{
			circle.SetOffset(new Vector3(offsetValue * 3, 0, 0));
		}
	}
}
