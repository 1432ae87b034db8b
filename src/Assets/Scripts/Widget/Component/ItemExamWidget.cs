/*
 * Represents one page of a horizontally scrolling exam list. Create instantiates a shared prefab
 * at WIDTH × index × Constant.ratioWidth and y = −20. Init then binds the page to the exam
 * chapter's level at index and to the archive at index + 1. Update uses the same centre-window
 * logic as the chapter pages, but runs on every frame. BuyTicket and ShowDetail record the exam as
 * bought, select its level and open car selection.
 */
using UnityEngine;


public class ItemExamWidget : AbstractWidget {

	public const int WIDTH = 1920;

	private GameObject viewScroll;

	/// <summary>
	/// The view whose index tip this page refreshes and whose grid OnDragFinished recenters.
	/// </summary>
	private ExamView view;
	private int index;

    private LevelInfo levelInfo;
    private ArchiveInfo archiveInfo;

	public UILabel labelTitle;
	public UILabel labelHint1;
	public UILabel labelHint2;
	public UILabel labelHint3;


	public UISprite imgBargeBackground;
	public UISprite imgBargeForeground;
	public UISprite imgArchive;

	public UILabel labelLevelTitle;
	public UILabel labelLevelLapHint;

	public UILabel labelLevelTicketCurrency;
	public UISprite imgLevel;

	public GameObject panelObtained;
	public UISprite imgObtainedBarge;
	public UILabel labelObtained;

	public UISprite imgPass;

	public UILabel labelHintTitle;
	public LabelButtonWidget btnExam;

	UIEventListener.VoidDelegate delShowCarSelect;
	UIEventListener.VoidDelegate delShowStore;
	UIEventListener.VoidDelegate delRefresh;

    AbstractController controller;
    CommonController commonController;
	public ItemExamWidget(){ }

    bool isInit = false;

    LevelInfo chapterInfo;
    public LevelInfo ExamInfo
    {
        get { return this.levelInfo; }
    }

    bool isFirstPageOfChapter;


    public void Init(GameObject viewScroll, ExamView view, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delRefresh)
    {
		this.viewScroll = viewScroll;
        this.view = view;
		this.index = index;
        this.controller = controller;
        this.commonController = commonController;

        // The archive is offset by one, so exam 0 shows datas[1]. The index must be valid for both
        // arrays.
        this.levelInfo = LevelInfoManager.GetExamChapter().LevelInfos[index];
        this.archiveInfo = ArchiveInfoData.datas[index + 1];

		this.delShowCarSelect = delShowCarSelect;
        this.delRefresh = delRefresh;

        ShowInfo();
    }
		
	// Use this for initialization
	public override void Start ()
	{
		base.Start ();
    }

    public void ShowInfo()
    {
    }

	/// <summary>
	/// Logs the level id at error level. It continues to ShowDetail only when LevelInfoManager
	/// already reports the exam as bought; otherwise nothing happens.
	/// </summary>
	void BuyTicket(GameObject button)
	{
        Debug.LogError("++=:" + this.levelInfo.Id);
		if (LevelInfoManager.IsExamBuyed (this.levelInfo.Id)) {
			// 弹出车辆选择界面
			this.ShowDetail(null);
		}
	}

	/// <summary>
	/// The msg argument is not read. The order is: buy, select the level, then open car selection
	/// with a null sender.
	/// </summary>
	void ShowDetail(string msg)
	{
		LevelInfoManager.BuyExam (this.levelInfo.Id);
		LevelInfoManager.SetSelectedLevelInfo (this.levelInfo.Id);
		this.delShowCarSelect.Invoke (null);
	}

	/// <summary>
	/// Checks the ±500 window around this page's x on every frame. The first entry refreshes the
	/// tip once, and near the exact centre (±5) it refreshes until count exceeds 5. Leaving the
	/// window cancels UpdatePageInfo and resets count.
	/// </summary>
	void Update()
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

	protected void UpdatePageInfo()
	{
		this.view.UpdateIndexTip ();
		count++;
	}

	/// <summary>
	/// Shared between Update and UpdatePageInfo, and reset whenever the page leaves the window.
	/// </summary>
	int count = 0;
	/// <summary>
	/// Stores this exam page's index as GameSettings.IndexLevelPage, then refreshes the tip.
	/// </summary>
	public void OnFinished()
	{
		GameSettings.IndexLevelPage = this.index;
		this.view.UpdateIndexTip ();
	}

	public void OnDragFinished()
	{
		this.view.itemGrid.GetComponent<UICenterOnChild> ().Recenter ();
	}

	/// <summary>
	/// AbstractWidget
	/// </summary>

	public override void Show()
	{
		if (!this.gameObject.activeSelf)
		{
			this.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// For index 2 the x position is 3840 × Constant.ratioWidth. The scroll root passed to Init is
	/// the parent's parent.
	/// </summary>
	public static ItemExamWidget Create(ExamView view, GameObject parent, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delRefresh)
    {
		GameObject item = (GameObject)GameObject.Instantiate (Resources.Load ("Prefab/Component/ItemExam"));
		item.transform.parent = parent.transform;
		item.transform.localPosition = new Vector3(ItemExamWidget.WIDTH * index * Constant.ratioWidth, -20, 0);
		item.transform.localScale = parent.transform.localScale;
		item.transform.localEulerAngles = parent.transform.localEulerAngles;

		item.GetComponent<ItemExamWidget>().Init(parent.transform.parent.gameObject, view, index, controller, commonController, delShowCarSelect, delRefresh);

        return item.GetComponent<ItemExamWidget>();
	}
}
