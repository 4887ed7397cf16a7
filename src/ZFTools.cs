using System.IO;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;

/// <summary>
/// Shared helpers: the logged-in account, the selected client, local cache paths, the loading view
/// and tips.
/// </summary>
public static class ZFTools
{
    public static string Verison = "3.0.0.3";

    /// <summary> 登录的设计师账号ID，登录后由 PCController.SetCurrentRangeType 设置 </summary>
    public static int CustomerID;

    public static string YZAppMemberShipExpiredOn;
    public static bool IsYZAppMemberShipExpired = true;

    /// <summary>
    /// Kept as JSON, so every Get returns a fresh copy; a changed copy must be set back.
    /// </summary>
    private static string curSelectClientDataJsonStr;

    public static bool IsVip
    {
        get { return !IsYZAppMemberShipExpired; }
    }

    public static int GetCustomerID()
    {
        return CustomerID;
    }

    public static void SetYZAppMemberShipState(string expiredOn, bool isExpired)
    {
        YZAppMemberShipExpiredOn = expiredOn;
        IsYZAppMemberShipExpired = isExpired;
    }

    public static ClientsResponseData GetCurSelectClientDataJsonStr()
    {
        if (string.IsNullOrEmpty(curSelectClientDataJsonStr))
        {
            return null;
        }
        return JsonConvert.DeserializeObject<ClientsResponseData>(curSelectClientDataJsonStr);
    }

    public static void SetCurSelectClientDataJsonStr(ClientsResponseData data)
    {
        curSelectClientDataJsonStr = data == null ? null : JsonConvert.SerializeObject(data);
    }

    /// <summary>
    /// 当前方案的本地缓存文件：一个普通的绝对路径，File.Exists 和 WWW 都能使用
    /// </summary>
    public static string GetTemporaryTxtPath()
    {
        return Application.persistentDataPath + "/App/Temporary.txt";
    }

    public static void SaveLeftMenuTxt(string json)
    {
        string path = Application.persistentDataPath + "/App/Menu.txt";
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, json);
    }

    public static void OpenLoadingPanel(string message)
    {
        if (LoadingPanel.loadingPanel != null)
        {
            LoadingPanel.loadingPanel.openLoading(message);
        }
    }

    public static void CloseLoadingPanel()
    {
        if (LoadingPanel.loadingPanel != null)
        {
            LoadingPanel.loadingPanel.closeLoading();
        }
    }

    public static void AlertTips(string msg, float seconds)
    {
        if (AlertGlobalTipPanel.Instance != null)
        {
            AlertGlobalTipPanel.Instance.ShowTipsMessgae(msg, seconds);
        }
    }

    /// <summary> 截屏前隐藏当前提示 </summary>
    public static void HideAlert()
    {
        if (AlertGlobalTipPanel.Instance != null)
        {
            AlertGlobalTipPanel.Instance.Close();
        }
    }

    public static void DebugInfo(string str)
    {
        Debug.Log(str);
    }

    public static bool IsCurrentScene(int buildIndex)
    {
        return SceneManager.GetActiveScene().buildIndex == buildIndex;
    }

    public static Sprite LoadSprite(string name, string folder = null)
    {
        return Resources.Load<Sprite>(string.IsNullOrEmpty(folder) ? name : folder + "/" + name);
    }

    public static bool IsConnectInternet()
    {
        return NetworkInterface.GetIsNetworkAvailable();
    }

    /// <summary>
    /// True when the field holds a number within [min, max]; otherwise a tip names the range.
    /// </summary>
    public static bool JudgeInput(InputField input, int min, int max)
    {
        double value;
        if (double.TryParse(input.text, out value) && value >= min && value <= max)
        {
            return true;
        }
        AlertTips(string.Format("请输入{0}到{1}之间的数字", min, max), 2f);
        return false;
    }
}
