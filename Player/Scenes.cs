// The start's scenes. Unity's scene files are not here, so the start builds what scene 0 (start) and scene 1
// (Scene_HouseLayout) would hold: the root objects with the program's components and, for each panel, the widgets
// its serialized fields name, generically (a field of a widget type gets a child of that type named after the
// field), plus the few templates whose children the code looks up. The tests build their scenes through here.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LantaviaClient;
using LantaviaService;
using ZalviRex;
using Dilitech.MLCAD.ME;

public static class Scenes
{
    /// <summary> Sets the paths and registers the two scenes. </summary>
    public static void Setup(string persistentDataPath)
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !Directory.Exists(Path.Combine(dir, "Assets", "StreamingAssets")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        PlayerHost.SetPaths(Path.Combine(dir ?? Directory.GetCurrentDirectory(), "Assets").Replace('\\', '/'), persistentDataPath.Replace('\\', '/'));
        Directory.CreateDirectory(persistentDataPath);
        PlayerHost.RegisterScene(0, "Start", BuildStart);
        PlayerHost.RegisterScene(1, "Scene_HouseLayout", BuildHouseLayout);
    }

    static void BuildStart()
    {
        if (PCController.pcController == null)
        {
            // The objects kept with DontDestroyOnLoad come once, with the first load.
            Root("PCController", typeof(PCController), typeof(UnityToService));
            Root("UnityToPC", typeof(UnityToPC));
            Root("PCExampleClass", typeof(PCExampleClass));
            UnityEngine.Object.DontDestroyOnLoad(Root("EventSystem", typeof(EventSystem)));
        }
        GameObject ui = Canvas(false);
        Fill(Child(ui.transform, "UIManger", typeof(UIManger)));
        foreach (Type t in new[] { typeof(ViewSolutionsDetailsPanel), typeof(SaveWithSolutionPanel), typeof(CustomDetailsPanel), typeof(PersonHomePanel) })
        {
            Fill(Child(PlayerHost.Find("Canvas/UIManger").transform, t.Name, t));
        }
        PlayerHost.Find("Canvas/UIManger/PersonHomePanel/personSolutionGameObject").AddComponent<PersonSoluionPanel>();
    }

    static void BuildHouseLayout()
    {
        Fill(Root("Engine", typeof(ShareMethods), typeof(CUserInterface), typeof(CHouse3D), typeof(RoomStyleAndType), typeof(DrawRoomScript), typeof(WallCenterLineDrawScript),
            typeof(DrawLineTo2D), typeof(AutoSave), typeof(DownloadAndCreateAssect)));
        GameObject scene3D = Root("Scene3D");
        Child(scene3D.transform, "Camera3D", typeof(Camera), typeof(TBOrbit));
        scene3D.AddComponent<GlobalObject>();
        Fill(Root("HouseUIManger", typeof(HouseUIManger)));
        Canvas(true);
        RightBottomPanel menu = PlayerHost.Find("Canvas/RightBottomPanel").GetComponent<RightBottomPanel>();
        menu.menu2dPanel.AddComponent<RightBottomBase>();
        menu.menu2dPanel.AddComponent<PanelMoveYEvent>();
        menu.menu3dPanel.AddComponent<PanelMoveYEvent>();
        RightBottom3DPanel menu3d = menu.menu3dPanel.AddComponent<RightBottom3DPanel>();
        menu3d.MenuTog = menu.menuTog;
        Fill(menu3d);
        AIRoomPanel ai = PlayerHost.Find("Canvas/AIRoomPanel").GetComponent<AIRoomPanel>();
        ai.transform.SetParent(PlayerHost.Find("Canvas/LeftMenuManger").transform);
    }

