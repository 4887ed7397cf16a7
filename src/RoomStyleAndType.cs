using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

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

    /// <summary> The render configuration's Result holds SpotLights and AreaLights. </summary>
    void Start()
    {
        PCController.pcController.personGetRenderConfig(ZFTools.GetCustomerID(), (isSuccess, data) =>
        {
            JToken result = Result(isSuccess, data);
            if (result != null && result.Type == JTokenType.Object)
            {
                SpotLightList = result["SpotLights"].ToObject<List<LightTypeData>>();
                MianGuagnList = result["AreaLights"].ToObject<List<LightTypeData>>();
            }
        });
    }

    /// <summary> The Result of a successful answer, whatever its data class declares it as. </summary>
    private static JToken Result(bool isSuccess, defaultData data)
    {
        return isSuccess && data != null && data.IsOperationSuccess ? JObject.FromObject(data)["Result"] : null;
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
        get { return new List<string>(PCController.CurrentRangeType == 1 ? homeStyles : officeStyles); }
    }

    public string FindRoomStyleByCode(int code)
    {
        List<string> styles = CurrentRangeStyle;
        return code >= 1 && code <= styles.Count ? styles[code - 1] : string.Empty;
    }

    public int FindRStyleCodeByName(string name)
    {
        return CurrentRangeStyle.IndexOf(name) + 1;
    }

    /// <summary> 9999 为自定义名称，0 为未知 </summary>
    public int FindRTypeCodeByName(string name)
    {
        int code;
        return roomTypeCodes.TryGetValue(name, out code) ? code : 0;
    }

    /// <summary>
    /// Loads the room types of the current range; the answer's Result is a list of {ID, Name}.
    /// The loading view the caller opened is closed when it arrives.
    /// </summary>
    public void GetRoomType()
    {
        PCController.pcController.personProductGetRoomTypes(ZFTools.GetCustomerID(), PCController.CurrentRangeType, (isSuccess, data) =>
        {
            JToken result = Result(isSuccess, data);
            if (result != null && result.Type == JTokenType.Array)
            {
                CurrentRangeType.Clear();
                roomTypeCodes.Clear();
                foreach (JToken item in result)
                {
                    string name = (string)item["Name"];
                    CurrentRangeType.Add(name);
                    roomTypeCodes[name] = (int)item["ID"];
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
        onUpdates.Add(onUpdate);
        Updater.Instance.AddFun(onUpdate);
    }

    public void RemoveUpdate(Action<float> onUpdate)
    {
        if (onUpdates.Remove(onUpdate))
        {
            Updater.Instance.RemoveFun(onUpdate);
        }
    }
}
