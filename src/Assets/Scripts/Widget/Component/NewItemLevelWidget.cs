/*
 * One level button on a chapter page. Init fills its labels and binds the click; UpdateInfo reads
 * lock state and stars from LevelInfoManager and the level data. A click stores the level as
 * selected and then calls the delegate the page passed in.
 */
using UnityEngine;

/// <summary>
/// 章节页中的一个关卡：编号、赛道、模式、赛星与锁
/// </summary>
public class NewItemLevelWidget : AbstractWidget {

	public UILabel labelIndex;
	public UILabel labelTrack;
	public UILabel labelMode;
	public GameObject[] stars;
	public GameObject imgLock;
	public GameObject imgNew;

	private LevelInfo levelInfo;
	private int index;

	UIEventListener.VoidDelegate delShowCarSelect;

	public void Init(LevelInfo levelInfo, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect)
	{
		this.levelInfo = levelInfo;
		this.index = index;
		this.delShowCarSelect = delShowCarSelect;

		// Both parts are shown one-based: ChapterId 0 and index 2 give "1-3".
		this.labelIndex.text = (this.levelInfo.ChapterId + 1) + "-" + (this.index + 1);
		this.labelTrack.text = this.levelInfo.TrackInfo.TrackName;
		this.labelMode.text = this.levelInfo.RaceType.ModeName;

		this.SetDelegate(SelectLevel);
		UpdateInfo();
	}

	/// <summary>
	/// 刷新锁、新关卡标记与赛星
	/// </summary>
	public void UpdateInfo()
	{
		bool isLocked = LevelInfoManager.IsLevelLocked(this.levelInfo.ChapterId, this.levelInfo.Id);
		int starCount = this.levelInfo.UnlockStars;

		this.imgLock.SetActive(isLocked);
		// The "new" badge marks an unlocked level with zero stars.
		this.imgNew.SetActive(!isLocked && starCount == 0);
		for (int i = 0; i < this.stars.Length; i++)
		{
			// With 2 stars and 3 star objects, the first two are shown and the third hidden.
			this.stars[i].SetActive(i < starCount);
		}

		if (isLocked)
		{
			this.Disabled();
		}
		else
		{
			this.Enabled();
		}
	}

	// 选中本关并开始
	void SelectLevel(GameObject button)
	{
		// The level must be stored as selected before the delegate runs, since
		// LevelInfoController.ShowCarSelectInvoke reads the selection back.
		LevelInfoManager.SetSelectedLevelInfo(this.levelInfo.Id);
		if (this.delShowCarSelect != null)
		{
			this.delShowCarSelect(this.gameObject);
		}
	}
}
