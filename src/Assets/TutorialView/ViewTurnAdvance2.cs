/*
 * Shows a message box on enable and marks the level-23 guide finished on disable.
 */
using UnityEngine;

public class ViewTurnAdvance2 : AbstractTutorialView {
	void OnEnable() {
		tc.ShowMsgBox(1, 614,615, 616, 617, 610);
	}

    void OnDisable() {
        RaceConst.GuideFinished_LEVEL_23 = true;
    }
}
