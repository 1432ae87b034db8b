/*
 * Base for NGUI widgets that adapts layout to screen size and manages click handling. Start caches
 * the object and transform, then AdaptView scales position, anchor offsets and drawer offsets by
 * Constant's ratios. Depending on needStretch and needScale, it also rescales the transform and
 * syncs button and tween scales to the result. SetDelegate stores the click handler so that
 * Disabled can clear it and Enabled can restore it. ShowGuide raises selected child widget depths
 * by minDepth.
 */
using System.Collections.Generic;
using UnityEngine;

public class AbstractWidget : MonoBehaviour
{
    /// <summary>
    /// needStretch takes precedence over needScale in AdaptView; needScaleByWidth only matters when
    /// needScale applies.
    /// </summary>
    public bool needScale = false;
    public bool needStretch = false;
	public bool needScaleByWidth = false;
    private UIEventListener.VoidDelegate delClick;
    [HideInInspector]
    public GameObject cachedGameObject;
    [HideInInspector]
    public Transform cachedTransform;
    private bool isEnable = true;
    /// <summary>
    /// When false, AdaptView skips the position, anchor and drawer adaptation but still applies the
    /// stretch and scale flags.
    /// </summary>
    public bool needAdapt = true;

    public AbstractWidget()
    {
    }

    public bool IsEnable 
	{
		get
		{
			return isEnable;
		}
		set
		{
			isEnable = value;
		}
	}

    public UIEventListener.VoidDelegate DelClick
    {
        get
        {
            return delClick;
        }
    }

    public virtual void Start()
    {
        cachedGameObject = gameObject;
        cachedTransform = transform;
        // AdaptView multiplies existing values, so a second call would scale everything again.
        this.AdaptView();
    }

    public void AdaptView()
    {
        if (this.needAdapt)
        {
            SwitchWidget switchWidget = this.gameObject.GetComponent<SwitchWidget>();
            // Without a SwitchWidget, or with isPosFix off, the position is scaled by the width
            // and height ratios; e.g. (100, 50) with ratios 1.5 and 1.2 becomes (150, 60).
            if (null == switchWidget || !switchWidget.isPosFix)
            {
                Vector3 position = this.transform.localPosition;
                this.transform.localPosition = Vector3.Scale(position, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1.0f));
            }
            //变换widget位置
            else if (switchWidget.isPosFix)
            {
                // With isPosFix, the widget is placed at posOut as stored, and posFix is scaled in
                // place instead.
                this.transform.localPosition = switchWidget.posOut;
                switchWidget.posFix = Vector3.Scale(switchWidget.posFix, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1.0f));
            }

            UIAnchor anchor = this.GetComponent<UIAnchor>();
            if (null != anchor)
            {
                // Anchor and drawer offsets use the single ratioChanged factor, not the separate
                // width and height ratios.
                anchor.pixelOffset = Vector2.Scale(anchor.pixelOffset, new Vector2(Constant.ratioChanged, Constant.ratioChanged));
            }

