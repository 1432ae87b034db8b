/*
 * Shows a detail dialog for the player's rank and wealth level. InitDialog wires the close button
 * and backdrop, fills the detail panel for the current rank and wealth level, and lays out a strip
 * of three rank slots. The slot buttons redraw the detail panel for the rank in their slot. The
 * next and previous buttons page the strip by moving indexArchive and redrawing it.
 */
using System.Text;
using UnityEngine;

public class ArchiveDialogView : AbstractView
{
	private CommonController commonController;
	public UITexture mask;
	public GameObject panMain;
	public GameObject containerArchivement;
    public ImageButtonWidget btnCloseArchivement;
	public UISprite imgArchivement;
	public UISprite imgBargeForeground;
	public UISprite imgBarge;
	public UILabel labelArchivement;
	public UILabel labelArchivementHint;
	public UILabel labelScore;
	public UILabel labelScoreHint;
	public UILabel labelHint;
	public UILabel labelWealth;
	public UILabel labelWealthScore;
	public UILabel labelWealthScoreValue;
	public UILabel labelWealthHint;
	public UILabel[] labelSkillPoint;
	public UILabel[] labelArchiveName;
	public UISprite[] imgLargeBargeBackground;
	public UISprite[] imgLargeBargeForeground;
	public ImageButtonWidget btnNext;
	public ImageButtonWidget btnPrevious;
	public ImageButtonWidget btnIconLeft;
	public ImageButtonWidget btnIconMiddle;
	public ImageButtonWidget btnIconRight;
	private UIEventListener.VoidDelegate delClose;
	/// <summary>
	/// Index of the rank in the leftmost of the three slots. It is kept between 0 and 7 so that
	/// indexArchive + 2 never passes the last rank index, 9.
	/// </summary>
	private int indexArchive;
	private bool scaleAble = true;

	public void InitDialog(UIEventListener.VoidDelegate delClose)
	{
        this.btnCloseArchivement.SetDelegate(delClose);
		UIEventListener.Get(this.mask.gameObject).onClick = delClose;
		this.imgBarge.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconLarge;
		this.imgBargeForeground.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconForeground;
		WealthManager.UpdateWealth();
		this.UpdateDisplay(ArchiveInfoManager.GetCurrentArchivement().Id, WealthManager.GetCurrentWealth().id);
		this.btnIconLeft.SetDelegate(new UIEventListener.VoidDelegate(this.ClickArchiveLeft));
		this.btnIconMiddle.SetDelegate(new UIEventListener.VoidDelegate(this.ClickArchiveMiddle));
		this.btnIconRight.SetDelegate(new UIEventListener.VoidDelegate(this.ClickArchiveRight));
		// Rounds the current rank down to a multiple of 3 to choose its page: rank 5 gives 5 / 3 =
		// 1, then 3, so ranks 3 to 5 are shown. Rank 9 would give 9 and the strip would index rows
		// 10 and 11, so it is moved to 7 and ranks 7 to 9 are shown.
		this.indexArchive = ArchiveInfoManager.GetCurrentArchivement().Id / 3;
		this.indexArchive *= 3;
		if (this.indexArchive == 9)
		{
			this.indexArchive = 7;
		}
		this.btnNext.SetDelegate(new UIEventListener.VoidDelegate(this.NextArchive));
		this.btnPrevious.SetDelegate(new UIEventListener.VoidDelegate(this.PreviousArchive));
		this.UpdateArchiveDisplay();
	}

    private void ClickArchiveLeft(GameObject btn)
    {
        UpdateDisplay(indexArchive, indexArchive);
    }


    private void ClickArchiveMiddle(GameObject btn)
    {
        UpdateDisplay(indexArchive+1, indexArchive+1);
    }


    private void ClickArchiveRight(GameObject btn)
    {
        UpdateDisplay(indexArchive+2, indexArchive+2);
    }


