/*
 * Pause screen for a race: continue, restart and exit, each forwarded to the race UI or the scene
 * helper. The back key counts as continue.
 */
using UnityEngine;

/// <summary>
/// 比赛暂停界面：继续比赛、重新比赛、退出比赛
/// </summary>
public class NewPauseController : AbstractController
{
    public GameObject btnContinue;
    public GameObject btnRestart;
    public GameObject btnExit;

    void Awake()
    {
        // Clicks are bound in Awake so the buttons work as soon as the pause view exists.
        UIEventListener.Get(btnContinue).onClick = Continue;
        UIEventListener.Get(btnRestart).onClick = Restart;
        UIEventListener.Get(btnExit).onClick = Exit;
    }

    /// <summary>
    /// PushView registers this controller, so the Back override handles the back key.
    /// </summary>
    void Start()
    {
        // 返回键等同继续比赛
        PushView(this);
    }

    public override void Back(GameObject button)
    {
        Continue(button);
    }

    private void Continue(GameObject button)
    {
        RaceManager.instance.raceUI.ContinueRace();
    }

    private void Restart(GameObject button)
    {
        RaceManager.instance.raceUI.RestartRace();
    }

    /// <summary>
    /// 退出比赛，回到车库
    /// </summary>
    private void Exit(GameObject button)
    {
        // Leaves the race for the common scene with argument 1.
        SceneConstant.ShowCommonScene(1);
    }

    /// <summary>
    /// Loads a new pause view from its prefab each time and returns its controller.
    /// </summary>
    public static AbstractController Create()
    {
        GameObject obj = Instantiate(Resources.Load("Prefab/View/NewViewPause")) as GameObject;
        return obj.GetComponent<NewPauseController>();
    }
}
