/*
 * Builds one table row as a row prefab holding a horizontal strip of cell objects, one per
 * CellLayout. Create instantiates and places the row, then InitCells walks the layouts left to
 * right, and CreateCell picks a string, button or icon prefab by layout type. Each prefab is
 * loaded once into a static field and shared by all rows, and only button cells receive the click
 * delegate. Afterwards SetRowData shows the row and hands each column its data, while Clear just
 * hides it so the row can be reused.
 */
using UnityEngine;


public class TableRow : AbstractWidget
{
	const string PREFAB_ROW = "Prefab/component/ItemTableRow";
	const string PREFAB_CELL_ICON = "Prefab/Component/ItemTableCellIcon";
	const string PREFAB_CELL_STR = "Prefab/Component/ItemTableCellStr";
	const string PREFAB_CELL_BTN = "Prefab/Component/ItemTableCellBtn";
	
	private static GameObject prefabRow;
	private static GameObject prefabCellIcon;
	private static GameObject prefabCellStr;
	private static GameObject prefabCellBtn;

	public UIWidget widget;
	public BoxCollider collider;
	public CellWidget[] mCells;
	public int mColumn;

	public static TableRow Create(Transform parent, Vector3 centerPos, Vector3 size,
        CellLayout[] layouts, UIEventListener.VoidDelegate click = null)
	{
		if (prefabRow == null)
		{
			prefabRow = Resources.Load<GameObject>(PREFAB_ROW);
		}
		
		GameObject obj = GameObject.Instantiate(prefabRow) as GameObject;
		Transform self = obj.transform;

		self.parent = parent;
		self.localPosition = centerPos;
		self.localEulerAngles = Vector3.zero;
		self.localScale = Vector3.one;

		TableRow row = obj.GetComponent<TableRow>();
		// Cells are laid out around the row's own origin, because the row itself was already moved
		// to centerPos.
		row.InitCells(Vector3.zero, size, layouts,click);
		return row;
	}

	private void InitCells(Vector3 centerPos, Vector3 size, CellLayout[] layouts, UIEventListener.VoidDelegate click = null)
	{
		// These caches must be set before any cell is created, because the CreateCell methods
		// parent each new cell to cachedTransform.
		this.cachedTransform = this.transform;
        this.cachedGameObject = this.gameObject;
		mColumn = layouts.Length;
		mCells = new CellWidget[mColumn];

		// Moves from the row centre to its left edge, and each layout width is a fraction of
		// size.x; for size.x 400 and widths 0.25 and 0.75, cell 0 is centred at -150 and cell 1 at
		// 50.
		centerPos.x -= size.x * 0.5f;
        int len = mColumn;
		for (int i = 0; i < len; ++i)
		{
            
			mCells[i] = CreateCell(centerPos, size, layouts[i],i, click);
			centerPos.x += layouts[i].width * size.x;
		}
	}

	private CellWidget CreateCell(Vector3 leftPos, Vector3 size, CellLayout layout,int col, UIEventListener.VoidDelegate click = null)
	{
		// Turns the cell's left edge into its centre by adding half of its own width.
		leftPos.x += size.x * layout.width * 0.5f;
		if (layout.type == CellLayout.CellType.STR)
		{
			return CreateCellStr(leftPos, size, layout);
		}
		else if( layout.type == CellLayout.CellType.BUTTON)
        {
            return CreateCellBtn(leftPos, size, layout,col,click);
        }
		else
		{
			// Any type other than STR or BUTTON gets the icon prefab.
			return CreateCellIcon(leftPos, size, layout);
		}
	}
 
    //添加和删除按钮
    private CellWidget CreateCellBtn(Vector3 centerPos, Vector3 size, CellLayout layout,int col, UIEventListener.VoidDelegate click)
    {
        if (prefabCellBtn == null)
        {
            prefabCellBtn = Resources.Load<GameObject>(PREFAB_CELL_BTN);
        }

        GameObject obj;
        obj = GameObject.Instantiate(prefabCellBtn) as GameObject;
        
        Transform self = obj.transform;

        self.parent = cachedTransform;
        self.localPosition = centerPos;
        self.localEulerAngles = Vector3.zero;
        self.localScale = Vector3.one;
        return new CellWidget(obj, size, layout, click);
    }

	private CellWidget CreateCellIcon(Vector3 centerPos, Vector3 size, CellLayout layout)
	{
		if (prefabCellIcon == null)
		{
			prefabCellIcon = Resources.Load<GameObject>(PREFAB_CELL_ICON);
		}

		GameObject obj = GameObject.Instantiate(prefabCellIcon) as GameObject;
		Transform self = obj.transform;

		self.parent = cachedTransform;
		self.localPosition = centerPos;
		self.localEulerAngles = Vector3.zero;
		self.localScale = Vector3.one;

		return new CellWidget(obj, size, layout, null);
	}

	private CellWidget CreateCellStr(Vector3 centerPos, Vector3 size, CellLayout layout)
	{
		if (prefabCellStr == null)
		{
			prefabCellStr = Resources.Load<GameObject>(PREFAB_CELL_STR);
		}

		GameObject obj = GameObject.Instantiate(prefabCellStr) as GameObject;
		Transform self = obj.transform;

		self.parent = cachedTransform;
		self.localPosition = centerPos;
		self.localEulerAngles = Vector3.zero;
		self.localScale = Vector3.one;

		return new CellWidget(obj, size, layout, null);
	}

	public void SetRowData(CellData[] datas)
	{
		if (!cachedGameObject.activeSelf)
			cachedGameObject.SetActive(true);
		// datas needs at least mColumn entries, one per cell in column order.
		for (int i = 0; i < mColumn; ++i)
		{
			mCells[i].SetData(datas[i]);
		}
     
	}

	public void Clear()
	{
        // Only hides the row; its cells stay in place, and the next SetRowData reactivates it.
        cachedGameObject.SetActive(false);
	}

    public override void Start()
    {

        base.Start();
        // Registers a click handler on the row object itself, separate from the delegate given to
        // button cells.
        UIEventListener.Get(this.gameObject).onClick = OnRowClicked;
    }


    void OnRowClicked(GameObject go)
    {
        Debug.Log("OnRowClicked");
    }
}
