/*
 * Race phase objects for RaceManager. Each subclass passes its own RaceStatus and a follow-up
 * status to the base. The manager then calls Enter when switching in, Update every frame, Leave
 * when switching out, and Suspend, Continue and IsSuspended as needed. Resume runs a three-second
 * countdown and then switches to Racing itself. Racing keeps the race clock running and refreshes
 * standings. The stop phases either finalize standings, copy registers and open the result window,
 * or flash the screen and change scene. WaitPB freezes time and moves straight on.
 */
using UnityEngine;
#pragma warning disable 219


/// <summary>
/// 正在比赛.
/// </summary>
public class RaceStatusRacing : RaceStatusItem {

    /// <summary>
    /// Survives Leave/Enter cycles, so a race suspended before leaving is suspended again when it
    /// is re-entered.
    /// </summary>
    private bool suspended;

	public RaceStatusRacing(RaceManager mgr, RaceStatus next)
		: base(mgr, RaceStatus.Racing, next) {

	}

	public override void Enter(RaceStatus f) {
        if (RaceManager.IsNormal) UMengConstant.CheckFirstIntoRaceAfterAnim(LevelInfoManager.GetSelectedLevelInfo().GID);
        mgr.ResumeTheTime();
        // Passes true only when coming from Ready, so the window can tell a fresh start from a
        // return after a pause or resume countdown.
        mgr.raceUI.ShowRacingWindow(f == RaceStatus.Ready);
		SleepModeManager.instance.ScreenNeverSleep ();
		mgr.FreezeCars ();
		mgr.sound.SetBackgroundMusicVol(mgr.sound.backgroundVolume);
        mgr.raceUI.ContinueHelp();
        // Stops the race clock again, because ResumeTheTime above has just restarted it.
        if(suspended) {
            Suspend();
        }
	}

	public override void Leave(RaceStatus to) {
		mgr.raceUI.HideRacingWindow ();
	}

	public override void Update() {
		// false requests a running standings update; the stop phases pass true once on entry.
		mgr.UpdateStandings(false);
	}

    public override void Suspend() {
        suspended = true;
        mgr.StopTheTime();
    }

    public override bool IsSuspended() {
        return suspended;
    }

    public override void Continue() {
        suspended = false;
        mgr.ResumeTheTime();
    }
}


/// <summary>
/// 恢复倒数.
/// </summary>
public class RaceStatusResume : RaceStatusItem {
    private float resumeTime;
    
    public RaceStatusResume(RaceManager mgr, RaceStatus next)
        : base(mgr, RaceStatus.Resume, next) {

    }

    public override void Enter(RaceStatus f) {
        mgr.raceUI.ShowRacingWindow(false);
        mgr.sound.PlayResumeSound();

        // Countdown length in seconds; the display starts at 3.
        resumeTime = 3f;
        mgr.raceUI.resumeCountdown.ShowNum(3);
    }

    public override void Update() {
        resumeTime -= RealTime.deltaTime;
        if(resumeTime < 0) {
            mgr.raceUI.resumeCountdown.ShowNum(0);
            mgr.SwitchStatus(RaceStatus.Racing);
        } else {
            // Shows the remaining whole seconds rounded up: 2.4 s left shows 3 and 0.5 s shows 1.
            // Once below zero it shows 0 and switches to Racing.
            mgr.raceUI.resumeCountdown.ShowNum((int) resumeTime + 1);
        }
    }

    public override void Leave(RaceStatus to) {
        // Music stays stopped when the countdown is interrupted by a pause. Otherwise the
        // background track resumes in a normal race and the playback track resumes in other modes.
        if(to != RaceStatus.Pause) {
            if(RaceManager.IsNormal) {
                mgr.sound.ResumeBackgroundMusic();
            } else {
                mgr.sound.ResumePlayBackMusic();
            }
        }
    }
}

/// <summary>
/// 停止。
/// </summary>
public class RaceStatusStopPB : RaceStatusItem {
    
    public RaceStatusStopPB(RaceManager mgr, RaceStatus next)
        : base(mgr, RaceStatus.Stoped, next) {

    }

