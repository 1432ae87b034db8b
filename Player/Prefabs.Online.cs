// The online prefabs: the award-rank screen and its match cards, the award item, the match
// leaderboard (ViewAwardRankOnline with TabMatch), the rankings (ViewOnline with the level, exam,
// skill and wealth tabs), and the table rows and cells that their tables are made of.
using UnityEngine;

public static partial class Prefabs
{
    static partial void RegisterAwardRank()
    {
        GameObject root = Prefab("Prefab/View/ViewAwardRank", "ViewAwardRank");
        AwardRankView view = root.AddComponent<AwardRankView>();
        view.titleBar = TitleBar(Child(root, "titleBar"));
        view.panMain = Child(root, "panMain");
        // playOnStart is false, so the switch is not played when the object starts.
        view.panMain.AddComponent<SwitchWidget>().playOnStart = false;
        view.viewScroll = Child(view.panMain, "viewScroll");
        view.viewScroll.AddComponent<UIPanel>();
        view.viewScroll.AddComponent<UIDraggablePanel>();
        view.itemGrid = Child(view.viewScroll, "itemGrid");
        view.itemGrid.AddComponent<UICenterOnChild>();
        // Both pager arrows are ImageButtonWidgets whose foreground carries the blink tweens.
        view.imgPrev = Arrow(view.panMain, "imgPrev");
        view.imgNext = Arrow(view.panMain, "imgNext");
        GameObject index = Child(view.panMain, "itemIndex");
        view.itemIndex = index.AddComponent<ItemIndexWidget>();
        // The dot atlas sits on a child named "atlas" under root, unlike the level map, where it
        // sits on the index object.
        view.itemIndex.atlas = Child(root, "atlas").AddComponent<UIAtlas>();
        view.itemIndex.size = 1f;
        // The dot sprite names here are "Dot" and "DotSelected".
        view.itemIndex.imgDot = "Dot";
        view.itemIndex.imgDotSelected = "DotSelected";
        view.panWaiting = Child(root, "panWaiting");
        view.labelWaiting = Add<UILabel>(view.panWaiting, "labelWaiting");
        Fill(view);
        // The waiting panel is hidden after Fill. The controller is added last.
        view.panWaiting.SetActive(false);
        root.AddComponent<AwardRankController>();

        GameObject card = Prefab("Prefab/Component/ItemAwardRank", "ItemAwardRank");
        ItemAwardRankWidget item = card.AddComponent<ItemAwardRankWidget>();
        item.objStart = Child(card, "objStart");
        item.btnStart = Button<LabelButtonWidget>(item.objStart, "btnStart");
        // NGUI buttons receive touches through a collider, so the start button gets a BoxCollider.
        item.btnStart.gameObject.AddComponent<BoxCollider>();
        item.spriteButton = Sprites(item.objStart, "spriteButton", 3);
        item.labelBtnText = Add<UILabel>(item.objStart, "labelBtnText");
        item.panelObtained = Child(card, "panelObtained");
        item.labelCondition = Add<UILabel>(item.panelObtained, "labelCondition");
        item.spriteState = Sprites(card, "spriteState", 3);
        // the rows of the top three, then the player's own: rank, -, name, time, prize
        item.rankItems = new GameObject[4];
        for (int i = 0; i < item.rankItems.Length; i++)
        {
            // Rows are rankItem0..rankItem3. Each gets five labels and a "bg" texture.
            GameObject row = item.rankItems[i] = Child(card, "rankItem" + i);
            foreach (string label in new[] { "rank", "dash", "name", "time", "prize" }) Add<UILabel>(row, label);
            Add<UITexture>(row, "bg");
        }
        Fill(item);

        GameObject award = Prefab("Prefab/Component/ItemAward", "ItemAward");
        ItemAwardWidget awardItem = award.AddComponent<ItemAwardWidget>();
        // The medal list is created empty and then filled with medal0..medal2.
        awardItem.medalList = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < 3; i++) awardItem.medalList.Add(Child(award, "medal" + i));
        Fill(awardItem);
    }

    // An arrow button of the card pager, with the tweens that make it blink.
    static ImageButtonWidget Arrow(GameObject parent, string name)
    {
        ImageButtonWidget arrow = Button<ImageButtonWidget>(parent, name);
        arrow.imgFG.gameObject.AddComponent<TweenPosition>();
        arrow.imgFG.gameObject.AddComponent<TweenAlpha>();
        return arrow;
    }

    /// <summary>
    /// Builds count sprites named name plus index, for example "spriteState" with 3 gives
    /// spriteState0..2.
    /// </summary>
    static UISprite[] Sprites(GameObject parent, string name, int count)
    {
        UISprite[] sprites = new UISprite[count];
        for (int i = 0; i < count; i++) sprites[i] = Add<UISprite>(parent, name + i);
        return sprites;
    }

    static partial void RegisterOnline()
    {
        // The table row and cell prefabs are built before any tab.
        TableParts();

        GameObject matchRoot = Prefab("Prefab/View/ViewAwardRankOnline", "ViewAwardRankOnline");
        matchRoot.AddComponent<UIPanel>();
        ViewAwardRankOnline matchView = matchRoot.AddComponent<ViewAwardRankOnline>();
        // The eight widths add up to 1.0 of the table width. Columns 1, 2 and 5 are icon cells.
        TabMatch match = Tab<TabMatch, MatchDataProvider>(matchRoot, "tabMatch", new[] { 0.08f, 0.2f, 0.14f, 0.12f, 0.14f, 0.1f, 0.08f, 0.14f }, 1, 2, 5);
        // Column 7, last in the match table, becomes a button cell, replacing the STR type that
        // Tab gave it.
        match.dataProvider.rowLayouts[7].type = CellLayout.CellType.BUTTON;
        matchView.tabMatch = match;
        match.btnAward = Child(match.gameObject, "btnAward");
        Add<UILabel>(match.btnAward, "Label");
        match.btnAward.AddComponent<BoxCollider>();
        // btnLeft, btnRight and tabButtom are wired only after Fill. tabButtom comes from Tab; the
        // two arrows are not assigned in this method.
        Fill(match);
        Wire(match.btnLeft, match.gameObject, "OnMatchLeft");
        Wire(match.btnRight, match.gameObject, "OnMatchRight");
        matchView.panWaiting = Child(matchRoot, "panWaiting");
        matchView.labelWaiting = Add<UILabel>(matchView.panWaiting, "labelWaiting");
        Fill(matchView);
        // The bottom bar is wired after both Fill calls.
        Wire(match.tabButtom, match.gameObject, "OnBottomBarClicked");

        GameObject onlineRoot = Prefab("Prefab/View/ViewOnline", "ViewOnline");
        onlineRoot.AddComponent<UIPanel>();
        ViewOnline online = onlineRoot.AddComponent<ViewOnline>();
        GameObject tabs = Child(onlineRoot, "tabWidget");
        online.tabWidget = tabs.AddComponent<TabWidget>();
        // There are four pages: 0 and 1 are record tabs (tabRecord0, tabRecord1), 2 is the skill
        // tab and 3 the wealth tab.
        online.tabWidget.pages = new TabPage[4];
        // Both width sets add up to 1.0, with seven record columns and six user columns.
        float[] recordWidths = { 0.1f, 0.24f, 0.16f, 0.14f, 0.16f, 0.1f, 0.1f };
        float[] userWidths = { 0.1f, 0.3f, 0.18f, 0.14f, 0.14f, 0.14f };
        for (int i = 0; i < 4; i++)
        {
            TabContent content;
            if (i < 2)
            {
                TabRecord record = Tab<TabRecord, RaceDataProvider>(tabs, "tabRecord" + i, recordWidths, 1, 2, 5);
                GameObject g = record.gameObject;
                record.btnLevels = new UILabel[3];
                // The middle level label has no handler and is only added. The side labels call
                // OnLevelLeft and OnLevelRight.
                string[] levelMethods = { "OnLevelLeft", null, "OnLevelRight" };
                for (int b = 0; b < 3; b++)
                {
                    record.btnLevels[b] = Add<UILabel>(g, "btnLevel" + b);
                    if (levelMethods[b] != null) Wire(record.btnLevels[b].gameObject, g, levelMethods[b]);
                }
                GameObject switcher = Child(g, "switchWidget");
                record.switchWidget = switcher.AddComponent<OnlineSwitchWidget>();
                record.switchWidget.btnLeft = Add<UISprite>(switcher, "btnLeft");
                record.switchWidget.btnRight = Add<UISprite>(switcher, "btnRight");
                record.switchWidget.labelCenter = Add<UILabel>(switcher, "labelCenter");
                record.switchWidget.labelRight = Add<UILabel>(switcher, "labelRight");
                // Each switch arrow is wired twice: to the switcher's own handler and to a record
                // handler on the tab. The left arrow goes to OnLevelTotal and the right arrow to
                // OnLevelCar.
                Wire(record.switchWidget.btnLeft.gameObject, switcher, "OnBtnLeftClicked");
                Wire(record.switchWidget.btnLeft.gameObject, g, "OnLevelTotal");
                Wire(record.switchWidget.btnRight.gameObject, switcher, "OnBtnRightClicked");
                Wire(record.switchWidget.btnRight.gameObject, g, "OnLevelCar");
                Fill(record);
                // The chapter labels, btnNew and btnStart are not assigned in this method, so they
                // are wired only after Fill(record).
                Wire(record.labelChapterLeft.gameObject, g, "OnChapterLeft");
                Wire(record.labelChapterRight.gameObject, g, "OnChapterRight");
                Wire(record.btnNew, g, "StartGame");
                Wire(record.btnStart, g, "StartGame");
                content = record;
            }
            else if (i == 2) content = Tab<TabSkill, SkillDataProvider>(tabs, "tabSkill", userWidths, 1, 2);
            else content = Tab<TabWealth, WealthDataProvider>(tabs, "tabWealth", userWidths, 1);
            Fill(content);
            Wire(content.tabButtom, content.gameObject, "OnBottomBarClicked");
            // The content and its bottom bar are hidden separately, because Tab makes the bar a
            // sibling of the content under the tab widget, not a child of it.
            content.gameObject.SetActive(false);
            content.tabButtom.SetActive(false);

            GameObject page = Child(tabs, "page" + i);
            // Each page holds its content and a title button with a label and a background sprite.
            TabPage tabPage = online.tabWidget.pages[i] = page.AddComponent<TabPage>();
            tabPage.tabContent = content;
            GameObject title = Child(page, "tabTitle");
            tabPage.tabTitle = title.AddComponent<TabButton>();
            tabPage.tabTitle.label = Add<UILabel>(title, "label");
            tabPage.tabTitle.spriteBackground = Add<UISprite>(title, "spriteBackground");
        }
        Fill(online);
    }

    // A tab of a ranking: its table (header, clipped rows that drag, the player's own row below at
    // 'self'), its scroll bar, its data provider with the columns' layout, and its bottom bar.
    static T Tab<T, P>(GameObject parent, string name, float[] widths, params int[] icons) where T : TabContent where P : TableDataProvider
    {
        GameObject go = Child(parent, name);
        P provider = go.AddComponent<P>();
        // Every table pages 10 rows at a time, and the column count matches the widths array.
        provider.pageSize = 10;
        provider.columns = widths.Length;
        provider.rowLayouts = new CellLayout[widths.Length];
        for (int i = 0; i < widths.Length; i++)
        {
            // A column becomes an icon cell if its index appears in icons; every other column is a
            // string cell. With widths of length 8 and icons {1, 2, 5}, columns 1, 2 and 5 are
            // ICON and the rest STR. With no icons, every column is STR.
            CellLayout.CellType type = System.Array.IndexOf(icons, i) >= 0 ? CellLayout.CellType.ICON : CellLayout.CellType.STR;
            provider.rowLayouts[i] = new CellLayout(type, CellLayout.CellAlign.CENTER, widths[i], 40, 40);
        }
        provider.waitingBox = Child(go, "waitingBox");
        // The waiting box starts hidden.
        provider.waitingBox.SetActive(false);

        T tab = go.AddComponent<T>();
        tab.dataProvider = provider;
        GameObject table = Child(go, "tableWidget");
        // The table's top is at y 240. The header and the rows are each 60 high, across a width of
        // 1600.
        table.transform.localPosition = new Vector3(0f, 240f, 0f);
        tab.tableWidget = table.AddComponent<TableWidget>();
        tab.tableWidget.width = 1600;
        tab.tableWidget.headerHeight = 60;
        tab.tableWidget.rowHeight = 60;
        GameObject rows = Child(table, "scrollView");
        tab.tableWidget.clipPanel = rows.AddComponent<UIPanel>();
        // A drag scale of (0, 1, 0) keeps only vertical drag.
        rows.AddComponent<UIDraggablePanel>().scale = new Vector3(0f, 1f, 0f);
        tab.tableWidget.scrollView = rows.transform;
        // six rows show above the player's own row
        GameObject self = Child(go, "self");
        // Worked out: 240 − 60 × 7 = −180. That leaves room for the 60-unit header and six 60-unit
        // rows between the table's top and the player's own row.
        self.transform.localPosition = new Vector3(0f, 240f - 60f * 7, 0f);
        tab.self = self.transform;
        GameObject bar = Child(go, "scrollBar");
        tab.scrollBar = bar.AddComponent<UIScrollBar>();
        tab.scrollBar.background = Add<UISprite>(bar, "background");
        // The bottom bar is a child of parent, named after the tab plus "Buttom", so hiding the
        // tab does not hide the bar.
        tab.tabButtom = Child(parent, name + "Buttom");
        tab.labelShowSelf = Add<UILabel>(tab.tabButtom, "labelShowSelf");
        return tab;
    }

    // The rows and cells of the tables (TableRow.PREFAB_ROW, PREFAB_CELL_*).
    static void TableParts()
    {
        GameObject row = Prefab("Prefab/component/ItemTableRow", "ItemTableRow");
        TableRow tableRow = row.AddComponent<TableRow>();
        tableRow.widget = row.AddComponent<UIWidget>();
        // The row carries a widget and a collider, so a whole row can be touched.
        tableRow.collider = row.AddComponent<BoxCollider>();

        GameObject str = Prefab("Prefab/Component/ItemTableCellStr", "ItemTableCellStr");
        Add<UILabel>(str, "label");

        GameObject icon = Prefab("Prefab/Component/ItemTableCellIcon", "ItemTableCellIcon");
        Add<UISprite>(icon, "icon");
        Add<UILabel>(icon, "label");

        GameObject btn = Prefab("Prefab/Component/ItemTableCellBtn", "ItemTableCellBtn");
        // Only the button cell gets a collider. Each cell prefab has a "label", and the icon and
        // button cells also have an "icon".
        btn.AddComponent<BoxCollider>();
        Add<UISprite>(btn, "icon");
        Add<UILabel>(btn, "label");
    }
}
