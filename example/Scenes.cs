// The host's part: the scenes' objects with their components and inspector values, and the blank
// placeholder prefabs the scenes' screens build their views from.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Arguments alternate a field name and its int count, so the list length must be even;
    /// counts("posList", 5, "imgDayList", 4) gives posList 5 and imgDayList 4, and a repeated name
    /// keeps its last count.
    /// </summary>
    static Dictionary<string, int> counts(params object[] nameCountPairs)
    {
        var d = new Dictionary<string, int>();
        for (int i = 0; i < nameCountPairs.Length; i += 2) d[(string)nameCountPairs[i]] = (int)nameCountPairs[i + 1];
        return d;
    }

    /// <summary>Groups as "ojTasks: txtTaskNames txtTaskConditions": the fields' objects sit under the first.</summary>
    static Dictionary<string, string> under(params string[] groups)
    {
        var d = new Dictionary<string, string>();
        foreach (string g in groups)
        {
            // The first word is the parent field and the rest its children: "ojTasks: txtTaskNames
            // txtTaskConditions" maps both text fields to ojTasks; a child named in two groups
            // keeps the last parent.
            string[] w = g.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 1; i < w.Length; i++) d[w[i]] = w[0];
        }
        return d;
    }

    static void prefab(string name, Type getter, Dictionary<string, int> fieldCounts = null, Dictionary<string, string> parents = null)
    {
        // Only a builder is registered here; the placeholder object is made when that callback
        // runs, with the same counts and parents each time.
        Resources.addPrefab(name, () => Placeholders.build(name, getter, fieldCounts, parents));
    }

    public static void setUp()
    {
        // Loads the saved data before any prefab or scene is set up; init does nothing on later
        // calls.
        GameController.init();
        prefab("UIMainMenu", typeof(UIMainMenuGetter));
        prefab("UIDailyBonus", typeof(UIDailyBonusGetter), counts("posList", 5, "imgDayList", 4, "bonusContainerList", 4, "txtDaylList", 4));
        prefab("UIExitGameDialog", typeof(UIExitGameDialogGetter));
        prefab("UIGameMode", typeof(UIGameModeGetter));
        prefab("UISetting", typeof(UISettingGetter), counts("texSelectedList", 2, "texGravityCtrlList", 2, "texBtCtrlList", 2),
            under("ojHighwayCtrl: btCtrlGravity btCtrlButton"));
        prefab("UIRateDialog", typeof(UIRateDialogGetter));
        // Four chapter holders with MISSION_COUNT_PER_CHAPTER items each give 4 × 5 = 20 mission
        // buttons, the length of GameController.missionTypeList.
        prefab("UIChapter", typeof(UIChapterGetter), counts("chapterHolders", 4, "items", GameController.MISSION_COUNT_PER_CHAPTER, "imgStars", 3));
        prefab("UIStore", typeof(UIStoreGetter), counts("btBuyList", 4, "txtPriceList", 4, "txtNumList", 4));
        prefab("UILimitedTimeOfferDialog", typeof(UILimitedTimeOfferDialogGetter),
            counts("btBuyList", 2, "labelBuyList", 2, "txtOldPriceList", 2, "txtPriceList", 2, "txtNumList", 2));
        prefab("UIItemStoreDialog", typeof(UIItemStoreDialogGetter));
        prefab("UIPrepare", typeof(UIPrepareGetter), counts("txtTaskNames", 2, "txtTaskConditions", 2),
            under("ojTasks: txtTaskNames txtTaskConditions", "ojNightVision: btNightVision"));
        prefab("H_UIPlaying", typeof(H_UIPlayingGetter));
        prefab("UIPlaying", typeof(UIPlayingGetter));
        prefab("UIPause", typeof(UIPauseGetter));
        prefab("UIGameComplete", typeof(UIGameCompleteGetter), counts("imgStars", 3, "imgStarWaves", 3, "ojStarContainers", 3,
            "taskAnims", 2, "txtTaskNames", 2, "imgTaskStars", 2, "resultAnims", 6, "imgResultIcons", 6, "txtResultNums", 6),
            under("ojUnlockHint: txtUnlockHint"));
        prefab("UIGameFailed", typeof(UIGameFailedGetter), counts("resultAnims", 6, "imgResultIcons", 6, "txtResultNums", 6),
            under("ojRecord: animRecordCurrent txtRecordBest txtRecordCurrent imgRecordCurrentBack imgNewRecord"));
        prefab("UIBonusHint", typeof(UIBonusHint));
        Engine.sceneBuilder = name =>
        {
            // Method groups are returned, so a scene's objects are built only when the engine
            // calls the returned builder.
            if (name == "menu") return menu;
            if (name == "highway") return highway;
            // Any other name, such as the gunner stage loadNextScene picks for gunner missions,
            // returns null and the current scene stays.
            Console.WriteLine("scene " + name + " is not in this project (the gunner stage is missing); staying in " + Engine.loadedScene);
            return null;
        };
    }

    static GameObject add(string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    static T screen<T>(bool isDialog = false) where T : UIBase
    {
        T ui = add(typeof(T).Name, typeof(T)).GetComponent<T>();
        // The object and its prefab name are both the type's name, the same names the prefab
        // registrations above use, such as UIMainMenu.
        ui.prefabName = typeof(T).Name;
        ui.isDialog = isDialog;
        return ui;
    }

    /// <summary>A screen whose view sits in the scene, shown or hidden from the start.</summary>
    static T screenWithView<T>(Type getter, bool isActive, bool isDialog = false) where T : UIBase
    {
        T ui = screen<T>(isDialog);
        // Unlike screen, the view is built at once and placed under the screen instead of coming
        // from a prefab.
        GameObject view = Placeholders.build(getter.Name, getter);
        view.transform.parent = ui.transform;
        view.active = isActive;
        // T must have a public field named uiGetter, or GetField returns null and SetValue throws;
        // GetComponent<MonoBehaviour> finds the getter, the only component build adds to the
        // view's root.
        typeof(T).GetField("uiGetter").SetValue(ui, view.GetComponent<MonoBehaviour>());
        return ui;
    }

    /// <summary>
    /// Objects and screens both scenes share; each scene builder calls this first.
    /// </summary>
    static void common()
    {
        add("UISwitcher", typeof(UISwitcher));
        add("AudioController", typeof(AudioController));
        add("TutorialController", typeof(TutorialController));
        add("InfoHintController", typeof(InfoHintController)).guiText.enabled = false;
        screenWithView<UISureDialog>(typeof(UISureDialogGetter), false);
        screen<UIStore>();
        screen<UILimitedTimeOfferDialog>(true);
        screen<UIRateDialog>(true);
    }

    static void menu()
    {
        common();
        add("GameMenuController", typeof(GameMenuController));
        screen<UIMainMenu>();
        screen<UIChapter>();
        screen<UIGameMode>();
        // The same settings screen is told which scene it sits in by showState; the highway scene
        // sets HIGHWAY_SETTING.
        screen<UISetting>().showState = UISetting.ShowState.MENU_SETTING;
        screen<UIDailyBonus>(true);
        screen<UIExitGameDialog>(true);
        screenWithView<UIHead>(typeof(UIHeadGetter), true);
        screenWithView<P_UIVideoCheckDialog>(typeof(P_UIVideoCheckDialogGetter), false, true);
    }

    static void highway()
    {
        common();
        GameObject car = add("H_Car", typeof(H_Car));
        // The camera hangs under the car, so it moves with the car.
        add("Main Camera", typeof(Camera), typeof(H_CameraController)).transform.parent = car.transform;
        // One object carries every highway system, so they share one GameObject and transform.
        add("H_World", typeof(H_Taximeter), typeof(H_SectionController), typeof(H_TaskSystem), typeof(H_Collector), typeof(H_Gun),
            typeof(H_ZombieCreator), typeof(H_RoadBlockCreator), typeof(NightMode));
        add("FactoryController", typeof(FactoryController)).GetComponent<FactoryController>().prefabList =
            new GameObject[] { (GameObject)Resources.Load("UIBonusHint") };
        screen<UISetting>().showState = UISetting.ShowState.HIGHWAY_SETTING;
        screen<UIItemStoreDialog>(true);
        H_GameStateController controller = add("H_GameStateController", typeof(H_GameStateController)).GetComponent<H_GameStateController>();
        // Of these five screens only the pause screen is a dialog.
        controller.uiList = new UIBase[] { screen<UIPrepare>(), screen<H_UIPlaying>(), screen<UIPause>(true), screen<UIGameComplete>(), screen<UIGameFailed>() };
        controller.ojFog = add("ojFog", typeof(GUITexture));
        // A chained assignment gives all four fields one shared AnimationCurve instance, a
        // straight line where each input from 0 to 1 maps to itself.
        controller.curveCarRaiseAccelerate2Angle = controller.curveCarRaiseSpeed2Power = controller.curveCarRaiseXOffset =
            controller.curveCarSteerFactor = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
    }
}
