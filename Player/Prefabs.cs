// The game's prefabs: what Unity keeps as prefab assets under Resources/, built as GameObjects with
// the components and the inspector fields that the game's code uses, and registered for
// Resources.Load. Art, sounds and effects stay blank placeholders. Each area of the game builds its
// own prefabs in a file of its own (Prefabs.<Area>.cs).
using System.Reflection;
using UnityEngine;

public static partial class Prefabs
{
    // Registers every prefab of the game; called once a scene set is laid (after PlayerLoop.Reset).
    public static void Register()
    {
        TitleBar(Prefab("Prefab/Component/TitleBarInfo", "TitleBarInfo"));
        RegisterCore();
        RegisterShop();
        RegisterLevel();
        RegisterCar();
        RegisterExam();
        RegisterAwardRank();
        RegisterRace();
        RegisterResult();
        RegisterOnline();
    }

    static partial void RegisterCore();
    static partial void RegisterShop();
    static partial void RegisterLevel();
    static partial void RegisterCar();
    static partial void RegisterExam();
    static partial void RegisterAwardRank();
    static partial void RegisterRace();
    static partial void RegisterResult();
    static partial void RegisterOnline();

    // The exam's grade-up panel (GradeResult), which the result view (NewViewResult) holds: built by
    // the exam's file, called by the result's.
    static partial void BuildGradeResult(GameObject resultRoot);

    // ---- building blocks ----

    // A prefab: registered before any script is added, so that its scripts don't wake.
    public static GameObject Prefab(string path, string name)
    {
        GameObject root = new GameObject(name);
        Resources.Register(path, root);
        return root;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    public static T Add<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    public static T Button<T>(GameObject parent, string name) where T : ImageButtonWidget
    {
        GameObject go = Child(parent, name);
        go.AddComponent<UIButton>();
        go.AddComponent<UIButtonScale>();
        T button = go.AddComponent<T>();
        button.imgBG = Add<UISprite>(go, "BG");
        button.imgFG = Add<UISprite>(go, "FG");
        LabelButtonWidget labelButton = button as LabelButtonWidget;
        if (labelButton != null) labelButton.label = Add<UILabel>(go, "Label");
        return button;
    }

    // Sets each inspector field of the component still empty (labels, sprites, textures, buttons,
    // scale panels, objects) to a child object of its own, named after the field.
    public static void Fill(Component view)
    {
        foreach (FieldInfo f in view.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.DeclaringType == typeof(AbstractWidget)) continue;
            UnityEngine.Object current = f.GetValue(view) as UnityEngine.Object;
            if (current != null) continue;
            object value = null;
            if (f.FieldType == typeof(UILabel)) value = Add<UILabel>(view.gameObject, f.Name);
            else if (f.FieldType == typeof(UISprite)) value = Add<UISprite>(view.gameObject, f.Name);
            else if (f.FieldType == typeof(UITexture)) value = Add<UITexture>(view.gameObject, f.Name);
            else if (f.FieldType == typeof(LabelButtonWidget)) value = Button<LabelButtonWidget>(view.gameObject, f.Name);
            else if (f.FieldType == typeof(ImageButtonWidget)) value = Button<ImageButtonWidget>(view.gameObject, f.Name);
            else if (f.FieldType == typeof(SwitchScaleWidget)) value = Add<SwitchScaleWidget>(view.gameObject, f.Name);
            else if (f.FieldType == typeof(GameObject)) value = Child(view.gameObject, f.Name);
            if (value != null) f.SetValue(view, value);
        }
    }

    // A button that the prefab wires to a method in the editor (NGUI's UIButtonMessage): a click
    // sends the message to the target, in each copy of the prefab.
    public static void Wire(GameObject button, GameObject target, string method)
    {
        UIButtonMessage message = button.AddComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = method;
    }

    // ---- the title bar: its own prefab, and the field titleBar of each screen ----

    public static NewTitleBarInfoWidget TitleBar(GameObject root)
    {
        root.tag = "TitleBarInfo";
        NewTitleBarInfoWidget bar = root.AddComponent<NewTitleBarInfoWidget>();
        GameObject lines = Child(root, "Lines");
        bar.btnSingleLine = Button<LabelButtonWidget>(lines, "btnSingleLine");
        bar.btnDoubleLine = Button<LabelButtonWidget>(lines, "btnDoubleLine");
        bar.labelBtnTop = Add<UILabel>(bar.btnDoubleLine.gameObject, "labelBtnTop");
        bar.labelBtnBottom = Add<UILabel>(bar.btnDoubleLine.gameObject, "labelBtnBottom");
        // the class tabs, which the bar hides whole
        bar.panelClassSelect = Child(root, "panelClassSelect");
        bar.btnS = Button<LabelButtonWidget>(bar.panelClassSelect, "btnS");
        bar.btnA = Button<LabelButtonWidget>(bar.panelClassSelect, "btnA");
        bar.btnB = Button<LabelButtonWidget>(bar.panelClassSelect, "btnB");
        bar.btnC = Button<LabelButtonWidget>(bar.panelClassSelect, "btnC");
        bar.panelCoinShop = Drawer(root, "panelCoinShop");
        bar.panelN2OShop = Drawer(root, "panelN2OShop");

        GameObject n2o = Child(root, "n20shop");
        StoreN20Manager n2oShop = bar.n20shop = n2o.AddComponent<StoreN20Manager>();
        n2oShop.N20Shop = Child(n2o, "N20Shop");
        n2oShop.N20Shop.SetActive(false);
        n2oShop.CoolTime = Add<UILabel>(n2oShop.N20Shop, "CoolTime");
        n2oShop.VideoButton = Add<UIButton>(n2oShop.N20Shop, "VideoButton");
        n2oShop.Button_1 = Child(n2oShop.N20Shop, "Button_1");
        n2oShop.Button_2 = Child(n2oShop.N20Shop, "Button_2");

        GameObject coin = Child(root, "coinshop");
        StoreCoinManager coinShop = bar.coinshop = coin.AddComponent<StoreCoinManager>();
        coinShop.interFaceID = 2;
        coinShop.CoinShop = Child(coin, "CoinShop");
        coinShop.CoinShop.SetActive(false);
        coinShop.CoolTime = Add<UILabel>(coinShop.CoinShop, "CoolTime");
        coinShop.VideoButton = Add<UIButton>(coinShop.CoinShop, "VideoButton");
        coinShop.Button_1 = Child(coinShop.CoinShop, "Button_1");
        coinShop.Button_2 = Child(coinShop.CoinShop, "Button_2");
        ShopButtons(n2oShop, coinShop);
        Fill(bar);
        return bar;
    }

    static DrawerAnimationWidget Drawer(GameObject parent, string name)
    {
        GameObject go = Child(parent, name);
        UIAnchor anchor = go.AddComponent<UIAnchor>();
        DrawerAnimationWidget drawer = go.AddComponent<DrawerAnimationWidget>();
        drawer.playOnStart = false;
        drawer.positionOffSetIn = new Vector2(0f, -100f);
        drawer.positionOffSetOut = new Vector2(0f, 400f);
        anchor.pixelOffset = drawer.positionOffSetOut;
        return drawer;
    }
}
