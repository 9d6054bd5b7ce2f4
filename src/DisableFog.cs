/// <summary>
/// Turns global fog off just before this camera renders and restores the previous fog setting
/// afterward, so only this camera draws without fog.
/// </summary>
[System.Serializable]
public class DisableFog : UnityEngine.MonoBehaviour
{
	private bool revertFogState;

	public virtual void OnPreRender()
	{
		revertFogState = UnityEngine.RenderSettings.fog;
		UnityEngine.RenderSettings.fog = false;
	}
	
	public virtual void OnPostRender()
	{
		UnityEngine.RenderSettings.fog = revertFogState;
	}
	
	public virtual void Main()
	{
	}
}
