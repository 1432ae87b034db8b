/*
 * Shows one type-1 message box each time this tutorial step is enabled.
 */
using UnityEngine;

public class ViewTurnAdvance1 : AbstractTutorialView {

    void OnEnable() {
        tc.ShowMsgBox(1, 608, 609, 611, 612, 610);
    }


}
