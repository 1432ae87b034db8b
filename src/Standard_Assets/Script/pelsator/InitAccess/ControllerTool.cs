/*
 * Scene singleton that starts the ad and pay plumbing and holds the iOS and Android debug flags
 * that AdTool checks before showing ads. Awake touches Adunion4Unity.Instance, which creates the
 * AdVedioCallBack and AdPayCallback objects, then initialises the MeldaLio SDK. Static helpers
 * build a JSON-style array of unlocked cars: GetAllCarInfo collects each unlocked car's id,
 * acceleration level and paint list, and ListToJson writes their properties by reflection.
 */
using UnityEngine;
using System.Text;
using System;
using System.Collections.Generic;
using System.Reflection;
public class ControllerTool : MonoBehaviour
{
    private static ControllerTool mInstance;
    public GoodInfo[] productName = new GoodInfo[18];
	public bool isIOSDebug;
	public bool isAndroidDebug;
	[HideInInspector]
	public bool CanClick = true;
    public static ControllerTool Instance
    {
        get
        {
            return mInstance;
        }
    }
    void Awake()
    {
        mInstance = this;
        Adunion4Unity.Instance.AdandPayInit();
        MeldaLio.initSdk();
    }
    public static string ListToJson(List<Infos> list)
    {
        // A null list gives an empty string; an empty list gives "[]".
        if (list == null)//如果实体对象为null
        {
            return string.Empty;
        }
        else
        {
            object o = list.Count > 0 ? list[0] : new Infos();
            return ListToJson(list, o.GetType().Name);
        }
    }
    public static string ListToJson(List<Infos> list, string jsonName)
    {

        StringBuilder Json = new StringBuilder();
        if (string.IsNullOrEmpty(jsonName))//如果jsonName是空的
        {
            jsonName = list[0].GetType().Name;
        }
        Json.Append("[");
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Property names and values come from Infos via reflection, giving one object per
                // list entry.
                PropertyInfo[] pi = new Infos().GetType().GetProperties();//获取当前对象的公共属性

                Json.Append("{");
                for (int j = 0; j < pi.Length; j++)
                {
                    Type type = pi[j].GetValue(list[i], null).GetType();
                    // Only the last property's value is quoted. The value text serves as a format
                    // string with type as its argument, so plain text like "3" passes through
                    // unchanged. With properties in declared order, Infos(3, 2, "0,2") becomes
                    // {"CarId":3,"CarLevel":2,"PaintId":"0,2"}.
                    if (j == pi.Length - 1)
                    {
                        Json.Append("\"" + pi[j].Name.ToString() + "\":" + "\"" + string.Format((pi[j].GetValue(list[i], null).ToString()), type) + "\"" + "");
                    }
                    else
                    {
                        Json.Append("\"" + pi[j].Name.ToString() + "\":" + (string.Format((pi[j].GetValue(list[i], null).ToString()), type) + ""));
                    }
                    if (j < pi.Length - 1)
                    {
                        Json.Append(",");
                    }
                }
                Json.Append("}");
                if (i < list.Count - 1)
                {
                    Json.Append(",");
                }
            }
        }
        Json.Append("]");
        return Json.ToString();
    }
    public static List<Infos> GetAllCarInfo()
    {
        List<Infos> info = new List<Infos>();
        // Car ids 0 to 15 are checked; locked cars are left out of the list.
        for (int i = 0; i < 16; i++)//16辆车
        {
            if (!CarInfoManager.GetCarInfoById(i).IsLocked)
            {
                Infos s = new Infos(i, CarInfoManager.GetCarInfoById(i).CurrentAcceleLevel, GetAllPaintIdByCarId(i));
                info.Add(s);
            }
        }
        return info;
    }
    public static string GetAllPaintIdByCarId(int carid)
    {
        string result = string.Empty;
        for (int i = 0; i < CarInfoManager.GetCarInfoById(carid).PaintArray.Length; i++)
        {
            if (!CarInfoManager.GetCarInfoById(carid).PaintArray[i].IsLocked)
            {
                result += i.ToString() + ",";
            }
        }
        // Example: with paints 0 and 2 unlocked, "0,2," is trimmed to "0,2"; with none unlocked
        // the result is an empty string.
        result = result.TrimEnd(',');
        return result;
    }
}
public class Infos
{
    public Infos()
    {
    }
    public Infos(int id, int level, string paint)
    {
        this.CarId = id;
        this.CarLevel = level;
        this.PaintId = paint;
    }
    public int CarId { get; set; }
    public int CarLevel { get; set; }
    public string PaintId { get; set; }
}
/// <summary>
/// Serializable lets Unity store and edit these entries in ControllerTool's productName array.
/// </summary>
[Serializable]
public class GoodInfo
{
    public GoodInfo(int good,int shop, string name)
    {
        goodId = good;
        shopId = shop;
        productName = name;
    }
    public int goodId;
    public int shopId;
    public string productName;
}
