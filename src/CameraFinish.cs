/// <summary>
/// Sets the kamera's cameraFinish animation to play once at Start, then plays it when a collider
/// tagged Distance enters this trigger.
/// </summary>
[System.Serializable]
public class CameraFinish : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject kamera;

	public virtual void Start()
	{
		kamera.animation["cameraFinish"].wrapMode = UnityEngine.WrapMode.Once;
	}
	
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if(other.tag == "Distance")
		kamera.animation.Play("cameraFinish");
	}
	
	public virtual void Main()
	{
	}
}
