/*
 * Describes one race: laps, track model name, direction, level info and the AI opponents. The
 * three GetLevelConfig overloads differ only in where the AI list comes from: parallel lists, a
 * server AI response, or the local per-level table. Each wraps every AI around the player's car
 * and takes lap count, track model and reverse flag from the level info.
 */
using System.Collections;
using System.Collections.Generic;

public class RaceConfig
{
    public int circles;
    public string roadName;
    public RaceConst.RoadDirection direction;

    public VehicleInfo[] AIs;

    public LevelInfo info;

    public RaceConfig(LevelInfo info,int mode, int circles, string roadName, RaceConst.RoadDirection direction, VehicleInfo[] ais)
    {
        this.info = info;
        this.circles = circles;
        this.roadName = roadName;
        this.direction = direction;
        this.AIs = ais;
    }

    /// <summary>
    /// A null AI array counts as zero opponents.
    /// </summary>
    public int GetAICount()
    {
        if (this.AIs == null)
        {
            return 0;
        }
        return this.AIs.Length;
    }

    /// <summary>
    /// pbBrand, pbPaint and pbName are read by index up to aiCount, so each needs at least aiCount
    /// entries. Brand and paint entries are unboxed as int, and names are cast to string.
    /// </summary>
    public static RaceConfig GetLevelConfig(LevelInfoMatch info, VehicleInfo car, EntityAwardRank match, int aiCount, ArrayList pbBrand,ArrayList pbPaint, ArrayList pbName, ArrayList pbTopSpeed)
    {
        List<VehicleInfo> ais = new List<VehicleInfo>();

        for (int i = 0; i < aiCount; i++)
        {
            // Ids come from fixed bases plus the index: the third AI (i = 2) gets id 443 and
            // player id 23444.
            int id = 441+i;
            int playerId = 23442 + i;
            int exRank = 0;
            int level = 8;
            // pbBrand values pass through CarInfoManager.GetCarIdByGID before use.
            int brand = CarInfoManager.GetCarIdByGID((int)pbBrand[i]) ;
            int paint = (int)pbPaint[i];
            int config = 0;
            int minDamagePercent = -1;
            string ac = "Lead";
            int waterStyle = 3;
            int weather = 0;
            int topSpeed = 0;
            int reboundSpeed = 0;

            AIInfoMatch ai = new AIInfoMatch(id, playerId, exRank, level,   brand,  paint, config, minDamagePercent, waterStyle, weather, ac, 0, 0, 0, topSpeed, reboundSpeed);

            RoleInfoMatch role = new RoleInfoMatch();
            role.SetName((string)pbName[i]);
            ai.SetRoleInfo(role);

            ais.Add(new VehicleInfo(ai, car));
        }

        VehicleInfo[] aiArr = ais.ToArray();
        RaceConst.RoadDirection direction = info.IsReverse ? RaceConst.RoadDirection.Reverse : RaceConst.RoadDirection.Positive;

        return new RaceConfig(info, info.RaceType.Id, info.RoundAmount, info.TrackInfo.ModelName, direction, aiArr);
    }

    public static RaceConfig GetLevelConfig(LevelInfoMatch info, VehicleInfo car, ResponseAIInfo ais, EntityAwardRank match)
	{
        List<VehicleInfo> aiVehicles = new List<VehicleInfo>();

        for (int i = 0; i < ais.aiList.Count; i++)
        {
            // The AI is looked up with the loop index i, and its name is taken from aiList[i].
            AIInfoMatch ai = ais.GetAIInfoMatchById(i);
            RoleInfoMatch role = new RoleInfoMatch();
            role.SetName(ais.aiList[i].aiName);
            ai.SetRoleInfo(role);

            aiVehicles.Add(new VehicleInfo(ai, car));
        }

        VehicleInfo[] aiArr = aiVehicles.ToArray();


        RaceConst.RoadDirection direction = info.IsReverse ? RaceConst.RoadDirection.Reverse : RaceConst.RoadDirection.Positive;

        return new RaceConfig(info, info.RaceType.Id, info.RoundAmount, info.TrackInfo.ModelName, direction, aiArr);

    }


	/// <summary>
	/// 关卡对应赛道场景和ai配置，需要根据level和ai信息进行设置
	/// </summary>
	/// <returns></returns>

    public static RaceConfig GetLevelConfig(LevelInfo info, VehicleInfo car)
    {
        List<VehicleInfo> ais = new List<VehicleInfo>();

        //数据查询
        int levelId = info.Id;
        // Only level ids up to 66 get opponents from the table. Higher ids, or a null table
        // result, give a race with no AIs.
        if (levelId <= 66)
        {
            AIInfo[] temp = AIInfoManager.GetAIInfosByLevelId(levelId);
            if (temp != null)
            {
                int length = temp.Length;
                // Walks the table backwards, so temp[0] becomes the last AI: a table of A, B, C
                // yields C, B, A.
                for (int i = length - 1; i >= 0; i--)
                {
                    ais.Add(new VehicleInfo(temp[i], car));
                }
            }

        }

        VehicleInfo[] aiArr = ais.ToArray();
        
        RaceConst.RoadDirection direction = info.IsReverse ? RaceConst.RoadDirection.Reverse : RaceConst.RoadDirection.Positive;

        return new RaceConfig(info, info.RaceType.Id, info.RoundAmount, info.TrackInfo.ModelName, direction, aiArr);
    }
    
    public bool IsRacingReverse() {
        return direction==RaceConst.RoadDirection.Reverse;
    }
}
