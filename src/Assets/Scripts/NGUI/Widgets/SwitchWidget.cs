/*
 * Slides an object into place from posOut by easing its local position over 0.2 seconds. With
 * playOnStart, StartInvoke runs after the delay and marks the object ready, unless a BorderWidget
 * is attached. Update then calls In once; In sets posIn through Init, so Update stops calling it.
 * Without playOnStart, Start only records the resting position. The Pos setter starts a tween,
 * which FixedUpdate advances and finishes by snapping onto the target.
 */
using UnityEngine;

public class SwitchWidget : AbstractWidget
{
    public bool playOnStart = true;
    private float time = 0.2f;
	public float speed = 8.0f;
    public float delay = 0;

    public Vector3 posOut;
    public bool isPosFix = false;
    public Vector3 posFix;
	
	private Vector3? posIn;
    private bool isReady = false;
    private Vector3? pos = null;
    private float elapsed = 0.0f;
    private Vector3? posStart = null;
    private Vector3 posOffset;

    public Vector3? Pos
    {
        set
        {
            pos = value;
            posStart = transform.localPosition;
            posOffset = pos.Value - posStart.Value;
        }
    }
    public Vector3 PosIn
    {
        get
        {
            // Reading this before Init or In has run throws, because posIn is still null.
            return posIn.Value;
        }
        set
        {
            posIn = value;
        }
    }
    public Vector3 PosOffset
    {
        get
        {
            return posOffset;
        }
    }

    /// <summary>
    /// Lets other code trigger the entrance through Update. This is the only route when a
    /// BorderWidget stops StartInvoke from setting the flag.
    /// </summary>
    public bool IsReady
    {
        set
        {
            isReady = value;
        }
    }
    public float Duration
    {
        get
        {
            return time;
        }
    }

	public override void Start()
    {
        base.Start();
        if (playOnStart)
        {
            Invoke("StartInvoke", delay);
        }
        else
        {
            Init();
        }
	}
    protected void StartInvoke()
    {
        if (null == gameObject.GetComponent<BorderWidget>())
        {
            isReady = true;
        }
    }
	void Update()
    {
        if (posIn == null && isReady)
        {
			In();
		}
	}

    void FixedUpdate()
    {
        if (pos != null)
        {
            elapsed += Time.deltaTime;
            if (elapsed < time)
            {
                Vector3 current = new Vector3();
                current.x = Easing.OutCubic(elapsed, posStart.Value.x, posOffset.x, time);
                current.y = Easing.OutCubic(elapsed, posStart.Value.y, posOffset.y, time);
                current.z = Easing.OutCubic(elapsed, posStart.Value.z, posOffset.z, time);
                transform.localPosition = current;
            }
            else
            {
                transform.localPosition = pos.Value;

                elapsed = 0;
                pos = null;
                posStart = null;
            }
        }
    }
	public void Init()
    {
        if (!isPosFix)
        {
            posIn = transform.localPosition;
        }
        else
        {
            posIn = posFix; 
        }
        Vector3 offsetTotal = posIn.Value - posOut;
        // Speed is distance per second over the larger of the x and y gaps; for example, posIn
        // (0,0) and posOut (0,-400) give 400 / 0.2 = 2000.
        speed = Mathf.Max(Mathf.Abs(offsetTotal.x), Mathf.Abs(offsetTotal.y)) / time;
    }
	public void In()
    {
        if (posIn == null)
        {
            Init();
        }

        // Jumping to posOut before starting the tween makes the entrance always begin from posOut.
        transform.localPosition = posOut;
        Pos = posIn;
	}
	public void Out()
    {
        Pos = posOut;
	}
}
