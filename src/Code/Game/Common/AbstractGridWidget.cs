/*
 * A widget that, after the usual adaptation in Start, resets the UIDraggablePanel on its parent.
 */
using UnityEngine;

public class AbstractGridWidget : AbstractWidget
{
    public AbstractGridWidget()
        : base()
    {

    }

    public override void Start()
    {
        base.Start();
        this.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
    }

}
