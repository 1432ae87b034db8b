// The level map's prefabs: the map screen (ViewLevel: LevelView, LevelInfoController, the title bar,
// the scrolled grid of chapter pages with its page buttons and dots) and one page for each chapter
// (Chapter1..Chapter9: ItemChapterWidget with its lock panel and six levels).
using UnityEngine;

public static partial class Prefabs
{
    static partial void RegisterLevel()
    {
        ViewLevel();
        // The bound is inclusive. If CPT_EXAM is 9, this builds Chapter1..Chapter9.
        for (int i = 1; i <= ChapterInfoData.CPT_EXAM; i++)
        {
            Chapter(i);
        }
    }

    static void ViewLevel()
    {
        GameObject root = Prefab("Prefab/View/ViewLevel", "ViewLevel");
        root.AddComponent<UIPanel>();
        LevelView view = root.AddComponent<LevelView>();
        LevelInfoController controller = root.AddComponent<LevelInfoController>();
        // modelLock belongs to the controller, not the view.
        controller.modelLock = Child(root, "modelLock");

        view.panMain = Child(root, "panMain");
        view.titleBar = TitleBar(Child(root, "titleBar"));
        view.viewScroll = Child(view.panMain, "viewScroll");
        UIPanel scrollPanel = view.viewScroll.AddComponent<UIPanel>();
        // In NGUI the clip range is (center x, center y, width, height). A width equal to one
        // chapter page shows one page at a time, 1080 units tall.
        scrollPanel.clipRange = new Vector4(0f, 0f, ItemChapterWidget.WIDTH, 1080f);
        view.viewScroll.AddComponent<UIDraggablePanel>();
        view.itemGrid = Child(view.viewScroll, "itemGrid");
        // UICenterOnChild snaps the dragged grid so that one child page is centered.
        view.itemGrid.AddComponent<UICenterOnChild>();
        view.imgPrev = Button<ImageButtonWidget>(view.panMain, "imgPrev");
        view.imgNext = Button<ImageButtonWidget>(view.panMain, "imgNext");

        ItemIndexWidget index = view.itemIndex = Child(view.panMain, "itemIndex").AddComponent<ItemIndexWidget>();
        // The dot atlas is added to the index object itself. Dots use the sprites IndexDot and
        // IndexDotSelected at size 1.
        index.atlas = index.gameObject.AddComponent<UIAtlas>();
        index.size = 1f;
        index.imgDot = "IndexDot";
        index.imgDotSelected = "IndexDotSelected";
        // Fill runs last, after every field set above.
        Fill(view);
    }

    static void Chapter(int n)
    {
        GameObject root = Prefab("Prefab/Chapter/Chapter" + n, "Chapter" + n);
        ItemChapterWidget chapter = root.AddComponent<ItemChapterWidget>();
        // All lock-panel labels, sprites and buttons are children of panLock, so hiding it hides
        // the lock as a whole.
        GameObject panLock = chapter.panLock = Child(root, "panLock");
        chapter.labelCurrency = Add<UILabel>(panLock, "labelCurrency");
        chapter.btnBuyChapter = Button<LabelButtonWidget>(panLock, "btnBuyChapter");
        chapter.imgExamBargeBackground = Add<UISprite>(panLock, "imgExamBargeBackground");
        chapter.imgExamBargeForeground = Add<UISprite>(panLock, "imgExamBargeForeground");
        chapter.labelExamHint = Add<UILabel>(panLock, "labelExamHint");
        chapter.btnLockChapter = Button<LabelButtonWidget>(panLock, "btnLockChapter");
        chapter.imgBackBargeBackground = Add<UISprite>(panLock, "imgBackBargeBackground");
        chapter.imgBackBargeForeground = Add<UISprite>(panLock, "imgBackBargeForeground");
        chapter.labelBackHint = Add<UILabel>(panLock, "labelBackHint");
        chapter.btnBackToUnlockedChapter = Button<LabelButtonWidget>(panLock, "btnBackToUnlockedChapter");
        Fill(chapter);

        // Six levels fill array slots 0..5 but are named itemLevel1..itemLevel6. Their stars are
        // likewise named star1..star3.
        chapter.itemLevels = new NewItemLevelWidget[6];
        for (int i = 0; i < chapter.itemLevels.Length; i++)
        {
            NewItemLevelWidget level = chapter.itemLevels[i] = Child(root, "itemLevel" + (i + 1)).AddComponent<NewItemLevelWidget>();
            level.gameObject.AddComponent<UIButton>();
            level.stars = new GameObject[3];
            for (int j = 0; j < level.stars.Length; j++)
            {
                level.stars[j] = Child(level.gameObject, "star" + (j + 1));
            }
            // Each level is filled after its button and stars exist.
            Fill(level);
        }
    }
}
