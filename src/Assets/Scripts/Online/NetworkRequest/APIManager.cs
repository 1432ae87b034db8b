using UnityEngine;

public class BrandInfoData
{
	public const int BRAND_CHVL = 0;
    public const int BRAND_TESLA = 1;
    public const int BRAND_PSCH = 2;
    public const int BRAND_AUDI = 3;
    public const int BRAND_MSRT = 4;
    public const int BRAND_ASTN = 5;
    public const int BRAND_LAMBO = 6;
    public const int BRAND_BENZ = 7;
    public const int BRAND_MCLAREN = 8;
    public const int BRAND_FERRARI = 9;
    public const int BRAND_PAGANI = 10;
    public const int BRAND_KONEI = 11;
    public const int BRAND_BUGATTI = 12;
    public const int BRAND_LYKAN = 13;
    public const int BRAND_SHELBY = 14;
    public const int _ID_MAX = 15;

    /// <summary>
    /// Rows are in BRAND_ order, so datas[id].Id == id for 0 to _ID_MAX - 1.
    /// </summary>
    public static readonly BrandInfo[] datas = new BrandInfo[] 
    {
		new BrandInfo(BRAND_CHVL, 35001, 409),// brand name: Chervolet, string id 409
		new BrandInfo(BRAND_TESLA, 35002, 410),// brand name: Tesla Motors,  string id 410
		new BrandInfo(BRAND_PSCH, 35003, 411),// brand name: Porsche, string id 411

		new BrandInfo(BRAND_AUDI, 35004, 412),// brand name: Audi, string id 412		
		new BrandInfo(BRAND_MSRT, 35005, 413),// brand name: Maserati, string id 413
		new BrandInfo(BRAND_ASTN, 35006, 414), // brand name: Aston Martin, string id 414

		new BrandInfo(BRAND_LAMBO, 35007, 415), // brand name: Lamborghini, string id 415
		new BrandInfo(BRAND_BENZ, 35008, 416),// brand name: Mercedes Benz, string id 416
		new BrandInfo(BRAND_MCLAREN, 35009, 417),// brand name: McLaren, string id 417

		new BrandInfo(BRAND_FERRARI, 35010, 418),// brand name: Ferrari, string id 418
		new BrandInfo(BRAND_PAGANI, 35011, 419),// brand name: Pagani, string id 419
		new BrandInfo(BRAND_KONEI, 35012, 420), // brand name: Koenigsegg, string id 420

		new BrandInfo(BRAND_BUGATTI, 35013, 421), // brand name: Bugatti, string id 421
		new BrandInfo(BRAND_LYKAN, 35014, 422), // brand name: W Motors, string id 422
		new BrandInfo(BRAND_SHELBY, 35015, 423) // brand name: Shelby, string id 423
	};
}

public class BrandInfo
{
	private int mId;
	private int mGID;
	private int mNameStringId;
	
	public BrandInfo(int id, int gid, int stringId)
	{
		mId = id;
		mGID = gid;
		mNameStringId = stringId;
	}
	
	public int Id
	{
		get { return mId; }
	}
	
	public int GID
	{
		get { return mGID; }
	}
	
	/// <summary>
	/// Read through i18n on each access rather than stored.
	/// </summary>
	public string Name
	{
		get { return i18n.GetString(mNameStringId); }
	}
}

public class BuyInfo
{
	private int id;
	private int gid;
	private string name;
	private int typeCurrency;
	private int currency;
	private int typeItem;
	private int item;
	private int itemLow;
	private int descId;
	private string itemName;
	private string desc;
	/// <summary>
	/// -1 means ItemCount has not been computed yet.
	/// </summary>
	private int itemCount = -1;
	
	public BuyInfo(){}
	
	public BuyInfo(int id
		, int gid
		, string name
		, int typeCurrency
		, int currency
		, int typeItem
		, int? item
		, int? itemLow
		, int? descId
	)
	{
		this.id = id;
		this.gid = gid;
		this.name = name;
		this.typeCurrency = typeCurrency;
		this.currency = currency;
		this.typeItem = typeItem;
		// A missing item, itemLow or descId is stored as -1.
		this.item = item ?? -1;
		this.itemLow = itemLow ?? -1;
		this.descId = descId ?? -1;
	}
	
	public string ItemName
	{
		get { return itemName; }
	}
	
	public int ItemCount
	{
		// Cached on first read, so later changes to Item or TypeItem do not change it.
		get
		{
			if (itemCount < 0)
			{
				// Types 2 and 4 always count as one item. Other types use item as the quantity.
				if (typeItem == 2 ||
					typeItem == 4)
				{
					itemCount = 1;
				}
				else
				{
					// If item is negative, the cache stays unset and is recomputed on the next
					// read.
					itemCount = item;
				}
			}
			return itemCount;
		}
	}
	
	public int Id
	{
		get { return id; }
	}
	
	public int GID
	{
		get { return gid; }
	}
	
	public string Name
	{
		get { return name; }
		set
		{
			name = value;
		}
	}
	
	public int TypeCurrency
	{
		get { return typeCurrency; }
	}
	
	public int Currency
	{
		get { return currency; }
		set
		{
			currency = value;
		}
	}
	
	public int TypeItem
	{
		get { return typeItem; }
		set
		{
			typeItem = value;
		}
	}
	
	public int Item
	{
		get { return item; }
		set
		{
			item = value;
		}
	}
	
	public int ItemLow
	{
		get { return itemLow; }
		set
		{
			itemLow = value;
		}
	}
	
	public int DescId
	{
		get { return descId; }
		set
		{
			descId = value;
		}
	}
	
	public string Desc
	{
		get { return desc; }
		set
		{
			desc = value;
		}
	}
}
