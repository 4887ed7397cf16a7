/*
 * Turns incoming message strings into UI reactions. Each public handler takes either a JSON
 * payload, parsed with LitJson's JsonMapper or in one place Newtonsoft, or a short flag such as
 * "0" or "1". It then looks up a panel through UIBaseManger.GetWindow and opens it, closes it or
 * sets a flag on it. Some handlers only store the payload in a public property, such as
 * RenderResultJson, OntapRoomJson, ReturnData or GroupsData, for other code to read later. The
 * instance publishes itself in the static unityToPC field and persists across scene loads. State
 * shared with other classes travels through static fields such as PCController.saveStatus,
 * PCController.backExitDesign and isSaveData.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;
using zFrame.JsonCmd;
using ZalviRex.JSON;
using ZalviRex;
using ZalviRex.JSON.Model;
using LitJson;

public class UnityToPC : MonoBehaviour
{
    /// <summary>
    /// Chooses which panel _UserOpenEffectPictureLibrary fills: 1 for the roaming-image panel, 0
    /// for the picture-library panel; any other value makes that handler do nothing.
    /// </summary>
    [HideInInspector]
    public int OpenEffectPictureLibraryType = 0;
    /// <summary>
    /// One-shot flag read by _UserSetLoadingView: when it is true and a "1" message arrives, the
    /// loading panel opens with its default text and the flag is reset to false.
    /// </summary>
    public static bool isSaveData;

    private static Action<bool> callBack;  //储存处理方法
    private static Action<bool> callBack2; // 样板间那种
    private static Action<Texture2D, string, bool> callBack3;  // 接收临摹图的插件
    /// <summary>
    /// Set only by _UserDragProDontAddLocal; it holds the last value parsed there.
    /// </summary>
    public bool DragProAddedLocal { get; private set; }
    /// <summary>
    /// Holds the most recently awakened instance; Awake overwrites it.
    /// </summary>
    [HideInInspector]
    public static UnityToPC unityToPC = null;

    private void Awake()
    {
        // Awake runs before any Start in the same scene load, so other scripts can use unityToPC
        // from their Start methods.
        unityToPC = this;
    }

    void Start()
    {
        // Keeps this receiver and its static reference alive when a new scene is loaded, for
        // example by __BackToIosView or LeftMenuManger.LoadScene.
        DontDestroyOnLoad(gameObject);
    }

    #region 撤回
    /// <summary>
    /// 修改记录消息
    /// </summary>
    /// <param name="str"></param>
    public void _ModifyRecordMessageIOS(string str)
    {
        // int.Parse throws on non-numeric input. Values other than 0, 1 and 2 fall to default and
        // only refresh the top panel.
        switch (int.Parse(str))
        {
            case 0:
                // When leaving the design, program data is cleared with "QuitUnity", any render
                // panel is closed and the scene is reloaded. The early return skips the final
                // DrawSpriteChange, and this is the only path that does so.
                if (PCController.backExitDesign)
                {
                    CUserInterface.userInterface.fnClearCurrentProgramData("QuitUnity");
                    if (UIBaseManger.GetWindow<RenderImagePanel>() != null)
                    {
                        UIBaseManger.GetWindow<RenderImagePanel>().CloseRender();
                    }
                    UIBaseManger.GetWindow<LeftMenuManger>().LoadScene();
                    return;
                }
                else
                {
                    // In facsimile mode the view is cleared directly with "ClearView" instead of
                    // asking for confirmation.
                    if (UIBaseManger.GetWindow<TopOpratePanel>().fascimlie)
                    {
                        CUserInterface.userInterface.fnClearCurrentProgramData("ClearView");

                    }
                    else
                    {
                        UIBaseManger.GetWindow<NewBuildPanel>().SetContent("确定返回？");
                    }

                }
                break;
            case 1:
                UIBaseManger.GetWindow<NewBuildPanel>().SetContent("是否保存样板间？");
                break;
            case 2:
                // IsRender picks the prompt that warns about render images that are still
                // unfinished.
                if (RoomStyleAndType.Instance.IsRender)
                {
                    UIBaseManger.GetWindow<NewBuildPanel>().SetContent("有渲染图未完成是否返回？");
                }
                else
                {
                    UIBaseManger.GetWindow<NewBuildPanel>().SetContent("确定返回？");
                }
                break;
            default:
                break;
        }
        // Runs after every case except the leave-design return above, so the top panel's drawing
        // icons reflect the new state.
        UIBaseManger.GetWindow<TopOpratePanel>().DrawSpriteChange();
    }
    #endregion
    #region 临摹 截图
    /// <summary>
    /// 拍照完成回调方法
    /// </summary>
    public void _UserCaptureEffectPictureEnd()
    {
        // Shows the capture-finished message for 3 seconds.
        PCController.pcController.showAlertMessage("拍照完成", 3.0f);
    }
    #endregion


    /// <summary>
    /// Raw text of the last cloud-render result; it is not parsed here and each call replaces it.
    /// </summary>
    public string RenderResultJson { get; private set; }
    public void _UserCreateCloudRenderResultEnd(string str)
    {
        RenderResultJson = str;
    }
    #region 截图   
    /// <summary>
    /// 生成小图 加入数据  （废弃了）
    /// </summary>
    /// <param name="str"></param>
    public void _UserCreateSmallByLocalPath(string str)
    {
    }
    /// <summary>
    /// 截图结束
    /// </summary>
    /// <param name="str"></param>
    public void _UserInformCurrentHaveSomeRoom(string str)
    {
    }

    #region 临摹图截图
    /// <summary>
    /// 添加临摹图
    /// </summary>
    /// <param name="str"></param>
    public void _UserCreateEffectPictureEndAddDB(string str)
    {
        // Null or empty payloads are ignored; otherwise the relationship DTO is deserialized with
        // Newtonsoft and inserted into the local database.
        if (!string.IsNullOrEmpty(str))
        {
            D3ProductScreenshotRelationshipDto relationshipDto = Newtonsoft.Json.JsonConvert.DeserializeObject<D3ProductScreenshotRelationshipDto>(str);
            PCDatabase.pcDatabase.insertD3ProductScreenshotRelationshipDto(relationshipDto);
        }
    }
    #endregion

    public void _UserPanoImgDisplayEnd()
    {
        // The loading panel is closed once the panorama has been displayed.
        ZFTools.CloseLoadingPanel();
    }
    #endregion

    #region //左侧按钮进入界面
    public void _UserOpenEffectPictureLibrary(string str)
    {
        // The value of OpenEffectPictureLibraryType must be set before this message arrives,
        // because the same payload goes to a different panel for each mode.
        if (OpenEffectPictureLibraryType == 1)  //漫游图跳转方法
        {
            UIBaseManger.GetWindow<GenerateKrPanoNavUrlPanel>().createGObjByData(str);
        }
        else if (OpenEffectPictureLibraryType == 0)  //配图跳转方法
        {
            UIBaseManger.GetWindow<PictureLibraryPanel>().createGObjByData(str);
        }
    }
    #endregion

    #region//渲染按钮（control）
    public void _UserSetCloudRenderBtnStatus(string str)
    {
        // Only the exact string "0" disables rendering; any other text, including an empty string,
        // enables it, and a null string throws.
        bool state = str.Equals("0") ? false : true;
        UIBaseManger.GetWindow<RenderImagePanel>().RenderState = state;
        // The tip panel is opened only if it is not already active and closed only if it is
        // active, so repeated identical messages do not reopen or reclose it.
        if (!state)
        {
            if (!UIBaseManger.GetWindow<RenderTipImagePanel>().gameObject.activeSelf)
                UIBaseManger.GetWindow<RenderTipImagePanel>().Open(str);
        }
        else
        {
            if (UIBaseManger.GetWindow<RenderTipImagePanel>().gameObject.activeSelf)
                UIBaseManger.GetWindow<RenderTipImagePanel>().Close();
        }
    }
    #endregion

    #region//渲染——拖动太阳
    public void _UserClickSun(string str)
    {
        UIBaseManger.GetWindow<ClickSunPanel>().Open(str);
    }
    #endregion

    #region//渲染——单击灯光
    public void _UserClickLight(string str)
    {
        // Null or empty payloads, a null DTO and a missing clickLight are all ignored; only the
        // light's GUID is passed on to the settings panel.
        if (!string.IsNullOrEmpty(str))
        {
            DoubleTapLightDto dto = JsonMapper.ToObject<DoubleTapLightDto>(str);
            if (dto != null && dto.clickLight != null)
            {
                UIBaseManger.GetWindow<RenderImageLightSettingPanel>().OpenLightSetting(dto.clickLight.GUID);
            }
        }
    }
    #endregion 
    #region//当前户型的GUID
    public void _UserCurrentHouseLayoutGUID(string str)
    {
    }
    #endregion
    #region 2D编辑
    /// <summary>
    /// 绘制矩形房间
    /// </summary>
    /// <param name="str"></param>
    public void _UserDrawRectRoomEnd(string str)
    {
        UIBaseManger.GetWindow<TopOpratePanel>().DrawSpriteChange();
    }
    /// <summary>
    /// 跳转到2d
    /// </summary>
    public void _ClickMapGoto2D()
    {
    }

    /// <summary>
    /// 跳转到3d
    /// </summary>
    public void _ClickMapGoto3D()
    {
        UIBaseManger.GetWindow<TopOpratePanel>().goto3DReloadView();
    }
    /// <summary>
    /// 显示提示吐司
    /// </summary>
    /// <param name="message"></param>
    public void _newAlertCommonToast(string json)
    {
        // The key "MoreYaoXian" is replaced by a readable sentence about the waistline limit per
        // wall; any other message is shown as received for 1.5 seconds. A null message throws.
        PromptData tempData = JsonMapper.ToObject<PromptData>(json);
        if (tempData.message.Equals("MoreYaoXian"))
            tempData.message = "一面墙不允许放置超过两条腰线";
        AlertGlobalTipPanel.Instance.ShowTipsMessgae(tempData.message, 1.5f);
    }
    /// <summary>
    /// 绘制包含了一个已经存在的房间引出的新的墙体结束后回调方法。
    /// </summary>
    public void _UserDrawPointAddedNewRoom()
    {
        UIBaseManger.GetWindow<TopOpratePanel>().DrawSpriteChange();
    }
    /// <summary>
    /// 绘制单个墙体结束回调方法
    /// </summary>
    /// <param name="str"></param>
    public void _UserDrawSingleWallEnd(string str)
    {
        UIBaseManger.GetWindow<ClickSingleWallEndPanel>().Open(str);
    }
    /// <summary>
    /// 撤销或恢复状态回调方法
    /// </summary>
    /// <param name="str"></param>
    public void _UserUndoRedoDisplayStatus(string str)
    {
        // Both flags are copied onto TopOpratePanel, which drives the enabled state of the undo
        // and redo buttons.
        UndoRedoDisplayStatusData tempData = JsonMapper.ToObject<UndoRedoDisplayStatusData>(str);
        TopOpratePanel tempTopOpratePanel = UIBaseManger.GetWindow<TopOpratePanel>();
        tempTopOpratePanel.CanUnDo = tempData.canUndo;
        tempTopOpratePanel.CanReDo = tempData.canRedo;
    }
    /// <summary>
    /// 设置挂柜按钮的状态
    /// </summary>
    /// <param name="str"></param>
    public void _UserSetZuHeBtnShowOrHidden(string str)
    {
        // Skipped when the top panel is absent; "1" turns the combine state on and any other
        // string turns it off.
        if (UIBaseManger.GetWindow<TopOpratePanel>() != null)
        {
            if (str.Equals("1"))
            {
                UIBaseManger.GetWindow<TopOpratePanel>().CombineState = true;
            }
            else
            {
                UIBaseManger.GetWindow<TopOpratePanel>().CombineState = false;
            }
        }
    }
    /// <summary>
    /// 拆分组合
    /// </summary>
    public void _UserSplitGroupAlert()
    {
        UIBaseManger.GetWindow<DeleteMessagePanel>().OpenSetContent("确定拆分组合?", "zuhe");
    }
    public void _UserReturnCurrentHouseIsHaveWall(string str)
    {
        // "1" means the current house has walls, which allows switching to 3D; any other value
        // blocks it.
        UIBaseManger.GetWindow<TopOpratePanel>().isCanGoTo3D = str.Equals("1") ? true : false;
    }
    /// <summary>
    /// 2D双击房间弹出的信息
    /// </summary>
    /// <param name="str"></param>
    public void _UserRoomChickMessage2D(string str)
    {
        // The message is dropped while the pointer is over a UI element, so a click on a panel is
        // not also taken as a double-click on a room.
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())  //解决unity鼠标穿透问题
            UIBaseManger.GetWindow<RoomChickMessage2DPanel>().Open(str);
    }
    public void _UserWindowAndDoorChickMessage2D(string jsonValue)
    {
        // A methodType of "ClickWall" opens ClickWindowAndDoor and any other value opens
        // ClickDoorPanel. Both receive the original JSON rather than the parsed object.
        ChangeType type = JsonMapper.ToObject<ChangeType>(jsonValue);
        if (type.methodType.Equals("ClickWall"))
        {
            UIBaseManger.GetWindow<ClickWindowAndDoor>().Open(jsonValue);
        }
        else
        {
            UIBaseManger.GetWindow<ClickDoorPanel>().Open(jsonValue);
        }
    }
    /// <summary>
    /// 2D双击家具，门、窗等
    /// </summary>
    /// <param name="str"></param>
    public void _UserHouseChickMessage2D(string str)
    {
        // Routing: isGroup 1 with Type 0 or 1 opens the furniture-group panel, and isGroup 0 opens
        // HouseClickMessagePanel whatever the Type. isGroup 1 with Type 2 opens the chair-group
        // panel. Any other combination opens nothing, for example isGroup 1 with Type 3.
        DoubleClickProduct doubleClickProduct = JsonMapper.ToObject<DoubleClickProduct>(str);
        if (doubleClickProduct.isGroup == 1 && (doubleClickProduct.Type == 1 || doubleClickProduct.Type == 0))
        {
            UIBaseManger.GetWindow<ClickFurnitureGroupPanel>().Open(str);
        }
        else
        {
            if (doubleClickProduct.isGroup == 0)
            {
                UIBaseManger.GetWindow<HouseClickMessagePanel>().Open(str);
            }
            else if (doubleClickProduct.isGroup == 1 && doubleClickProduct.Type == 2)
            {
                // Is3D is set before Open so that the panel opens in its 2D mode.
                UIBaseManger.GetWindow<PutChairGroupPanel>().Is3D = false;
                UIBaseManger.GetWindow<PutChairGroupPanel>().Open(str);
            }
        }
    }
    /// <summary>
    /// 2d多选封装
    /// </summary>
    /// <param name="str"></param>
    public void _UserHouseDoubleClickProsMessage2D(string str)
    {
        if (!string.IsNullOrEmpty(str))
        {
            UIBaseManger.GetWindow<MultipleFurniturePanel>().Open(str);
        }
    }
    /// <summary>
    /// 2d长按删除墙体
    /// </summary>
    public void _UserLongpressDeleteWall()
    {
        // The tag "2dWall" tells the shared delete panel what the confirmation applies to;
        // "2dRoom" and "zuhe" are used the same way elsewhere in this class.
        UIBaseManger.GetWindow<DeleteMessagePanel>().OpenSetContent("确定删除墙?", "2dWall");
    }
    /// <summary>
    /// 2d长按删除房间
    /// </summary>
    public void _UserLongpressDeleteRoom()
    {
        UIBaseManger.GetWindow<DeleteMessagePanel>().OpenSetContent("确定删除房间？", "2dRoom");
    }
    #endregion


    #region 3D编辑
    /// <summary>
    /// 3D双击家具等,弹出信息
    /// </summary>
    /// <param name="str"></param>
    public void _UserHouseChickEvent3D(string str)
    {
        // Unlike the 2D handler, every isGroup value other than 0 that misses the first branch
        // goes to the chair panel in 3D mode. For example, isGroup 1 with Type 5 or isGroup 2 both
        // open it.
        DoubleClickProduct doubleClickProduct = JsonMapper.ToObject<DoubleClickProduct>(str);
        if (doubleClickProduct.isGroup == 1 && (doubleClickProduct.Type == 1 || doubleClickProduct.Type == 0))
        {
            UIBaseManger.GetWindow<ClickFurnitureGroupPanel>().Open(str);
        }
        else
        {
            if (doubleClickProduct.isGroup == 0)
            {
                UIBaseManger.GetWindow<HouseChick3DEventPanel>().Open(str);
            }
            else
            {
                UIBaseManger.GetWindow<PutChairGroupPanel>().Is3D = true;
                UIBaseManger.GetWindow<PutChairGroupPanel>().Open(str);
            }
        }
    }
    /// <summary>
    /// 3D双击孔洞弹出信息
    /// </summary>
    /// <param name="str"></param>
    public void _UserHouseChickHoleMessage3D(string json)
    {
        UIBaseManger.GetWindow<Click3DHolePanel>().Open(json);
    }
    /// <summary>
    /// 3D双击墙饰弹出信息
    /// </summary>
    /// <param name="str"></param>

    public void _UserHouseChickWallDecorMessage3D(string str)
    {
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())  //解决unity鼠标穿透问题
            UIBaseManger.GetWindow<HouseChickWallDecorMessagePanel>().Open(str);
    }
    /// <summary>
    /// 3D双击踢脚线触发事件
    /// </summary>
    /// <param name="str"></param>
    public void _UserHouseClickGuiZaoni3D(string str)
    {
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())  //解决unity鼠标穿透问题
            UIBaseManger.GetWindow<HouseClickGuiZaoNi3Dpanel>().Open(str);
    }
    /// <summary>
    /// 3d双击拼花弹出信息
    /// </summary>
    /// <param name="str"></param>
    public void _UserDoubleClickPinHua(string str)
    {
        // The payload is ignored; the tip says parquet-pattern editing is not supported on PC and
        // is shown for 1 second.
        AlertGlobalTipPanel.Instance.ShowTipsMessgae("电脑端暂时不支持编辑拼花,请使用iPad端编辑拼花.", 1f);

    }
    /// <summary>
    /// 3D双击地板，地毯要返回的地面材质图,弹出信息
    /// </summary>
    /// <param name="str"></param>
    public void _UserHouseChickFurrMessage(string str)
    {
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())  //解决unity鼠标穿透问题
            UIBaseManger.GetWindow<HouseChick3DFurrMessagePanel>().Open(str);
    }
    /// <summary>
    ///  长按踢脚线与顶角线闭口触发事件
    /// </summary>
    /// <param name="str"></param>
    public void _UserHouseChickTiJiaoXianAndDingXian(string str)
    {
        UIBaseManger.GetWindow<HouseClickTiJiaoXian3DPanel>().Open(str);
    }
    /// <summary>
    /// 3D双击窗户弹出信息
    /// </summary>
    /// <param name="str"></param>
    public void _UserWindowAndDoorChickMessage3D(string str)
    {
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())  //解决unity鼠标穿透问题
            UIBaseManger.GetWindow<ClickWinsowAndDoorMessag3DPanel>().Open(str);
    }
    /// <summary>
    /// CiZhuanViewMessage 双击刺砖弹出信息
    /// </summary>
    /// <param name="str"></param>
    public void _UserCiZhuanViewMessageToiOS(string str)
    {
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())  //解决unity鼠标穿透问题
            UIBaseManger.GetWindow<CiZhuanViewMessagePanel>().Open(str);
    }
    /// <summary>
    /// 3d双击吊顶灯弹出信息
    /// </summary>
    /// <param name="str"></param>
    public void _UserHouseChickCeilingLightMessage3D(string str)
    {
        UIBaseManger.GetWindow<ClickCeilLightPanel>().Open(str);
    }
    /// <summary>
    /// 3d双击灯具弹出信息
    /// </summary>
    /// <param name="str"></param>
    public void _UserHouseChickSculptureMessage3D(string str)
    {
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())  //解决unity鼠标穿透问题
            UIBaseManger.GetWindow<HouseChickScuplature3DPanel>().Open(str);
    }

    #region 腰线
    /// <summary>
    /// 腰线
    /// </summary>
    /// <param name="str"></param>
    public void _UserYaoXianMessageToiOS(string str)
    {
        if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())  //解决unity鼠标穿透问题
            UIBaseManger.GetWindow<HouseClickYaoXian3DPanel>().Open(str);
    }

    #endregion
    #region 波打线

    /// <summary>
    /// 创建波打线
    /// </summary>
    public void _UserCreateBoDaXianMessageToiOS()
    {
        // No payload arrives with this message, so the panel is opened with an empty string.
        UIBaseManger.GetWindow<ClickCreateBoDaXianPanel>().Open(string.Empty);
    }
    /// <summary>
    /// 点击波打线触发的方法
    /// </summary>
    /// <param name="str"></param>
    public void _UserBoDaXianMessageToiOS(string str)
    {
        // "0" opens the delete panel; any other string opens the point panel and is passed along
        // unchanged.
        if (str.Equals("0"))
        {
            UIBaseManger.GetWindow<ClickDeleteBDXPanel>().Open(str);
        }
        else
        {
            UIBaseManger.GetWindow<ClickBoDaXianPointPanel>().Open(str);
        }

    }
    /// <summary>
    /// 手绘波打线触发的方法
    /// </summary>
    /// <param name="str"></param>
    public void _UserHandBoDaXianComplete(string str)
    {
        // Only "1" is handled. It restores the left menu and top panel and closes both
        // baseboard-line panels; other values are ignored.
        if (str.Equals("1"))//绘制完成
        {
            UIBaseManger.GetWindow<LeftMenuManger>().Open(string.Empty);
            UIBaseManger.GetWindow<ClickShowBoDaXianPanel>().Close();
            UIBaseManger.GetWindow<ClickBoDaXianPointPanel>().Close();
            UIBaseManger.GetWindow<TopOpratePanel>().Open(string.Empty);
        }
    }
    #endregion
    #region 吊顶
    public void _UserDoubleCeilingPartition()
    {
        // Both menus are hidden before the ceiling-drawing panel opens, so only that panel's
        // controls stay visible.
        UIBaseManger.GetWindow<TopOpratePanel>().Close();
        UIBaseManger.GetWindow<LeftMenuManger>().Close();
        UIBaseManger.GetWindow<ClickDrawCeilPanel>().Open(string.Empty);
    }
    public bool IsShowTips { get; private set; }
    /// <summary>
    /// 手绘吊顶反馈信息
    /// </summary>
    /// <param name="str"></param>
    public void _UserExitCeilingDrawFeedbackInformation(string str)
    {
        // "0" gives false and any other string gives true; the value stays until the next message.
        IsShowTips = str.Equals("0") ? false : true;
    }
    /// <summary>
    /// 关闭气泡（black）储存界面
    /// </summary>
    public void _UserCloseCeilingDrawView()
    {

    }
    /// <summary>
    /// 编辑吊顶单个参数
    /// </summary>
    /// <param name="str"></param>
    public void _UserDoubleCeilingPartitionModify(string str)
    {
        UIBaseManger.GetWindow<ClickCeilModifyPanel>().Open(str);
    }
    /// <summary>
    /// 手绘吊顶设置
    /// </summary>
    public void _UserDrawCeilingPartitionEnd()
    {
        // Marks the end of hand-drawn ceiling input on the drawing panel.
        UIBaseManger.GetWindow<ClickDrawCeilPanel>().DrawState = false;
    }
    #endregion
    #endregion
    public OntapRoomJson OntapRoomJson { get; private set; }
    /// <summary>
    /// 返回选中的RoomStyleAndType ID(发送数据)
    /// </summary>
    public void _UserReturnRoomStyleAndTypeID(string str)
    {
        // Each message replaces the stored value; no UI is touched here.
        this.OntapRoomJson = JsonMapper.ToObject<OntapRoomJson>(str);
    }
    #region IOS暂时不能用
    //returnUnuserdProducts
    public returnUnuserdProducts ReturnData { get; private set; }
    /// <summary>
    /// ios与UNU通信返回数据加载空间以及风格
    /// </summary>
    /// <param name="str"></param>
    public void _UserReturnUnuserdProducts(string str)
    {
        // ReturnData is assigned before ShowUsedPanel runs, so anything reading it during that
        // call sees the new data.
        ReturnData = JsonMapper.ToObject<returnUnuserdProducts>(str);
        UIBaseManger.GetWindow<LeftMenuManger>().OpenSinglePanel<AIRoomPanel>().ShowUsedPanel();
        //清除loadingbox包
        AiRoomCancelPanel.Instance.Close();
    }
    /// <summary>
    /// 户型下是否有保存过的数据
    /// </summary>
    /// <param name="str"></param>
    public void _UserReturniOSAiRoomHaveDataIsContinue(string str)
    {
        // The cancel panel is always closed first. "1" warns that furniture except doors, windows
        // and openings will be cleared. "2" and "3" add that room function and style change too,
        // and other values show nothing.
        AiRoomCancelPanel.Instance.Close();
        switch (str)
        {
            case "1":
                UIBaseManger.GetWindow<ContinueAIRoomPanel>().SetContent("该操作会清空房间中除门，窗，垭口外的所有家具，是否继续？");
                break;
            case "2":
            case "3":
                UIBaseManger.GetWindow<ContinueAIRoomPanel>().SetContent("该操作会清空房间中除门，窗，垭口外的所有家具并且修改房间内功能及风格，是否继续？");
                break;
        }
    }
    /// <summary>
    /// 能否摆放回调方法
    /// </summary>
    /// <param name="str"></param>
    public void _UserReturnIsApplyNoopsuchePut(string str)
    {
        // "0" and "2" show an alert with a single confirm button and a no-op callback; "1", "3"
        // and any other value only close the cancel panel.
        AiRoomCancelPanel.Instance.Close();
        switch (str)
        {
            case "0":
                GlobalAlterPanel.Instance.Open("当前房间内未创建“门窗”，无法进行智能摆放，请返回创建", string.Empty, "确定", string.Empty, (_) => { });
                break;
            case "1":
                break;
            case "2":
                GlobalAlterPanel.Instance.Open("请拖动到房间中", string.Empty, "确定", string.Empty, (_) => { });
                break;
            case "3":
                break;
        }
    }
    /// <summary>
    /// 另存为新户型
    /// </summary>
    /// <param name="str"></param>
    public void _UserReturnSaveAsNewHouse(string str)
    {
    }
    /// <summary>
    /// ai成功返回
    /// </summary>
    public void _UserReturnAiRoomComplete()
    {
        AiRoomCancelPanel.Instance.Close();
        ZFTools.CloseLoadingPanel();
    }
    #endregion
    public void _UserSetLoadingView(string str)
    {
        // The whole handler does nothing when the loading panel is absent. "1" opens it, and every
        // other value requests closing.
        if (LoadingPanel.loadingPanel != null)
        {
            if (str.Equals("1"))
            {
                // isSaveData is consumed here, so only the first "1" after it is set opens the
                // panel with its default text.
                if (isSaveData)
                {
                    isSaveData = false;
                    LoadingPanel.loadingPanel.openLoading();
                }
                else
                {
                    LoadingPanel.loadingPanel.openLoading("正在加载，请稍候...");
                }
            }
            else
            {
                // While scene 1 is current and DrawRoomScript reports load2DOrGo3DScene, the close
                // request is ignored and the loading panel stays open.
                if (ZFTools.IsCurrentScene(1) && DrawRoomScript.drawRoomScript != null && DrawRoomScript.drawRoomScript.load2DOrGo3DScene)
                {
                    return;
                }
                else
                {
                    LoadingPanel.loadingPanel.closeLoading();
                }
            }
        }

    }
    public void _UserTwoClickCloseToIOSUI(string str)
    {
    }
    public void _UserDeleteLoadingBoxMessage()
    {
        UIBaseManger.GetWindow<DeleteLoadingBoxPanel>().Open(string.Empty);
    }
    /// <summary>
    /// 摆椅子
    /// </summary>
    /// <param name="json"></param>
    public void _UserCurrentAroundData(string json)
    {
        // The parsed data is only stored on the chair panel's Dto; nothing is opened here.
        AroundData data = JsonMapper.ToObject<AroundData>(json);

        UIBaseManger.GetWindow<PutTheChairPanel>().Dto = data;

    }
    /// <summary>
    /// 2d,3d取消 返回
    /// </summary>
    public void _return2D3DCancleFinsih()
    {
        // Shows a cancellation tip for 2 seconds, closes loading and clears the top panel's
        // GoandReturnState.
        AlertGlobalTipPanel.Instance.ShowTipsMessgae("取消成功", 2);
        ZFTools.CloseLoadingPanel();
        UIBaseManger.GetWindow<TopOpratePanel>().GoandReturnState = false;

    }
    /// <summary>
    /// 保存户型到数据库
    /// </summary>
    public void _UserHouseSaveToDataBase(string str)
    {
        UIBaseManger.GetWindow<TopOpratePanel>().DrawSpriteChange();
        // When saveStatus is 1, loading closes and the save-with-edit panel opens unless the user
        // is leaving the design. Otherwise the layout is saved against the selected client, or,
        // when no client is selected, the save-with-edit panel opens instead.
        if (PCController.saveStatus == 1)
        {
            ZFTools.CloseLoadingPanel();
            if (!PCController.backExitDesign)
            {
                UIBaseManger.GetWindow<SaveWithEditPanel>().Open(str);
            }
        }
        else
        {
            ClientsResponseData currentUserData = ZFTools.GetCurSelectClientDataJsonStr();
            if (currentUserData != null)
            {
                HouseLayoutSolutionDto HouseLayoutSolutionDto = JsonMapper.ToObject<HouseLayoutSolutionDto>(str);
                PCController.pcController.saveHouseLayoutSolution(HouseLayoutSolutionDto, currentUserData);
            }
            else
            {
                // Setting saveStatus to 1 sends later save messages into the first branch above.
                PCController.saveStatus = 1; //确保能保存退出
                ZFTools.CloseLoadingPanel();
                UIBaseManger.GetWindow<SaveWithEditPanel>().Open(str);
            }
        }
    }

    /// <summary>
    /// 接收报价单明细数据，来预览打印订单
    /// </summary>
    /// <param name="jsonValue"></param>
    public void _UserFnGetPrintData(string jsonValue)
    {
        // JsonValue must be assigned before Open so the quotation panel has the order data when it
        // opens.
        QuotationOrderPanel.Instance.JsonValue = jsonValue;
        QuotationOrderPanel.Instance.Open();
    }

    #region 测量相关的

    /// <summary>
    /// 接受来自ios的测量数据
    /// </summary>
    /// <param name="jsonValue"></param>
    public void _UserFnMeasureMentData(string jsonValue)
    {
        HouseUIManger.Instance.MeaasurePanel.Open(jsonValue);
    }


    #endregion


    /// <summary>
    /// unity是否知道方案拖拽产品是否添加到了本地数据库
    /// </summary>
    /// <param name="jsonValue"></param>
    public void _UserDragProDontAddLocal(string str)
    {
        // bool.Parse accepts "true" or "false" in any letter case and throws on other text. The
        // string is parsed twice, once for the property and once for DragEndHide.
        DragProAddedLocal = bool.Parse(str);
        DragImage.Instance.DragEndHide(bool.Parse(str));
    }

    /// <summary>
    /// 接收从右键收藏发送基本数据与收藏列表数据
    /// </summary>
    /// <param name="jsonValue"></param>
    public void _DesignHouseLayoutInfoToPC(string jsonValue)
    {
        PCController.pcController.BeginDesignByDesignHouseLayoutInfoData(jsonValue);
    }

    /// <summary>
    /// Unity Package 返回iOS端的ViewController
    /// </summary>
    public void __BackToIosView()
    {
        // Loads build index 0; this object survives because of DontDestroyOnLoad.
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }

    /// <summary>
    /// 显示上传状态
    /// </summary>
    public void ShowProgress(string value)
    {
        // Progress is forwarded only while the loading panel exists and is active, so updates sent
        // after it closes are dropped.
        if (LoadingPanel.loadingPanel != null && LoadingPanel.loadingPanel.gameObject.activeSelf)
        {
            LoadingPanel.loadingPanel.ShowProgress(value);
        }
    }

    /// <summary>
    /// Unity材质转换完成
    /// </summary>
    public void _UserMiniModelMaterialComplete()
    {
        UIBaseManger.Instance.Open();
    }

    /// <summary>
    /// 组合的数据
    /// </summary>
    public string GroupsData { get; set; }

    /// <summary>
    /// 接受组合数据
    /// </summary>
    /// <param name="jsonValue"></param>
    public void __UserCurrentGroupData(string jsonValue)
    {
        // Raw JSON is kept unparsed, and each call replaces it.
        GroupsData = jsonValue;
    }
    public void _UserClearCurrentProgramDataEnd(string clearEndStrMessage)
    {
        // Acts only in facsimile mode when SelectPicturePanel exists; the dialog callback receives
        // the chosen texture, its path and a success flag.
        if (UIBaseManger.GetWindow<TopOpratePanel>() != null && UIBaseManger.GetWindow<TopOpratePanel>().fascimlie && SelectPicturePanel.Instance != null)
        {
            SelectPicturePanel.Instance.OpenDiaogBack((texture, path, flag) =>
            {
                // Accepted when the flag is true and the texture is at most 4096 on both sides.
                // For example, 4096x3000 passes and its path is sent with backslashes turned into
                // forward slashes, while 4097x100 is rejected.
                if (flag && texture != null && texture.width <= 4096 && texture.height <= 4096)
                {
                    if (CUserInterface.userInterface != null)
                    {
                        CUserInterface.userInterface.facsimileImageFilePath(path.Replace("\\", "/"));
                    }
                }
                else
                {
                    // The size tip appears only for a loaded, oversized texture; a cancelled pick
                    // shows no tip. Every rejection reopens the draw-way panel and leaves
                    // facsimile mode.
                    if (texture != null && AlertGlobalTipPanel.Instance != null)
                    {
                        if (texture.width > 4096 || texture.height > 4096)
                        {
                            AlertGlobalTipPanel.Instance.ShowTipsMessgae("图片尺寸最大不能超过4096", 2f);
                        }
                    }
                    if (HouseUIManger.Instance != null && HouseUIManger.Instance.DrawWay != null)
                    {
                        HouseUIManger.Instance.DrawWay.Open();
                    }
                    if (UIBaseManger.GetWindow<TopOpratePanel>() != null)
                    {
                        UIBaseManger.GetWindow<TopOpratePanel>().fascimlie = false;
                    }
                }

            });
        }

    }
    /// <summary>
    /// 接收是否导入图片
    /// </summary>
    public void _UserLoadFacsimileImageEnd()
    {
        ZFTools.DebugInfo("调用临摹UI");
        //关闭其他界面包括二级联动的界面
        UIBaseManger.CloseOpenPane();
        UIBaseManger.GetWindow<FacsimilePanel>().Open(string.Empty);
    }
    /// <summary>
    /// 接收unity返回的临摹相关数据
    /// </summary>
    /// <param name="str"></param>
    public void _UserFacsimileRealScaleEnd(string json)
    {
        ZFTools.DebugInfo(string.Format("返回临摹的图片和图片尺寸：{0}", json));
        // UploadImage runs as a coroutine owned by this component, so it spreads over frames and
        // stops if this object is destroyed or deactivated.
        StartCoroutine(UIBaseManger.GetWindow<FacsimilePanel>().UploadImage(json));
    }

    public void _returnRenderCameraListToiOS(string json)
    {
    }
}
