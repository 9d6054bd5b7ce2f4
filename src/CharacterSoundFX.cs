/// <summary>
/// Plays sound effects when colliders enter this trigger, chosen by the other collider's tag; since
/// each branch tests one tag for equality, at most one branch fires per call. Crash, electrical
/// death and end-of-level sounds play only once per object lifetime, guarded by flags that only
/// Start resets, and the two death sounds are skipped while ghostRunnerSFX is still playing.
/// </summary>
[System.Serializable]
public class CharacterSoundFX : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioSource crashSFX;

	public UnityEngine.AudioSource characterLastBreathSFX;

	public UnityEngine.AudioSource electricalDeathSFX;

	public UnityEngine.AudioSource endOfLevelSFX;

	public UnityEngine.AudioSource yellowBoxSFX1;

	public UnityEngine.AudioSource yellowBoxSFX2;

	public UnityEngine.AudioSource bonusSFX1;

	public UnityEngine.AudioSource bonusMagnetSFX;

	public UnityEngine.AudioSource ghostRunnerSFX;

	public UnityEngine.AudioSource nitroSFX;

	public UnityEngine.AudioSource timeStopperSFX;

	public UnityEngine.AudioSource redLineTriggerSFX;

	public UnityEngine.AudioSource bonusFeaturesPanelBeepSFX;

	private bool crashPlayedSFX;

	private bool endOfLevelPlayedSFX;

	private bool bonusPlayedSFX;

	private bool electricalDeathPlayedSFX;
	
	public virtual void Start()
	{
		crashPlayedSFX = false;
		endOfLevelPlayedSFX = false;
		bonusPlayedSFX = false;
		electricalDeathPlayedSFX = false;
	}
	
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		
		
		if(other.tag == "StaticDeath" 
		   	&& !crashPlayedSFX // do not rerun this method
		   	&& !ghostRunnerSFX.isPlaying // if not in ghostrunner mode
		)
		{	
			crashPlayedSFX = true;
			crashSFX.Play();
			characterLastBreathSFX.Play();
		}
		
		if(other.tag == "ElectricalDeath" 
		   	&& !electricalDeathPlayedSFX // do not rerun this method
		   	&& !ghostRunnerSFX.isPlaying // if not in ghostrunner mode
		)
		{	
			electricalDeathPlayedSFX = true;
			electricalDeathSFX.Play();
			characterLastBreathSFX.Play();
		}
		
		if(other.tag == "Distance"
		   	&& !endOfLevelPlayedSFX // do not rerun this method
		)
		{
			endOfLevelPlayedSFX = true;
			endOfLevelSFX.Play();
		}
		
		if(other.tag == "Death")
		{
			// Death contacts use two yellow box sounds so quick hits can overlap: if neither is
			// playing, one is picked at random with even odds; otherwise the one not playing is
			// started, and if both are playing yellowBoxSFX2 is restarted.
			float alt =  UnityEngine.Random.Range(0,1f);
			
			if(!yellowBoxSFX1.isPlaying && !yellowBoxSFX2.isPlaying)
			{
				if(alt < .5f)
				{
					yellowBoxSFX1.Play();
				}
				else
				{
					yellowBoxSFX2.Play();
				}
			}
			else 
			{
				if(yellowBoxSFX1.isPlaying)
				{
					yellowBoxSFX2.Play();
				}
				else if(yellowBoxSFX2.isPlaying)
				{
					yellowBoxSFX1.Play();
				}
			}
		}
		
		if(other.tag == "Bonus")
		{
				bonusSFX1.Play();
		}
		
		if(other.tag == "Nitro")
		{
			nitroSFX.Play();
			// Each power-up pickup plays bonusFeaturesPanelBeepSFX along with its own sound.
			bonusFeaturesPanelBeepSFX.Play();
		}
		
		if(other.tag == "TimeStopper")
		{
			timeStopperSFX.Play();
			bonusFeaturesPanelBeepSFX.Play();
		}
		
		if(other.tag == "GhostRunner")
		{
			ghostRunnerSFX.Play();
			bonusFeaturesPanelBeepSFX.Play();
		}
		
		if(other.tag == "BonusMagnet")
		{
			bonusMagnetSFX.Play();
			bonusFeaturesPanelBeepSFX.Play();
		}
		
		if(other.tag == "RedLine")
		{
			redLineTriggerSFX.Play();
		}
	
	}
	
	public virtual void Main()
	{
	}
}
