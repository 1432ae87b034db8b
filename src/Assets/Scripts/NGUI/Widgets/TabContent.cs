/*
 * Shows one tab of a paged, server-backed table and keeps a button for jumping to the player's own
 * entry or back to the top. Start sizes the table, then asks the TableDataProvider for data. Every
 * reply goes through OnRequestCallback: on success it refreshes the rows, the scroll bar and that
 * button; otherwise it opens an error dialog. Dragging past either end of the loaded page requests
 * a neighbouring page. requestPageOffset and firstRow keep the last request, so it can be repeated
 * after an error or when the tab becomes active again.
 */
using UnityEngine;

public class TabContent : MonoBehaviour
{
	public UIScrollBar scrollBar;
	public TableDataProvider dataProvider;
	public TableWidget tableWidget;
	public UILabel labelShowSelf;
	public GameObject tabButtom;
    public Transform self;

    private GameObject cachedGameObject;
    //send request pagoffset
	private int? requestPageOffset = null;
	/// <summary>
	/// The row to scroll to when the next reply arrives; RefreshTable clears it after use.
	/// </summary>
	private int? firstRow = null;
    private ViewOnline viewOnline;
    private ViewAwardRankOnline viewAwardRankOnline;

	private Constant.VoidVoidDelegate showSelfCallback = null;
    private bool needInvalidate = false;

    public GameObject CachedGameObject
    {
        get
        {
            if (cachedGameObject == null)
            {
                cachedGameObject = gameObject;
            }
            return cachedGameObject;
        }
    }

    //init
    void Start()
    {
        if (dataProvider == null)
        {
            dataProvider = gameObject.GetComponent<TableDataProvider>();
        }

        Vector3 vec = tableWidget.CachedTransform.InverseTransformPoint(self.position);
        // The height reaches from the table top down to self, minus one row; for example, self at
        // y -500 in table space with rowHeight 60 gives 440.
        tableWidget.height = (int)(-vec.y) - tableWidget.rowHeight;

        tableWidget.Create(dataProvider);
        tableWidget.SetDragFinished(OnTableDragFinished);

        scrollBar.background.height = tableWidget.height;

        needInvalidate = false;
        OnStart();
        
        RequestDatas(null);
    }

    void OnEnable()
    {
        // Replays an InvalidateData call that arrived while the object was inactive.
        if (this.needInvalidate)
        {
            this.needInvalidate = false;
            this.InvalidateData();
        }
    }

    protected virtual void OnStart()
	{
	}
	public virtual void OnBottomBarClicked()
	{
		if (showSelfCallback != null)
		{
			showSelfCallback();
		}
    }
	
	private void ShowTopCallback()
	{
		//如果自己的排名过低则无法本地处理
		if (dataProvider.GetPageOffset() != 0)
		{
			// Offset 0 with first row 0 reloads the first page and shows its top.
			RequestDatas(0, 0);
		}
		else //本地就可以处理，直接跳转到数据的顶端
		{
			tableWidget.SetFirstRow(0);
			UpdateSelfButton();
		}
	}
	private void FocusSelfCallback()
	{
		tableWidget.SetFirstRow(null);
		UpdateSelfButton();
	}
	//手动刷新，显示Self
	private void RequestSelfCallback()
	{
		RequestDatas(null);
    }

	private void ShowSelfButton(int msg, Constant.VoidVoidDelegate cb)
	{
		if (labelShowSelf != null)
		{
			labelShowSelf.text = i18n.GetString(msg);
			showSelfCallback = cb;
		}
	}
	//调整button功能
    private void UpdateSelfButton()
    {
        int? pos = dataProvider.GetResponse().myPosition;
        // myPosition -1 gets message 321 with ShowTopCallback, the same as when the own row is
        // already visible. If the row is loaded but scrolled away, message 320 focuses it; if it
        // is not loaded, message 320 requests it.
        if (pos == -1 && pos != null)
        {
            //数据返回完成说明不在列表中，此时的情况和已在列表中处在最末端类似显示回到顶端按钮
            ShowSelfButton(321, ShowTopCallback);
        }
        else if (dataProvider.ContainsMySelf())
        {
            if (tableWidget.IsSelfVisiable())
                ShowSelfButton(321, ShowTopCallback);
            else
                ShowSelfButton(320, FocusSelfCallback);
        }
        else
        {
            ShowSelfButton(320, RequestSelfCallback);
		}
	}

