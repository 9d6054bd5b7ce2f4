[System.Serializable]
public class BonusMagnet : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject characterPivot;

	public UnityEngine.GameObject character;

	public float magnetDistance;

	public float magnetic;

	private float distance;

	private float moveDistance;

	private UnityEngine.Vector3 startPos;

	private bool bonusMagnetIsActive;

	private float randomRot;

	private float timeRate = 0;

	private float timeRateMult = 0;


	private GP_CharacterController other;

	public virtual void Start()
	{
		// The magnet flag is read from the pivot, while distances are measured to the character
		// object.
		other = (GP_CharacterController)characterPivot.GetComponent(typeof(GP_CharacterController));
		startPos = transform.position;
	}
	
	public virtual void Update()
	{
		// A pickup the magnet has moved goes on being updated after the magnet runs out.
		if(other.bonusMagnetActive || moveDistance > 0)
		{
			moveDistance = UnityEngine.Vector3.Distance(startPos,transform.position);
			distance = UnityEngine.Vector3.Distance(transform.position,character.transform.position);
			// timeRateMult stays 0 until the pickup first comes within range, so the spin ramp
			// only starts after capture.
			timeRate += UnityEngine.Time.deltaTime * timeRateMult;
			// A fresh random angle each frame, scaled by timeRate, gives a jittery spin that grows
			// over time.
			randomRot = UnityEngine.Mathf.Lerp(0,UnityEngine.Random.value * 360, timeRate);
			bonusMagnetIsActive = other.bonusMagnetActive;
			
			if(distance <= magnetDistance && bonusMagnetIsActive)
			{
				timeRateMult = 1;
				
				// magnetic is a per-frame step in world units, not scaled by deltaTime, so pull
				// speed follows frame rate.
				transform.position = UnityEngine.Vector3.MoveTowards(transform.position,character.transform.position,magnetic);
				transform.eulerAngles = transform.eulerAngles + new UnityEngine.Vector3(0,randomRot,0);
			}
			
			// Once the magnet has run out, a pickup it has moved comes the rest of the way at 5 a frame.
			if(moveDistance > 0 && !bonusMagnetIsActive)
			{
				transform.position = UnityEngine.Vector3.MoveTowards(transform.position,character.transform.position,magnetic);
				transform.eulerAngles = transform.eulerAngles + new UnityEngine.Vector3(0,randomRot,0);
				magnetic = 5;
			}
		}
	
	}
	
	public virtual void Main()
	{
	}
}
