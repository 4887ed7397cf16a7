using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Scene controller: panorama render state and the engine's toasts.
/// </summary>
public class CSencesController : MonoBehaviour
{
    private static CSencesController instance;

    public static CSencesController Instance
    {
        get
        {
            if (instance == null)
            {
                new GameObject("CSencesController").AddComponent<CSencesController>();
            }
            return instance;
        }
    }

    /// <summary> 全景图渲染状态 </summary>
    public bool isCloudPanorama;

    void Awake()
    {
        instance = this;
    }

    public void fnSetCurCloudPanorama(string str)
    {
        isCloudPanorama = str == "1";
    }

    /// <summary> 通过 UnityToPC 显示提示吐司 </summary>
    public void fnNewAlertCommonToast3DToIOS(string message, int type)
    {
        UnityToPC.unityToPC._newAlertCommonToast(JsonConvert.SerializeObject(new { message }));
    }
}
