/*
 * Holds AI opponent entries from a response and builds an AIInfoMatch for one entry, picked by its
 * list position. Car and paint ids come from the entry's GIDs, and speed and acceleration come
 * from the car and its level. Group, compensation and rhythm type depend on the position alone,
 * and the entry's AI name goes onto a RoleInfoMatch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ResponseAIInfo : ResponseQueryBase
{
	public List<EntityAwardRankAIInfo> aiList
	{
		get;
		set;
	}

	private int GetRotate(int index)
	{
		// Starts at 10 and loses one per two crashes, with a floor of 5; 7 crashes give 10 - 3 =
		// 7, and 10 or more give 5.
		int rotate = 10 - this.aiList[index].crashCount.Value / 2;
		if (rotate < 5)
		{
			rotate = 5;
		}
		return rotate;
	}

	private int GetGroup(int index)
	{
		if (index <= 1)
		{
			return 2;
		}
		if (index <= 4)
		{
			return 1;
		}
		return 0;
	}

	private int GetCompensate(int index)
	{
		if (index <= 4)
		{
			return 0;
		}
		return -1;
	}

	private string GetRhythmType(int index)
	{
		switch (index)
		{
		case 0:
		case 2:
		case 5:
			return "Stale";
		case 1:
		case 3:
			return "Surpass";
		default:
			return "Lead";
		}
	}

	public AIInfoMatch GetAIInfoMatchById(int index)
	{
		// An out-of-range index or a missing list returns null.
		if (index >= 0 && this.aiList != null && index < this.aiList.Count)
		{
			// Id and GID are offsets from 441 and 23442, so position 3 yields 444 and 23445.
			int id = 441 + index;
			int gid = 23442 + index;
			int levelId = 0;
			int aiLevel = 8;
			int carId = CarInfoManager.GetCarIdByGID(this.aiList[index].carId.Value);
			int paintId = PaintInfoManager.GetPaintIdByGid(this.aiList[index].carPaint.Value);
			int group = this.GetGroup(index);
			int compensate = this.GetCompensate(index);
			string rhythmType = this.GetRhythmType(index);
			int rotate = this.GetRotate(index);
			int n2oCount = this.aiList[index].n2oCount.Value;
			int carMaxSpeed = CarInfoManager.GetCarMaxSpeed(carId, this.aiList[index].carLevel.Value);
			int carAccele = CarInfoManager.GetCarAccele(carId, this.aiList[index].carLevel.Value);
			AIInfoMatch aiInfo = new AIInfoMatch(id, gid, levelId, aiLevel, carId, paintId, group, compensate, rotate, n2oCount, rhythmType, 0, 0, 0, carMaxSpeed, carAccele);
			RoleInfoMatch roleInfoMatch = new RoleInfoMatch();
			roleInfoMatch.SetName(this.aiList[index].aiName);
			aiInfo.SetRoleInfo(roleInfoMatch);
			return aiInfo;
		}
		return null;
	}
}
