/*
 * Grows a flame effect from zero to full scale after it is enabled, shrinks it back, then
 * deactivates its own GameObject. OnEnable resets the timer and scale, so re-enabling the object
 * replays the pulse.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 换挡脉冲火焰效果
/// </summary>
public class EffectShiftFire2 : MonoBehaviour
{
    private const float ANIMATION_TIME = 0.1f;
    private const float ANIMATION_TIME2 = 0.2f;
   
	// Private variables
    private Transform cachedTransform;
    private GameObject cachedGameObject;
    private float currentTime;

    private void Start()
    {
        cachedTransform = transform;
        cachedGameObject = gameObject;
    }

    private void OnEnable()
    {
        currentTime = 0;
        transform.localScale = Vector3.zero;
    }

    private void Update()
    {
        float deltaTime;
        deltaTime = Time.deltaTime;
        // Clamping stops one long frame from advancing the effect by more than 0.1 seconds, so a
        // single hitch cannot jump straight to deactivation.
        if (deltaTime > ANIMATION_TIME)
            deltaTime = ANIMATION_TIME;
        currentTime += deltaTime;
        // Lerp clamps its factor to 1, so at 14 per second the scale is full at about 0.071 s and
        // holds until 0.1 s; the shrink likewise reaches zero near 0.171 s.
        if (currentTime < ANIMATION_TIME)
            cachedTransform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, currentTime * 14f);
        else if (currentTime > ANIMATION_TIME2)
            cachedGameObject.SetActive(false);
        else
            cachedTransform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, (currentTime - ANIMATION_TIME) * 14f);
    }

}
