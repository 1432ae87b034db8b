/*
 * Holds one rank's fixed data and a flag, saved in PlayerPrefs under the key prefix plus the id,
 * that marks the rank as earned by exam. The constructor reads that flag back. ObtainByExam sets
 * it, raises the saved skill points to the rank's threshold and unlocks chapters.
 */
using System.Text;
using UnityEngine;

public class ArchiveInfo
{
	private const string OBTAIN_ARCHIVE_BY_EXAM = "ObtainArchiveByExam";
	private int mId;
	private int mGID;
	private int mNameStringId;
	private string mIcon;
	private int mSkillPoint;
	private bool bIsObtainedByExam;
	private int mN2OAddon;

	public int Id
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

	public string ArchiveName
	{
		get
		{
			return i18n.GetString(this.mNameStringId);
		}
	}

	public string Icon
	{
		get
		{
			return this.mIcon;
		}
	}

	public string IconForeground
	{
		get
		{
			return this.mIcon + "_foreground";
		}
	}

	/// <summary>
	/// Every rank with id 4 or above shares the icon of row 4.
	/// </summary>
	public string IconLarge
	{
		get
		{
			if (this.mId >= 4)
			{
				return ArchiveInfoData.datas[4].Icon;
			}
			return this.Icon;
		}
	}

	public int SkillPoint
	{
		get
		{
			return this.mSkillPoint;
		}
	}

	public bool IsObtainedByExam
	{
		get
		{
			return this.bIsObtainedByExam;
		}
	}

	public int N2OAddon
	{
		get
		{
			return this.mN2OAddon;
		}
	}

	public ArchiveInfo(int id, int gid, int nameStringId, string icon, int skillPoint, int n2oAddon)
	{
		this.mId = id;
		this.mGID = gid;
		this.mNameStringId = nameStringId;
		this.mIcon = icon;
		this.mSkillPoint = skillPoint;
		this.bIsObtainedByExam = (PlayerPrefs.GetInt("ObtainArchiveByExam" + this.mId, 0) == 1);
		this.mN2OAddon = n2oAddon;
	}

	public void ObtainByExam()
	{
		this.bIsObtainedByExam = true;
		PlayerPrefs.SetInt("ObtainArchiveByExam" + this.mId, 1);
		// The ArchiveInfoManager setter also ignores values that are not higher, so points never
		// drop here.
		if (ArchiveInfoManager.SkillPoint < this.mSkillPoint)
		{
			ArchiveInfoManager.SkillPoint = this.mSkillPoint;
		}
		// Unlocks chapter rows 0 through Id inclusive, so rank 2 unlocks three chapters.
		for (int i = 0; i < this.Id + 1; i++)
		{
			ChapterInfoData.datas[i].UnlockChapterImmidietly(null);
		}
	}
}