    /// <summary> The UI root: the window manager with every window of the program under it (the design's bars only in scene 1). </summary>
    static GameObject Canvas(bool design)
    {
        GameObject ui = Root("Canvas", typeof(UIBaseManger));
        Type[] bars = { typeof(TopOpratePanel), typeof(LeftMenuManger), typeof(RightBottomPanel) };
        Type[] windows = typeof(UIBase).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(UIBase)) && !t.IsAbstract && t != typeof(UIBaseManger) && (design || !bars.Contains(t))).OrderBy(t => t.Name).ToArray();
        foreach (Type t in windows)
        {
            Fill(Child(ui.transform, t.Name, t));
        }
        Templates(ui);
        return ui;
    }

    /// <summary> The templates whose children the panels look up (the rest are built generically). </summary>
    static void Templates(GameObject ui)
    {
        SelectCutomerPanel clients = ui.GetComponentInChildren<SelectCutomerPanel>(true);
        clients.customItemPrefab = Template("customItem", typeof(Image), typeof(Button));
        Widget(clients.customItemPrefab.transform, "Name", typeof(Text));
        Widget(clients.customItemPrefab.transform, "Time", typeof(Text));
        // The page arrows are image buttons (clicked through EventTriggerListener).
        clients.nextPage.AddComponent<Button>();
        clients.previousPage.AddComponent<Button>();

        RenderImageTypePanel types = ui.GetComponentInChildren<RenderImageTypePanel>(true);
        types.prefab = Template("renderType", typeof(Image), typeof(Button));
        Widget(types.prefab.transform, "coin", typeof(Text));
        Widget(types.prefab.transform, "type", typeof(Text));

        RenderCreateLightPanel presets = ui.GetComponentInChildren<RenderCreateLightPanel>(true);
        presets.ImageSelectPrefab = Template("lightPreset", typeof(RenderImageItemNode));
        Fill(presets.ImageSelectPrefab);
        presets.LightTrans.gameObject.AddComponent<ToggleGroup>();

        RenderImageLightPanel lights = ui.GetComponentInChildren<RenderImageLightPanel>(true);
        lights.lightPrefab = Template("lightItem", typeof(Image), typeof(Button));
        Widget(lights.lightPrefab.transform, "Text", typeof(Text));
        // The spot/area tabs are text buttons: their label is on the button itself.
        lights.transform.Find("spotBtn").gameObject.AddComponent<Text>();
        lights.transform.Find("areaBtn").gameObject.AddComponent<Text>();
    }

    /// <summary> A template kept out of the scene, under an inactive root, as a prefab asset would be. </summary>
    static GameObject Template(string name, params Type[] components)
    {
        GameObject prefabs = PlayerHost.Find("Prefabs") ?? new GameObject("Prefabs");
        prefabs.SetActive(false);
        return Child(prefabs.transform, name, components);
    }

    static GameObject Root(string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    static GameObject Child(Transform parent, string name, params Type[] components)
    {
        GameObject go = Root(name, components);
        go.transform.SetParent(parent);
        return go;
    }

    static void Fill(GameObject go)
    {
        foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
        {
            Fill(c);
        }
    }

    /// <summary> Gives each empty widget field of a program component a child of that type named after the field. </summary>
    static void Fill(MonoBehaviour c)
    {
        for (Type t = c.GetType(); t != null && t.Assembly == typeof(UIBase).Assembly; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(c) != null)
                {
                    continue;
                }
                if (f.FieldType == typeof(Sprite[]))
                {
                    f.SetValue(c, new Sprite[0]);
                }
                else if (f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform) || (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(Text).Assembly))
                {
                    GameObject w = Widget(c.transform, f.Name, f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform) ? null : f.FieldType);
                    f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)w : f.FieldType == typeof(Transform) ? w.transform : w.GetComponent(f.FieldType));
                }
            }
        }
    }

    /// <summary> One widget: a button carries its label, a dropdown its caption. </summary>
    static GameObject Widget(Transform parent, string name, Type type)
    {
        GameObject w = type == null ? Child(parent, name) : type == typeof(Button) ? Child(parent, name, typeof(Image), type) : Child(parent, name, type);
        if (type == typeof(Button))
        {
            Child(w.transform, "Text", typeof(Text));
        }
        else if (type == typeof(Dropdown))
        {
            w.GetComponent<Dropdown>().captionText = Child(w.transform, "Label", typeof(Text)).GetComponent<Text>();
        }
        return w;
    }
}
