/*
 * A touch button driven by explicit TestTouch calls rather than by engine events. It belongs to at
 * most one finger at a time and calls the press callback every frame that finger stays inside
 * rectAction. The release callback gets true on first contact and false on release. Start and Show
 * convert rectAction from design layout to screen pixels, and the sprite is enlarged and tinted
 * cyan while pressed.
 */
using UnityEngine;
#pragma warning disable 219

[System.Serializable]
public class RaceUI_ButtonX : AbstractWidget {

	public delegate void PressedCallback(RaceUI_ButtonX item);
	public delegate void ReleasedCallback(RaceUI_ButtonX item, bool press);

	public bool active=true;
	public UISprite spriteTarget;
	private bool enablePressScale = true;
	/// <summary>
	/// Turning scaling off while it is on restores the released look first, so the sprite is not
	/// left enlarged.
	/// </summary>
	public bool EnablePressScale {
		get { return enablePressScale; }
		set {
			if (enablePressScale && !value) {
				ShowPressed(false);
			}
			enablePressScale = value;
		}
	}

	/// <summary>
	/// Replaced in Start with the sprite's own scale, so releasing restores the scale the sprite
	/// was authored with.
	/// </summary>
	private Vector3 releasedScale = new Vector3(1, 1, 1);
	private static readonly Vector3 pressedScale = new Vector3(1.3f, 1.3f, 1.3f);
	private static readonly Color pressedColor = new Color(0, 1, 1, 1);

	public Rect rectAction; // 按钮材质图的大小和位置
	
	[HideInInspector]
	public float presstime=0;
	
	private PressedCallback pressCallback;
    private ReleasedCallback releaseCallback;

    private Vector3 position;
	
	// 手指周期内不变
	private int finger=-1;

	public override void Start ()
	{
		base.Start ();
		TransformActionRectFromDesign2Target();
        releasedScale = spriteTarget.cachedTransform.localScale;
	}
	
	public void Setup(PressedCallback p, ReleasedCallback r) {
		pressCallback = p;
		releaseCallback = r;
	}

	public bool TestTouch(int fingerId, TouchPhase phase, Vector2 position) {
        // The button is captured only while active, free or already held by this finger, the touch
        // still live, and the point inside the rect. If the holding finger ends, is cancelled or
        // leaves the rect, the button is released.
        if (active && (finger == -1 || finger == fingerId) && phase != TouchPhase.Canceled && phase != TouchPhase.Ended && rectAction.Contains(position)) {
            if (finger == -1) {
                finger = fingerId;
                // The pressed look is shown only when a release callback exists, matching
                // ReleaseTouch, which undoes it under the same condition.
                if (releaseCallback != null) {
                    if(spriteTarget != null && enablePressScale) {
                        ShowPressed(true);
                    }
                    releaseCallback(this,true);
                }
            }
            // Grows by the frame time on each frame the finger keeps hold.
            presstime+=Time.deltaTime;
            if (pressCallback!=null) {
                pressCallback(this);
            }
			return true;
        } else if(active && finger == fingerId){
            ReleaseTouch();
        }
        return false;
    }

    public bool TestTouchIgnoreRect(int fingerId, TouchPhase phase, Vector2 position)
    {
        // Same as TestTouch except that any position counts, so only ending or cancelling the
        // touch releases the button.
        if (active && (finger == -1 || finger == fingerId) && phase != TouchPhase.Canceled && phase != TouchPhase.Ended)
        {
            if (finger == -1)
            {
                finger = fingerId;
                if (releaseCallback != null)
                {
                    if (spriteTarget != null && enablePressScale)
                    {
                        ShowPressed(true);
                    }
                    releaseCallback(this, true);
                }
            }
            presstime += Time.deltaTime;
            if (pressCallback != null)
            {
                pressCallback(this);
            }
            return true;
        }
        else if (active && finger == fingerId)
        {
            ReleaseTouch();
        }
        return false;
    }
	
	public void ShowPressed(bool pressed) {
		if (pressed) {
			spriteTarget.cachedTransform.localScale = pressedScale;
			spriteTarget.color = pressedColor;
		} else {
			spriteTarget.color = Color.white;
			spriteTarget.cachedTransform.localScale = releasedScale;
		}
	}

    public void ReleaseTouch() {
		finger = -1;
		presstime = 0;
        if (releaseCallback != null) {
            if(spriteTarget != null && enablePressScale) {
                ShowPressed(false);
            }
            releaseCallback(this, false);
        }
	}

	public void SetActive(bool active) {
		// Changing state drops the holding finger and the press time without calling the release
		// callback.
		if (this.active != active) {
			this.active = active;
			finger = -1;
			presstime = 0;
			if (spriteTarget!=null) {
				spriteTarget.cachedGameObject.SetActive(active);
            }
        }
	}
	
    public void Show(Vector3 pos, Rect rect) {
		SetActive(true);
		rectAction=rect;
		if (spriteTarget!=null) {
			spriteTarget.cachedTransform.localPosition=pos;
        }
        if(cachedTransform) {
            cachedTransform.localScale = Vector3.one;

            AdaptView();

            TransformActionRectFromDesign2Target();
        }
    }

	private void OnGUI() {
	}

	public void Reset() {
		// Unlike SetActive, this goes through ReleaseTouch, so the callback runs and the pressed
		// look is undone.
		if (finger!=-1) {
			ReleaseTouch();
		}
	}

	public void ResetPressTime() {
		presstime=0;
	}
	//NGUI适配
	static float rationHeight = Screen.height/RaceConst.DESIGN_SCREEN_HEIGHT;
	static float rationWidth = Screen.width/RaceConst.DESIGN_SCREEN_WIDTH;
	private void TransformActionRectFromDesign2Target()
	{
		if (cachedTransform != null) {
			float y = 0f;
			// x is offset by 960 before scaling, and y is forced to 0. With a ratio of 1, a rect
			// at x = -100 becomes x = 860. Start and Show each apply this to rectAction as it
			// stands at that point.
			float x = (960 + rectAction.x) * rationWidth;
			float width = rectAction.width * rationWidth;
			float height = rectAction.height * rationHeight;
			rectAction.Set(x, y, width, height);
		}
	}
}
