/// <summary>
/// Keeps the camera trailing target: Update reads currentWall from the GP_CharacterController on
/// characterPivot, and LateUpdate uses that index to pick a height offset, eases the camera's yaw
/// and height toward target's, and places it distance units behind target looking at it. Doing the
/// move in LateUpdate lets it follow where target ended up after all Updates that frame.
/// </summary>
[System.Serializable]
[UnityEngine.AddComponentMenu("Camera-Control/Smooth Follow")]
public class CameraFollowCustom : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform target;

	public UnityEngine.Transform targetHeight;

	public UnityEngine.GameObject character;

	public UnityEngine.CharacterController characterCtrl;

	public UnityEngine.GameObject characterPivot;

	public float distance;

	public float heightInput;

	private float height;

	public float heightDamping;

	public float rotationDamping;

	private float floatTime;

	private int currentWallIndex;

	private float rate;

	private float rateMult;

	public virtual void Start()
	{
		characterCtrl = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
	}
	
	public virtual void Update()
	{
		rate += UnityEngine.Time.deltaTime / 4;
		GP_CharacterController wallChar = null;
		wallChar = (GP_CharacterController)characterPivot.GetComponent(typeof(GP_CharacterController));
		currentWallIndex = wallChar.currentWall;
	}
	
	public virtual void LateUpdate()
	{
		// On any wall other than index 0 the height offset is fixed at 1.5; on wall 0 the
		// inspector value heightInput is used.
		if(currentWallIndex != 0)
		{
			height = 1.5f;
		}
		else
		{
			height = heightInput;
		}
		if (!target) return;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = targetHeight.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = UnityEngine.Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping	 * UnityEngine.Time.deltaTime);

		// Damp the height
		currentHeight = UnityEngine.Mathf.Lerp (currentHeight, wantedHeight, heightDamping * UnityEngine.Time.deltaTime);

		// Convert the angle into a rotation
		UnityEngine.Quaternion currentRotation = UnityEngine.Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Steps back along the damped yaw's forward direction: with yaw 0 and distance 6, the
		// camera ends 6 units behind target on the world z axis.
		transform.position -= currentRotation * UnityEngine.Vector3.forward * distance;

		// Set the height of the camera
		UnityEngine.Vector3 newPosition = transform.position;
		// Height takes the damped value, so it lags behind target instead of matching it.
		newPosition.y = currentHeight;
		transform.position = newPosition;
		transform.LookAt(target);
		
		UnityEngine.Vector3 newAngles = transform.eulerAngles;
		// After LookAt, the roll (z angle) is copied from target so the camera banks along with
		// it.
		newAngles.z = target.transform.eulerAngles.z;
		transform.eulerAngles = newAngles;
		
		floatTime += UnityEngine.Time.deltaTime;
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if(other.tag == "Distance")
		rateMult = 1f;
	}
	
	public virtual void Main()
	{
	}
}
