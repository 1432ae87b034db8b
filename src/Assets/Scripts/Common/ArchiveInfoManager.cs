/*
 * Tracks the player's skill point total, saved as a string in PlayerPrefs, and maps it onto the
 * rank table. Init must run before any read, because SkillPoint parses the cached string.
 * GetCurrentArchivement gives the rank and reports its index to the platform. AddSkillPoint raises
 * the total and unlocks chapters up to that rank.
 */
using System.Text;
using UnityEngine;

public class ArchiveInfoManager
{
	private const string CURRENT_ARCHIVEMENT_SKILL_POINT = "CurrentArchivementSkillPoint";

	private static string mSkillPoint;

	public static int SkillPoint
	{
		get
		{
			return int.Parse(ArchiveInfoManager.mSkillPoint);
		}
		set
		{
			// Only a higher value is stored and saved, so the total cannot go down.
			if (ArchiveInfoManager.SkillPoint < value)
			{
				ArchiveInfoManager.mSkillPoint = value.ToString();
				PlayerPrefs.SetString("CurrentArchivementSkillPoint", ArchiveInfoManager.mSkillPoint);
			}
		}
	}

	public static int PassCount
	{
		get
		{
			int count = 0;
			for (int i = ArchiveInfoData._ID_MAX - 1; i >= 0; i--)
			{
				if (ArchiveInfoData.datas[i].IsObtainedByExam)
				{
					count++;
				}
			}
			return count;
		}
	}

	public static void AddSkillPoint(int count)
	{
		Debug.Log("Add skill point : " + count);
		ArchiveInfoManager.SkillPoint = int.Parse(ArchiveInfoManager.mSkillPoint) + count;
		ArchiveInfo currentArchivement = ArchiveInfoManager.GetCurrentArchivement();
		// At the top rank, index 9, no chapters are unlocked.
		if (currentArchivement.Id != ArchiveInfoData._ID_MAX - 1)
		{
			for (int i = 0; i <= currentArchivement.Id; i++)
			{
				ChapterInfoData.datas[i].UnlockChapterImmidietly(null);
				Debug.Log("Unlock chapter : " + ChapterInfoData.datas[i].NameString);
			}
		}
	}

	public static void Init()
	{
		ArchiveInfoManager.mSkillPoint = PlayerPrefs.GetString("CurrentArchivementSkillPoint", "0");
		ArchiveInfoManager.GetCurrentArchivement();
	}

	public static ArchiveInfo GetCurrentArchivement()
	{
		// Scans from the highest row down and takes the first threshold at or below the total:
		// 5000 points stops at row 2 (4000). Row 0's threshold is 0, so any total of 0 or more
		// matches by then.
		for (int i = ArchiveInfoData._ID_MAX - 1; i >= 0; i--)
		{
			if (ArchiveInfoData.datas[i].SkillPoint <= ArchiveInfoManager.SkillPoint)
			{
                PlatformUtil.Instance.Push_SetArchiveIndex(i);
				return ArchiveInfoData.datas[i];
			}
		}
		return ArchiveInfoData.datas[0];
	}

	public static ArchiveInfo GetArchivementBySkillPoint(int skillPoint)
	{
		for (int i = ArchiveInfoData._ID_MAX - 1; i >= 0; i--)
		{
			if (ArchiveInfoData.datas[i].SkillPoint <= skillPoint)
			{
				return ArchiveInfoData.datas[i];
			}
		}
		return ArchiveInfoData.datas[0];
	}

	public static ArchiveInfo GetArchivementById(int id)
	{
		return ArchiveInfoData.datas[id];
	}
}
