/*
 * Pulses a sprite's scale in a one-second loop: it grows from normal to 1.1 times over the first
 * half second, shrinks back over the second half, then restarts. Time comes from
 * RealTime.deltaTime rather than Time.deltaTime.
 */
using UnityEngine;

public class EffectNitroFull : MonoBehaviour {

	public UISprite sprite;
    private float currentTime;
    void OnEnable()
    {
        currentTime = 0;
    }
	// Update is called once per frame
    static readonly Color hiliColor = new Color(0f,1f,1f,1f);
    static readonly Vector3 hiliScale = new Vector3(1.1f,1.1f,1.1f);
    void Update () {
        currentTime += RealTime.deltaTime;
        if (currentTime < 0.5f)
        {
            sprite.cachedTransform.localScale = Vector3.Lerp(Vector3.one, hiliScale, currentTime*2 );
        }
        else if (currentTime < 1f)
        {
            sprite.cachedTransform.localScale = Vector3.Lerp(hiliScale, Vector3.one, (currentTime-0.5f)*2 );
        }
        else
        {
            currentTime = 0;
        }
	}
}
