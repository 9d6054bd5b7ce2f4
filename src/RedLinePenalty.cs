/// <summary>
/// When a collider tagged Character enters, spawns redLinePenaltyFX at x 0, height 2 and
/// redObject's z, using redObject's rotation.
/// </summary>
[System.Serializable]
public class RedLinePenalty : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform redLinePenaltyFX;

	public UnityEngine.GameObject redObject;

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if(other.tag == "Character")
		UnityEngine.Object.Instantiate(redLinePenaltyFX,new UnityEngine.Vector3(0, 2, redObject.transform.position.z),redObject.transform.rotation);
	}
	
	public virtual void Main()
	{
	}
}
