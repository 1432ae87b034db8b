/*
 * Holds a user's profile fields as nullable values, each set or cleared through its Change method:
 * a value different from the one held is stored, and a value equal to it clears the field to null.
 * Save writes eighteen of the fields to OnlineSettings under fixed OL_ keys, and Load reads the
 * same keys back. The two int arrays are stored as comma-joined strings through FormatINTArray and
 * ToINTArray. ArrayEquals supplies the comparison for the array Change methods. Load overwrites
 * all eighteen fields, so whatever the Change methods set before it runs is replaced.
 */
using System;

[Serializable]
public class RequestUserUpdate
{
    public Nullable<int> id { get; set; }

    public string name { get; set; }

    public Nullable<int> icon { get; set; }

    public string imei { get; set; }

    public string imsi { get; set; }

    public string phonenum { get; set; }

    public Nullable<int> skillPoint { get; set; }

    public Nullable<int> starCount { get; set; }

    public Nullable<int> examPassCount { get; set; }

    /// <summary>
    /// ArrayEquals compares element by element in order, so [1,2] and [2,1] count as different car
    /// lists.
    /// </summary>
    public int[] carIds { get; set; }

    public Nullable<int> coinCount { get; set; }

    public Nullable<int> n2oCount { get; set; }

    public int[] paintIds { get; set; }

    public Nullable<int> smsPay { get; set; }

    public Nullable<int> thirdPay { get; set; }

    public Nullable<int> wealth { get; set; }

    /// <summary>
    /// sign, umengChannel, wmChannel and phonenum have no Change method, and Save and Load neither
    /// write nor read them.
    /// </summary>
    public string sign { get; set; }

    public string umengChannel { get; set; }

    public string wmChannel { get; set; }

    public string mac { get; set; }

    public string gsm { get; set; }

    public Nullable<int> ver { get; set; }

    /// <summary>
    /// Clears id when newID equals the non-null id held, otherwise stores newID, and returns
    /// whether id ends non-null. For example, with id 7, newID 7 gives null and false, and newID 9
    /// gives 9 and true. Passing a null newID always leaves id null and returns false, because null
    /// never matches through the lifted comparison and the else branch then stores null.
    /// </summary>
    public bool ChangeUserID(Nullable<int> newID)
    {
        if (id != null && id == newID)
            id = null;
        else
            id = newID;
        return id != null;
    }

    /// <summary>
    /// The string version of the same rule. A null name always takes newName, an equal name is
    /// cleared, and a different one is replaced. Equals is ordinal and case-sensitive, so "Bob" and
    /// "bob" differ, and a null newName against a set name stores null.
    /// </summary>
    public bool ChangeName(string newName)
    {
        if (name == null || !name.Equals(newName))
            name = newName;
        else
            name = null;
        return name != null;
    }

    /// <summary>
    /// Repeated calls with one value alternate. With icon 3, ChangeIcon(3) clears icon to null and
    /// returns false, and a second ChangeIcon(3) stores 3 again and returns true.
    /// </summary>
    public bool ChangeIcon(int newIcon)
    {
        if (icon != null && icon.Value == newIcon)
            icon = null;
        else
            icon = newIcon;
        return icon != null;
    }

    public bool ChangeIMEI(string newIMEI)
    {
        if (imei == null || !imei.Equals(newIMEI))
            imei = newIMEI;
        else
            imei = null;
        return imei != null;
    }

    public bool ChangeIMSI(string newIMSI)
    {
        if (imsi == null || !imsi.Equals(newIMSI))
            imsi = newIMSI;
        else
            imsi = null;
        return imsi != null;
    }

    /// <summary>
    /// The int Change methods from here through ChangeVersion follow ChangeIcon's rule. Their
    /// argument is a non-nullable int, so the field ends null only by matching the value already
    /// held.
    /// </summary>
    public bool ChangeSkillPoint(int newSkillPoint)
    {
        if (skillPoint != null && skillPoint.Value == newSkillPoint)
            skillPoint = null;
        else
            skillPoint = newSkillPoint;
        return skillPoint != null;
    }

