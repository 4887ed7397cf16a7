/*
 * Singleton that holds catalogues tied to the current range type. Style names come from two fixed
 * arrays, room type names and IDs are loaded by GetRoomType, and spot and area lights are loaded
 * once in Start. It also tracks the per-frame callbacks it registers with Updater, so that
 * IsRender can tell whether polling runs and OnDestroy can unregister all of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Room style and type catalogue, the light catalogue, and the render polling loop.
/// </summary>
public class RoomStyleAndType : MonoBehaviour
{
    private static RoomStyleAndType instance;

    public static RoomStyleAndType Instance
    {
        get
        {
            // AddComponent runs Awake right away, which assigns instance, so the new component is
            // returned below.
            if (instance == null)
            {
                new GameObject("RoomStyleAndType").AddComponent<RoomStyleAndType>();
            }
            return instance;
        }
    }

    // 风格代码 = 序号 + 1
    private static readonly string[] officeStyles = { "现代", "简约" };
    private static readonly string[] homeStyles = { "现代简约", "北欧", "新中式" };

    /// <summary> 房间功能名称，从服务获取（GetRoomType），未获取时为空 </summary>
    public List<string> CurrentRangeType = new List<string>();
    private Dictionary<string, int> roomTypeCodes = new Dictionary<string, int>();

    /// <summary> 灯光目录（点光源 / 面光源），从服务的渲染配置获取 </summary>
    public List<LightTypeData> SpotLightList = new List<LightTypeData>();
    public List<LightTypeData> MianGuagnList = new List<LightTypeData>();

    /// <summary> 注册的每帧回调（渲染进度轮询） </summary>
    private List<Action<float>> onUpdates = new List<Action<float>>();

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        PCController.pcController.personGetRenderConfig(ZFTools.GetCustomerID(), (isSuccess, data) =>
        {
            if (isSuccess && data.IsOperationSuccess && data.Result != null)
            {
                // Both lists are replaced as a whole; on any failure they stay as they were, empty
                // if never loaded.
                SpotLightList = data.Result.SpotLights;
                MianGuagnList = data.Result.AreaLights;
            }
        });
    }

    void OnDestroy()
    {
        foreach (Action<float> onUpdate in onUpdates)
        {
            Updater.Instance.RemoveFun(onUpdate);
        }
        onUpdates.Clear();
    }

    /// <summary> 民用范围用家装风格，其余用办公风格 </summary>
    public List<string> CurrentRangeStyle
    {
        // Home styles are used only when the range type is exactly 1; any other value gets the
        // office styles.
        get { return new List<string>(PCController.CurrentRangeType == 1 ? homeStyles : officeStyles); }
    }

    public string FindRoomStyleByCode(int code)
    {
        List<string> styles = CurrentRangeStyle;
        // Example: code 2 in the office range gives "简约"; code 0 or 3 gives an empty string.
        return code >= 1 && code <= styles.Count ? styles[code - 1] : string.Empty;
    }

    public int FindRStyleCodeByName(string name)
    {
        // Unknown names give IndexOf -1, so the result is 0.
        return CurrentRangeStyle.IndexOf(name) + 1;
    }

    /// <summary> 9999 为自定义名称，0 为未知 </summary>
    public int FindRTypeCodeByName(string name)
    {
        int code;
        // Unknown names, and any name before the room types are loaded, give 0.
        return roomTypeCodes.TryGetValue(name, out code) ? code : 0;
    }

    /// <summary> Loads the room types of the current range; closes the loading view the caller opened. </summary>
    public void GetRoomType()
    {
        PCController.pcController.personProductGetRoomTypes(ZFTools.GetCustomerID(), PCController.CurrentRangeType, (isSuccess, data) =>
        {
            if (isSuccess && data.IsOperationSuccess && data.Result != null)
            {
                // Cleared only on success, so a failed call keeps the previous types; the loading
                // panel closes either way.
                CurrentRangeType.Clear();
                roomTypeCodes.Clear();
                foreach (var item in data.Result)
                {
                    CurrentRangeType.Add(item.Name);
                    // A repeated name is listed twice, but its code is the ID of the last entry.
                    roomTypeCodes[item.Name] = item.ID;
                }
            }
            ZFTools.CloseLoadingPanel();
        });
    }

    /// <summary> 有渲染进度轮询在运行 </summary>
    public bool IsRender
    {
        get { return onUpdates.Count > 0; }
    }

    public void AddOnUpdate(Action<float> onUpdate)
    {
        // The list mirrors what is registered with Updater, so IsRender and OnDestroy stay
        // accurate.
        onUpdates.Add(onUpdate);
        Updater.Instance.AddFun(onUpdate);
    }

    public void RemoveUpdate(Action<float> onUpdate)
    {
        // Updater is told only when this instance had registered the callback.
        if (onUpdates.Remove(onUpdate))
        {
            Updater.Instance.RemoveFun(onUpdate);
        }
    }
}
