/// <summary>
/// Swaps this object's renderer material between materialNormal and materialGhostRunner to match
/// the ghostRunnerActive flag of the GP_CharacterController on characterPivot, checked every frame.
/// </summary>
[System.Serializable]
public class ChangeCharacterMaterial : UnityEngine.MonoBehaviour
{
	public UnityEngine.Material materialNormal;

	public UnityEngine.Material materialGhostRunner;

	public UnityEngine.GameObject characterPivot;

	private bool ghostRunnerIsActive;

	public virtual void Awake()
	{
		// Set in Awake so the normal material shows before the first Update.
		gameObject.renderer.material = materialNormal;
	}
	
	public virtual void Update()
	{
		GP_CharacterController ghostChar = null;
		ghostChar = (GP_CharacterController)characterPivot.GetComponent(typeof(GP_CharacterController));
		ghostRunnerIsActive = ghostChar.ghostRunnerActive;
		
		if(ghostRunnerIsActive)
		gameObject.renderer.material = materialGhostRunner;
		else gameObject.renderer.material = materialNormal;
	}
	
	public virtual void Main()
	{
	}
}
