/*
 * Slides a UIAnchor's pixel offset between an "in" and an "out" position with a cubic ease-out. In
 * and Out each set a start and an end, snap the anchor to the start and play an optional sound.
 * FixedUpdate then eases toward the end over time seconds and clears both values, which stops the
 * motion. With playOnStart, In runs once after delay seconds.
 */
using System;
using UnityEngine;

public class DrawerAnimationWidget : MonoBehaviour
{
    
    private Nullable<Vector3> position = null;
    public float delay = 0f;
    private float elapsed = 0f;


    Nullable<Vector2> positionOffSetStart = null;
    Nullable<Vector2> positionOffSetEnd = null;

    public Vector2 positionOffSetIn;
    public Vector2 positionOffSetOut;
    
    
    public float time = 0.3f;
    
    public bool playOnStart = true;
    public bool moveable = true;

	private UIAnchor anchor;
	
	
	public AudioClip soundIn;
    public AudioClip soundOut;

    void Start()
    {
        positionOffSetStart = null;

        if (playOnStart)
        {
            Invoke("In",delay);
        }
    }

    	
    void FixedUpdate()
    {
        // A null start means idle; setting moveable to false pauses an active slide without
        // clearing it.
        if (positionOffSetStart != null && moveable)
		{
            elapsed += Time.deltaTime;
            if (elapsed < time)
            {
				Vector2 offSet = new Vector2();
				// OutCubic gets 0 as its base and the result is added to the start. For example,
				// start 0, end 100, time 0.3 and elapsed 0.15 give 100 × 0.875 = 87.5.
				offSet.x = positionOffSetStart.Value.x + Easing.OutCubic(elapsed , 0f , positionOffSetEnd.Value.x - positionOffSetStart.Value.x , time);
				offSet.y = positionOffSetStart.Value.y + Easing.OutCubic(elapsed , 0f , positionOffSetEnd.Value.y - positionOffSetStart.Value.y , time);
                    
				anchor.pixelOffset = offSet;
				
            }
            else
            {
                // The end offset is set exactly, so the last eased step leaves no gap.
                anchor.pixelOffset = positionOffSetEnd.Value;
                elapsed = 0f;
                positionOffSetStart = null;
                positionOffSetEnd = null;
            }
        }
    }

    public void In()
    {
        anchor = gameObject.GetComponent<UIAnchor>();

        // When the anchor is already at the in offset nothing happens; otherwise the slide
        // restarts from the out offset.
        if (anchor.pixelOffset == positionOffSetIn)
            return;

            positionOffSetStart = positionOffSetOut;
            positionOffSetEnd = positionOffSetIn;
            anchor.pixelOffset = positionOffSetStart.Value;

            if (soundIn != null)
                AudioUtil.PlaySoundEffect(soundIn);
    }

    public void Out()
    {
        anchor = gameObject.GetComponent<UIAnchor>();

        if (anchor.pixelOffset == positionOffSetOut)
            return;

            positionOffSetStart = positionOffSetIn;
            positionOffSetEnd = positionOffSetOut;
            anchor.pixelOffset = positionOffSetStart.Value;

            if (soundOut != null)
                AudioUtil.PlaySoundEffect(soundOut);
    }
}
