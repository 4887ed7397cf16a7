/*
 * Tests for the 2D/3D design screen's bottom-right menu, the room dialog, the back prompt, the
 * engine's UnityToPC messages and picture tracing. Each test drives its own World with text
 * commands ("send", "click", "type", "frames") and then checks the live UI hierarchy and the
 * program data. Design logs in and loads a one-room plan. Win, Texts, Get and On look windows and
 * objects up by type name or by path. Each World is disposed at the end of its test, so no test
 * depends on another's state.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuAndMessageTests
{
    /// <summary>
    /// Both prefixes end in '/' so child names can be appended; Room.TrimEnd('/') gives the room
    /// panel object itself.
    /// </summary>
    const string Menu = "Canvas/RightBottomPanel/", Room = "Canvas/RoomChickMessage2DPanel/";
    /// <summary>
    /// The engine's click-room message with an empty name, style 1 and height 2800; the dialog's
    /// initial labels checked below ("未命名", "2800") follow from these values.
    /// </summary>
    const string RoomMsg = "send UnityToPC _UserRoomChickMessage2D {\"methodType\":\"ClickRoom\",\"paramsAry\":{\"RoomName\":\"\",\"roomStyleID\":1,\"RoomHeight\":2800}}";

    // Logs in and opens a new design whose plan holds the room r1 (the engine's load of a plan), in scene 1.
    static World Design(bool vip = false)
    {
        World w = new World();
        w.Service.SetVip(vip);
        w.Login();
        w.BeginDesign();
        // The plan data is a JSON string nested inside the JSON message, hence the doubly escaped
        // quotes; its single room has gUID r1, which is what R1 reads back.
        w.Run("send Engine fnLoadProgectList {\"houseLayoutSolutionID\":-1,\"houseLayoutSolutionData\":\"{\\\"RoomList\\\":[{\\\"gUID\\\":\\\"r1\\\",\\\"roomStyleID\\\":1}]}\",\"RoomGUID\":\"r1\",\"UserCompanyRange\":\"民用\"}");
        return w;
    }

    static GameObject Win(string type)
    {
        // Searches inactive windows too, so closed windows can be found and their activeSelf
        // checked; the match is on the exact runtime type name, and First throws if no window has
        // it.
        return UIBaseManger.Instance.GetComponentsInChildren<UIBase>(true).First(u => u.GetType().Name == type).gameObject;
    }

    static string Texts(string type)
    {
        // Joins every Text, inactive ones included, with '|' so Assert.Contains can look for a
        // phrase anywhere in the window.
        return string.Join("|", Win(type).GetComponentsInChildren<Text>(true).Select(t => t.text));
    }

    static T Get<T>(string path)
    {
        return PlayerHost.Find(path).GetComponent<T>();
    }

    static bool On(string path)
    {
        return PlayerHost.Find(path).activeInHierarchy;
    }

    /// <summary>
    /// Read anew on each use, so it always reflects the currently loaded program data.
    /// </summary>
    static RoomDto R1 => ShareMethods.currentProgramData.RoomList[0];

    [Fact]
    public void Menu3DButtonsFoldTheMenuExceptCaptureAndOpenTheirWindows()
    {
        using (World w = Design())
        {
            Toggle tog = Get<Toggle>(Menu + "menuTog");
            // Going to 3D first makes menuTog show the 3D panel instead of the 2D one.
            w.Run("send UnityToPC _ClickMapGoto3D");
            // Each pair is a 3D menu button and the window it should open; captureBtn is handled
            // after the loop because it leaves the menu open.
            foreach (var (btn, window) in new[] { ("renderBtn", "VipPanel"), ("GeneratePanoBtn", "GenerateKrPanoNavUrlPanel"), ("libraryBtn", "PictureLibraryPanel"), ("saveBtn", "SaveWithEditPanel"), ("quotaionBtn", "QuotationOrderPanel") })
            {
                w.Run("click " + Menu + "menuTog");
                Assert.True(On(Menu + "menu3dPanel") && !On(Menu + "menu2dPanel"));
                w.Run("click " + Menu + "menu3dPanel/" + btn);
                Assert.False(tog.isOn);
                // Without VIP, renderBtn opens VipPanel when a network is available and otherwise
                // only shows the no-network tip; every other button must open its window. The
                // button name labels a failure.
                Assert.True(NetworkInterface.GetIsNetworkAvailable() || btn != "renderBtn" ? Win(window).activeSelf : w.Tip() == "没有检查到网络，请检查网络", btn);
                // The toggle goes off at once, but the panel only disappears after some frames, so
                // it is checked after 20.
                w.Run("frames 20");
                Assert.False(On(Menu + "menu3dPanel"));
            }
            w.Run("click " + Menu + "menuTog");
            // Capture keeps the menu open and shows the finished tip; the bare click that follows
            // then folds the menu.
            w.Run("click " + Menu + "menu3dPanel/captureBtn");
            Assert.True(tog.isOn);
            Assert.Equal("拍照完成", w.Tip());
            w.Run("click");
            Assert.False(tog.isOn);
        }
    }

    [Fact]
    public void RenderOpensTheRenderPanelForVip()
    {
        using (World w = Design(true))
        {
            w.Run("send UnityToPC _ClickMapGoto3D");
            w.Run("click " + Menu + "menuTog");
            w.Run("click " + Menu + "menu3dPanel/renderBtn");
            // The render panel can only open with a network, so its checks are skipped offline;
            // VipPanel must stay closed either way for a VIP user.
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                Assert.Equal("Normal", Win("RenderImagePanel").GetComponent<RenderImagePanel>().JsonValue);
                Assert.True(Win("RenderImagePanel").activeSelf);
            }
            Assert.False(Win("VipPanel").activeSelf);
        }
    }

    [Fact]
    public void MenuToggleColoursAndCancelsTheDrawingOrSelectionIn2D()
    {
        using (World w = Design())
        {
            RightBottomPanel panel = Win("RightBottomPanel").GetComponent<RightBottomPanel>();
            DrawRoomScript draw = DrawRoomScript.drawRoomScript;
            // Drawing mode and its toggle are switched on so the test can show that opening the
            // menu cancels them.
            draw.isDrawRoom = true;
            Get<Toggle>("Canvas/TopOpratePanel/drawTog").isOn = true;
            w.Run("click " + Menu + "menuTog");
            // Open state: image and text white; the closed state below uses the green image and
            // the dark grey text.
            Assert.Equal(Color.white, panel.menuImage.color);
            Assert.Equal(Color.white, panel.menuText.color);
            Assert.True(On(Menu + "menu2dPanel") && !On(Menu + "menu3dPanel"));
            Assert.False(draw.isDrawRoom);
            Assert.False(Get<Toggle>("Canvas/TopOpratePanel/drawTog").isOn);

            w.Run("click " + Menu + "menuTog");
            Assert.Equal(PCController.textGreenColor, panel.menuImage.color);
            Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1f), panel.menuText.color);
            // As in 3D, the panel folds a few frames after the toggle.
            w.Run("frames 20");
            Assert.False(On(Menu + "menu2dPanel"));

            // The chained assignment makes the chosen wall and the tapped object the same object,
            // and a room is selected too; opening the menu must clear all three.
            draw.curChooseWall = draw.ontapGObj = new GameObject("wall");
            draw.curSelectRoomGUID = "r1";
            w.Run("click " + Menu + "menuTog");
            Assert.True(draw.curChooseWall == null && draw.ontapGObj == null && draw.curSelectRoomGUID == null);
        }
    }

    [Fact]
    public void RoomDialogShowsTheRoomAndServiceTypesAndConfirmChangesTheRoom()
    {
        using (World w = Design())
        {
            w.Run(RoomMsg);
            Assert.True(On(Room.TrimEnd('/')));
            Assert.Equal("未命名", Get<Text>(Room + "functionDrop/Label").text);
            Assert.Equal("现代简约", Get<Text>(Room + "styleDrop/Label").text);
            Assert.Equal("2800", Get<InputField>(Room + "heigtInput").text);
            // Waits until the three range types are loaded and loading has ended; the dialog is
            // then closed and reopened so its function list is built from the loaded data.
            Assert.True(w.Until(() => RoomStyleAndType.Instance.CurrentRangeType.Count == 3 && !LoadingPanel.loadingPanel.gameObject.activeSelf));
            w.Run("click " + Room + "closeBtn");
            w.Run(RoomMsg);
            // The function list starts with a placeholder and ends with the custom entry, with the
            // loaded types in between.
            Assert.Equal(new[] { "请选择", "客厅", "卧室", "厨房", "自定义+" }, Get<Dropdown>(Room + "functionDrop").options.Select(o => o.text));

            // "type" on a dropdown picks the option with that text.
            w.Run("type " + Room + "functionDrop 卧室");
            w.Run("type " + Room + "styleDrop 北欧");
            w.Run("type " + Room + "heigtInput 3000");
            w.Run("click " + Room + "sureBtn");
            Assert.False(On(Room.TrimEnd('/')));
            Assert.Equal("卧室", R1.name);
            // Picking 北欧 changes the style from 1 (the message's value) to 2.
            Assert.Equal(2, R1.roomStyleID);
        }
    }

    [Fact]
    public void RoomDialogRefusesBadHeightNeedsACustomNameAndDeletesAfterAsking()
    {
        using (World w = Design())
        {
            w.Run(RoomMsg);
            // A height of 9 is refused: the dialog stays open and the room keeps no name.
            w.Run("type " + Room + "heigtInput 9");
            w.Run("click " + Room + "sureBtn");
            Assert.True(On(Room.TrimEnd('/')));
            Assert.Null(R1.name);
            // 100000001 is refused as well.
            w.Run("type " + Room + "heigtInput 100000001");
            w.Run("click " + Room + "sureBtn");
            Assert.True(On(Room.TrimEnd('/')));

            // The wait's result is not asserted here; it only gives the type list time to load
            // before the dialog is reopened.
            w.Until(() => RoomStyleAndType.Instance.CurrentRangeType.Count == 3);
            w.Run("click " + Room + "closeBtn");
            w.Run(RoomMsg);
            // Choosing the custom entry shows the name field and disables confirm until a name is
            // typed.
            w.Run("type " + Room + "functionDrop 自定义+");
            Button sure = Get<Button>(Room + "sureBtn");
            Assert.True(On(Room + "CustomField"));
            Assert.False(sure.interactable);
            w.Run("type " + Room + "CustomField 书房");
            Assert.True(sure.interactable);
            w.Run("click " + Room + "sureBtn");
            Assert.Equal("书房", R1.name);

            w.Run(RoomMsg);
            // Delete first asks in ClickToDeletePanel; closing it leaves DeleteStatus at 0, and
            // only its sure button sets 1 and closes both panels.
            w.Run("click " + Room + "delBtn");
            Assert.Contains("删除房间", Texts("ClickToDeletePanel"));
            w.Run("click Canvas/ClickToDeletePanel/closeBtn");
            Assert.Equal(0, R1.DeleteStatus);
            w.Run("click " + Room + "delBtn");
            w.Run("click Canvas/ClickToDeletePanel/sureBtn");
            Assert.Equal(1, R1.DeleteStatus);
            Assert.False(On(Room.TrimEnd('/')) || Win("ClickToDeletePanel").activeSelf);
        }
    }

    [Fact]
    public void BackPromptAsksByStateAndConfirmLeavesTheDesign()
    {
        using (World w = Design())
        {
            // The argument picks the prompt: 1 asks whether to save the sample room.
            w.Run("send UnityToPC _ModifyRecordMessageIOS 1");
            Assert.Contains("是否保存样板间？", Texts("NewBuildPanel"));
            // A do-nothing callback is in RoomStyleAndType's update list while argument 2 is sent,
            // and is removed before argument 0 so it doesn't carry into the last prompt.
            Action<float> poll = dt => { };
            RoomStyleAndType.Instance.AddOnUpdate(poll);
            w.Run("send UnityToPC _ModifyRecordMessageIOS 2");
            Assert.Contains("有渲染图未完成是否返回？", Texts("NewBuildPanel"));
            RoomStyleAndType.Instance.RemoveUpdate(poll);
            w.Run("send UnityToPC _ModifyRecordMessageIOS 0");
            Assert.Contains("确定返回？", Texts("NewBuildPanel"));
            w.Run("click Canvas/NewBuildPanel/sureBtn");
            // Confirming leaves the design: scene 0 is loaded and the current program data is
            // cleared.
            Assert.True(w.Until(() => ZFTools.IsCurrentScene(0)));
            Assert.Null(ShareMethods.currentProgramData);
        }
    }

    [Fact]
    public void EngineMessagesOpenTheirWindowsByRoute()
    {
        using (World w = Design())
        {
            // Each case is a message, the window it must open, and text the window must contain.
            // An empty text always passes Contains, and "2D"/"3D" checks PutChairGroupPanel.Is3D
            // instead of the window's text.
            var cases = new[]
            {
                ("_UserHouseChickMessage2D {\"isGroup\":1,\"Type\":0}", "ClickFurnitureGroupPanel", ""),
                ("_UserHouseChickMessage2D {\"isGroup\":0,\"Type\":2}", "HouseClickMessagePanel", ""),
                ("_UserHouseChickMessage2D {\"isGroup\":1,\"Type\":2}", "PutChairGroupPanel", "2D"),
                ("_UserHouseChickEvent3D {\"isGroup\":2,\"Type\":5}", "PutChairGroupPanel", "3D"),
                ("_UserHouseChickEvent3D {\"isGroup\":0,\"Type\":1}", "HouseChick3DEventPanel", ""),
                ("_UserWindowAndDoorChickMessage2D {\"methodType\":\"ClickWall\"}", "ClickWindowAndDoor", ""),
                ("_UserWindowAndDoorChickMessage2D {\"methodType\":\"ClickDoor\"}", "ClickDoorPanel", ""),
                ("_UserSplitGroupAlert", "DeleteMessagePanel", "确定拆分组合?"),
                ("_UserLongpressDeleteWall", "DeleteMessagePanel", "确定删除墙?"),
                ("_UserLongpressDeleteRoom", "DeleteMessagePanel", "确定删除房间？"),
                ("_newAlertCommonToast {\"message\":\"MoreYaoXian\"}", "AlertGlobalTipPanel", "一面墙不允许放置超过两条腰线"),
                ("_return2D3DCancleFinsih", "AlertGlobalTipPanel", "取消成功"),
                ("_UserBoDaXianMessageToiOS 0", "ClickDeleteBDXPanel", ""),
                ("_UserBoDaXianMessageToiOS 1", "ClickBoDaXianPointPanel", ""),
                ("_UserReturniOSAiRoomHaveDataIsContinue 2", "ContinueAIRoomPanel", "修改房间内功能及风格"),
                ("_UserReturnIsApplyNoopsuchePut 0", "GlobalAlterPanel", "无法进行智能摆放"),
                ("_UserReturnIsApplyNoopsuchePut 2", "GlobalAlterPanel", "请拖动到房间中"),
                ("_UserReturnUnuserdProducts {}", "AIRoomPanel", ""),
                ("_UserCurrentAroundData {}", "PutTheChairPanel", ""),
                ("_UserFnGetPrintData [{\"ID\":101}]", "QuotationOrderPanel", "[{\"ID\":101}]"),
                ("_UserFnMeasureMentData {\"length\":3600}", "MeasurePanel", "3600"),
            };
            foreach (var (message, window, text) in cases)
            {
                // Closing the window first makes activeSelf prove that this message opened it.
                Win(window).GetComponent<UIBase>().Close();
                w.Run("send UnityToPC " + message);
                Assert.True(Win(window).activeSelf, message);
                Assert.Contains(text, text == "2D" || text == "3D" ? (Win(window).GetComponent<PutChairGroupPanel>().Is3D ? "3D" : "2D") : Texts(window));
            }
            // Without includeInactive only open windows are counted; this message (isGroup 1, Type
            // 5, in 2D) must open none.
            int open = UIBaseManger.Instance.GetComponentsInChildren<UIBase>().Length;
            w.Run("send UnityToPC _UserHouseChickMessage2D {\"isGroup\":1,\"Type\":5}");
            Assert.Equal(open, UIBaseManger.Instance.GetComponentsInChildren<UIBase>().Length);
        }
    }

    [Fact]
    public void EngineStateMessagesSetBarsLoadingCeilingAndData()
    {
        using (World w = Design())
        {
            w.Run("send UnityToPC _UserUndoRedoDisplayStatus {\"canUndo\":true,\"canRedo\":false}");
            Assert.True(Get<Button>("Canvas/TopOpratePanel/undoBtn").interactable);
            Assert.False(Get<Button>("Canvas/TopOpratePanel/redoBtn").interactable);

            // With isSaveData set, the first loading message shows the panel with empty text, and
            // a repeat fills in the loading text.
            UnityToPC.isSaveData = true;
            w.Run("send UnityToPC _UserSetLoadingView 1");
            Assert.True(Win("LoadingPanel").activeSelf);
            Assert.Equal("", LoadingPanel.loadingPanel.loadingText.text);
            w.Run("send UnityToPC _UserSetLoadingView 1");
            Assert.Equal("正在加载，请稍候...", LoadingPanel.loadingPanel.loadingText.text);
            // While load2DOrGo3DScene is true, argument 0 keeps the loading panel up; it only
            // closes once the flag is false.
            DrawRoomScript.drawRoomScript.load2DOrGo3DScene = true;
            w.Run("send UnityToPC _UserSetLoadingView 0");
            Assert.True(Win("LoadingPanel").activeSelf);
            DrawRoomScript.drawRoomScript.load2DOrGo3DScene = false;
            w.Run("send UnityToPC _UserSetLoadingView 0");
            Assert.False(Win("LoadingPanel").activeSelf);

            // Ceiling partition hides the top and left menus and keeps the draw panel's confirm
            // disabled until the end message arrives.
            w.Run("send UnityToPC _UserDoubleCeilingPartition");
            Assert.False(Win("TopOpratePanel").activeSelf || Win("LeftMenuManger").activeSelf);
            Assert.False(Get<Button>("Canvas/ClickDrawCeilPanel/sureBtn").interactable);
            w.Run("send UnityToPC _UserDrawCeilingPartitionEnd");
            Assert.True(Get<Button>("Canvas/ClickDrawCeilPanel/sureBtn").interactable);
            // The point panel is opened first so that the hand-complete message can be seen
            // closing it and restoring both menus.
            w.Run("send UnityToPC _UserBoDaXianMessageToiOS 1");
            w.Run("send UnityToPC _UserHandBoDaXianComplete 1");
            Assert.True(Win("TopOpratePanel").activeSelf && Win("LeftMenuManger").activeSelf && !Win("ClickBoDaXianPointPanel").activeSelf);

            // The argument "True" is read as a bool, and both flags are set from it.
            w.Run("send UnityToPC _UserDragProDontAddLocal True");
            Assert.True(UnityToPC.unityToPC.DragProAddedLocal && DragImage.Instance.AddedLocal);
            w.Run("send UnityToPC __UserCurrentGroupData {\"groups\":[1]}");
            Assert.Equal("{\"groups\":[1]}", UnityToPC.unityToPC.GroupsData);
            // Going back reaches scene 0 within this one command, without waiting.
            w.Run("send UnityToPC __BackToIosView");
            Assert.True(ZFTools.IsCurrentScene(0));
        }
    }

    [Fact]
    public void TracingTakesImagesUpTo4096AndRefusesLarger()
    {
        using (World w = new World())
        {
            // The limit applies to each side: 4097×100 is refused although its area is small,
            // while 4096×4096 is accepted.
            string big = Png(w, "big.png", 4097, 100), fit = Png(w, "fit.png", 4096, 4096);
            // A new design with nothing to load opens with the draw-way chooser.
            w.BeginDesign();
            Assert.True(Win("DrawWayPanel").activeSelf);
            w.Run("click Canvas/DrawWayPanel/facsimileBtn");
            Assert.True(Win("SelectPicturePanel").activeSelf);
            w.Run("type Canvas/SelectPicturePanel/pathInput " + big);
            w.Run("click Canvas/SelectPicturePanel/sureBtn");
            Assert.Equal("图片尺寸最大不能超过4096", w.Tip());
            Assert.True(Win("DrawWayPanel").activeSelf);
            // A refused picture keeps the tracing flag off and returns to the draw-way chooser.
            Assert.False(UIBaseManger.GetWindow<TopOpratePanel>().fascimlie);

            UIBaseManger.GetWindow<TopOpratePanel>().fascimlie = true;
            w.Run("send UnityToPC _ModifyRecordMessageIOS 0");
            w.Run("type Canvas/SelectPicturePanel/pathInput " + fit);
            w.Run("click Canvas/SelectPicturePanel/sureBtn");
            // The stored path uses forward slashes, so the expected path has its backslashes
            // replaced.
            Assert.Equal(fit.Replace("\\", "/"), CUserInterface.userInterface.facsimileImagePath);
            Assert.True(Win("FacsimilePanel").activeSelf);
        }
    }

    // A PNG header is all a picture's size needs.
    static string Png(World w, string name, int width, int height)
    {
        // 24 bytes reach just past the height field. Only the first four signature bytes and the
        // two sizes are set, and the rest stay zero. Width and height go at offsets 16 and 20,
        // big-endian, where PNG's first (IHDR) chunk keeps them.
        byte[] b = new byte[24];
        "\x89PNG".Select(c => (byte)c).ToArray().CopyTo(b, 0);
        BinaryPrimitives.WriteInt32BigEndian(b.AsSpan(16), width);
        BinaryPrimitives.WriteInt32BigEndian(b.AsSpan(20), height);
        // Written under the world's persistent path, which the picture panel's path input then
        // takes.
        string path = Path.Combine(w.PersistentPath, name);
        File.WriteAllBytes(path, b);
        return path;
    }
}
