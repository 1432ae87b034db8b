/*
 * Moves this object from its start position to destination along the Easing curve chosen in the
 * inspector. Start records the start position and the offset and picks the function. Update waits
 * delay seconds, then feeds the elapsed time, capped at duration, into the curve for each axis.
 */
using UnityEngine;

public class EasingDemo : MonoBehaviour
{
    private delegate float EasingFunction(float t, float b, float c, float d);

    public Vector3 destination;
    public float duration = 1.0f;
    public float delay = 0.0f;
    private Vector3 source;
    private Vector3 delta;
    private float elapsed = 0.0f;

    public EasingOption easing_option = EasingOption.Linear;
    EasingFunction easing;

    void Start()
    {
        source = transform.position;
        delta = destination - source;

        switch (easing_option)
        {
            case EasingOption.Linear:
                easing = Easing.Linear;
                break;

            case EasingOption.OutCubic:
                easing = Easing.OutCubic;
                break;

            case EasingOption.Bounce:
                easing = Easing.Bounce;
                break;

            case EasingOption.Elastic:
                easing = Easing.Elastic;
                break;

            case EasingOption.OutBackCubic:
                easing = Easing.OutBackCubic;
                break;

            case EasingOption.ExpoEaseIn:
                easing = Easing.ExpoEaseIn;
                break;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;

        // The second test lets exactly one frame past the end run, and the cap lands the object on
        // the destination. For example, with delay 0 and duration 1, frames at 0.98 and 1.01 both
        // move the object, the second one to t = 1.
        if (elapsed > delay && elapsed - Time.deltaTime < delay + duration)
        {
            Vector3 temp = new Vector3();

            float timeTemp = Mathf.Min(elapsed - delay, duration);

            temp.x = easing(timeTemp, source.x, delta.x, duration);
            temp.y = easing(timeTemp, source.y, delta.y, duration);
            temp.z = easing(timeTemp, source.z, delta.z, duration);
            transform.position = temp;
        }
    }
}
