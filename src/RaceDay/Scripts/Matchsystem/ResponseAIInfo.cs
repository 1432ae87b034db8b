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
		int num = 10 - this.aiList[index].crashCount.Value / 2;
		if (num < 5)
		{
			num = 5;
		}
		return num;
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
		if (index >= 0 && this.aiList != null && index < this.aiList.Count)
		{
			int matchId = 441 + index;
			int id = 23442 + index;
			int playertype = 0;
			int raceCount = 8;
			int carId = CarInfoManager.GetCarIdByGID(this.aiList[index].carId.Value);
			int paintId = PaintInfoManager.GetPaintIdByGid(this.aiList[index].carPaint.Value);
			int group = this.GetGroup(index);
			int compensate = this.GetCompensate(index);
			string rhythmType = this.GetRhythmType(index);
			int rotate = this.GetRotate(index);
			int n2oCount = this.aiList[index].n2oCount.Value;
			int carMaxSpeed = CarInfoManager.GetCarMaxSpeed(carId, this.aiList[index].carLevel.Value);
			int carAccele = CarInfoManager.GetCarAccele(carId, this.aiList[index].carLevel.Value);
			AIInfoMatch aIInfoMatch = new AIInfoMatch(matchId, id, playertype, raceCount, carId, paintId, group, compensate, rotate, n2oCount, rhythmType, 0, 0, 0, carMaxSpeed, carAccele);
			RoleInfoMatch roleInfoMatch = new RoleInfoMatch();
			roleInfoMatch.SetName(this.aiList[index].aiName);
			aIInfoMatch.SetRoleInfo(roleInfoMatch);
			return aIInfoMatch;
		}
		return null;
	}
}
