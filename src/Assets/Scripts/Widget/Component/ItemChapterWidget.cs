/*
 * Builds and drives one page of a horizontally scrolling chapter list. Create loads the page's own
 * prefab, places it WIDTH × index along x and hands the scroll root, view, controllers and
 * callbacks to the many-argument Init, which only stores them. The parameterless Init then fills
 * up to six level items and the lock, unlock, exam and back panels from chapter data. It runs the
 * first time Hide is called and is guarded by isInit. Each frame, Update compares the scroll
 * root's negated x with this page's x to refresh the view's index tip while the page is near the
 * centre.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemChapterWidget : AbstractWidget {
	/// <summary>
	/// Page spacing in local units. Create places page index 2 at x = 3840, and Update's ±500
	/// window is measured around that position.
	/// </summary>
	public const int WIDTH = 1920;

    /// <summary>
    /// The parent's parent of this page. Its local x changes as the list scrolls, and Update reads
    /// it.
    /// </summary>
    private GameObject viewScroll;

    private LevelView view;
    /// <summary>
    /// Zero-based chapter index. It is used as the chapter id for LevelInfoManager lookups and is
    /// stored as GameSettings.IndexLevelPage in OnFinished.
    /// </summary>
    private int index;

	public GameObject panLock;
	public GameObject mask;
	public UILabel labelTitle;
	public UILabel labelDesc;

    public UILabel labelCurrency;
	public LabelButtonWidget btnBuyChapter;
    public UISprite imgExamBargeBackground;
    public UISprite imgExamBargeForeground;
    public UILabel labelExamHint;
    public LabelButtonWidget btnLockChapter;
    public UISprite imgBackBargeBackground;
    public UISprite imgBackBargeForeground;
    public UILabel labelBackHint;
    public LabelButtonWidget btnBackToUnlockedChapter;

    UIEventListener.VoidDelegate delShowCarSelect;

    UIEventListener.VoidDelegate delShowStore;
    UIEventListener.VoidDelegate delRefresh;

    UIEventListener.VoidDelegate delUnlockAllPages;

    UIEventListener.VoidDelegate delRefreshAllItems;

	/// <summary>
	/// Filled only by the parameterless Init, which appends without clearing; isInit keeps Hide
	/// from running that Init twice. Unlock refreshes exactly these entries.
	/// </summary>
	List<NewItemLevelWidget> itemLevelList = new List<NewItemLevelWidget> ();
	public List<NewItemLevelWidget> NewItemLevelList{
		get{ return this.itemLevelList; }
	}

    AbstractController controller;
    CommonController commonController;
	public ItemChapterWidget(){ }

    /// <summary>
    /// Slots assigned on the prefab. Init indexes them from 0 up to min(level count, 6) − 1, so the
    /// array needs at least that many entries.
    /// </summary>
    public NewItemLevelWidget[] itemLevels;

	/// <summary>
	/// Looked up again on every access rather than cached, so each use reflects the current chapter
	/// data.
	/// </summary>
	public ChapterInfo ChapterInfo{
        get{ return LevelInfoManager.GetChapterInfoById (this.index); }
	}

	// Use this for initialization
	public override void Start ()
	{
		base.Start ();
	}

    bool isInit = false;

    bool isFirstPageOfChapter;

    /// <summary>
    /// Requires the argument Init to have run first, because it reads index, controller,
    /// commonController and delShowCarSelect.
    /// </summary>
    public void Init()
    {
        List<LevelInfo> levelInfoList = LevelInfoManager.GetLevelInfosByChapterId(this.index);
		int count = levelInfoList.Count;

        // 关卡对象
        for (int i = 0; i < 6; i++)
		{
			LevelInfo levelInfo = null;
			if(i < count)
			{
				levelInfo = levelInfoList[i];
				itemLevels[i].Init(levelInfo, i, this.controller, this.commonController, this.delShowCarSelect);
				itemLevelList.Add(itemLevels[i]);
			}
		}

		// Only chapters 0–9 get a numbered title, so index 0 reads "1 - name". Later chapters keep
		// the prefab's title text.
		if(this.index < 10)
		{
			labelTitle.text = (this.index + 1).ToString() + " - " + this.ChapterInfo.NameString;
		}


		// UI
		// 上锁
        if(!this.ChapterInfo.IsLocked())
        {
			this.panLock.SetActive(false);
			this.labelTitle.depth = 21;
		}
		else
        {
			this.panLock.SetActive(true);
			this.labelTitle.depth = 70;
		}

		// 解锁
        this.labelCurrency.text = string.Format(i18n.GetString(StringName.STORE), this.ChapterInfo.UnlockChapterShopInfo.PharseCurrency.ToString());
		this.btnBuyChapter.SetLabel (StringName.UNLOCK_ARCHIVES);

		// 考试
        if (this.ChapterInfo.Id < 10)
        {
            this.labelExamHint.text = string.Format(i18n.GetString(StringName.GOTO_EXAM), ArchiveInfoData.datas[this.ChapterInfo.Id].ArchiveName);
            this.imgExamBargeForeground.spriteName = ArchiveInfoData.datas[this.ChapterInfo.Id].IconForeground;
            this.imgExamBargeBackground.spriteName = ArchiveInfoData.datas[this.ChapterInfo.Id].IconLarge;
			this.btnLockChapter.SetLabel(StringName.LOCKED_ARCHIVES);
        }
		// 返回
		this.labelBackHint.text = i18n.GetString(StringName.RETURN_ARCHIVE);
        // The back badge shows the previous chapter's archive. For example, id 3 uses datas[2].
        // Chapter 0 and ids of 10 and above fall back to datas[0].
        if (this.ChapterInfo.Id == 0 || this.ChapterInfo.Id >= 10) {
            this.imgBackBargeForeground.spriteName = ArchiveInfoData.datas[0].IconForeground;
            this.imgBackBargeBackground.spriteName = ArchiveInfoData.datas[0].IconLarge;
		} else {
            this.imgBackBargeForeground.spriteName = ArchiveInfoData.datas[this.ChapterInfo.Id - 1].IconForeground;
            this.imgBackBargeBackground.spriteName = ArchiveInfoData.datas[this.ChapterInfo.Id - 1].IconLarge;
		}
		this.btnBackToUnlockedChapter.SetLabel (StringName.RETURN_UNLOCKED_ARCHIVE);

		// 委托
        this.btnBuyChapter.SetDelegate(UnlockChapter);
		this.btnLockChapter.SetDelegate (GotoExamView);
		this.btnBackToUnlockedChapter.SetDelegate (BackToUnlockedChapter);

        this.labelDesc.text = string.Format(i18n.GetString(StringName.DESC_ARCHIVE), this.ChapterInfo.HintString);

        isInit = true;
    }
	/// <summary>
	/// Scans chapters in order and jumps to the first one that is unlocked and has fewer than 6
	/// levels unlocked. With chapters 0 and 1 at 6 and chapter 2 at 3, the page becomes 2. If no
	/// chapter qualifies, IndexLevelPage is left unchanged, but the refresh callback is still
	/// invoked.
	/// </summary>
	void BackToUnlockedChapter(GameObject btn)
	{
		// 返回到已解锁的地方
		for (int i = 0; i < ChapterInfoData.datas.Length; i++) {
			if (ChapterInfoData.datas [i].IsLocked ()) {
				continue;
			}

			if (ChapterInfoData.datas [i].CurrentUnlockLevel >= 6) {
				continue;
			}

			// 该章节已解锁 且 未全部解锁
			GameSettings.IndexLevelPage = i;
            break;
		}

		// 刷新
        this.delRefreshAllItems(null);
	}

	/// <summary>
	/// Replaces the scene through SceneConstant with this page's controller.
	/// </summary>
	void GotoExamView(GameObject btn)
	{
		SceneConstant.ReplaceScene(this.controller, 0, 2);
	}

    /// <summary>
    /// Hands the purchase to ChapterInfo. UnlockChapterSuccess runs only when that flow reports
    /// success.
    /// </summary>
    void UnlockChapter(GameObject button)
    {
		this.ChapterInfo.UnlockChapter (this.controller, this.UnlockChapterSuccess);
    }
	/// <summary>
	/// The title bar is refreshed before the page clears its own lock state.
	/// </summary>
	void UnlockChapterSuccess(GameObject obj)
	{
		NewTitleBarInfoWidget.UpdateDataAfterGetReward ();

        Unlock();
	}

    /// <summary>
    /// Hides the lock panel, clears the model lock flag on LevelInfoController, and asks each
    /// registered level item to re-read its data. If Init never ran, the item list is empty and
    /// only the first two steps take effect.
    /// </summary>
    public void Unlock()
    {
		this.panLock.SetActive(false);

        // 修改解锁索引
        LevelInfoController.instance.SetModelLock(false);

        // 修改每个Item的状态数据
		foreach (NewItemLevelWidget itemLevel in this.itemLevelList)
        {
			itemLevel.UpdateInfo ();
        }
    }

	/// <summary>
	/// Runs only while the view is moveable. On entering the ±500 window, count 0 triggers one tip
	/// refresh. While within ±5 of the exact centre, further refreshes happen until count passes 5,
	/// which gives at most six per visit. Leaving the window resets count and cancels any pending
	/// UpdatePageInfo. For example, a page at x = 1920 with the scroll root at x = −1700 gives left
	/// = 1700, which lies inside [1420, 2420].
	/// </summary>
	void Update()
	{
		if(this.view.IsMoveable)
		{
			Vector3 pos = this.transform.localPosition;
			float xPos = pos.x;
			float min = xPos - 500;
			float max = xPos + 500 ;

			Vector3 nowPos = this.viewScroll.transform.localPosition;
			float left = -nowPos.x;

			if(left >= min && left <= max)
			{
				if(count == 0)
				{
					this.view.UpdateIndexTip ();
					count ++;
				}

				if (left >= xPos - 5 && left <= xPos + 5 && count <= 5)
				{
					this.view.UpdateIndexTip ();
					count ++;
				}
			}
			else
			{
				this.CancelInvoke("UpdatePageInfo");
				count = 0;
			}
		}
	}

	/// <summary>
	/// Called by name through Invoke. Its calls add to the same count, and Update cancels it by
	/// name.
	/// </summary>
	protected void UpdatePageInfo()
	{
		this.view.UpdateIndexTip ();
		count++;
	}

    /// <summary>
    /// Shared refresh budget for Update and UpdatePageInfo. It resets to 0 whenever the page leaves
    /// the window.
    /// </summary>
    int count = 0;
    /// <summary>
    /// Records this page as the current one, then refreshes the tip.
    /// </summary>
    public void OnFinished()
    {
		GameSettings.IndexLevelPage = this.index;
        this.view.UpdateIndexTip();
    }

	/// <summary>
	/// Snaps the grid back to its nearest child once a drag ends.
	/// </summary>
	public void OnDragFinished()
	{
		this.view.itemGrid.GetComponent<UICenterOnChild> ().Recenter ();
	}

    /// <summary>
    /// AbstractWidget
    /// </summary>
    public override void Hide()
    {
		this.gameObject.SetActive(false);

		if (!this.isInit) {
			this.Init ();
		}
    }

    public override void Show()
    {
        if (!this.gameObject.activeSelf)
        {
			this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Stores references only, without touching the UI. The parameterless Init must follow before
    /// the page shows content.
    /// </summary>
    public void Init(GameObject viewScroll, LevelView view, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delShowStore, UIEventListener.VoidDelegate delRefresh, UIEventListener.VoidDelegate delUnlockAllPages, UIEventListener.VoidDelegate delRefreshAllItems)
    {
		this.viewScroll = viewScroll;
        this.view = view;
		this.index = index;
		this.controller = controller;
        this.commonController = commonController;

        this.delShowCarSelect = delShowCarSelect;

        this.delUnlockAllPages = delUnlockAllPages;

        this.delShowStore = delShowStore;

        this.delRefresh = delRefresh;

        this.delRefreshAllItems = delRefreshAllItems;
    }

	/// <summary>
	/// The prefab path is per chapter: index 0 loads "Prefab/Chapter/Chapter1". The scroll root
	/// passed on is the parent's parent, and the page takes the parent's scale and rotation.
	/// </summary>
	public static ItemChapterWidget Create(LevelView view, GameObject parent, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delShowStore, UIEventListener.VoidDelegate delRefresh, UIEventListener.VoidDelegate delUnlockAllPages, UIEventListener.VoidDelegate delRefreshAllItems)
    {
		GameObject item = (GameObject)GameObject.Instantiate (Resources.Load ("Prefab/Chapter/Chapter" + (index + 1)));
		item.transform.parent = parent.transform;
		item.transform.localPosition = new Vector3(WIDTH * index, 0, 0);
		item.transform.localScale = parent.transform.localScale;
		item.transform.localEulerAngles = parent.transform.localEulerAngles;
        item.GetComponent<ItemChapterWidget>().Init(parent.transform.parent.gameObject, view, index, controller, commonController, delShowCarSelect, delShowStore, delRefresh, delUnlockAllPages, delRefreshAllItems);

        return item.GetComponent<ItemChapterWidget>();
	}
}
