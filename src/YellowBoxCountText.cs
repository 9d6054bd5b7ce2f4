/// <summary>
/// Each frame, fetches the GP_CharacterController on character, reads yellowBoxTriggerCountReal and
/// shows it as text in yellowBoxScoreText.
/// </summary>
[System.Serializable]
public class YellowBoxCountText : UnityEngine.MonoBehaviour
{
	public SpriteText yellowBoxScoreText;

	public UnityEngine.GameObject character;

	private float yellowBoxScore;

	public virtual void Update()
	{
		GP_CharacterController yellowChar = null;
		// The component is looked up again every frame, not cached.
		yellowChar = (GP_CharacterController)character.GetComponent(typeof(GP_CharacterController));
		float yellowCount = yellowChar.yellowBoxTriggerCountReal;
		yellowBoxScoreText.Text = yellowCount.ToString();
	}
	
	public virtual void Main()
	{
	}
}
