/// <summary>
/// When a collider tagged Character enters the trigger, spawns bonusFXPlus at this pickup's
/// position using the effect's own rotation, then destroys the pickup.
/// </summary>
[System.Serializable]
public class BonusCollect : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform bonusFXPlus;

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.tag == "Character")
		{
			UnityEngine.Object.Instantiate(bonusFXPlus,gameObject.transform.position,bonusFXPlus.transform.rotation);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
