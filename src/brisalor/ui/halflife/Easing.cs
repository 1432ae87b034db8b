/*
 * Static easing curves in the (t, b, c, d) form: elapsed time, start value, total change and
 * duration. Each returns b at t = 0 and b + c at t = d.
 */
using System;

public class Easing
{
    public static float Linear(float t, float b, float c, float d)
    {
        return c * (t / d) + b;
    }

    public static float OutCubic(float t, float b, float c, float d)
    {
        // The inline assignment reuses t as t/d − 1, so the curve is 1 − (1 − t/d)³; halfway gives
        // 0.875 of c.
        return c * ((t = t / d - 1) * t * t + 1) + b;
    }

    public static float Bounce(float t, float b, float c, float d)
    {
        if ((t /= d) < (1 / 2.75))
        {
            return c * (7.5625f * t * t) + b;
        }
        else if (t < (2 / 2.75))
        {
            return c * (7.5625f * (t -= (1.5f / 2.75f)) * t + .75f) + b;
        }
        else if (t < (2.5 / 2.75))
        {
            return c * (7.5625f * (t -= (2.25f / 2.75f)) * t + .9375f) + b;
        }

        return c * (7.5625f * (t -= (2.625f / 2.75f)) * t + .984375f) + b;
    }

    public static float Elastic(float t, float b, float c, float d)
    {
        t /= d;
        float t2 = t * t;
        float t3 = t2 * t;
        // This quintic overshoots early: at t/d = 0.2 it gives about 1.34 of c.
        return b + c * (56 * t3 * t2 + -175 * t2 * t2 + 200 * t3 + -100 * t2 + 20 * t);
    }

    public static float OutBackCubic(float t, float b, float c, float d)
    {
        t /= d;
        float t2 = t * t;
        float t3 = t2 * t;
        // 4t³ − 9t² + 6t peaks at 1.25 of c halfway and falls back to 1 at the end.
        return b + c * (4 * t3 + -9 * t2 + 6 * t);
    }

    public static float ExpoEaseIn(float t, float b, float c, float d)
    {
        // The t = 0 case returns exactly b, because the formula alone would give b plus about
        // 0.001 of c.
        return (t == 0) ? b : c * (float)Math.Pow(2, 10 * ((t / d) - 1)) + b;
    }
}
