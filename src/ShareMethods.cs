using System;
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// State of the open design (scene 1) and the design log.
/// </summary>
public class ShareMethods : MonoBehaviour
{
    public static ShareMethods shareMethods;
    /// <summary> 当前打开的方案，没有打开时为 null </summary>
    public static HouseLayoutSolutionDto currentProgramData;
    public static bool is3D;
    public static string currentClickRoomGUID;

    public Color BrandGreen = new Color(92f / 255f, 163f / 255f, 78f / 255f);
    /// <summary> 当前账号的公司名 </summary>
    public string curCompanyName;

    /// <summary> Log lines not yet written to the log file. </summary>
    private StringBuilder pendingLog = new StringBuilder();

    void Awake()
    {
        shareMethods = this;
        // Each design session starts a new log file.
        if (File.Exists(getWriteLogFilePath()))
        {
            File.Delete(getWriteLogFilePath());
        }
    }

    /// <summary>
    /// writeNow writes the line (and any buffered ones) to the log file at once; otherwise it waits
    /// in memory for the next write.
    /// </summary>
    public void AddLogStrMessage(string msg, bool writeNow)
    {
        pendingLog.AppendLine(DateTime.Now.ToString("HH:mm:ss.fff ") + msg);
        if (writeNow)
        {
            getWriteLogFilePath(); // writes the buffered lines
        }
    }

    public void AddDiagnosisLogStrMessage(string msg, bool writeNow)
    {
        AddLogStrMessage("[Diagnosis] " + msg, writeNow);
    }

    /// <summary> Writes the buffered lines and returns the log file's path. </summary>
    public string getWriteLogFilePath()
    {
        string path = Application.persistentDataPath + "/APP/Person/u3dDesignLog.txt";
        if (pendingLog.Length > 0)
        {
            CreateU3dLogFile(path, pendingLog.ToString(), 1);
            pendingLog.Length = 0;
        }
        return path;
    }

    public bool curCompanyIsSolriTia()
    {
        return curCompanyName == "SolriTia";
    }

    /// <summary> 把当前方案写入本地缓存（从缓存打开方案时读取） </summary>
    public IEnumerator writeCurHouseLayoutDataJsonStr()
    {
        if (currentProgramData != null)
        {
            CreateU3dLogFile(ZFTools.GetTemporaryTxtPath(), JsonConvert.SerializeObject(currentProgramData), 0);
        }
        yield return null;
    }

    public static string ReturnChoosePath(string fileName, string folder)
    {
        return Application.persistentDataPath + "/App/Design/" + folder + "/" + fileName;
    }

    public static string ReturnPanoramaChoosePath(string fileName, string folder)
    {
        return Application.persistentDataPath + "/App/Panorama/" + folder + "/" + fileName;
    }

    /// <summary> mode 0 replaces the file, any other mode appends to it. </summary>
    public static void CreateU3dLogFile(string path, string content, int mode)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        if (mode == 0)
        {
            File.WriteAllText(path, content);
        }
        else
        {
            File.AppendAllText(path, content);
        }
    }

    /// <summary>
    /// 墙面 side（"a" / "b"）上的踢脚线和顶线：墙物体下名为 "TiJiaoXian_a"、"DingXian_a" 的子物体
    /// </summary>
    public static void GetWallTiJiaoXianAndDingXian(string wallGUID, string side, out GameObject tiJiaoXian, out GameObject dingXian)
    {
        GameObject wall = CHouse3D.all3DWallParent.Find(item => item != null && item.name == wallGUID);
        tiJiaoXian = GetSubGameObjectBySubName(wall, "TiJiaoXian_" + side);
        dingXian = GetSubGameObjectBySubName(wall, "DingXian_" + side);
    }

    public static RoomWallDto GetWallDataByGUID(string wallGUID)
    {
        if (currentProgramData == null || currentProgramData.WallList == null)
        {
            return null;
        }
        return currentProgramData.WallList.Find(item => item.gUID == wallGUID);
    }

    public static GameObject GetSubGameObjectBySubName(GameObject parent, string name)
    {
        if (parent == null)
        {
            return null;
        }
        Transform child = parent.transform.Find(name);
        return child == null ? null : child.gameObject;
    }

    /// <summary>
    /// 摆放的产品物体（以摆放GUID命名）：门窗洞的在所在墙下，其余在 GlobalObject.productParent 下
    /// </summary>
    public static GameObject GetProduct3DGObj(string placementGUID)
    {
        foreach (GameObject wall in CHouse3D.all3DWallParent)
        {
            GameObject product = GetSubGameObjectBySubName(wall, placementGUID);
            if (product != null)
            {
                return product;
            }
        }
        return GetSubGameObjectBySubName(GlobalObject.productParent, placementGUID);
    }
}
