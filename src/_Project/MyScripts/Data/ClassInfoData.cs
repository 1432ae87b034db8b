/*
 * Defines the four racer classes as a static table. Each entry's Id equals its position in
 * ClassInfoData.datas, so datas[CLASS_B] yields the class named "B", and _ID_MAX gives the number
 * of entries. ClassInfo only stores its constructor values and exposes them read-only.
 */
using UnityEngine;

// 赛车手等级信息
public class ClassInfo
{
    private int mId;
	private int mGID;

	// 赛车手等级
    private string mClassType;

    public ClassInfo(int id, int gid, string classType)
    {
        mId = id;
        mGID = gid;
        mClassType = classType;
    }

    public int Id
	{
		get { return mId; }
	}
    
	public int GID
	{
		get { return mGID; }
	}
	

    public string ClassTypeName
    {
        get
        {
            return mClassType;
        }
    }
}

// 赛车手等级信息配置数据
public class ClassInfoData
{
    public const int CLASS_S = 0;
    public const int CLASS_A = 1;
	public const int CLASS_B = 2;
    public const int CLASS_C = 3;
	
   	public const int _ID_MAX = 4;
	
	// 赛车手等级信息配置定义
    public static readonly ClassInfo[] datas = 
	{
		new ClassInfo( CLASS_S, 
						33001, 				// GlobalID
						"S" ),      // ClassTypeName
		
		new ClassInfo( CLASS_A, 
						33002, 				// GlobalID
						"A" ),		// ClassTypeName
		
		new ClassInfo( CLASS_B, 
						33003, 				// GlobalID
						"B" ),		// ClassTypeName
		
		new ClassInfo( CLASS_C, 
						33004, 				// GlobalID
						"C" ),		// ClassTypeName
    };
}
