/*
 * Nitro tutorial step. It fills the nitro label on Awake, shows the nitro control and a message
 * box on enable, and marks the level-12 guide finished when disabled.
 */
using UnityEngine;

public class ViewUseNitro : AbstractTutorialView {
    public UILabel labelNitro;

    void Awake()
    {
		labelNitro.text = i18n.GetString(631); // NITRO
    }


    void OnEnable() {
        tc.ShowControl_Nitro(true);
		tc.ShowMsgBox(1, 597,598,600, 601,599);
    }

    void OnDisable() {
        RaceConst.GuideFinished_LEVEL_12 = true;
    }

}
