/*
 * Rocks the object about its local Y axis. Start turns it -15 degrees, then Update turns it at 60
 * degrees per second, reversing after each second. It sweeps between about -15 and +45 degrees
 * from its starting heading.
 */
using UnityEngine;

public class PhoneShake : MonoBehaviour
{
    private Transform myTransform;

    private float shakeTime;
    private float dirction;

    void Start()
    {
        myTransform = transform;
        shakeTime = 0;
        dirction = 1;
        myTransform.Rotate(0, -15, 0);
    }

    void Update()
    {
        shakeTime += Time.deltaTime;

        if (shakeTime > 1)
        {
            shakeTime = 0;
            dirction = 0 - dirction;
        }

        myTransform.Rotate(0, dirction * 60 * Time.deltaTime, 0);
    }
}
