/*
 * Looks up car paint entries in PaintInfoData.datas, a jagged array in which each inner array is
 * identified by the CarId of its first entry, and tracks which entries are unlocked. Every lookup
 * scans the groups linearly and falls back to an empty array, null or 0 when nothing matches.
 * Unlocking everything takes two steps: UnlockAll stores a UI callback in the static delUpdateUI
 * and starts a purchase, and UnlockAllImmediately unlocks each entry, then fires and clears that
 * callback. The unlocked-list and wealth queries both report a fully unlocked state as one value
 * instead of per entry.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 车辆涂装管理
/// </summary>
public class PaintInfoManager
{
    /// <summary>
    /// Set by UnlockAll and read by UnlockAllImmediately, which calls it once and then clears it so
    /// a later unlock does not call it again.
    /// </summary>
    public static UIEventListener.VoidDelegate delUpdateUI;   //购买成功后回调更新UI

    /// <summary>
    /// 返回汽车对应的涂装数组
    /// </summary>
    /// <param name="carId"></param>
    /// <returns></returns>
    public static PaintInfo[] GetPaintList(int carId)
    {
        // Only the first entry of each group is compared, so every inner array must be non-empty;
        // the first group whose first CarId matches is returned.
        for (int i = 0; i < PaintInfoData.datas.Length; i++)
        {
            if (carId == PaintInfoData.datas[i][0].CarId)
            {
                return PaintInfoData.datas[i];
            }
        }

        return new PaintInfo[0];
    }

    /// <summary>
    /// 依据Id获取paintinfo
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static PaintInfo GetPaintInfoById(int id)
    {
        for (int i = 0; i < PaintInfoData.datas.Length; i++)
        {
            for (int j = 0; j < PaintInfoData.datas[i].Length; j++)
            {
                if (id == PaintInfoData.datas[i][j].Id)
                {
                    return PaintInfoData.datas[i][j];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 依据全局Id, 返回局部的Paint Id
    /// </summary>
    /// <param name="gid"></param>
    /// <returns></returns>
    public static int GetPaintIdByGid(int gid)
    {
        for (int i = 0; i < PaintInfoData.datas.Length; i++)
        {
            for (int j = 0; j < PaintInfoData.datas[i].Length; j++)
            {
                if (gid == PaintInfoData.datas[i][j].GID)
                {
                    return PaintInfoData.datas[i][j].Id;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 返回随机涂装
    /// </summary>
    /// <param name="carId"></param>
    /// <returns></returns>
    public static PaintInfo GetRandomPaint(int carId)
    {
        PaintInfo[] paintArray = GetPaintList(carId);
        return GetRandomPaint(paintArray);
    }

    /// <summary>
    /// 返回随机涂装
    /// </summary>
    /// <param name="paintArray"></param>
    /// <returns></returns>
    public static PaintInfo GetRandomPaint(PaintInfo[] paintArray)
    {
        // Random.Range with int arguments excludes the upper bound, so the index falls in
        // 0..Length-1; with 3 paints it is 0, 1 or 2. The array must be non-empty.
        int randomIndex = UnityEngine.Random.Range(0, paintArray.Length);
        return paintArray[randomIndex];
    }

    /// <summary>
    /// Unlock All
    /// </summary>
    public static void UnlockAll(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        delUpdateUI = delAfterSuccess;
        // UnlockAllImmediately is handed over as a callback and reads delUpdateUI, so the field is
        // set before the purchase starts.
        BuyInfoModel.Buy(ShopInfoData.datas[52].BuyInfo, 2, 9999, parent, UnlockAllImmediately, null,false);
    }

    /// <summary>
    /// Unlock all immediately
    /// </summary>
    /// <param name="msg"></param>
    public static void UnlockAllImmediately(string msg)
    {
        ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);

        //设置全部的 Paint 为unlocked
        for (int i = 0; i < PaintInfoData.datas.Length; i++)
        {
            for (int j = 0; j < PaintInfoData.datas[i].Length; j++)
            {
                PaintInfoData.datas[i][j].UnlockPaintImmediately(null);
            }
        }

        // The null check lets UnlockAllImmediately run without a stored callback.
        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    /// <summary>
    /// 是否全部Unlock了
    /// </summary>
    /// <returns></returns>
    public static bool IsAllPaintUnlocked()
    {
        for (int i = 0; i < PaintInfoData.datas.Length; i++)
        {
            for (int j = 0; j < PaintInfoData.datas[i].Length; j++)
            {
                if (PaintInfoData.datas[i][j].IsLocked)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 已经Unlocked 的Paints
    /// </summary>
    /// <returns></returns>
    public static int[] GetUnlockedPaints()
    {
        List<int> result = new List<int>();

        // When everything is unlocked the result is the single marker -1 instead of a list of
        // GIDs. Otherwise index 0 of each car's group is skipped, so a car whose entries 0 and 2
        // are unlocked adds only entry 2's GID. An empty list comes back as null, not as an empty
        // array.
        if (IsAllPaintUnlocked())
        {
            result.Add(-1);
        }
        else
        {
            for (int i = 0; i < PaintInfoData.datas.Length; i++)
            {
                for (int j = 1; j < PaintInfoData.datas[i].Length; j++)
                {
                    if (!PaintInfoData.datas[i][j].IsLocked)
                    {
                        result.Add(PaintInfoData.datas[i][j].GID);
                    }
                }
            }
        }

        return result.Count > 0 ? result.ToArray() : null;
    }

    /// <summary>
    /// 已经Unlocked Paints 的总价值
    /// </summary>
    /// <returns></returns>
    public static int GetUnlockedPaintsWealth()
    {
        // Follows the same rule as GetUnlockedPaints: a fully unlocked state is valued as good 52.
        // Otherwise the values of unlocked entries from index 1 onward are summed, which gives 0
        // when none are unlocked.
        if (IsAllPaintUnlocked())
        {
            return WealthManager.GetGoodWealthByGoodID(52);
        }
        else
        {
            int result = 0;
            for (int i = 0; i < PaintInfoData.datas.Length; i++)
            {
                for (int j = 1; j < PaintInfoData.datas[i].Length; j++)
                {
                    if (!PaintInfoData.datas[i][j].IsLocked)
                    {
                        result += WealthManager.GetGoodWealthByGoodID(PaintInfoData.datas[i][j].GoodID);
                    }
                }
            }
            return result;
        }
    }
}
