/*
 * Makes a UIWidget blink by ramping its alpha between 0 and 1 at two units per real-time second,
 * reversing at each bound. OnEnable restarts at full opacity, so the first frame overshoots 1,
 * flips the step and begins fading out.
 */
using UnityEngine;

public class FlashAlpha : MonoBehaviour
{
    private UIWidget target;
    private float alphaStep;
    private float startTime = 0;

    // Use this for initialization
    void Awake()
    {
        target = gameObject.GetComponent<UIWidget>();
    }

    void OnEnable()
    {
        target.alpha = 1.0f;
        this.alphaStep = 2f;
        this.startTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        float elapsedTime = Time.realtimeSinceStartup;
        float deltaTime = elapsedTime - startTime;
        float nextAlpha = target.alpha + alphaStep * deltaTime;
        if (nextAlpha < 0f)
        {
            target.alpha = 0f;
            alphaStep = -alphaStep;
        }
        else if (nextAlpha > 1f)
        {
            target.alpha = 1f;
            alphaStep = -alphaStep;
        }
        else
        {
            target.alpha = nextAlpha;
        }
        // Measuring from the previous frame keeps each step proportional to real frame time,
        // independent of time scale.
        startTime = elapsedTime;
    }
}
