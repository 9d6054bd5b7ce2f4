/// <summary>
/// Each frame, looks up the GP_CharacterController on character, reads its bonusObjectCount and
/// shows that number as text in bonusScoreText.
/// </summary>
[System.Serializable]
public class BonusCountText : UnityEngine.MonoBehaviour
{
	public SpriteText bonusScoreText;

	public UnityEngine.GameObject character;

	private float bonusScore;

	public virtual void Update()
	{
		GP_CharacterController bonusChar = null;
		// The component is fetched again every frame rather than cached.
		bonusChar = (GP_CharacterController)character.GetComponent(typeof(GP_CharacterController));
		float bonusCount = bonusChar.bonusObjectCount;
		bonusScoreText.Text = bonusCount.ToString();
	}
	
	public virtual void Main()
	{
	}
}