            DrawerAnimationWidget drawerAnimation = this.GetComponent<DrawerAnimationWidget>();
            if (null != drawerAnimation)
            {
                drawerAnimation.positionOffSetIn = Vector2.Scale(
                    drawerAnimation.positionOffSetIn,
                    new Vector2(Constant.ratioChanged, Constant.ratioChanged));
                
                drawerAnimation.positionOffSetOut = Vector2.Scale(
                    drawerAnimation.positionOffSetOut,
                    new Vector2(Constant.ratioChanged, Constant.ratioChanged));

                // The drawer plays in only after its offsets are scaled, so it animates between
                // adapted positions.
                if (drawerAnimation.playOnStart)
                {
                    drawerAnimation.In();
                }
            }
        }
        // 拉伸整体缩放
        if (needStretch)
        {
            this.transform.localScale = Vector3.Scale(this.transform.localScale, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1.0f));
        }
        else if(needScale)
        {
			if(needScaleByWidth){
				// Scales both axes by ratioWidth before the ratioChanged scaling below, so the two
				// factors multiply.
				this.transform.localScale = Vector3.Scale(this.transform.localScale, new Vector3(Constant.ratioWidth, Constant.ratioWidth, 1.0f));
			}
            SwitchScaleWidget switchScaleWidget = this.gameObject.GetComponent<SwitchScaleWidget>();
            // scaleIn ends up as the widget's resting scale and is passed to UIButtonScale, so
            // press effects scale from the adapted size.
            Vector3 scaleIn = this.transform.localScale;
            if (null == switchScaleWidget || !switchScaleWidget.scaleAble)
            {
                this.transform.localScale = Vector3.Scale(this.transform.localScale, new Vector3(Constant.ratioChanged, Constant.ratioChanged, 1.0f));
                scaleIn = this.transform.localScale;
            }
            else {
                //变换大小
                this.transform.localScale = switchScaleWidget.scaleOut;

                // With scaleAble, the transform takes scaleOut unscaled, while the stored scaleIn
                // is scaled and becomes the button's base scale.
                switchScaleWidget.scaleIn = Vector3.Scale(switchScaleWidget.scaleIn, new Vector3(Constant.ratioChanged, Constant.ratioChanged, 1.0f));
                scaleIn = switchScaleWidget.scaleIn;
            }
            UIButtonScale buttonScale = this.GetComponent<UIButtonScale>();
            if (buttonScale)
            {
                buttonScale.MScale = scaleIn;
                buttonScale.hover = Vector3.Scale(buttonScale.hover, new Vector3(Constant.ratioChanged, Constant.ratioChanged, 1.0f));
            }

            TweenScale tweenScale = this.GetComponent<TweenScale>();
            if (null != tweenScale)
            {
                tweenScale.from = Vector3.Scale(tweenScale.from, new Vector3(Constant.ratioChanged, Constant.ratioChanged, 1.0f));
                tweenScale.to = Vector3.Scale(tweenScale.to, new Vector3(Constant.ratioChanged, Constant.ratioChanged, 1.0f));
            }
			
			DrawerAnimationWidget drawerAnimationWidget = this.GetComponentInChildren<DrawerAnimationWidget>();
			if (null != drawerAnimationWidget)
			{
				// Sets the first child drawer's scale outright to ratioChanged, replacing whatever
				// scale it had.
				drawerAnimationWidget.gameObject.transform.localScale = new Vector3(Constant.ratioChanged, Constant.ratioChanged, 1.0f);
			}
        }
    }

    public void SetPos(Vector3 pos)
    {
        this.transform.localPosition = pos;
    }

    public virtual void Show()
    {
		// Checks activeSelf first, so an object that is already active is not activated again.
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
    }

    public virtual void Hide()
    {
		if (gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
    }

    public void Remove()
    {
        Destroy(this.gameObject, 0.5f);
    }

    private System.Collections.IEnumerator AsyncRemove()
    {
        yield return new WaitForEndOfFrame();
        Destroy(this.gameObject);
    }

    public virtual void OutView()
    {
    }

    public virtual void InView()
    {
    }

    public void SetDelegate(UIEventListener.VoidDelegate delClick)
    {
        // Keeps the handler in delClick so that Enabled can reattach it after Disabled clears the
        // listener.
        this.delClick = delClick;
        UIEventListener.Get(gameObject).onClick = delClick;
    }

    public virtual void Disabled()
    {
        // Clears the NGUI click and marks the widget disabled; delClick is kept for Enabled.
        UIEventListener.Get(gameObject).onClick = null;
        isEnable = false;
    }

    public virtual void Enabled()
    {
        UIEventListener.Get(gameObject).onClick = this.delClick;
        isEnable = true;
    }

    public void SetAlpha(float alpha)
    {
        UIWidget[] children = this.GetComponentsInChildren<UIWidget>();
        foreach(UIWidget child in children)
        {
            child.alpha = alpha;
        }
    }

    public void ShowGuide(List<string> objNameList, int minDepth, int direction, int? tipId, UIEventListener.VoidDelegate delGuide)
    {
        ShowGuide (objNameList, minDepth, direction, tipId, delGuide, null);
    }

    public void ShowGuide(List<string> objNameList, int minDepth, int direction, int? tipId, UIEventListener.VoidDelegate delGuide, Vector3[] offset)
    {
        Vector3 oldPosition = this.transform.localPosition;

        int maxDepth = 0;
        Vector3 guideScale = new Vector3(5.0f, 5.0f, 0.0f);
        UIWidget topWidget = null;

        UIWidget[] widgetList = this.gameObject.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in widgetList)
        {
            // A null name list selects every child widget. Each selected widget's depth is raised
            // by minDepth, and the deepest one is tracked as topWidget.
            if (objNameList == null || objNameList.Contains(widget.name))
            {
                widget.depth += minDepth;
                if (widget.depth > maxDepth)
                {
                    maxDepth = widget.depth;
                    topWidget = widget;
                }
            }
        }

        if (null != this.gameObject.GetComponent<BoxCollider>())
        {
            guideScale = this.gameObject.GetComponent<BoxCollider>().size;
            guideScale = Vector3.Scale(guideScale, new Vector3(1.2f, 1.2f, 1.2f));
        }
    }

    public void HideGuideHint()
    {
    }
    
    public void HideGuide(List<string> objNameList, int minDepth)
    {
    }
}
