/*
 * Draws a scrollable leaderboard from a TableDataProvider. Create builds a header row under this
 * widget and a fixed pool of pageSize rows under scrollView, stacked downward, and sets the clip
 * panel to the table's area. Rows are reused, not recreated: RefreshData fills row i with the
 * provider's entry at page offset plus i, hides rows past the end of the data and highlights the
 * player's own entry. Scroll position and row indices are converted through rowHeight, and Create
 * must run first because it sets the provider, the rows and the drag panel.
 */
using UnityEngine;
using System.Collections.Generic;

/* leader board table */
public class TableWidget : AbstractWidget
{
	public int width;
	public int height;

	public int headerHeight;
	public int rowHeight;

	/// <summary>
	/// how many rows can be viewd
	/// </summary>
	public int rowCount;

	/// <summary>
	/// (UIPanel is owned by ScrollView GameObject)
	/// </summary>
	public UIPanel clipPanel;

	/// <summary>
	/// (TableRow will be cloned from ScrollView GameObject, as well as TableCell)
	/// </summary>
	public Transform scrollView;


	/// <summary>
	/// each page can 'drag' 'pageSize' rows
	/// scroll the list, need reposition the content
	/// </summary>
	int pageSize;
	CellLayout[] mLayout;

	/// <summary>
	/// table header display.
	/// </summary>
	TableRow mHeader;

	/// <summary>
	/// 当前能显示的行, 不用每次都Destory/Instance, 只调整位置和数据
	/// rows number == pageSize
	/// row id == pageIndex * pageSize + i
	/// </summary>
	TableRow[] mRows;

	TableDataProvider dataProvider;

	UIDraggablePanel dragPanel;
	public List<GameObject> btnList;

	//tranform.GetComponent提前算就减少了该每次循环都GetComponent
	public Transform CachedTransform
	{
		get
		{
			if (cachedTransform == null)
				cachedTransform = transform;
			return cachedTransform;
		}
	}

	public void Create(TableDataProvider dataProvider)
	{
		rowHeight = (int)(rowHeight * Constant.ratioChanged);
		headerHeight = (int)(headerHeight * Constant.ratioChanged);
		// Number of rows that fit in the visible height; height 400 and rowHeight 50 give 8.
		rowCount = height / rowHeight;

		this.dataProvider = dataProvider;
		pageSize = dataProvider.pageSize;

		Vector3 centerPos = new Vector3(0, headerHeight * 0.5f, 0);
		Vector3 size = new Vector3(width, headerHeight, 0);
		mHeader = TableRow.Create(CachedTransform, centerPos, size, dataProvider.GetHeaderLayout(), null);

		// The header data is fetched while HiliColor holds a grey tag, which is then reset so
		// later row data is not coloured.
		dataProvider.HiliColor = "[949494]";
		mHeader.SetRowData(dataProvider.GetHeaderData());
		dataProvider.HiliColor = null;

		CellLayout[] rowLayout = dataProvider.GetRowLayout();

		// Row i is centred at -rowHeight * (i + 0.5), so with rowHeight 50 the rows sit at -25,
		// -75, -125 and so on below the top edge.
		centerPos.y = -rowHeight * 0.5f;
		size.y = rowHeight;
		mRows = new TableRow[pageSize];


		//指定行数
		for (int i = 0; i < pageSize; ++i)
		{
			mRows[i] = TableRow.Create(scrollView, centerPos - new Vector3(0, i * size.y), size, rowLayout, dataProvider.DelClick);
		}
        //给每个需要增添按钮的cell加上btnList并给每个Cell的OBJ命名
		if (btnList == null)
		{
			btnList = new List<GameObject>();
		}
        if (btnList.Count!=0)
        {
            btnList.Clear();
        }
		// Rows are named by index and button cells by "row_column", which is how
		// RefershTableButton finds a button later.
		for (int i = 0; i < pageSize; i++)
		{
			mRows[i].gameObject.name = "" + i;
			for (int ii = 0; ii < mRows[i].mColumn; ii++)
			{
				
				if (mRows[i].mCells[ii].isButton)
				{
					mRows[i].mCells[ii].obj.name = i + "_" + ii;
					btnList.Add(mRows[i].mCells[ii].obj);

				}
			}
		}

		UIPanel panel = clipPanel;
		Vector4 clip = panel.clipRange;
		// The clip area is width+400 wide and height tall, centred at -height/2 so it spans from y
		// 0 down to -height, where the rows are placed.
		clip.z = width+400;
		clip.w = height;

		clip.x = 0;
		clip.y = -clip.w * 0.5f;
		panel.clipRange = clip;

		dragPanel = panel.cachedGameObject.GetComponent<UIDraggablePanel>();
	}

