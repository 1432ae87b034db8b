/*
 * Shows a horizontal, paged carousel of award-rank entries, with one widget per entry taken from
 * AwardRankManager. Start wires the arrow and title-bar delegates, shows the waiting overlay, then
 * either requests the data or builds the list at once. OnRequestCallback either builds the list or
 * shows an error dialog whose retry repeats the request. Init creates the widgets and then
 * restores the page position. After that, StartUpdatePageIndex re-centres the grid on
 * AwardRankManager.Instance.CurrentItem, which is the shared page index that every paging method
 * reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AwardRankView : AbstractView
{
	/// <summary>
	/// Base depth of the scroll panel; HidePanMain lowers it by 2 and ShowPanMain restores it.
	/// </summary>
	private const int DEPTH_VIEW_SCROLL = 0;

	public GameObject panelRoot;
	public NewTitleBarInfoWidget titleBar;
	public GameObject panMain;
	public GameObject panWaiting;
	public UILabel labelWaiting;	
		
	public GameObject viewScroll;
	public GameObject itemGrid;
	public ImageButtonWidget imgPrev;
	public ImageButtonWidget imgNext;
	public ItemIndexWidget itemIndex;
	private bool isMoveable = true;
	/// <summary>
	/// One widget per entry, indexed the same way as CurrentItem; Init fills it and every paging
	/// method indexes into it.
	/// </summary>
	private List<ItemAwardRankWidget> itemAwardRankList  = new List<ItemAwardRankWidget>();
	/// <summary>
	/// Width of one item in scaled units; it sets the scroll offset and clip centre in
	/// RestoreLevelPageIndex.
	/// </summary>
	private int itemWidth = (int)(ItemAwardRankWidget.WIDTH * Constant.ratioWidth);

	public AudioClip soundContinue = null;
	
	public UIEventListener.VoidDelegate delSelectPrev;
	public UIEventListener.VoidDelegate delSelectNext;
	public UIEventListener.VoidDelegate delStart;
	public UIEventListener.VoidDelegate delShowRank;
	public UIEventListener.VoidDelegate delBack;
		
	// Scroll control
	private Vector3 sourceViewScrollPos;
	private Vector4 sourceViewScrollClipRange;
	private Vector3 deltaViewScrollPos;
	private Vector4 deltaViewScrollClipRange;
	private float duration2ViewScroll;
	private float elapsed2ViewScroll;
	
	public UITexture imgBackground;
	
	public CommonController commonController;
	
	/// <summary>
	/// When set while Init runs and delShowRank is assigned, Init calls delShowRank once and clears
	/// the flag; Start clears it before a fresh request.
	/// </summary>
	public static bool FromAwardRank { get; set; }
	
	public bool IsMoveable
	{
		get { return isMoveable; }
		set { isMoveable = value; }
	}

	public int ItemWidth
	{
		get { return itemWidth; }
	}

	private void Awake()
	{
		viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL;
		titleBar.gameObject.AddComponent<UIPanel>();
	}
	
	/// <summary>
	/// The label text is written even when hiding the overlay.
	/// </summary>
	public void SetWatting( bool show, string text )
	{
		panWaiting.gameObject.SetActive( show );
		labelWaiting.text = text;
	}
	
	public void Resume()
	{
		titleBar.UpdateData(null);
		foreach (ItemAwardRankWidget item in itemAwardRankList)
			item.ShowInfo();
	}
	
	/// <summary>
	/// Retry from the error dialog: the request reuses OnRequestCallback, so a repeated failure
	/// brings the dialog back.
	/// </summary>
	public void ErrorDialogConfirm(GameObject go)
	{
		SetWatting(true, i18n.GetString(27) + "...");
		AwardRankManager.Instance.GetAwardRank(OnRequestCallback);
	}
	
	public void ErrorDialogCancel(GameObject go)
	{
		MoveOut();
		Application.LoadLevel("MainScene");
	}

	/// <summary>
	/// Runs as a coroutine, either from Start when data is already loaded or after a successful
	/// request.
	/// </summary>
	public IEnumerator Init()	
	{
		itemIndex.Init(AwardRankManager.Instance.GetEntityAwardRankNum(), 40, 121);
		for (int i = 0; i < AwardRankManager.Instance.GetEntityAwardRankNum(); i++)
		{
			// Widgets start hidden and are shown only after all of them exist.
			ItemAwardRankWidget item = ItemAwardRankWidget.Create(this, itemGrid, i, GetComponent<AwardRankController>(), commonController, delStart);
			itemAwardRankList.Add(item);
			item.Hide();
		}
		
		SetWatting(false, string.Empty);
			
		foreach (ItemAwardRankWidget item in itemAwardRankList)
		{
			item.Show();
		}	
		
		// With fewer than two entries there is nothing to page through, so the index and both
		// arrows are hidden.
		if (AwardRankManager.Instance.GetEntityAwardRankNum() >= 2)
		{
			this.itemIndex.gameObject.SetActive(true);
			imgPrev.gameObject.SetActive(true);
			imgNext.gameObject.SetActive(true);
		}
		else
		{
			this.itemIndex.gameObject.SetActive(false);
			imgPrev.gameObject.SetActive(false);
			imgNext.gameObject.SetActive(false);
		}
		
		// Must run after itemAwardRankList is filled, because it indexes that list by CurrentItem.
		RestoreLevelPageIndex();
			
		if (AwardRankView.FromAwardRank && delShowRank != null)
		{
			delShowRank(null);
			AwardRankView.FromAwardRank = false;
		}

		yield return 0;
	}

	/// <summary>
	/// A nonzero error hides the overlay and opens the error dialog; success selects the manager's
	/// first fitting index and then builds the list.
	/// </summary>
	protected void OnRequestCallback(object request, object response, int error) 
	{
		if (error != 0)
		{
			SetWatting(false, string.Empty);
			OnlineController.Instance.ShowErrorMessage(error, gameObject, ErrorDialogConfirm, ErrorDialogCancel);			
		}
		else
		{
			AwardRankManager.Instance.CurrentItem = AwardRankManager.Instance.GetFitFirstIndex();
			StartCoroutine(Init());
		}
	}

	private void Start()
	{
		imgPrev.SetDelegate(delSelectPrev);
		imgNext.SetDelegate(delSelectNext);
		// Modify the tween value
		TweenPosition tweenP = imgPrev.GetComponentInChildren<TweenPosition>();
		// Scales the arrow tween endpoints by the screen ratios so the arrow motion matches the
		// scaled layout; z is left unchanged.
		tweenP.from = Vector3.Scale(tweenP.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight,1f));
		tweenP.to = Vector3.Scale(tweenP.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight,1f));
		tweenP = imgNext.GetComponentInChildren<TweenPosition>();
		tweenP.from = Vector3.Scale(tweenP.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight,1f));
		tweenP.to = Vector3.Scale(tweenP.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight,1f));
		
		titleBar.btnBack.SetDelegate(delBack);
		titleBar.SetNeededController(GetComponent<AwardRankController>(), commonController);
		titleBar.SetStateSingleLine(i18n.GetString(194), delShowRank);
		
		SetWatting(true, i18n.GetString(27) + "...");
		
		// Unloaded data is requested and built in the callback; loaded data is built at once.
		if (!AwardRankManager.IsLoaded)
		{
			FromAwardRank = false;
			AwardRankManager.Instance.GetAwardRank(OnRequestCallback);
		}
		else
		{
			StartCoroutine(Init());
		}
	}
	
	void RefreshAllItem(GameObject obj)
	{
		titleBar.delBackToLastView = null;
	}
	
	void Refresh(GameObject obj)
	{
		titleBar.UpdateData(null);
	}
	
	/// <summary>
	/// With three or fewer entries, this only toggles the arrows at the ends. With more, the items
	/// form a ring: any item half the count or more away from the current one moves by the whole
	/// strip width to the other side. Example: 6 items with the current one at x=0 and item 5 at
	/// x=5w gives an offset of -5, which is at most -3, so item 5 moves by -6w to x=-w, just left
	/// of the current item.
	/// </summary>
	private void UpdateTransform()
	{
		// Update position status
		if (AwardRankManager.Instance.GetEntityAwardRankNum() <= 3)
		{
			if (AwardRankManager.Instance.CurrentItem > 0)
			{
				imgPrev.Show();
			}
			else
			{
				imgPrev.Hide();	
			}
			if (AwardRankManager.Instance.CurrentItem < (AwardRankManager.Instance.GetEntityAwardRankNum() - 1))
			{
				imgNext.Show();
			}
			else
			{
				imgNext.Hide();	
			}
		}
		else
		{
			Vector3 tempVector = itemAwardRankList[AwardRankManager.Instance.CurrentItem].transform.localPosition;
			float pos = tempVector.x;
			for (int i=0; i<itemAwardRankList.Count; i++)
			{
				tempVector = itemAwardRankList[i].transform.localPosition;
				float itemPos = tempVector.x;
				// The cast truncates toward zero, so partial widths do not count.
				int itemOffset = (int)((pos - itemPos) / (ItemAwardRankWidget.WIDTH * Constant.ratioWidth));
				if (itemOffset >= (itemAwardRankList.Count / 2))
				{
					itemAwardRankList[i].transform.localPosition += new Vector3(ItemAwardRankWidget.WIDTH * itemAwardRankList.Count * Constant.ratioWidth, 0, 0);
				}
				else if (itemOffset <= -(itemAwardRankList.Count / 2))
				{
					itemAwardRankList[i].transform.localPosition -= new Vector3(ItemAwardRankWidget.WIDTH * itemAwardRankList.Count * Constant.ratioWidth, 0, 0);
				}
			}
		}
	}
	
	// Restore current page index
	private void RestoreLevelPageIndex()
	{
		if (AwardRankManager.Instance.CurrentItem < 0)
		{
			AwardRankManager.Instance.CurrentItem = 0;	
		}
		if (AwardRankManager.Instance.CurrentItem > (AwardRankManager.Instance.GetEntityAwardRankNum() - 1))
		{
			AwardRankManager.Instance.CurrentItem = (AwardRankManager.Instance.GetEntityAwardRankNum() - 1);
		}
		
		// The panel moves left by one item width per index while the clip centre moves right by
		// the same amount, so the window stays on screen. Example: index 2 with itemWidth 300
		// gives x=-600 and clip x=600.
		viewScroll.transform.localPosition = new Vector3(-itemWidth * AwardRankManager.Instance.CurrentItem, -50 * Constant.ratioChanged, 0);
		viewScroll.GetComponent<UIPanel>().clipRange = new Vector4((itemWidth * AwardRankManager.Instance.CurrentItem), 0, 800, 400);
		
		if (AwardRankManager.Instance.GetEntityAwardRankNum() >= 2)
		{
		 	StartUpdatePageIndex(0, 0);		
		}
	}
	
	/// <summary>
	/// Sets the index and arrows, re-centres on the current widget, then wraps the items around the
	/// ring.
	/// </summary>
	public void StartUpdatePageIndex(int direction, int? distance = null)	
	{
		UpdateIndexTip();
		// closestObj is set before Recenter so that centring targets the current item.
		this.itemGrid.GetComponent<UICenterOnChild>().closestObj = itemAwardRankList[AwardRankManager.Instance.CurrentItem].transform;
		this.itemGrid.GetComponent<UICenterOnChild>().Recenter();
		UpdateTransform();
	}
	
	public void UpdateIndexTip()
	{
		// Update index tip
		if (itemIndex != null)
		{
			itemIndex.SetIndex(AwardRankManager.Instance.CurrentItem);
		}
		// With more than three entries the ring wraps, so both arrows always show; Reset restarts
		// their tweens.
		if (AwardRankManager.Instance.GetEntityAwardRankNum() > 3)
		{
			imgPrev.Show();
			imgNext.Show();
			imgPrev.GetComponentInChildren<TweenPosition>().Reset();
			imgPrev.GetComponentInChildren<TweenAlpha>().Reset();
			imgNext.GetComponentInChildren<TweenPosition>().Reset();
			imgNext.GetComponentInChildren<TweenAlpha>().Reset();
		}
		else
		{
			if (AwardRankManager.Instance.CurrentItem > 0)
			{
				imgPrev.Show();
				imgPrev.GetComponentInChildren<TweenPosition>().Reset();
				imgPrev.GetComponentInChildren<TweenAlpha>().Reset();
			}
			else
			{
				imgPrev.Hide();	
			}
			
			if (AwardRankManager.Instance.CurrentItem < (AwardRankManager.Instance.GetEntityAwardRankNum() - 1))
			{
				imgNext.Show();
				imgNext.GetComponentInChildren<TweenPosition>().Reset();
				imgNext.GetComponentInChildren<TweenAlpha>().Reset();
			}
			else
			{
				imgNext.Hide();	
			}
		}
		
		// Only the current item and its two neighbours stay visible.
		for (int i=0; i<itemAwardRankList.Count; i++)
		{
			if (i < AwardRankManager.Instance.CurrentItem-1 || i > AwardRankManager.Instance.CurrentItem+1)
			{
				itemAwardRankList[i].Hide();
			}
			else
			{
				itemAwardRankList[i].Show();
			}
		}
		
		// At either end, the item at the opposite end is the wrapped neighbour. Example: with 5
		// items and current 0, items 0, 1 and 4 show.
		if (AwardRankManager.Instance.CurrentItem == 0)
		{
			itemAwardRankList[itemAwardRankList.Count-1].Show();
		}
		if (AwardRankManager.Instance.CurrentItem == itemAwardRankList.Count-1)
		{
			itemAwardRankList[0].Show();
		}
	}
	
	public void SetNeededController(AbstractController controller, CommonController commonController)
	{
		titleBar.SetNeededController(controller, commonController);
	}
	
	public void ShowPanMain()
	{
		viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL;
		titleBar.GetComponent<DrawerAnimationWidget>().In();
		panMain.GetComponent<SwitchWidget>().Pos = new Vector3(0f, 0f, 0f);
		isMoveable = true;
	}
	
	/// <summary>
	/// Moves the main panel off-screen, lowers the scroll depth and blocks movement; ShowPanMain
	/// reverses each step.
	/// </summary>
	public void HidePanMain()
	{
		viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL - 2;
		titleBar.GetComponent<DrawerAnimationWidget>().Out();
		panMain.GetComponent<SwitchWidget>().Pos = new Vector3(-1000f, 0f, 0f);
		isMoveable = false;
	}
	
	public void MoveIn()
	{
	}
	
	public void MoveOut()
	{
	}
	
	public void RefershAllStartButtonState()
	{
		for (int i = 0; i < itemAwardRankList.Count; i++)
		{
			// Null entries are skipped.
			if (itemAwardRankList[i] != null)
				itemAwardRankList[i].RefershStartButton();
		}	
	}
}
