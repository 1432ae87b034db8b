/*
 * Shows the turning tutorial. Start fills the brake and turn labels from localized strings. On
 * enable, tc.isScreenInputMode decides whether the touch or the gravity steering hint is
 * activated, each with its own message box.
 */
using UnityEngine;

public class ViewTouchTurn : AbstractTutorialView {
    public GameObject gravityTurn;
    public GameObject touchTurn;

	public UILabel labelGravityBrakeLeft;
	public UILabel labelGravityBrakeRight;
	
	public UILabel labelTouchBrakeLeft;
	public UILabel labelTouchBrakeRight;
	
	public UILabel labelTouchTurnLeft;
	public UILabel labelTouchTurnRight;
    
    void Start() {
		// All four brake labels share one localized string.
		labelGravityBrakeLeft.text = labelTouchBrakeLeft.text = labelGravityBrakeRight.text = labelTouchBrakeRight.text = i18n.GetString(582);
		
		labelTouchTurnLeft.text = i18n.GetString(580);
		labelTouchTurnRight.text = i18n.GetString(581);
    }
    
    void OnEnable() {
        if (tc.isScreenInputMode()) {
            touchTurn.SetActive(true);
			tc.ShowMsgBox(0, 578,579, 584, 585, 583);
        }
        else
        {
            gravityTurn.SetActive(true);
			tc.ShowMsgBox(0, 624, 625, 584, 585, 583);
        }
    }

}
