/*
 * Countdown camera step. Step 0 parks the camera above the race start point, slows and then
 * freezes game time, and in normal races opens the award window. Later steps spawn a number model
 * near the player car for the camera to look at. Leave destroys that number's holder, and the
 * screen-black callback of step 3 moves the race status on.
 */
using System;
using UnityEngine;

[Serializable]
public class CarObserverCountDown : CarObserverPath {
    public Vector3 numPosition;
    public Vector3 numEulerAngles;
    private static readonly string[] fontsPath = {
        "Prefab/Font/THREE",
        "Prefab/Font/TWO",
        "Prefab/Font/ONE"
    };


    public override void Enter(Transform target) {
        base.Enter(target);
        // viewStep 1 to 3 selects fontsPath[viewStep - 1], so step 1 shows THREE and step 3 shows
        // ONE. The number sits at lookAtPosition in the car's local space.
        if (viewStep > 0) {
            var racer = RaceManager.instance.racer;
            var racerTransform = racer.carTransform;
            //添加倒计时效果
            ShowCountDownNum(viewStep - 1, racerTransform.TransformPoint(lookAtPosition), racerTransform.rotation);
        }
        else {
			//特殊珊格的铺设位置与一般的路不太一样， 可以得到初始点 
			target.rotation = RaceManager.instance.raceway.startPoint.rotation;
			// The camera starts five units above the start point and drifts down one unit.
			// lookatTransform stays null, so this step relies on worldSpace being set for base
			// Forward.
			positionFrom = RaceManager.instance.raceway.startPoint.position + Vector3.up * 5;
			positionTo = positionFrom - Vector3.up;
			Time.timeScale = 0.1f;
			lookatTransform = null;

            if(RaceManager.IsNormal)
            {
                RaceManager.instance.raceUI.ShowAwardWindow(true);
            }
		}

        if (viewStep == 1) {
            RaceManager.instance.sound.PlayToolSound(SoundController.SoundType.AUDIO_READYGO);
        }
    }

    public override void Leave() {
		if (lookatTransform != null) {
			UnityEngine.Object.DestroyImmediate(lookatTransform.gameObject);
			lookatTransform = null;
		}
	}

    public override void Forward(float currentTime) {
        base.Forward(currentTime);
        // Game time runs at 0.1 for the first real second of step 0 and then stops. The timeScale
        // check keeps this to one assignment.
        if (viewStep == 0 && currentTime > 1f && Time.timeScale > 0.05f) {
            Time.timeScale = 0f;
        }
    }

    protected override void OnScreenBlack(GameObject go) {
        base.OnScreenBlack(go);
        if (viewStep == 3) {
            RaceManager.instance.CurrentStatus.MoveStatusNext();
        }
    }

	public void ShowCountDownNum(int lap, Vector3 pos, Quaternion rotation)
	{
        //设置ui进度条
        RaceManager.instance.raceUI.ShowCountTime(lap);

        // The number instance is parented under a new holder object, so Leave can destroy both
        // with one call.
        var fontPrefab = Resources.Load(fontsPath[lap]) as GameObject;
	    var fontInstance = UnityEngine.Object.Instantiate(fontPrefab) as GameObject;
	    fontInstance.SetActive(false);
	    var number = fontInstance.transform;

	    var go = new GameObject("step" + viewStep);
        lookatTransform = go.transform;
	    lookatTransform.position = pos;
	    lookatTransform.rotation = rotation;
	    number.parent = lookatTransform;
	    number.localEulerAngles = numEulerAngles;
	    number.localPosition = numPosition;
    }
}
