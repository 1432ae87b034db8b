/*
 * Runs one drift tutorial step. When enabled, it shows a left or right prompt and control hint for
 * the current tutorial index, using the touch hints in screen input mode and the gravity hints
 * otherwise. It also picks the track section after the step's start distance as the drift target.
 * Race hero events are routed to drift start, drift stop and roadside crash handlers. A drift
 * whose span covers that section's start or end, with no roadside crash during it, marks the
 * tutorial as passed in PlayerPrefs. Passing, or NeedShow declining to show, sets the level-13
 * guide flag.
 */
using UnityEngine;

public class ViewTouchDrift : AbstractTutorialView {

	private const string KEY_PASSDRIFT = "PassDrift1";
	/// <summary>
	/// Persisted under KEY_PASSDRIFT, where the default 0 means not yet passed. Writing any value
	/// also sets RaceConst.GuideFinished_LEVEL_13.
	/// </summary>
	private int PassDrift {
		get {
			return PlayerPrefs.GetInt(KEY_PASSDRIFT, 0);
		}
		set {
			PlayerPrefs.SetInt(KEY_PASSDRIFT, value);
			RaceConst.GuideFinished_LEVEL_13 = true;
		}
	}

	public GameObject touchRight;
	public GameObject touchLeft;
	public GameObject gravityRight;
	public GameObject gravityLeft;

	/// <summary>
	/// Both arrays are indexed by tc.viewIndex. Entry i of stepDistances is where step i's section
	/// lookup starts, and entry i+1 becomes showDistance. In leftOrRight, 0 selects the left hints
	/// and any other value selects the right.
	/// </summary>
	public float[] stepDistances;
	public int[] leftOrRight;

	public UILabel labelGravityBrakeLeft;
	public UILabel labelGravityBrakeRight;

	public UILabel labelTouchBrakeLeft;
	public UILabel labelTouchBrakeRight;

	public UILabel labelTouchTurnLeft;
	public UILabel labelTouchTurnRight;

	private int currentStep = 0;

	private WMSection currentSection;
	private float beginDistance = 0;
	private float endDistance = 0;

	/// <summary>
	/// Set by a roadside crash while drifting. It voids the success check of the next drift stop,
	/// which clears it again.
	/// </summary>
	private bool crashRoadSide = false;

	void Start() {

		labelGravityBrakeLeft.text = labelTouchBrakeLeft.text = labelGravityBrakeRight.text = labelTouchBrakeRight.text = i18n.GetString(582);

		labelTouchTurnLeft.text = i18n.GetString(580);
		labelTouchTurnRight.text = i18n.GetString(581);
	
	}
	
	void OnEnable() {
		// The last step has no following distance, so showDistance is left unchanged.
		if (tc.viewIndex < stepDistances.Length - 1) {
			showDistance = stepDistances[tc.viewIndex + 1];
		}

		// Each branch pairs its message box with the matching hint object; OnDisable turns all
		// four hint objects off again.
		if (leftOrRight[tc.viewIndex] == 0) {
			if (tc.isScreenInputMode()) {
				tc.ShowMsgBox(0, 603, 580, 604, 605, 606, 599); 
				touchLeft.SetActive(true); 
			}
			else {
				tc.ShowMsgBox(0, 626, 627, 604, 605, 606, 599); 
				gravityLeft.SetActive(true); 
			}
		}
		else {
			if (tc.isScreenInputMode()) {
				tc.ShowMsgBox(0, 603, 581, 604, 605, 606, 599); 
				touchRight.SetActive(true); 
			}
			else {
				tc.ShowMsgBox(0, 626, 628, 604, 605, 606, 599); 
				gravityRight.SetActive(true); 
			}
		}

		// The drift target is the section after the one FindSection returns for this step's
		// distance. OnDriftStop tests the drift span against this section's start and end.
		currentSection = tc.raceMgr.raceway.FindSection(stepDistances[tc.viewIndex]).Next;

		Debug.Log("next drift :" + currentSection.gameObject.name + ", from:" + currentSection.distance + ", distance:" + currentSection.length);
	}

	void OnDisable() {
		touchRight.SetActive(false);
		touchLeft.SetActive(false);
		gravityRight.SetActive(false);
		gravityLeft.SetActive(false);
	}


	/// <summary>
	/// Shows while ShowCount is below 3 and the drift has not been passed. Once either limit is
	/// hit, the guide is marked finished instead.
	/// </summary>
	public override bool NeedShow() {
		if (ShowCount < 3 && PassDrift == 0) {
			return true;
		} else {
			RaceConst.GuideFinished_LEVEL_13 = true;
			return false;
		}
	}

	public void OnHeroEvent(StrategyManager.HeroEvent evt){
		Debug.Log("OnHeroEvent ================ "+evt);
		// Once passed, events are ignored, so PassDrift is not written again.
		if (PassDrift == 1)
			return;
		switch (evt) {
			case StrategyManager.HeroEvent.CrashRoadSide:
			OnCrash(RaceManager.instance.racer);
			return;
			case StrategyManager.HeroEvent.DriftStart:
			OnDriftStart(RaceManager.instance.racer);
			return;
			case StrategyManager.HeroEvent.DriftStop:
			OnDriftStop(RaceManager.instance.racer);
			return;
            case StrategyManager.HeroEvent.Behind:
            case StrategyManager.HeroEvent.CrashAI:
            case StrategyManager.HeroEvent.Overtake:
                return;
		}
	}

	void OnDriftStart(WMCar car){
		// PassDistance at drift start, compared with the section span when the drift stops.
		beginDistance = car.PassDistance;
		Debug.Log ("OnDriftStart =================:" + beginDistance);
	}

	void OnDriftStop(WMCar car){
		// Example: a section at 500 with length 40 spans 500–540. A drift from 480 to 520 covers
		// 500 and passes. A drift from 505 to 535 contains neither endpoint and fails.
		if(crashRoadSide == false && (currentSection!=null)){
			endDistance = car.PassDistance;
			float currBegin = currentSection.distance;
			float currEnd = currentSection.distance + currentSection.length;
			Debug.Log("OnDriftStop:"+beginDistance+" to "+endDistance+", check begin:"+currBegin+" => "+currEnd);

			if((currBegin>=beginDistance && currBegin<=endDistance)|| (currEnd>=beginDistance && currEnd<=endDistance)){
				Debug.Log("OnDriftStop =======" + "" + " drift SUCCESS===================");
				PassDrift = 1;
			}
		}
		// Cleared on every stop, so a crash only voids the drift it happened in.
		crashRoadSide = false;
	}
	void OnCrash(WMCar car){
		// Only crashes while drifting count; crashes while driving straight are ignored.
		if (car.driftState) {
			crashRoadSide = true;
		}
	}
}