	//回调interface
    protected virtual void AfterRequestCallback(int error)
	{
    }
    //change dataview
    public void Turn(bool show)
	{
        CachedGameObject.SetActive(show);
		tabButtom.SetActive(show);
	}
	//ask all datas
    public virtual void RequestDatas(int? pageOffset, int? firstRow = null)
	{
		requestPageOffset = pageOffset;
		this.firstRow = firstRow;
		dataProvider.RequestDatas(pageOffset, OnRequestCallback);
	}
	private void RefreshTable()
    {
        // The pending firstRow is applied once, so later refreshes do not jump back to it.
        tableWidget.RefreshData(firstRow);
        firstRow = null;
    }
	//ask request callback
	private void OnRequestCallback(int error)
    {
        if(error == 0)
        {
            int? status = dataProvider.GetResponse().status;
            if (status == 0)
            {
                RefreshTable();
                UpdateScrollbar();
                UpdateSelfButton();
            }
            else
            {
                // A non-zero status inside a successful reply is passed on as the error code.
                error = (int)dataProvider.GetResponse().status;
                ShowErrorMessage(error);
            }
        }else
        {
            ShowErrorMessage(error);
        }
        AfterRequestCallback(error);
	}
	
    //update scrollbar
	private void UpdateScrollbar()
	{
		// For example, 100 provider rows and 10 visible rows give a range of 90 and a bar size of
		// 10/90 ≈ 0.11. A page offset of 20 with first row 5 then gives a value of 25/90 ≈ 0.28.
		// The bar never shrinks below 0.08.
		int range = Mathf.Max(dataProvider.GetRowCount() - tableWidget.rowCount, tableWidget.rowCount);
		scrollBar.barSize = Mathf.Max(0.08f, (float)tableWidget.rowCount / range);
		scrollBar.value = ((float)dataProvider.GetPageOffset() + (float)tableWidget.GetFirstRow()) / range;
    }

    private void ShowErrorMessage(int error)
    {
        if(viewOnline == null)
        {
            viewOnline = NGUITools.FindInParents<ViewOnline>(CachedGameObject);
        }
        if (viewAwardRankOnline == null)
        {
            viewAwardRankOnline = NGUITools.FindInParents<ViewAwardRankOnline>(CachedGameObject);
        }
        // ViewOnline is preferred as the dialog parent, with ViewAwardRankOnline as the fallback.
        GameObject parent = viewOnline != null ? viewOnline.gameObject : viewAwardRankOnline.gameObject;
        OnlineController.Instance.ShowErrorMessage(error, parent, ErrorDialogConfirm, ErrorDialogCancel);
    }
    private void ErrorDialogConfirm(GameObject go)
    {
        this.InvalidateData();
    }

    public virtual void InvalidateData()
    {
        if (!CachedGameObject.activeSelf)
        {
            this.needInvalidate = true;
        }
        else
        {
            // Repeats the last request with the same offset and first row.
            this.RequestDatas(requestPageOffset, firstRow);
        }
    }
    private void ErrorDialogCancel(GameObject go)
    {
        if (viewOnline != null)
            viewOnline.Hide(true);
        if(viewAwardRankOnline != null)
            viewAwardRankOnline.Hide(true);
    }
    //listner drag
	
    private void OnTableDragFinished()
    {
        UpdateScrollbar();
        UpdateSelfButton();

        int firstRow = tableWidget.GetFirstRow();
        int lastRow = tableWidget.GetLastRow();
        TableDataProvider dataProvider = this.dataProvider;
        // Consecutive pages overlap by rowCount rows so the visible rows carry over; for example,
        // a page size of 50 with 10 visible rows gives a step of 40.
        int pageStep = dataProvider.GetPageSize() - tableWidget.rowCount;
        if (lastRow >= dataProvider.GetPageSize()) //到达底部
        {
            int newOffset = dataProvider.GetPageOffset() + pageStep;
            int newFirstRow = 1;
            // Near the end the offset is clamped. With 70 rows, offset 0 becomes 40, which is at
            // least 70 - 40 = 30. So the offset is set to 30 and the first row to 1 + 10 = 11.
            if (newOffset >= dataProvider.GetRowCount() - pageStep)
            {
                int newOffsetTemp = dataProvider.GetRowCount() - pageStep;
                newFirstRow += newOffset - newOffsetTemp;
                newOffset = newOffsetTemp;
            }
            // Only moves forward, and never repeats the offset already requested.
            if (newOffset > dataProvider.GetPageOffset() && ((requestPageOffset != newOffset) || (requestPageOffset == null)))
            {
                this.RequestDatas(newOffset, newFirstRow);
            }
        }
        else if (firstRow == 0 && dataProvider.GetPageOffset() > 0) //到达顶部
        {
            int newOffset = dataProvider.GetPageOffset() - pageStep;
            // For example, from offset 30 the new offset would be -10, so the first row of 39
            // drops to 29 and the offset becomes 0.
            int newFirstRow = pageStep - 1;
            if (newOffset < 0)
            {
                newFirstRow += newOffset;
                newOffset = 0;
            }
            Debug.Log("OnTableDragFinished:" + requestPageOffset 
				      + ", newOffset:" + newOffset + "," + newFirstRow);
			//如果直接重新请求那么排名消失尴尬的排名变化
			
            if ((requestPageOffset != newOffset) || (requestPageOffset == null))
            {
                this.RequestDatas(newOffset, newFirstRow);
            }
        }
    }
}