    //操作指定的按钮--show and hide
	public void RefershTableButton(int row,int col,bool show)
	{
		if (btnList != null && btnList.Count != 0) 
		{
			for (int i = 0; i < btnList.Count; i++) 
			{
				// Matches the name assigned in Create; every matching button is shown or hidden.
				if (btnList [i] != null && btnList[i].name.Equals (row + "_" + col)) 
				{
					btnList[i].SetActive (show);
				}
			}
		}
	}


	public void SetDragFinished(UIDraggablePanel.OnDragFinished callback)
	{
		dragPanel.onDragFinished = callback;
	}

	public TableRow CreateRow(Transform parent)
	{
		// Clones the first pooled row together with its cells, so pageSize must be at least one.
		GameObject obj = GameObject.Instantiate(mRows[0].gameObject) as GameObject;
		TableRow row = obj.GetComponent<TableRow>();

		Transform self = obj.transform;
		self.parent = parent;
		self.localScale = Vector3.one;
		self.localPosition = Vector3.zero;
		
		return row;
	}

	public TableRow GetRow(int index)
	{
		return mRows[index];
	}

	//let row (dataIndex - pageOffset) visiable
	public void RefreshData(int? firstRow)
	{
		// The local rowCount here is the provider's total data count, not the visible-row field;
		// self is the player's absolute index, and myPosition must hold a value.
		int offset = dataProvider.GetPageOffset();
		int rowCount = dataProvider.GetRowCount();
		int self = dataProvider.GetResponse().myPosition.Value;
		for (int i = 0; i < pageSize; ++i)
		{
			int dataID = offset + i;
			if (dataID == self)
			{
				// The colour tag is set only around the player's own row and cleared right after,
				// so only that row's data is highlighted.
				dataProvider.HiliColor = "[FFFF00]";
			}
            //清除已处理行以下的空白行
			if (dataID >= rowCount)
			{
				mRows[i].Clear();
			}
			else
			{
				mRows[i].SetRowData(dataProvider.GetRowData(dataID));
			}
			if (dataID == self)
			{
				dataProvider.HiliColor = null;
			}
		}

		SetFirstRow(firstRow);
	}

	public int GetFirstRow()
	{
		// Content scrolled up by y shows row y / rowHeight at the top, truncated: y 175 with
		// rowHeight 50 gives row 3.
		return (int)(scrollView.localPosition.y / rowHeight);
	}

	public int GetLastRow()
	{
		return (int)((scrollView.localPosition.y + height) / rowHeight);
	}

	public void SetFirstRow(int? firstRow)
	{
		// With no row given, the player's row is placed near mid-view: self 57, offset 50 and 8
		// visible rows give 57 - 50 - 4 = 3; a self of -1 or a negative result falls back to row
		// 0.
		if (firstRow == null)
		{
			int self = dataProvider.GetResponse().myPosition.Value;
			if (self == -1)
			{
				firstRow = 0;
			}
			else
			{
				firstRow = self - dataProvider.GetPageOffset() - (int)(rowCount * 0.5f);
				if (firstRow != null && firstRow < 0)
				{
					firstRow = 0;
				}
			}
		}

		Vector3 dest = new Vector3(0, firstRow.Value * rowHeight, 0);
		// Moves by the difference so the content ends at y = firstRow * rowHeight.
		dragPanel.MoveRelative(dest - scrollView.localPosition);
	}

	public bool IsRowVisiable(int row)
	{
		int firstRow = GetFirstRow();
		// Half-open range of rowCount rows starting at the top visible row.
		return row >= firstRow && row < firstRow + rowCount;
	}

	public bool IsSelfVisiable()
	{
		int? self = dataProvider.GetResponse().myPosition;
		// The player's index is made relative to the current page before the visibility check.
		int? row = self - dataProvider.GetPageOffset();
		return IsRowVisiable(row.Value);
	}
}
