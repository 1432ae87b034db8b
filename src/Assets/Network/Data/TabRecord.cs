/*
 * Shows a per-level leaderboard with the player's own row pinned above the table, and lets the
 * player step through levels and chapters and switch between all-car and single-car rankings. Each
 * navigation handler first changes localLevelID, then rebuilds the captions with InitLevelButtons,
 * then calls RequestDatas. RequestDatas writes the car and server level ID into the
 * RaceDataProvider before handing over to the base request. When the response arrives,
 * AfterRequestCallback chooses which buttons to show and fills the pinned row from GetSelfInfo.
 * requestCarGID is the shared switch: null asks for the whole-level ranking, and a GID asks for
 * one car's ranking.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>排位赛界面</summary>
public class TabRecord : TabContent
{
    public GameObject btnNew;// 未上榜
    public GameObject btnStart;// 已上榜
    public UILabel[] btnLevels;
    public UILabel labelCar;
    public UILabel labelChapterLeft;
    public UILabel labelChapterRight;
    public OnlineSwitchWidget switchWidget;
    public UILabel labelNewGame;// 刷新
    public UILabel labelBetterGame;// 更好成绩
    public UILabel labelNewGameTip;// 文本提示
    public GameObject btnChangeName;
    public UILabel labelChangeName;//用户名修改

    /// <summary>
    /// Created once in OnStart from the self template; AfterRequestCallback fills or clears it
    /// after each request.
    /// </summary>
    private TableRow rowSelf;                  // 自己表现行
    /// <summary>
    /// Cached per level and rebuilt by GetSelfInfo when the level's server GID no longer matches.
    /// </summary>
    private EntityRecord recordSelf;    // 自己成绩
    /// <summary>
    /// Chapter levels run from 0 to LV_9_6 in groups of six per chapter (see the /6 arithmetic
    /// below), and exam levels run from LV_EXAM_1 to LV_EXAM_9.
    /// </summary>
    public int localLevelID = 0;             // 本地关卡ID分9大章

    /// <summary>
    /// Null asks for the whole-level ranking; a car GID asks for that car's ranking.
    /// InitLevelButtons resets it to the level's default car on every level change.
    /// </summary>
    int? requestCarGID;                     // 请求的车辆ID， 用户控制服务端的sql语句： 无车辆，ID，null

    public RaceDataProvider provider
    {
        get
        {
            return (RaceDataProvider)dataProvider;
        }
    }

    protected override void OnStart()
    {
        // 设置文本
        this.labelNewGame.text = i18n.GetString(323);
        this.labelBetterGame.text = i18n.GetString(322);
        // Chapter levels get hint 324 and exam levels get hint 325.
        this.labelNewGameTip.text = i18n.GetString(this.localLevelID < LevelInfoData.LV_EXAM_1 ? 324 : 325);
        this.labelChangeName.text = i18n.GetString(284);


        rowSelf = tableWidget.CreateRow(self);
        rowSelf.gameObject.GetComponent<AbstractWidget>().needScale = false;

        // 初始化关卡按钮
        InitLevelButtons();
    }

    /// <summary>
    /// The record is rebuilt only when none exists or when the level changed. Avatar, name and
    /// skill points are copied at that moment, and InvalidateData later refreshes only avatar and
    /// name, so skill stays as copied until the next level change.
    /// </summary>
    public EntityRecord GetSelfInfo()
    {
        LevelInfo info = LevelInfoManager.GetLevelInfoByLevelId(localLevelID);
        if (recordSelf == null || recordSelf.levelId != info.GID)
        {
            recordSelf = info.GetRecord();
            recordSelf.icon = GameSettings.AvatarIndex;
            recordSelf.name = GameSettings.HeroName;
            recordSelf.skill = ArchiveInfoManager.SkillPoint;
        }
        return recordSelf;
    }

    /// <summary>
    /// Pushes the current avatar and name into the cached record before the base invalidation, so a
    /// rename shows without rebuilding the record.
    /// </summary>
    public override void InvalidateData()
    {
        if (recordSelf != null)
        {
            recordSelf.icon = GameSettings.AvatarIndex;
            recordSelf.name = GameSettings.HeroName;
        }
        base.InvalidateData();
    }

    public override void RequestDatas(int? pageOffset, int? firstRow)
    {
        // Both provider fields are written before the base call, so the request it triggers reads
        // the current car filter and level.
        RaceDataProvider provider = (RaceDataProvider)dataProvider;
        provider.carId = requestCarGID;
        provider.levelId = LevelInfoManager.GetLevelInfoByLevelId(localLevelID).GID;// 30个普通关卡排行用的是服务端的真正ID

        base.RequestDatas(pageOffset, firstRow);
    }


    /// <summary>请求特定关卡，特定车辆的排行榜</summary>
    private void RequestDatas(int? pageOffset, int? firstRow, int? carId)
    {
        // Stores the filter first, because the public overload copies requestCarGID into the
        // provider.
        this.requestCarGID = carId;
        this.RequestDatas(pageOffset, firstRow);
    }

    protected override void AfterRequestCallback(int error)
    {
        // On an error nothing is changed, so the buttons and the pinned row keep their previous
        // state.
        if (error == 0)
        {
            // 判断关卡是否已经解锁，未解锁的显示搜索特定车辆
            LevelInfo info = LevelInfoManager.GetLevelInfoByLevelId(localLevelID);

            // For levels where IsBlack is true, every action button is hidden and no own row is
            // shown.
            if (info.IsBlack())
            {
                btnStart.SetActive(false);
                btnNew.SetActive(false);
                btnChangeName.SetActive(false);
                rowSelf.Clear();

            }
            else
            {

                var entity = GetSelfInfo();
                // A non-null id means the player has a record on this level. HiliColor is set only
                // around SetRowData, so only the pinned row gets the yellow tint and the table
                // rows stay plain.
                if (entity.id != null)
                {
                    provider.HiliColor = "[FFFF00]";
                    rowSelf.SetRowData(provider.SetRowData(provider.GetResponse().myPosition.Value, entity));
                    provider.HiliColor = null;
                    btnStart.SetActive(true);
                    btnNew.SetActive(false);
                    btnChangeName.SetActive(true);
                }
                else
                {
                    btnStart.SetActive(false);
                    btnNew.SetActive(true);
                    btnChangeName.SetActive(false);
                    rowSelf.Clear();
                }
            }
        }
    }

    public override void OnBottomBarClicked()
    {
        base.OnBottomBarClicked();
    }

    /// <summary>开始关卡</summary>
    public void StartGame()
    {
        // 点击开始游戏时进行解锁检测
        LevelInfo curLevelInfo = LevelInfoManager.GetLevelInfoByLevelId(localLevelID);
        // Exam levels check whether the exam is bought, and chapter levels check whether the level
        // is unlocked. A failed check opens the matching purchase or level page instead of
        // starting the race.
        if (curLevelInfo.ChapterId == ChapterInfoData.CPT_EXAM)
        {
            // 30个普通关卡排行
            if (!LevelInfoManager.IsExamBuyed(curLevelInfo.Id))
            {
                // Page index of the exam, counted from the first one; for example LV_EXAM_1 + 2
                // gives page 2.
                GameSettings.IndexExamPage = localLevelID - LevelInfoData.LV_EXAM_1;
                SceneConstant.ShowCommonScene(2);
            }
            else
            {
                LevelInfoManager.SetSelectedLevelInfo(localLevelID);

                SceneConstant.ShowCommonScene(1);
            }

        }
        else
        {
            // 点击开始游戏时进行解锁检测
            if (LevelInfoManager.IsLevelLocked(curLevelInfo.ChapterId, curLevelInfo.Id))
            {
                GameSettings.IndexLevelPage = curLevelInfo.ChapterId;
                SceneConstant.ShowCommonScene(0);
            }
            else
            {
                LevelInfoManager.SetSelectedLevelInfo(localLevelID);
                SceneConstant.ShowCommonScene(1);
            }
        }
    }

    #region 排行榜切换

    /// <summary>初始化排行榜按钮</summary>
    void InitLevelButtons()
    {
        // 30个普通关卡排行
        if (localLevelID >= LevelInfoData.LV_EXAM_1)
        {
            // The middle caption shows the current level, and the side captions show its
            // neighbours with wrap-around: on LV_EXAM_1 the left caption shows LV_EXAM_9, and on
            // LV_EXAM_9 the right caption shows LV_EXAM_1.
            btnLevels[1].text = FormatLevelName(localLevelID, 319);
            btnLevels[0].text = FormatLevelName(localLevelID != LevelInfoData.LV_EXAM_1 ? localLevelID - 1 : LevelInfoData.LV_EXAM_9, 317);
            btnLevels[2].text = FormatLevelName(localLevelID != LevelInfoData.LV_EXAM_9 ? localLevelID + 1 : LevelInfoData.LV_EXAM_1, 318);
        }

        // 54个章节关卡排行
        else
        {
            // Same wrap over the chapter levels: level 0 shows LV_9_6 on the left, and LV_9_6
            // shows 0 on the right.
            btnLevels[1].text = FormatLevelName(localLevelID, 315);
            btnLevels[0].text = FormatLevelName(localLevelID != 0 ? localLevelID - 1 : LevelInfoData.LV_9_6, 313);
            btnLevels[2].text = FormatLevelName(localLevelID != LevelInfoData.LV_9_6 ? localLevelID + 1 : 0, 314);
        }

        if (labelCar != null) labelCar.text = CarInfoManager.GetCarInfoById(FindCarID(localLevelID)).CarName;
        // labelChapterRight is set only inside this check, so the two chapter labels must be
        // assigned together.
        if (labelChapterLeft != null)
        {
            labelChapterLeft.text = string.Format(i18n.GetString(311), GetChapterLeft());
            labelChapterRight.text = string.Format(i18n.GetString(312), GetChapterRight());
        }

        // Each level change starts on the default car's ranking, and the switch widget's left
        // button is deselected to match.
        requestCarGID = CarInfoManager.GetCarInfoById(FindCarID(localLevelID)).GID;
        switchWidget.SetLeftButtonSelected(false);
    }

    // 前个章节
    int GetChapterLeft()
    {
        // Returns the 1-based number of the previous chapter with wrap-around. For example, level
        // 7 is in chapter index 1 and returns 1, while level 0 wraps from index -1 to 8 and
        // returns 9.
        int chapterIndex = localLevelID / 6;
        if (--chapterIndex < 0) chapterIndex = 8;
        return chapterIndex + 1;
    }

    // 后个章节
    int GetChapterRight()
    {
        // Returns the 1-based number of the next chapter with wrap-around. For example, level 50
        // is in chapter index 8, which wraps to 0 and returns 1.
        int chapterIndex = localLevelID / 6;
        if (++chapterIndex > 8) chapterIndex = 0;
        return chapterIndex + 1;
    }

    string FormatLevelName(int levelId, int str)
    { // 30个普通关卡排行
        LevelInfo level = LevelInfoManager.GetLevelInfoByLevelId(levelId);
        if (levelId >= LevelInfoData.LV_EXAM_1)
        {
            // Exam captions use the 1-based exam number and the archive name at index + 1 in
            // ArchiveInfoData.datas.
            int normalLevelIndex = levelId - LevelInfoData.LV_EXAM_1;
            ArchiveInfo archive = ArchiveInfoData.datas[normalLevelIndex + 1];
            return string.Format(i18n.GetString(str), normalLevelIndex + 1, archive.ArchiveName);
        }

        // 54个章节关卡排行
        else
        {
            // Chapter captions use the 1-based chapter and the 1-based position in the chapter;
            // for example, level 13 gives position 13 % 6 + 1 = 2.
            return string.Format(i18n.GetString(str), (level.ChapterId + 1), (levelId % 6 + 1));
        }
    }


    /// <summary>
    /// Returns a local car Id, not a GID. If the player has a record, its car GID is translated to
    /// the local Id. Otherwise a LIMIT_CAR_SHOW level uses LimitId as the car Id, and any other
    /// level uses the first car of the class given by LimitId.
    /// </summary>
    int FindCarID(int levelId)
    {
        LevelInfo level = LevelInfoManager.GetLevelInfoByLevelId(levelId);
        var entity = level.GetRecord();
        int? carId = entity.cid;
        if (carId == null)
        {
            if (level.LimitType.Id == LimitInfoData.LIMIT_CAR_SHOW)
            {
                carId = level.LimitId;
            }
            else
            {
                // 限制车辆类型
                List<CarInfo> list = CarInfoManager.GetCurrentCarClassListInfo(level.LimitId);
                carId = list[0].Id;// 取一个默认车辆
            }
        }
        else
        {
            carId = CarInfoManager.GetCarInfoByGID(carId.Value).Id;
        }
        return carId.Value;
    }

    public void OnLevelLeft()
    {
        // 30个普通关卡排行
        if (localLevelID >= LevelInfoData.LV_EXAM_1)
        {
            // Decrements within the exam range, wrapping LV_EXAM_1 to LV_EXAM_9. InitLevelButtons
            // runs before the request because it resets requestCarGID for the new level.
            if (--localLevelID < LevelInfoData.LV_EXAM_1) localLevelID = LevelInfoData.LV_EXAM_9;
        }

        // 54个章节关卡排行
        else
        {
            // Decrements within the chapter levels, wrapping 0 to LV_9_6.
            if (--localLevelID < 0) localLevelID = LevelInfoData.LV_9_6;
        }
        InitLevelButtons();
        RequestDatas(null, null);
    }

    public void OnLevelTotal()
    {
        // Does nothing when the whole-level ranking is already shown; otherwise it clears the car
        // filter.
        if (requestCarGID != null)
            RequestDatas(null, null, null);
    }

    public void OnLevelCar()
    {
        // Does nothing when a car ranking is already shown; otherwise it requests the ranking for
        // the level's default car GID.
        if (requestCarGID == null)
            RequestDatas(null, null, CarInfoManager.GetCarInfoById(FindCarID(localLevelID)).GID);
    }

    public void OnLevelRight()
    {
        // 30个普通关卡排行
        if (localLevelID >= LevelInfoData.LV_EXAM_1)
        {
            // Increments within the exam range, wrapping LV_EXAM_9 to LV_EXAM_1.
            if (++localLevelID > LevelInfoData.LV_EXAM_9) localLevelID = LevelInfoData.LV_EXAM_1;
        }

        // 54个章节关卡排行
        else
        {
            // Increments within the chapter levels, wrapping LV_9_6 to 0.
            if (++localLevelID > LevelInfoData.LV_9_6) localLevelID = 0;
        }
        InitLevelButtons();
        RequestDatas(null, null);
    }

    public void OnChapterLeft()
    {
        // Jumps to the first level of the previous chapter; for example, level 14 is in index 2,
        // which goes to index 1 and level 6, while chapter 0 wraps to index 8 and level 48.
        int chapterIndex = localLevelID / 6;
        if (--chapterIndex < 0) chapterIndex = 8;
        localLevelID = chapterIndex * 6;
        InitLevelButtons();
        RequestDatas(null, null);
    }

    public void OnChapterRight()
    {
        // Jumps to the first level of the next chapter; for example, level 50 is in index 8, which
        // wraps to index 0 and level 0.
        int chapterIndex = localLevelID / 6;
        if (++chapterIndex > 8) chapterIndex = 0;
        localLevelID = chapterIndex * 6;
        InitLevelButtons();
        RequestDatas(null, null);
    }

    #endregion
}
