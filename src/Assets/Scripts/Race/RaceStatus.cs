/*
 * RaceStatus values index RaceManager's ten-slot statusItems array. Each RaceStatusItem holds the
 * manager, its own status and the status that MoveStatusNext moves to. RaceManager.SwitchStatus
 * calls Leave on the old item, then Enter on the new one, and RaceManager.Update calls the current
 * item's Update each frame. Suspend, IsSuspended and Continue are forwarded to the current item
 * the same way.
 */
using UnityEngine;

public enum RaceStatus
{
    /// <summary>
    /// Idle to ARPaused take 0 to 9, matching the array size; the aliases reuse existing values and
    /// add no slots. Invalid is the start value and is never indexed, because SwitchStatus skips
    /// Leave for it.
    /// </summary>
    Invalid = -1, Idle, Ready, Racing, Paused, Resume, Stoped, ReplayReady, Replay, EndReplay, ARPaused, Pause = Paused, WaitPB = ReplayReady, StopPB = Replay, StopAfterGamePB = EndReplay
}

public class RaceStatusARPaused : RaceStatusItem
{
    public RaceStatusARPaused(RaceManager mgr, RaceStatus next)
        : base(mgr, RaceStatus.Paused, next)
    {
    }

    public override void Enter(RaceStatus f)
    {
        mgr.raceUI.resumeCountdown.Hide();
        mgr.sound.StopResumeSound();
        // StopTheTime sets timeScale to 0 and pauses the sound and every active car, and does
        // nothing if time is already stopped.
        mgr.StopTheTime();
        
        mgr.raceUI.HideRacingWindow();
        mgr.raceUI.ShowMatchSuspendView();


        SleepModeManager.instance.RestoreSleepMode();

        mgr.sound.PauseBackgroundMusic();
    }

    public override void Leave(RaceStatus to)
    {

    }
}

public class RaceStatusCountDown : RaceStatusItem
{
    public RaceStatusCountDown(RaceManager mgr, RaceStatus next)
        : base(mgr, RaceStatus.Ready, next)
    {
    }

    public override void Enter(RaceStatus f)
    {
        SleepModeManager.instance.ScreenNeverSleep();

    }

    public override void Leave(RaceStatus to)
    {
        // Leaving for any status other than Racing, such as a pause during the countdown, only
        // stops the tool sound. Going to Racing starts either the race music or the playback
        // music.
        if (to != RaceStatus.Racing)
        {
            mgr.sound.StopToolSound();
        }
        else
        {
            if (RaceManager.IsNormal)
            {
                mgr.sound.PlayBackgroundMusic(true);
                //fade in
                mgr.sound.SetBackgroundMusicVol(mgr.sound.backgroundVolume);
            }
            else
            {
                mgr.sound.PlayPlayBackMusic(true);
            }
        }
        // Lap 0 makes LapFontShow show the count time 3 whatever the target status is.
        mgr.LapFontShow(0);
        RaceManager.instance.carCamera.StopCarObserver();
    }
}

public class RaceStatusItem
{
    protected RaceManager mgr;
    protected RaceStatus current;
    protected RaceStatus next;

    public RaceStatusItem(RaceManager mgr, RaceStatus cur, RaceStatus next)
    {
        this.mgr = mgr;
        this.next = next;
        this.current = cur;
    }

    public void MoveStatusNext()
    {
        // The target is fixed when the item is built; for example, the Idle item moves to Ready.
        this.mgr.SwitchStatus(next);
    }

    public virtual void Enter(RaceStatus f)
    {
    }

    public virtual void Leave(RaceStatus to)
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Suspend()
    {
    }

    public virtual bool IsSuspended()
    {
        return false;
    }

    public virtual void Continue()
    {
    }
}

public class RaceStatusPaused : RaceStatusItem
{
    public RaceStatusPaused(RaceManager mgr, RaceStatus next)
        : base(mgr, RaceStatus.Paused, next)
    {
    }

    public override void Enter(RaceStatus f)
    {
        mgr.raceUI.resumeCountdown.Hide();
        mgr.sound.StopResumeSound();
        mgr.StopTheTime();
        
        mgr.raceUI.HideRacingWindow();
        mgr.raceUI.ShowPauseWindow();

        SleepModeManager.instance.RestoreSleepMode();

        if (RaceManager.IsNormal)
            mgr.sound.PauseBackgroundMusic();
        else
            mgr.sound.PausePlayBackMusic();
        
        // A pause entered straight from Idle stops the help; from any other status the help is
        // only suspended.
        if (f == RaceStatus.Idle)
            mgr.raceUI.StopHelp();
        else
            mgr.raceUI.SuspendHelp();
        PlatformUtil.Instance.Pay_OnGamePause();
    }

    public override void Leave(RaceStatus to)
    {
    }
}

public class RaceStatusPreview : RaceStatusItem
{
    private float previewTimeStep;
    private float previewTime;
    private float previewLastTime;

    private Transform startPoint;

    private bool suspended;

    public RaceStatusPreview(RaceManager mgr, RaceStatus next)
        : base(mgr, RaceStatus.Idle, next)
    {
        this.startPoint = mgr.raceway.startPoint;
    }

    public override void Enter(RaceStatus f)
    {
        this.previewTimeStep = 0;

        mgr.StopTheTime();

        // Real time is used because StopTheTime has just set timeScale to 0, so scaled time would
        // not advance.
        previewLastTime = Time.realtimeSinceStartup;
        mgr.sound.PlayEnvSounds();

        SleepModeManager.instance.ScreenNeverSleep();

        mgr.LapFontReset();
        TutorialController tutorialCtr = mgr.raceUI.ShowHelp();
        if (tutorialCtr != null)
        {
            // If the tutorial asks to wait, the race stays in Idle. Otherwise MoveStatusNext
            // enters Ready inside this call, and the camera observer starts only after that switch
            // has finished.
            if (tutorialCtr.SuspendBeforePreview())
                return;
        }
        MoveStatusNext();
        mgr.carCamera.StartCountDownCarObserver();
    }

    public override void Leave(RaceStatus to)
    {
    }

    public override void Suspend()
    {
        suspended = true;
    }

    public override bool IsSuspended()
    {
        return suspended;
    }

    public override void Continue()
    {
        suspended = false;
        // Resets the real-time reference so the time spent suspended is not counted.
        previewLastTime = Time.realtimeSinceStartup;
    }
}
