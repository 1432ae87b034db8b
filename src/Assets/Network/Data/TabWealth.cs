/// <summary>财富排行界面</summary>
public class TabWealth : TabSkill
{
    /// <summary>
    /// Hides the inherited property with a WealthDataProvider cast. The inherited callback is bound
    /// to the SkillDataProvider property, so the callback below repeats the same steps through this
    /// provider.
    /// </summary>
    public WealthDataProvider provider
    {
        get
        {
            return (WealthDataProvider)dataProvider;
        }
    }
    /// <summary>
    /// Same steps as TabSkill: yellow own row at myPosition, and the change-name button shown only
    /// when the request succeeds.
    /// </summary>
    protected override void AfterRequestCallback(int error)
    {
        if (error == 0)
        {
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
}
