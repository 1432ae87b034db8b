/// <summary>
/// Stores a role's id, GID, name string id and rank id. Name looks up the localized string on each
/// read, ArchiveInfo indexes ArchiveInfoData.datas by rank id, and ColorName returns Name
/// unchanged.
/// </summary>
public class RoleInfo
{
	private int mId;

	private int mGID;

	private int mNameStringId;

	private int mRankId;

	public int ID
	{
		get
		{
			return this.mId;
		}
	}

	public int GID
	{
		get
		{
			return this.mGID;
		}
	}

	public virtual string Name
	{
		get
		{
			return i18n.GetString(this.mNameStringId);
		}
	}

	public ArchiveInfo ArchiveInfo
	{
		get
		{
			return ArchiveInfoData.datas[this.mRankId];
		}
	}

	public string ColorName
	{
		get
		{
			return this.Name;
		}
	}

	public RoleInfo()
	{
	}

	public RoleInfo(int id, int gid, int nameStringId, int rankId)
	{
		this.mId = id;
		this.mGID = gid;
		this.mNameStringId = nameStringId;
		this.mRankId = rankId;
	}
}
