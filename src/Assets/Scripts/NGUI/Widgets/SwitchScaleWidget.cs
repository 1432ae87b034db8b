/*
 * Pops an object in or out by easing its local scale, and optionally its local position, over 0.3
 * seconds with a cubic ease-out. In and Out set a target through the Scale setter, which captures
 * the current scale as the start point. FixedUpdate then steps toward that target each physics
 * tick and snaps onto it once the time is used up. When PosInit is set, In flies from that point
 * to where the object sat when In was called, and Out flies back to it.
 */
using UnityEngine;

public class SwitchScaleWidget : AbstractWidget
{
    public bool playOnStart = true;
    public bool playOnEnable = false;
    private float time = 0.3f;
    private Vector3? scale = null;
    private float elapsed = 0.0f;
    private Vector3? scaleStart = null;
    private Vector3 scaleOffset;
    public float delay = 0;

    public Vector3 scaleIn;
    public Vector3 scaleOut;
    public bool scaleAble = true;
    
    private Vector3? posInit;
    private Vector3? posStart = null, posEnd = null;
    private Vector3 posOffset;

    /// <summary>
    /// Setting a target restarts the tween from the current scale; for example, going from (0,0,0)
    /// to (1,1,1) gives an offset of (1,1,1).
    /// </summary>
    public Vector3? Scale
    {
        set
        {
            scale = value;
            scaleStart = transform.localScale;
            scaleOffset = scale.Value - scaleStart.Value;
        }
    }
    public Vector3? PosInit
    {
        set
        {
            posInit = value;
        }
    }
    public override void Start()
    {
        base.Start();
        if (playOnStart && scaleAble)
        {
            transform.localScale = scaleOut;

            // The method is invoked by its name as a string, so renaming StartInvoke breaks the
            // delayed start.
            Invoke("StartInvoke", delay);
        }
    }
    public void OnEnable()
    {
        if (playOnEnable && scaleAble)
        {
            transform.localScale = scaleOut;

            Invoke("StartInvoke", delay);
        }
    }
    protected void StartInvoke()
    {
        In();
    }

    void FixedUpdate()
    {
        if (scale != null && scaleAble)
        {
            // Inside FixedUpdate, Time.deltaTime reads as the fixed time step.
            elapsed += Time.deltaTime;
            if (elapsed < time)
            {
                Vector3 current = new Vector3();
                current.x = Easing.OutCubic(elapsed, scaleStart.Value.x, scaleOffset.x, time);
                current.y = Easing.OutCubic(elapsed, scaleStart.Value.y, scaleOffset.y, time);
                current.z = Easing.OutCubic(elapsed, scaleStart.Value.z, scaleOffset.z, time);
                transform.localScale = current;

                if (posInit != null)
                {
                    current.x = Easing.OutCubic(elapsed, posStart.Value.x, posOffset.x, time);
                    current.y = Easing.OutCubic(elapsed, posStart.Value.y, posOffset.y, time);
                    current.z = Easing.OutCubic(elapsed, posStart.Value.z, posOffset.z, time);
                    transform.localPosition = current;
                }
            }
            else
            {
                transform.localScale = scale.Value;

                elapsed = 0;
                scale = null;
                scaleStart = null;

                if (posInit != null)
                {
                    transform.localPosition = posEnd.Value;
                }
            }
        }
    }
	public void In()
    {
        if (posInit != null)
        {
            posStart = posInit;
            // The position at call time becomes the resting end point, so call In while the object
            // is in its final place.
            posEnd = transform.localPosition;
            posOffset = posEnd.Value - posStart.Value;

            transform.localPosition = posStart.Value;
        }

        // Resetting to scaleOut first makes In always grow from the out scale, even if a tween is
        // still running.
        transform.localScale = scaleOut;
        Scale = scaleIn;
	}
	public void Out()
    {
        if (posInit != null)
        {
            posStart = transform.localPosition;
            posEnd = posInit;
            posOffset = posEnd.Value - posStart.Value;
        }
        
        Scale = scaleOut;
    }
}
