/*
 * Base camera step. Enter stores the moving target and blocks finishing. Forward moves the target
 * from positionFrom to positionTo over duration, in world space or in lookatTransform's local
 * space, and aims it at lookatTransform. 0.2 s before the end it starts one screen flash, whose
 * OnScreenBlack callback sets couldFinished so CarObserver may move on.
 */
using System;
using UnityEngine;

[Serializable]
public class CarObserverPath {
    [HideInInspector] public Transform target;
    public int viewStep;
    protected bool hasShowFlashScreen;
    public float duration;
    public bool worldSpace;
    public Vector3 lookAtPosition;
    [HideInInspector] public Transform lookatTransform;
    public Vector3 positionFrom;
    public Vector3 positionTo;
    [HideInInspector] public bool couldFinished = true;

    public virtual void Enter(Transform target) {
        this.target = target;
        couldFinished = false;
        hasShowFlashScreen = false;
    }

    public virtual void Leave() { }

    public virtual void Forward(float currentTime) {
        if (worldSpace) {
            target.position = Vector3.Lerp(positionFrom, positionTo, currentTime / duration);
        }
        else {
            // This mode needs lookatTransform. Vector3.Lerp clamps its factor, so after duration
            // the target holds at positionTo.
            target.position = lookatTransform.TransformPoint(Vector3.Lerp(positionFrom, positionTo, currentTime / duration));
        }
        if (lookatTransform != null) {
            target.LookAt(lookatTransform);
        }
        if (!hasShowFlashScreen && currentTime > duration - 0.2f) {
            hasShowFlashScreen = true;
            RaceManager.instance.raceUI.FlashScreen(OnScreenBlack);
        }
    }

    protected virtual void OnScreenBlack(GameObject go) {
        couldFinished = true;
    }
}
