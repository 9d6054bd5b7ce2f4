/// <summary>
/// At Start, sets kamera's cameraStart animation to play once and immediately plays it.
/// </summary>
[System.Serializable]
public class CameraStartAnimation : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject kamera;

	public virtual void Start()
	{
		kamera.animation["cameraStart"].wrapMode = UnityEngine.WrapMode.Once;
		kamera.animation.Play("cameraStart");
	}
	
	public virtual void Main()
	{
	}
}
