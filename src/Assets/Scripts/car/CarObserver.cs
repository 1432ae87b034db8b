/*
 * Moves a camera through a list of CarObserverPath steps. Play enters the first step and enables
 * the component. Update either advances the current step by elapsed time or, once the step allows
 * finishing and has run past its duration, leaves it and enters the next. Times use
 * realtimeSinceStartup, so the steps keep moving while other code slows or stops Time.timeScale.
 */
using UnityEngine;

public class CarObserver : MonoBehaviour {
    public CarObserverCountDown[] countdownPaths;
    public CarObserverDynamic[] finishedPaths;
    public Camera mainCamera;
    private Transform myTarget;
    private CarObserverPath[] currentPaths;
    private int currentStep;
    private bool loopMode;
    private float startTime;

    private void Awake() {
        myTarget = transform;
    }

    /// <summary>
    /// paths must hold at least one step. Update reads currentPaths, so Play has to run before the
    /// component updates.
    /// </summary>
    public void Play(CarObserverPath[] paths, bool isLoop) {
        currentPaths = paths;
        loopMode = isLoop;
        currentStep = 0;
        startTime = Time.realtimeSinceStartup;
        currentPaths[currentStep].Enter(myTarget);
        enabled = true;
    }

    public void Stop() {
        currentPaths[currentStep].Leave();
        enabled = false;
    }

    public void Update() {
        var time = Time.realtimeSinceStartup - startTime;
        // couldFinished is set by the step's flash-screen callback, so a step keeps running past
        // its duration until the screen has gone black.
        if (currentPaths[currentStep].couldFinished && time > currentPaths[currentStep].duration) {
            currentPaths[currentStep].Leave();
            currentStep++;
            // At the end, non-loop mode rewinds to step 0 and hands control to the race camera
            // without entering a new step. Loop mode starts over at step 0.
            if (currentStep >= currentPaths.Length) {
                if (!loopMode) {
                    currentStep = 0;
                    RaceManager.instance.carCamera.StopCarObserver();
                    return;
                }
                currentStep = 0;
            }
            startTime = Time.realtimeSinceStartup;
            currentPaths[currentStep].Enter(myTarget);
        }
        else {
            currentPaths[currentStep].Forward(time);
        }
    }
}
