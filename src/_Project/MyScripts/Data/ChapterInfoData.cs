/*
 * Holds the fixed table of game chapters and each chapter's unlock progress. ChapterInfoData.datas
 * builds one ChapterInfo per chapter the first time the class is used, and each constructor reads
 * its saved unlock level from PlayerPrefs, where -1 means locked. A locked chapter is unlocked by
 * buying its shop entry: UnlockChapter starts the purchase, and BuyInfoModel then gets
 * UnlockChapterImmidietly as its success callback and UnlockFail as its failure callback. After
 * that, UnlockNextLevel raises the saved level one step per call, up to 6. Names, hints and shop
 * texts are looked up through i18n on every read.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChapterInfo
{
    // Id在配置文件中的名字ID
    private const string UNLOCK_CHAPTER_LEVEL_TAG = "UnlockChapterLevel";

    private int mId;
    private int mGID;
    private int mNameStringId;
    private int mHintStringId;
    private int mShopInfoId;
    private int mRankId;
    private int mChapterType;
    /// <summary>
    /// Saved unlock level: -1 while locked, 0 right after unlocking, then one step higher per
    /// UnlockNextLevel call, up to 6.
    /// </summary>
    private int mUnlockLevel = -1;
    private ShopInfo mShopInfo;

    /// <summary>
    /// Holds the caller's callback while a purchase is pending. While it is non-null, a second
    /// UnlockChapter call is blocked until success or failure clears it.
    /// </summary>
    private UIEventListener.VoidDelegate delUpdateUI;

    // 是否解锁
    private bool bIsLocked;

    public ChapterInfo(
        int id,
        int gid,
        int nameStringId,
        int hintStringId,
        int chapterType,
        int shopInfoId,
        int rankId)
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
        mHintStringId = hintStringId;
        mChapterType = chapterType;
        mShopInfoId = shopInfoId;
        mRankId = rankId;
        // The key is the tag plus the id; for example, id 3 reads "UnlockChapterLevel3". With no
        // saved value the default of -1 leaves the chapter locked.
        mUnlockLevel = PlayerPrefs.GetInt(ChapterInfo.UNLOCK_CHAPTER_LEVEL_TAG + mId, -1);
        bIsLocked = (mUnlockLevel == -1) ? true : false;

    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }



    public string NameString
    {
        get { return i18n.GetString(mNameStringId); }
    }

    public string HintString
    {
        get { return i18n.GetString(mHintStringId); }
    }

    public ShopInfo UnlockChapterShopInfo
    {
        get
        {
            // Looks up the shop entry by mShopInfoId on every read. It then formats the entry's
            // localized name and description templates with this chapter's name as the argument.
            mShopInfo = ShopInfoData.datas[mShopInfoId];
            mShopInfo.BuyInfo.Name = string.Format(i18n.GetString(mShopInfo.GoodNameId), NameString);
            mShopInfo.BuyInfo.Desc = string.Format(i18n.GetString(mShopInfo.HintId), NameString);
            return mShopInfo;
        }
    }

    public int ChapterType
    {
        get { return mChapterType; }
    }

    public int RankId
    {
        get { return mRankId; }
    }

    public List<LevelInfo> LevelInfos
    {
        // Fetched anew from LevelInfoManager on every access.
        get { return LevelInfoManager.GetLevelInfosByChapterId(mId); }
    }

    public int StarCount
    {
        // 总通过赛星数
        get
        {
            // Adds up UnlockStars of the first six levels, fetching LevelInfos again for each of
            // the six reads.
            int starCount = 0;
            for (int i = 0; i < 6; i++)
            {
                starCount += LevelInfos[i].UnlockStars;
            }

            return starCount;
        }
    }

    public int CurrentUnlockLevel
    {
        get { return mUnlockLevel; }
    }

    /// <summary>
    /// 升级为解锁章节
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="delAfterSuccess"></param>
    public void UnlockChapter(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        // Starts a purchase only for a locked chapter with nothing pending; otherwise the call
        // does nothing and delAfterSuccess is dropped.
        if (bIsLocked && delUpdateUI == null)
        {
            delUpdateUI = delAfterSuccess;
            BuyInfoModel.Buy(UnlockChapterShopInfo.BuyInfo, 4, 9999, parent, UnlockChapterImmidietly, UnlockFail, false);
        }
    }

    /// <summary>
    ///  升级为解锁章节
    /// </summary>
    /// <param name="msg"></param>
    public void UnlockChapterImmidietly(string msg)
    {
        // Does nothing if the chapter is already unlocked, so a repeated success callback changes
        // nothing.
        if (bIsLocked)
        {
            if (msg != null)
            {
                ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
            }
            bIsLocked = false;
            // Level 0 is kept both in memory and in PlayerPrefs, so the unlock survives a restart.
            mUnlockLevel = 0;
            PlayerPrefs.SetInt(ChapterInfo.UNLOCK_CHAPTER_LEVEL_TAG + mId, 0);

            if (delUpdateUI != null)
            {
                // The caller's callback is invoked once with null and then cleared.
                delUpdateUI(null);
                delUpdateUI = null;
            }
        }
    }
    /// <summary>
    /// 取消解锁
    /// </summary>
    /// <param name="obj"></param>
    private void UnlockFail(GameObject obj)
    {
        // Clears the pending callback so UnlockChapter can be tried again; the chapter stays
        // locked.
        if (delUpdateUI != null)
        {
            delUpdateUI = null;
        }
    }

    /// <summary>
    /// 解锁下一个难度
    /// </summary>
    public void UnlockNextLevel()
    {
        // Each step is saved under the same key; from 5 it goes to 6, and further calls change
        // nothing.
        if (mUnlockLevel < 6)
        {
            mUnlockLevel++;
            PlayerPrefs.SetInt(ChapterInfo.UNLOCK_CHAPTER_LEVEL_TAG + mId, mUnlockLevel);
        }
    }

    /// <summary>
    /// 是否锁住
    /// </summary>
    /// <returns></returns>
    public bool IsLocked()
    {
        // In Android debug mode every chapter reports unlocked, while bIsLocked itself stays as it
        // is.
        if (ControllerTool.Instance.isAndroidDebug)
        {
            return false;
        }

        return bIsLocked;
    }
}

public class ChapterInfoData
{
    /// <summary>
    /// Values for the chapterType constructor argument.
    /// </summary>
    public const int CPT_TYPE_NORMAL = 0;
    public const int CPT_TYPE_EXAM = 1;

    /// <summary>
    /// Chapter ids; datas lists the chapters in this order, so each id is also the chapter's index
    /// in datas.
    /// </summary>
    public const int CPT_1 = 0;
    public const int CPT_2 = 1;
    public const int CPT_3 = 2;
    public const int CPT_4 = 3;
    public const int CPT_5 = 4;
    public const int CPT_6 = 5;
    public const int CPT_7 = 6;
    public const int CPT_8 = 7;
    public const int CPT_9 = 8;
    public const int CPT_EXAM = 9;			// 资格考试

    /// <summary>
    /// Number of entries in datas, the exam chapter included.
    /// </summary>
    public const int _ID_MAX = 10;          // 总章节
 

    /// <summary>
    /// The exam entry shares RankId 0 with the first chapter; ShopInfoIds run from 53 to 62 in
    /// table order.
    /// </summary>
    public static readonly ChapterInfo[] datas ={
        new ChapterInfo( 
            CPT_1, 
            10001,                          // GlobalID[10001]: 华兴县_2站
            350,                            // StringId: 华兴县
            360,                            // HintId:   华兴县路况
            CPT_TYPE_NORMAL,
            53,                             // ShopInfoId
            0                               // RankId
            ),
        new ChapterInfo(  
            CPT_2, 
            10002,                          // GlobalID[10002]: 新阳市_8站
            351,
            361,
            CPT_TYPE_NORMAL, 
            54,                             // ShopInfoId
            1                               // RankId
            ),       
  
        new ChapterInfo( 
            CPT_3, 
            10003,                          // GlobalID[10003]: 丰都市_10站            
            352, 
            362, 
            CPT_TYPE_NORMAL, 
            55,                             // ShopInfoId
            2                               // RankId
            ),    
        new ChapterInfo( 
            CPT_4, 
            10004,                          // GlobalID[10004]: 王楚市_12站            
            353, 
            363, 
            CPT_TYPE_NORMAL, 
            56,                             // ShopInfoId
            3                               // RankId
            ),   
        new ChapterInfo( 
            CPT_5, 
            10005,                          // GlobalID[10005]: 塔城市_16站            
            354,
            364,
            CPT_TYPE_NORMAL,
            57,                             // ShopInfoId
            4                               // RankId
            ),
        new ChapterInfo( 
            CPT_6, 
            10006,                          // GlobalID[10006]: 温州市_22站            
            355,
            365,
            CPT_TYPE_NORMAL,
            58,                             // ShopInfoId
            5                               // RankId
            ),   
        
        new ChapterInfo( 
            CPT_7, 
            10007,                          // GlobalID[10007]: 穆克市_27站      
            356, 
            366, 
            CPT_TYPE_NORMAL, 
            59,                             // ShopInfoId
            6                               // RankId
            ),     
        new ChapterInfo( 
            CPT_8, 
            10008,                          // GlobalID[10008]: 平阳市_38站            
            357, 
            367, 
            CPT_TYPE_NORMAL, 
            60,                             // ShopInfoId
            7                               // RankId
            ),    
        new ChapterInfo( 
            CPT_9, 
            10009,                          // GlobalID[10009]: 撒旦岛_80站  
            358, 
            368, 
            CPT_TYPE_NORMAL, 
            61,                             // ShopInfoId
            8                               // RankId
            ),
            
        new ChapterInfo( CPT_EXAM, 
            10010,                          // GlobalID[10010]: 资格考试            
            359,
            369, 
            CPT_TYPE_EXAM, 
            62,                             // ShopInfoId
            0                               // RankId
            ),
    };
}
