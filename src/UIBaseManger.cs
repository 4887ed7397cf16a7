using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Window manager of a scene. Its windows are the UIBase objects under it, shown or hidden; each
/// window's Init runs once before it is first handed out.
/// </summary>
public class UIBaseManger : MonoBehaviour
{
    public static UIBaseManger Instance;
    /// <summary> Set just before an intended quit. </summary>
    public bool ExitSystem { get; set; }

    private static Dictionary<Type, UIBase> windows = new Dictionary<Type, UIBase>();
    private static List<UIBase> pops = new List<UIBase>();

    void Awake()
    {
        Instance = this;
        windows.Clear();
        pops.Clear();
    }

    void Start()
    {
        // The scene starts with the windows nobody has used yet hidden, and the main bars shown.
        // Each is set up first, while still shown as the scene holds it.
        foreach (UIBase window in GetComponentsInChildren<UIBase>(true))
        {
            if (!window.Ready)
            {
                window.InitOnce();
                window.gameObject.SetActive(false);
            }
        }
        Open();
    }

    /// <summary> The scene's window of type T, initialized; null when the scene has none. </summary>
    public static T GetWindow<T>() where T : UIBase
    {
        UIBase window;
        if (!windows.TryGetValue(typeof(T), out window) || window == null)
        {
            window = Instance == null ? null : Find<T>(Instance.transform);
            if (window == null)
            {
                return null;
            }
            windows[typeof(T)] = window;
            window.InitOnce();
        }
        return (T)window;
    }

    /// <summary> First window of type T under root, hidden ones included. </summary>
    public static T Find<T>(Transform root) where T : UIBase
    {
        T[] found = root.GetComponentsInChildren<T>(true);
        return found.Length > 0 ? found[0] : null;
    }

    /// <summary> 关闭其他界面包括二级联动的界面: closes every open window, the main bars too. </summary>
    public static void CloseOpenPane()
    {
        foreach (UIBase window in new List<UIBase>(windows.Values))
        {
            if (window != null && window.gameObject.activeSelf)
            {
                window.Close();
            }
        }
    }

    public static void ClosePopPanel()
    {
        foreach (UIBase pop in pops.ToArray())
        {
            if (pop != null && pop.gameObject.activeSelf)
            {
                pop.Close();
            }
        }
        pops.Clear();
    }

    public static void AddPop(UIBase panel)
    {
        if (!pops.Contains(panel))
        {
            pops.Add(panel);
        }
    }

    /// <summary> Brings the main UI back: the top bar, the left menu and the bottom-right menu. </summary>
    public void Open()
    {
        OpenBar<TopOpratePanel>();
        OpenBar<LeftMenuManger>();
        OpenBar<RightBottomPanel>();
    }

    static void OpenBar<T>() where T : UIBase
    {
        T bar = GetWindow<T>();
        if (bar != null)
        {
            bar.Open(string.Empty);
        }
    }
}