    public bool ChangeStarCount(int newStarCount)
    {
        if (starCount != null && starCount.Value == newStarCount)
            starCount = null;
        else
            starCount = newStarCount;
        return starCount != null;
    }

    public bool ChangeExamPassCount(int newPassCount)
    {
        if (examPassCount != null && examPassCount.Value == newPassCount)
            examPassCount = null;
        else
            examPassCount = newPassCount;
        return examPassCount != null;
    }

    public bool ChangeCoinCount(int newCoinCount)
    {
        if (coinCount != null && coinCount.Value == newCoinCount)
            coinCount = null;
        else
            coinCount = newCoinCount;
        return coinCount != null;
    }

    public bool ChangeN2OCount(int newN2OCount)
    {
        if (n2oCount != null && n2oCount.Value == newN2OCount)
            n2oCount = null;
        else
            n2oCount = newN2OCount;
        return n2oCount != null;
    }

    /// <summary>
    /// ArrayEquals returns false when either side is null, so passing null while carIds is set
    /// stores null. An equal array, with the same length and the same elements in order, also
    /// clears the field. The caller's array is stored by reference, not copied.
    /// </summary>
    public bool ChangeCarIDs(int[] newCarIDs)
    {
        if (carIds == null || !ArrayEquals(carIds, newCarIDs))
            carIds = newCarIDs;
        else
            carIds = null;
        return carIds != null;
    }

    public bool ChangePaintIDs(int[] newPaintIDs)
    {
        if (paintIds == null || !ArrayEquals(paintIds, newPaintIDs))
            paintIds = newPaintIDs;
        else
            paintIds = null;
        return paintIds != null;
    }

    public bool ChangeWealth(int newWealth)
    {
        if (wealth != null && wealth.Value == newWealth)
            wealth = null;
        else
            wealth = newWealth;
        return wealth != null;
    }

    public bool ChangeSMSPay(int newSMSPay)
    {
        if (smsPay != null && smsPay.Value == newSMSPay)
            smsPay = null;
        else
            smsPay = newSMSPay;
        return smsPay != null;
    }

    public bool ChangeThirdPay(int newThirdPay)
    {
        if (thirdPay != null && thirdPay.Value == newThirdPay)
            thirdPay = null;
        else
            thirdPay = newThirdPay;
        return thirdPay != null;
    }

    public bool ChangeMac(string newMac)
    {
        if (mac == null || !mac.Equals(newMac))
            mac = newMac;
        else
            mac = null;
        return mac != null;
    }

    public bool ChangeGsm(string newGsm)
    {
        if (gsm == null || !gsm.Equals(newGsm))
            gsm = newGsm;
        else
            gsm = null;
        return gsm != null;
    }

    public bool ChangeVersion(int newVer)
    {
        if (ver != null && ver.Value == newVer)
            ver = null;
        else
            ver = newVer;
        return ver != null;
    }

    /// <summary>
    /// Writes each of the eighteen persisted fields under its own OL_ key. Null values are passed
    /// to OnlineSettings as they are, and the arrays go through FormatINTArray first.
    /// </summary>
    public void Save()
    {
        OnlineSettings.SetIntProperty("OL_USERID", id);
        OnlineSettings.SetStringProperty("OL_USERNAME", name);
        OnlineSettings.SetIntProperty("OL_ICON", icon);
        OnlineSettings.SetStringProperty("OL_IMEI", imei);
        OnlineSettings.SetStringProperty("OL_IMSI", imsi);
        OnlineSettings.SetIntProperty("OL_SKILLPOINT", skillPoint);
        OnlineSettings.SetIntProperty("OL_STARCOUNT", starCount);
        OnlineSettings.SetIntProperty("OL_EXAMPASSCOUNT", examPassCount);
        OnlineSettings.SetIntProperty("OL_COINCOUNT", coinCount);
        OnlineSettings.SetIntProperty("OL_N2OCOUNT", n2oCount);
        OnlineSettings.SetIntProperty("OL_SMSPAY", smsPay);
        OnlineSettings.SetIntProperty("OL_THIRDPAY", thirdPay);
        // An empty array is formatted as null, so after Save and Load it comes back as null rather
        // than as an empty array.
        OnlineSettings.SetStringProperty("OL_CARIDS", FormatINTArray(carIds));
        OnlineSettings.SetStringProperty("OL_PAINTIDS", FormatINTArray(paintIds));
        OnlineSettings.SetIntProperty("OL_WEALTH", wealth);
        OnlineSettings.SetStringProperty("OL_MAC", mac);
        OnlineSettings.SetStringProperty("OL_GSM", gsm);
        OnlineSettings.SetIntProperty("OL_VER", ver);
    }

