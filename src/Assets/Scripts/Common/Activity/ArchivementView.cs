/*
 * Fills the rank panel once, when the object starts: the current rank icon, points against the
 * next rank's threshold with a progress bar, and item widgets for the ranks.
 */
using UnityEngine;

public class ArchivementView : AbstractView
{
    public GameObject containerArchivement;
	public ImageButtonWidget btnCloseArchivement;
	public UISprite imgArchivementInPanel;
	public UILabel labelArchivementScoreInPanel;
	public UILabel labelArchivementHintInPanel;
	public UISprite progressForeground;

	private void Start()
	{
		this.Init();
	}

	private void Init()
	{
		this.imgArchivementInPanel.spriteName = ArchiveInfoManager.GetCurrentArchivement().Icon;
		if (ArchiveInfoManager.GetCurrentArchivement().Id + 1 < ArchiveInfoData._ID_MAX)
		{
			this.labelArchivementScoreInPanel.text = ArchiveInfoManager.SkillPoint + " / " + ArchiveInfoData.datas[ArchiveInfoManager.GetCurrentArchivement().Id + 1].SkillPoint;
			// Shrinks the bar's scene width by the fraction of the next threshold reached, so this
			// must run only once. Example: 400 wide with 2000 of 4000 points gives 200.
			this.progressForeground.width = (int)((float)this.progressForeground.width * ((float)ArchiveInfoManager.SkillPoint / (float)ArchiveInfoData.datas[ArchiveInfoManager.GetCurrentArchivement().Id + 1].SkillPoint));
			this.labelArchivementHintInPanel.text = ArchiveInfoData.datas[ArchiveInfoManager.GetCurrentArchivement().Id + 1].ArchiveName;
		}
		else
		{
			this.labelArchivementScoreInPanel.text = ArchiveInfoManager.SkillPoint.ToString();
			this.labelArchivementHintInPanel.gameObject.SetActive(false);
		}
		// Creates widgets for indices 0 to 8, since _ID_MAX - 1 is 9.
		for (int i = 0; i < ArchiveInfoData._ID_MAX - 1; i++)
		{
			ItemArchivementWidget.Create(this.containerArchivement, i);
		}
		if (ArchiveInfoManager.SkillPoint == 0)
		{
			this.progressForeground.gameObject.SetActive(false);
		}
		else
		{
			this.progressForeground.gameObject.SetActive(true);
		}
	}
}
