using UnityEngine;
using Athena.Calculte;

/// <summary>
/// 2D drawing controller: the drawing state and the current selection.
/// </summary>
public class DrawRoomScript : MonoBehaviour
{
    public static DrawRoomScript drawRoomScript;

    /// <summary> 2D加载中或正在切换到3D，期间不关闭加载界面 </summary>
    public bool load2DOrGo3DScene;
    public AppMode AppCurrentMode = AppMode.OfficeMode;
    /// <summary> 正在画墙 / 正在画矩形房间 </summary>
    public bool isDrawRoom;
    public bool isDrawRectRoom;

    public GameObject curChooseWall;
    public GameObject curChosePoint;
    public string curSelectRoomGUID;
    public GameObject ontapGObj;

    void Awake()
    {
        drawRoomScript = this;
    }

    public void clearCurChooseWall()
    {
        curChooseWall = null;
    }

    public void clearCurChosePoint()
    {
        curChosePoint = null;
    }

    public void UnselectedRoom()
    {
        curSelectRoomGUID = null;
    }
}
