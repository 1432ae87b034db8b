/*
 * Looks up a grade by index; any out-of-range index returns entry 0 instead.
 */
using UnityEngine;

public class GradeInfoManager : MonoBehaviour {

    public static GradeInfo GetGradeInfoById(int id)
    {
        if (id >= 0 && id < GradeInfoData.datas.Length)
        {
            return GradeInfoData.datas[id];
        }
        else
        {
            return GradeInfoData.datas[0];
        }
    }
}
