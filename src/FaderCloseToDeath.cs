/// <summary>
/// Warns when the level timer runs low: Update reads levelTimerOutValue from the TimeCounter on
/// timeCounter, starting closeToDeathSFX once when it drops below 5 and stopping it when it is back
/// at 5 or more, while OnGUI draws theTexture full screen with a pulsing alpha below 5. At exactly
/// 0 the overlay is not drawn and the sound is left as it is.
/// </summary>
[System.Serializable]
public class FaderCloseToDeath : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D theTexture;

	public UnityEngine.GameObject timeCounter;

	public UnityEngine.AudioSource closeToDeathSFX;

	public bool playedSFX;

	private float startTime;

	private float guiEnable;

	private UnityEngine.Vector3 oldPos;

	private float levelTimeRead;

	private float alphaStart = 0.5f;

	private float alphaEnd;

	private float pulseDuration = 0.5f;

	public virtual void OnGUI()
	{
		if(levelTimeRead < 5 && levelTimeRead != 0)
		{
			UnityEngine.GUI.color = UnityEngine.Color.white;
			// PingPong over 0.5 seconds divided by the same duration gives an alpha that sweeps 0
			// to 1 and back each second; at Time.time 0.25, alpha is 0.5.
			float pulseAlpha = UnityEngine.Mathf.PingPong(UnityEngine.Time.time, pulseDuration) / pulseDuration;
			UnityEngine.Color guiColor = UnityEngine.GUI.color;
			guiColor.a = pulseAlpha;
			UnityEngine.GUI.color = guiColor;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0,0,UnityEngine.Screen.width,UnityEngine.Screen.height),theTexture);
			UnityEngine.GUI.depth = 1;
		}
	}
	
	public virtual void Update()
	{
		TimeCounter timeCount = null;
		timeCount = (TimeCounter)timeCounter.GetComponent(typeof(TimeCounter));
		levelTimeRead = timeCount.levelTimerOutValue;
		
		if(levelTimeRead < 5 && levelTimeRead != 0 && !playedSFX)
		{
			// playedSFX keeps the sound from restarting each frame while the timer stays below 5.
			playedSFX = true;
			closeToDeathSFX.Play();
		}
		if(levelTimeRead >= 5 && levelTimeRead != 0 && playedSFX)
		{
			playedSFX = false;
			closeToDeathSFX.Stop();
		}
	}
	
	public virtual void Main()
	{
	}
}
