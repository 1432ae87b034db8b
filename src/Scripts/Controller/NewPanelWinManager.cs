/*
 * Fills the level win panel and exposes itself through a static instance set in Awake. init shows
 * as many stars as the star count, plus the level number, player name and time, and shows the
 * double flag. AfterVideo doubles the numbers already in the coin and nitro labels and hides the
 * flag.
 */
using UnityEngine;

/// <summary>
/// 关卡胜利的新面板（NewViewResult 里的 panelWinNew）：星数、车手名、成绩，看视频双倍奖励后奖励数翻倍
/// </summary>
public class NewPanelWinManager : MonoBehaviour
{
    /// <summary>
    /// Holds the latest awakened panel; it is cleared only by that same panel.
    /// </summary>
    public static NewPanelWinManager instance = null;

    public UISprite[] stars;
    public UILabel labelLevel;
    public UILabel labelPlayerName;
    public UILabel labelTime;
    //奖励的金币、氮气（与 NewResultView.winLabelCoins / winLabelSkillPoint 为同一标签）
    public UILabel labelCoins;
    public UILabel labelN20;
    //"双倍"标记，看完视频后隐藏
    public GameObject doubleFlag;

    void Awake()
    {
        // A newer panel replaces the instance set by an older one.
        instance = this;
    }

    void OnDestroy()
    {
        // Leaves the reference alone if another panel has already replaced it.
        if (instance == this)
        {
            instance = null;
        }
    }

    public void init(LevelInfo levelInfo, int star, string name, string time)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            // A star count above the array length shows every star; zero or less shows none.
            stars[i].gameObject.SetActive(i < star);
        }
        //关卡编号 "章节-关卡"，每章 6 关
        labelLevel.text = (levelInfo.ChapterId + 1) + "-" + (levelInfo.Id % 6 + 1);
        labelPlayerName.text = name;
        labelTime.text = time;
        if (doubleFlag != null)
        {
            doubleFlag.SetActive(true);
        }
    }

    /// <summary>
    /// 看完视频领取双倍奖励：显示翻倍后的奖励
    /// </summary>
    public void AfterVideo()
    {
        // Amounts are read back from the label text, so the labels must already hold plain
        // numbers.
        DoubleLabel(labelCoins);
        DoubleLabel(labelN20);
        if (doubleFlag != null)
        {
            doubleFlag.SetActive(false);
        }
    }

    private void DoubleLabel(UILabel label)
    {
        int count;
        // Text that does not parse as an integer is left unchanged; e.g. 150 becomes 300, and each
        // call doubles whatever is shown.
        if (int.TryParse(label.text, out count))
        {
            label.text = (2 * count).ToString();
        }
    }
}
