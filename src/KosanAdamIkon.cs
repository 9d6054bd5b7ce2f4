/*
 * Moves a progress icon along a 0-to-52 offset range to match the character's Z progress toward a
 * point 30 units before the finish trigger. Update reads deathSpeed through other, which is
 * assigned only in Main.
 */
using System;
using UnityEngine;

[Serializable]
public class KosanAdamIkon : MonoBehaviour
{
    public Transform triggerFinish;
    public GameObject characterPivot;
    public UIButton kosanAdamikon;
    private float timeRate;
    private float timeRateCalc;
    private float distanceMult;
    private float offsetRate;
    private float characterZPos;
    private float deathSpeedValue;
    private GP_CharacterController other;
    
    public virtual void Start()
    {
        this.characterZPos = this.characterPivot.transform.position.z;
        if (!(this.characterZPos >= 0))
        {
            this.characterZPos = 0;
        }
        // Track units per offset unit: with the finish at Z 550 and the start at 0, this is 520 /
        // 52 = 10, so Z 260 maps to 26.
        this.distanceMult = (this.triggerFinish.position.z - 30 - this.characterZPos) / 52;
    }
    
    public virtual void Update()
    {
        this.deathSpeedValue = this.other.deathSpeed;
        this.characterZPos = this.characterPivot.transform.position.z;
        if (!(this.characterZPos >= 0))
        {
            this.characterZPos = 0;
        }
        this.timeRateCalc += Time.deltaTime;
        this.timeRate = Time.deltaTime;
        if (this.deathSpeedValue == 0)
        {
            this.timeRate = 0;
        }
        // With t = deltaTime / 52, the result lies just past Z / distanceMult toward the end. A
        // zero deathSpeed makes t 0, so the mapping is exact.
        this.offsetRate = Mathf.Lerp(this.characterZPos / this.distanceMult, (this.triggerFinish.position.z - 30) / this.distanceMult, this.timeRate / 52);
        this.kosanAdamikon.SetOffset(new Vector3(this.offsetRate, 0f, 0f));
        // Offsets of 52 or more are pinned at 52.
        if (!(this.offsetRate < 52))
        {
            this.kosanAdamikon.SetOffset(new Vector3(52f, 0f, 0f));
        }
    }
    
    public virtual void Main()
    {
        this.other = (this.characterPivot.GetComponent(typeof(GP_CharacterController)) as GP_CharacterController);
    }
}
