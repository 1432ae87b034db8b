/*
 * Shows the skill ranking with the player's own row pinned above the table and a change-name
 * button that appears only after a successful request. GetSelfInfo builds the player's entry once
 * from local game state, and InvalidateData later refreshes only its name and avatar.
 * AfterRequestCallback passes that entry and the server's myPosition to the provider with a yellow
 * highlight. TabWealth reuses all of this with a wealth provider.
 */
using UnityEngine;

/// <summary>技能排行界面</summary>
public class TabSkill : TabContent
{
    public GameObject btnChangeName;
    public UILabel labelChangeName;//用户名修改

    protected TableRow rowSelf;                  // 自己表现行
    /// <summary>
    /// Built on the first GetSelfInfo call and kept for the life of the tab.
    /// </summary>
    protected EntityUserInfo userInfo;   // 自己用户信息

    public SkillDataProvider provider
    {
        get
        {
            return (SkillDataProvider)dataProvider;
        }
    }

    protected override void OnStart()
    {
        rowSelf = tableWidget.CreateRow(self);
        rowSelf.gameObject.GetComponent<AbstractWidget>().needScale = false;

        this.labelChangeName.text = i18n.GetString(284);
    }

    /// <summary>
    /// Car and paint counts fall back to 0 when the unlock lists are null. Coin, N2O, skill, star,
    /// exam and wealth values are copied only on the first call and are not refreshed afterwards.
    /// </summary>
    public EntityUserInfo GetSelfInfo()
    {
        if (userInfo == null)
        {
            userInfo = new EntityUserInfo();
            userInfo.name = GameSettings.HeroName;
            userInfo.icon = GameSettings.AvatarIndex;
            int[] cars = CarInfoManager.GetUnlockCars();
            userInfo.car = cars != null ? cars.Length : 0;
            int[] paints = PaintInfoManager.GetUnlockedPaints();
            userInfo.paint = paints != null ? paints.Length : 0;
            userInfo.coin = GameSettings.CountCoin;
            userInfo.n2o = GameSettings.CountN2O;
            userInfo.skill = ArchiveInfoManager.SkillPoint;
            userInfo.star = LevelInfoManager.StarCount;
            userInfo.exam = ArchiveInfoManager.PassCount;
            userInfo.wealth = WealthManager.Wealth;
        }
        return userInfo;
    }

    public override void InvalidateData()
    {
        if (userInfo != null)
        {
            userInfo.name = GameSettings.HeroName;
            userInfo.icon = GameSettings.AvatarIndex;
        }
        base.InvalidateData();
    }

    protected override void AfterRequestCallback(int error)
    {
        if (error == 0)
        {
            // The highlight is set only for the pinned row and cleared straight after, so table
            // rows formatted later stay plain.
            provider.HiliColor = "[FFFF00]";
            rowSelf.SetRowData(provider.SetRowData(provider.GetResponse().myPosition.Value, GetSelfInfo()));
            provider.HiliColor = null;
            btnChangeName.SetActive(true);
        }
        else
        {
            btnChangeName.SetActive(false);
        }
    }

    public override void OnBottomBarClicked()
    {
        base.OnBottomBarClicked();
    }
}