	/// <summary>
	/// Fills the detail panel from one rank row and one wealth row. Each progress line shows the
	/// total against the next row's threshold while a next row exists. At the last row it shows
	/// dashes instead, unless the top level is already reached, in which case only the total is
	/// shown. Example: archiveIndex 2 with 5000 points formats 5000 and 8000, the threshold of row
	/// 3.
	/// </summary>
	private void UpdateDisplay(int archiveIndex, int wealthIndex)
	{
		this.imgBarge.spriteName = ArchiveInfoData.datas[archiveIndex].IconLarge;
		this.imgBargeForeground.spriteName = ArchiveInfoData.datas[archiveIndex].IconForeground;
		this.labelArchivement.text = string.Format(i18n.GetString(275), ArchiveInfoData.datas[archiveIndex].ArchiveName);
		this.labelScoreHint.text = i18n.GetString(276);
		if (archiveIndex + 1 < ArchiveInfoData._ID_MAX)
		{
			this.labelScore.text = string.Format(i18n.GetString(283), ArchiveInfoManager.SkillPoint, ArchiveInfoData.datas[archiveIndex + 1].SkillPoint);
		}
		else if (archiveIndex + 1 == ArchiveInfoData._ID_MAX && ArchiveInfoManager.GetCurrentArchivement().Id != ArchiveInfoData.RANK_10)
		{
			this.labelScore.text = string.Format(i18n.GetString(283), ArchiveInfoManager.SkillPoint, "----------");
		}
		else
		{
			this.labelScore.text = string.Format(i18n.GetString(277), ArchiveInfoManager.SkillPoint);
		}
		this.labelArchivementHint.text = string.Format(i18n.GetString(i18n._168_LAB_ADD_N2O), ArchiveInfoData.datas[archiveIndex].N2OAddon);
		this.labelHint.text = i18n.GetString(279);
		this.labelWealth.text = string.Format(i18n.GetString(280), WealthLevelData.datas[wealthIndex].GetWealthName());
		this.labelWealthScore.text = i18n.GetString(281);
		if (wealthIndex + 1 < WealthLevelData._ID_MAX)
		{
			this.labelWealthScoreValue.text = string.Format(i18n.GetString(283), WealthManager.Wealth, WealthLevelData.datas[wealthIndex + 1].wealthBegin);
		}
		else if (wealthIndex + 1 == WealthLevelData._ID_MAX && WealthManager.GetWealthLevel() != WealthLevelData.LEVEL_10)
		{
			this.labelWealthScoreValue.text = string.Format(i18n.GetString(283), WealthManager.Wealth, "------------");
		}
		else
		{
			this.labelWealthScoreValue.text = string.Format(i18n.GetString(277), WealthManager.Wealth);
		}
		this.labelWealthHint.text = string.Format(i18n.GetString(282), WealthLevelData.datas[wealthIndex].multiples);
	}

	/// <summary>
	/// Pages forward by three: 0, 3, 6, then 9 is capped to 7, so the last page overlaps the one
	/// before and shows ranks 7 to 9. Further presses stay at 7.
	/// </summary>
	private void NextArchive(GameObject btn)
	{
		this.indexArchive += 3;
		if (this.indexArchive > 6)
		{
			this.indexArchive = 7;
		}
		this.UpdateArchiveDisplay();
	}

	/// <summary>
	/// Pages back by three and stops at 0. From the capped page 7 it goes to 4, then 1, then 0.
	/// </summary>
	private void PreviousArchive(GameObject btn)
	{
		this.indexArchive -= 3;
		if (this.indexArchive < 0)
		{
			this.indexArchive = 0;
		}
		this.UpdateArchiveDisplay();
	}

	/// <summary>
	/// Redraws the three slots from indexArchive. The slot holding the player's current rank gets
	/// its name and threshold wrapped in NGUI color tags to highlight it.
	/// </summary>
	private void UpdateArchiveDisplay()
	{
		for (int i = 0; i < 3; i++)
		{
			this.imgLargeBargeBackground[i].spriteName = ArchiveInfoData.datas[this.indexArchive + i].IconLarge;
			this.imgLargeBargeForeground[i].spriteName = ArchiveInfoData.datas[this.indexArchive + i].IconForeground;
			if (this.indexArchive + i == ArchiveInfoManager.GetCurrentArchivement().Id)
			{
				this.labelArchiveName[i].text = "[FFE400]" + ArchiveInfoData.datas[this.indexArchive + i].ArchiveName + "[-]";
				this.labelSkillPoint[i].text = "[FFE400]" + ArchiveInfoData.datas[this.indexArchive + i].SkillPoint.ToString() + "[-]";
			}
			else
			{
				this.labelArchiveName[i].text = ArchiveInfoData.datas[this.indexArchive + i].ArchiveName;
				this.labelSkillPoint[i].text = ArchiveInfoData.datas[this.indexArchive + i].SkillPoint.ToString();
			}
		}
	}

	/// <summary>
	/// Plays the panel's scale-out and adds a new TweenAlpha that fades this object from opaque to
	/// transparent over 0.2 seconds.
	/// </summary>
	public void MoveOut()
	{
		this.panMain.GetComponent<SwitchScaleWidget>().Out();
		TweenAlpha tweenAlpha = base.gameObject.AddComponent<TweenAlpha>();
		tweenAlpha.from = 1f;
		tweenAlpha.to = 0f;
		tweenAlpha.duration = 0.2f;
		tweenAlpha.method = UITweener.Method.EaseOut;
	}
}
