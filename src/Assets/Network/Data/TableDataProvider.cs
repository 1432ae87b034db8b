/*
 * Base class for table providers that fetch one page of ranking rows from the server and format
 * cells for the table widget. RequestDatas shows the waiting box, stores the callback and page
 * offset, and hands PrepareCallServer to OnlineController.Instance.RequestQueue. PrepareCallServer
 * builds the request with GetRequest, fills in the paging and calls CallServer. The answer reaches
 * OnRequestCallback, which hides the box, stores the response and passes the error code on.
 * Subclasses supply the headers, the request and the server call, and SetColData fills one shared
 * row buffer, wrapping the text in HiliColor tags while a colour is set.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>表格数据基类:右下表格+分页按钮</summary>
public class TableDataProvider : MonoBehaviour
{
    public int pageSize;                // 每页最大显示记录数，等于行数
    public int columns;                 // 表格包含的栏目，例如（排名，名称，分数...）
    /// <summary>
    /// The header is built with one cell per entry here, so its length must match columns.
    /// </summary>
    public CellLayout[] rowLayouts;     // 行布局,必须统一赋值
    public GameObject waitingBox;
    /// <summary>
    /// Stored by each RequestDatas call and invoked without a null check in OnRequestCallback, so
    /// callers must pass a callback.
    /// </summary>
    protected Constant.VoidIntDelegate onDataCallback;

    /// <summary>
    /// A single buffer of columns cells that is reused for every row; the base GetRowData returns
    /// it for any row index.
    /// </summary>
    protected CellData[] rowData;// 自己的行数据
    RequestQueryBase request;
    protected ResponseQueryBase response;
    private CellLayout[] headerLayouts;                 // 头部布局
    private CellData[] headerData;                      // 头部数据

    /// <summary>
    /// An NGUI colour prefix such as "[FFFF00]". SetColData closes it with "[-]".
    /// </summary>
    private string hiliColor;
    public string HiliColor
    {
        get
        {
            return hiliColor;
        }
        set
        {
            hiliColor = value;
        }
    }

    protected UIEventListener.VoidDelegate delClick;

    public virtual void DelClick(GameObject go)
    {
        if (delClick != null)
            delClick(go);
    }

    /// <summary>
    /// By default no row gets a clickable button; subclasses override this per row.
    /// </summary>
    public virtual bool NeedClick(int index)
    {
        return false;
    }

    public void SetClick(UIEventListener.VoidDelegate click)
    {
        delClick = click;
    }


    /// <summary>
    /// columns must be set before Awake, since the buffer size is fixed here and never grows.
    /// </summary>
    private void Awake()
    {
        rowData = new CellData[columns];
        for (int i = 0; i < columns; i++)
            rowData[i] = new CellData();
    }

    protected virtual int[] GetHeaderStrings()
    {
        return null;
    }

    protected virtual RequestQueryBase GetRequest()
    {
        return null;
    }
    public ResponseQueryBase GetResponse()
    {
        return response;
    }

    #region 双缓冲对应(服务端响应队列与UI交互)

    /// <summary>
    /// Built once on the first call with centred string cells that copy the row widths, so later
    /// changes to rowLayouts are not reflected.
    /// </summary>
    public CellLayout[] GetHeaderLayout()
    {
        // 默认头部布局大小与行布局相同
        if (headerLayouts == null)
        {
            int colCount = rowLayouts.Length;
            headerLayouts = new CellLayout[colCount];
            for (int i = 0; i < colCount; i++)
            {
                headerLayouts[i] = new CellLayout(CellLayout.CellType.STR, CellLayout.CellAlign.CENTER, rowLayouts[i].width, 0, 0);
            }
        }
        return headerLayouts;
    }

    /// <summary>
    /// Cached on the first call, which bakes in whatever HiliColor is set at that moment.
    /// GetHeaderStrings must return at least columns text ids, because the base version returns
    /// null.
    /// </summary>
    public CellData[] GetHeaderData()
    {
        if (headerData == null)
        {
            int[] str = GetHeaderStrings();
            headerData = new CellData[columns];
            for (int i = 0; i < columns; i++)
            {
                if (hiliColor != null)
                    headerData[i] = new CellData(hiliColor + i18n.GetString(str[i]) + "[-]");
                else
                    headerData[i] = new CellData(i18n.GetString(str[i]));
            }
        }
        return headerData;
    }

    public CellLayout[] GetRowLayout()
    {
        return rowLayouts;
    }

    public virtual CellData[] GetRowData(int row)
    {
        return rowData;
    }
    // 只能提供给上层使用
    public void SetColData(int col, string text)
    {
        // With a highlight, a cell value such as "12" becomes "[FFFF00]12[-]".
        if (hiliColor == null)
            rowData[col].SetData(text);
        else
            rowData[col].SetData(hiliColor + text + "[-]");
    }


    /// <summary>设置列数据</summary>
    public void SetColData(int col, int? num)
    {
        // A null number becomes an empty string, because a nullable without a value formats as "".
        SetColData(col, num.ToString());
    }

    
    public void SetColData(int col, UIAtlas iconAtlas, string iconName, string text)
    {
        if (hiliColor == null)
            rowData[col].SetData(iconAtlas, iconName, text);
        else
            rowData[col].SetData(iconAtlas, iconName, hiliColor + text + "[-]");
    }

    /// <summary>设置列数据</summary>
    public void SetColData(int col, UIAtlas iconAtlas, string iconName, int? num)
    {
        SetColData(col, iconAtlas, iconName, num.ToString());
    }


    #endregion

    /// <summary>连接页面控制器</summary>
    public void RequestDatas(int? pageOffset, Constant.VoidIntDelegate callback)
    {
        // The waiting box is shown at once, while the server call waits in the OnlineController
        // queue until PrepareCallServer runs.
        ShowWaiting(true);
        this.onDataCallback = callback;
        this.pageOffset = pageOffset;
        OnlineController.Instance.RequestQueue(PrepareCallServer);
    }
    /// <summary>
    /// Carries the offset from RequestDatas to PrepareCallServer, which reads it only when the
    /// queue runs it.
    /// </summary>
    private int? pageOffset;
    private void PrepareCallServer()
    {
        // The base GetRequest returns null, so each subclass must override it before a request is
        // sent.
        request = GetRequest();
        request.pageOffset = pageOffset;
        request.pageSize = pageSize;
        CallServer(request, OnRequestCallback);
    }
    /// <summary>
    /// Empty in the base class; subclasses make the actual call and must hand OnRequestCallback to
    /// it, otherwise the waiting box stays up.
    /// </summary>
    protected virtual void CallServer(object request, Constant.VoidObjectDelegate callback)
    { }
    // 处理数据回调
    protected virtual void OnRequestCallback(object request, object response, int error)
    {
        ShowWaiting(false);
        
        // The response is stored even when error is non-zero; a response of another type is stored
        // as null.
        this.response = response as ResponseQueryBase;
        onDataCallback(error);
    }
    public void ShowWaiting(bool show)
    {
        waitingBox.SetActive(show);
    }
    /// <summary>获得结果总数量</summary>
    public int GetRowCount()
    {
        // A missing total counts as 0 rows.
        return response.totalCount != null ? response.totalCount.Value : 0;
    }
    /// <summary>获得当前分页的起始行偏移</summary>
    public int GetPageOffset()
    {
        return response.pageOffset.Value;
    }
    /// <summary>获得当前分页的最大可努力数</summary>
    public virtual int GetPageSize()
    {
        return pageSize;
    }

    /// <summary>
    /// Numbers below 10000, and null, are printed as they are. Numbers up to 100000 show one
    /// decimal in units of ten thousand, and larger ones are truncated to whole units: 12345 gives
    /// "1.2W" and 234567 gives "23W".
    /// </summary>
    public string FormatLargeNumber(int? num)
    {
        if (num == null || num.Value < 10000)
        {
            return num.ToString();
        }
        else
        {
            if (num != null && num.Value > 100000)
            {
                return string.Format("{0}W", num != null ? num.Value / 10000 : (int?)null);
            }
            else
            {
                return string.Format("{0:F1}W", (num.Value / 10000f));
            }
        }
    }

    public virtual int GetRecordCount()
    {
        return 0;
    }

    /// <summary>
    /// Checks whether the player's position falls on the current page; for example, myPosition 23
    /// with pageOffset 20 gives index 3, which is inside a page of 10 records. Negative positions
    /// and the base record count of 0 both give false.
    /// </summary>
    public bool ContainsMySelf()
    {
        if (response != null)
        {
            int index = response.myPosition.Value - response.pageOffset.Value;
            if (index >= 0 && index < this.GetRecordCount())
            {
                return true;
            }
        }
        return false;
    }
}
