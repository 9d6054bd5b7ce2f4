/// <summary>
/// Every frame, keeps this object 0.5 units above characterPivot and 56 units ahead of it on z.
/// </summary>
[System.Serializable]
public class DofBlack : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform characterPivot;

	public virtual void Update()
	{
		gameObject.transform.position = characterPivot.position + new UnityEngine.Vector3(0, 0.5f, 56);
	}
	
	public virtual void Main()
	{
	}
}
