/*
 * Controller for a dialog: on Awake it fetches its ArchiveDialogView and stops the level map from
 * moving, and Back destroys the dialog.
 */
using UnityEngine;

public class ArchiveDialogController : AbstractController
{
    private ArchiveDialogView dialogView;

    private void Awake()
    {
        this.dialogView = this.GetComponent<ArchiveDialogView>();
        DisableLevelView();
    }

    public override void Back(GameObject button)
    {
        this.Remove();
    }
}