    /// <summary>
    /// Runs as the FlashScreen callback after the flash has played. It silences all sound before
    /// changing scene, and an award-rank race also sets AwardRankView.FromAwardRank first.
    /// </summary>
    void GotoCarView(GameObject go) {
        mgr.sound.StopAll();
        mgr.sound.StopBackgroundMusic();
        if (SceneConstant.isAwardRank)
        {
            AwardRankView.FromAwardRank = true;
            SceneConstant.ShowCommonScene(3);
        }
        else
        {
            SceneConstant.ShowCommonScene(1);
        } 
    }

    public override void Enter(RaceStatus f) { 
        mgr.raceUI.FlashScreen(GotoCarView);
    }

    public override void Leave(RaceStatus to) {
        base.Leave(to);
        mgr.carCamera.StopCarObserver();
    }
}

/// <summary>
/// 停止。
/// </summary>
public class RaceStatusStopPBAfterGame : RaceStatusItem {

    public RaceStatusStopPBAfterGame(RaceManager mgr, RaceStatus next)
        : base(mgr, RaceStatus.StopAfterGamePB, next) {

    }

    public override void Enter(RaceStatus f) {
        mgr.UpdateStandings(true);
        if(RaceManager.IsNormal) {
            int count = RaceManager.GetStartPlayerCount();
            WMCar[] cars = mgr.cars;
            // Only in a normal race: each starting car is told the race stopped, and its register
            // is stored at the same index in mgr.registers. The result window is built from that
            // array.
            for(int i = 0; i < count; i++) {
                cars[i].OnRaceStoped();
                mgr.registers[i] = cars[i].register;
            }
        } 
        mgr.sound.StopAll();
		mgr.sound.SetBackgroundMusicVol(0.5f);
        mgr.raceUI.ShowFinishedWindow();
    }
    public override void Leave(RaceStatus to) {
        base.Leave(to);
        mgr.carCamera.StopCarObserver();
    }
}

/// <summary>
/// 停止。
/// </summary>
public class RaceStatusStoped : RaceStatusItem {

    public RaceStatusStoped(RaceManager mgr, RaceStatus next)
        : base(mgr, RaceStatus.Stoped, next) {

    }

    public override void Enter(RaceStatus f) {
        // Final standings are computed before the registers are copied, so the copied data matches
        // the finishing order.
        mgr.UpdateStandings(true);
        if (RaceManager.IsNormal)
        {
            int count = RaceManager.GetStartPlayerCount();
            WMCar[] cars = mgr.cars;
            for (int i = 0; i < count; i++)
            {
                cars[i].OnRaceStoped();
                mgr.registers[i] = cars[i].register;
            }
        }
        mgr.sound.StopAll();
		mgr.sound.SetBackgroundMusicVol(0.5f);
        mgr.raceUI.ShowFinishedWindow();
    }
    public override void Leave(RaceStatus to) {
        base.Leave(to);
        mgr.carCamera.StopCarObserver();
    }
}

/// <summary>
/// 停止。
/// </summary>
public class RaceStatusWaitPB : RaceStatusItem {

    private bool suspended;
    public RaceStatusWaitPB(RaceManager mgr, RaceStatus next)
        : base(mgr, RaceStatus.WaitPB, next) {

    }

    public override void Enter(RaceStatus f) {
        SleepModeManager.instance.ScreenNeverSleep();
        mgr.sound.engineSound.Update();  
        // Time.timeScale 0 halts scaled time for the whole game. The engine sound gets one Update
        // first, and MoveStatusNext is called at once without waiting a frame.
        Time.timeScale = 0.0f;
        MoveStatusNext();  
    } 

    public override void Leave(RaceStatus to) {
        mgr.sound.StopBackgroundMusic();
        // Swaps the background track for the playback track at the normal background volume.
        mgr.sound.PlayPlayBackMusic(true);
        mgr.sound.SetBackgroundMusicVol(mgr.sound.backgroundVolume);
        mgr.LapFontShow(0);
        RaceManager.instance.carCamera.StopCarObserver();
    }

    /// <summary>
    /// Only records the flag; unlike Racing, it does not stop the race clock.
    /// </summary>
    public override void Suspend() {
        suspended = true;
    }

    public override bool IsSuspended() {
        return suspended;
    }

    public override void Continue() {
        suspended = false;
    }
}