    /// <summary>
    /// Reads the same eighteen keys Save writes and replaces every one of those fields, whatever
    /// the Change methods had set.
    /// </summary>
    public void Load()
    {
        id = OnlineSettings.GetIntProperty("OL_USERID");
        name = OnlineSettings.GetStringProperty("OL_USERNAME");
        icon = OnlineSettings.GetIntProperty("OL_ICON");
        imei = OnlineSettings.GetStringProperty("OL_IMEI");
        imsi = OnlineSettings.GetStringProperty("OL_IMSI");
        skillPoint = OnlineSettings.GetIntProperty("OL_SKILLPOINT");
        starCount = OnlineSettings.GetIntProperty("OL_STARCOUNT");
        examPassCount = OnlineSettings.GetIntProperty("OL_EXAMPASSCOUNT");
        coinCount = OnlineSettings.GetIntProperty("OL_COINCOUNT");
        n2oCount = OnlineSettings.GetIntProperty("OL_N2OCOUNT");
        smsPay = OnlineSettings.GetIntProperty("OL_SMSPAY");
        thirdPay = OnlineSettings.GetIntProperty("OL_THIRDPAY");
        // If the stored string holds a piece that is not an integer, ToINTArray throws from
        // int.Parse. Load then stops partway, with the earlier fields already replaced.
        carIds = ToINTArray(OnlineSettings.GetStringProperty("OL_CARIDS"));
        paintIds = ToINTArray(OnlineSettings.GetStringProperty("OL_PAINTIDS"));
        wealth = OnlineSettings.GetIntProperty("OL_WEALTH");
        mac = OnlineSettings.GetStringProperty("OL_MAC");
        gsm = OnlineSettings.GetStringProperty("OL_GSM");
        ver = OnlineSettings.GetIntProperty("OL_VER");
    }

    /// <summary>
    /// Joins with commas and no spaces: [4,10,2] becomes "4,10,2", and a single element gives just
    /// its digits. Null and empty input both give null.
    /// </summary>
    private string FormatINTArray(int[] arr)
    {
        if (arr == null || arr.Length == 0)
            return null;
        string buf = arr[0].ToString();
        for (int i = 1; i < arr.Length; ++i)
            buf = buf + "," + arr[i];
        return buf;
    }

    /// <summary>
    /// Inverse of FormatINTArray: "4,10,2" splits into three pieces that parse to [4,10,2]. A piece
    /// that is not an integer, as in "4,,2", makes int.Parse throw FormatException.
    /// </summary>
    private int[] ToINTArray(string data)
    {
        if (data == null)
            return null;
        string[] strArr = data.Split(',');
        int[] intArr = new int[strArr.Length];
        for (int i = 0; i < strArr.Length; ++i)
            intArr[i] = int.Parse(strArr[i]);
        return intArr;
    }

    /// <summary>
    /// True only when both arrays are non-null, equally long and equal at every index. Two nulls
    /// compare as unequal, and two empty arrays compare as equal.
    /// </summary>
    private bool ArrayEquals(int[] arr1, int[] arr2)
    {
        if (arr1 != null
            && arr2 != null
            && arr1.Length == arr2.Length)
        {
            for (int i = 0; i < arr1.Length; ++i)
                if (arr1[i] != arr2[i])
                    return false;
            return true;
        }
        return false;
    }

}
