/*
 * Connects the UI and the PC host to the design held in ShareMethods.currentProgramData: the host
 * calls the fn methods, which read or change that shared design and answer through
 * UnityToPC.unityToPC. Awake publishes the instance as userInterface, and Start opens the design
 * that PCController.curHouseLayoutJson holds, so that JSON must be set before the design scene
 * starts. Loading a design starts the AutoSave timer, and clearing it with QuitUnity stops it. The
 * room and cloud-render methods act on the room whose GUID is ShareMethods.currentClickRoomGUID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using LitJson;
using Athena.Calculte;
using LantaviaService;
using ZalviRex;

/// <summary>
/// Bridge from the UI to the design engine: acts on ShareMethods.currentProgramData and answers
/// through UnityToPC where the engine replies.
/// </summary>
public class CUserInterface : MonoBehaviour
{
    public static CUserInterface userInterface;

    /// <summary> 添加灯光模式 </summary>
    public bool isAddLight;
    /// <summary> 云渲染取景状态 </summary>
    public bool isCloudRenderStatus;
    /// <summary> 临摹图路径 </summary>
    public string facsimileImagePath;

    void Awake()
    {
        userInterface = this;
    }

    /// <summary> 进入设计场景时打开 PCController 准备好的方案 </summary>
    void Start()
    {
        // With no prepared JSON nothing is loaded here, and the loading view is left as it is.
        if (!string.IsNullOrEmpty(PCController.curHouseLayoutJson))
        {
            fnLoadProgectList(PCController.curHouseLayoutJson);
        }
    }

    public static void fnSetLoading(string str)
    {
        // Skipped when no UnityToPC instance exists, so it can be called before that object is
        // built.
        if (UnityToPC.unityToPC != null)
        {
            UnityToPC.unityToPC._UserSetLoadingView(str);
        }
    }

    /// <summary>
    /// Opens the design a PlayU3DData JSON names: its saved data, or a new empty design. Starts the
    /// autosave timer and hides the loading view.
    /// </summary>
    public void fnLoadProgectList(string playU3DDataJson)
    {
        PlayU3DData data = JsonConvert.DeserializeObject<PlayU3DData>(playU3DDataJson);
        if (DrawRoomScript.drawRoomScript != null)
        {
            // Only the exact value 民用 selects home mode; any other range, including null, selects
            // office mode.
            DrawRoomScript.drawRoomScript.AppCurrentMode = data.UserCompanyRange == "民用" ? AppMode.HomeMode : AppMode.OfficeMode;
        }
        HouseLayoutSolutionDto plan;
        // No saved data: a fresh design with a new GUID, id -1 and empty wall and product lists.
        if (string.IsNullOrEmpty(data.houseLayoutSolutionData))
        {
            plan = NewProgramData(Guid.NewGuid().ToString(), data.HouseLayoutSolutionName, data.ClientGUID, data.ProviderVersion);
            // A new design with nothing to load begins with the choice of how to draw it.
            if (string.IsNullOrEmpty(data.DesignInfoDataJson) && HouseUIManger.Instance != null)
            {
                HouseUIManger.Instance.DrawWay.Open(string.Empty);
            }
        }
        else
        {
            plan = JsonConvert.DeserializeObject<HouseLayoutSolutionDto>(data.houseLayoutSolutionData);
        }
        // -1 opens the design as a new solution.
        plan.id = data.houseLayoutSolutionID;
        // The previous design is replaced outright; the view starts in 2D, and the clicked room
        // comes from the load data.
        ShareMethods.currentProgramData = plan;
        ShareMethods.currentClickRoomGUID = data.RoomGUID;
        ShareMethods.is3D = false;
        // Resetting the timer gives a full autoSaveInterval (300 seconds by default) before the
        // first autosave.
        AutoSave.beginAutoSaveTime = true;
        AutoSave.autoSaveCurTimer = 0f;
        fnSetLoading("0");
    }

    private static HouseLayoutSolutionDto NewProgramData(string gUID, string name, string clientGUID, int providerVersion)
    {
        return new HouseLayoutSolutionDto
        {
            gUID = gUID,
            id = -1,
            name = name,
            ClientGUID = clientGUID,
            ProviderVersion = providerVersion,
            WallList = new List<RoomWallDto>(),
            RoomProductDtoList = new List<RoomProductDto>()
        };
    }

    /// <summary> 保存到云端成功：本地缓存更新为保存的方案 </summary>
    public void fnSaveProgramDataSuccess()
    {
        // Runs ShareMethods' cache write as a coroutine of this component, so destroying this
        // object stops it.
        StartCoroutine(ShareMethods.shareMethods.writeCurHouseLayoutDataJsonStr());
    }

    /// <summary>
    /// "QuitUnity" closes the design; "ClearView" empties it (same solution) before tracing.
    /// </summary>
    public void fnClearCurrentProgramData(string mode)
    {
        // Kept before the swap so that ClearView can copy the identity of the design it empties.
        HouseLayoutSolutionDto plan = ShareMethods.currentProgramData;
        if (mode == "QuitUnity")
        {
            ShareMethods.currentProgramData = null;
            AutoSave.beginAutoSaveTime = false;
        }
        else if (plan != null)
        {
            // For example, a design with id 42 becomes an empty design that still has id 42 and
            // the same GUID, name, client and version, instead of a new design with id -1.
            ShareMethods.currentProgramData = NewProgramData(plan.gUID, plan.name, plan.ClientGUID, plan.ProviderVersion);
            ShareMethods.currentProgramData.id = plan.id;
        }
        // The reply is sent in every case, even when there was no design to clear.
        UnityToPC.unityToPC._UserClearCurrentProgramDataEnd(mode);
    }

    /// <summary> 导入临摹图：先通知导入完成，再返回图片和比例 </summary>
    public void facsimileImageFilePath(string path)
    {
        facsimileImagePath = path;
        // The import end is reported before the scale, and the scale is always 1.0.
        UnityToPC.unityToPC._UserLoadFacsimileImageEnd();
        UnityToPC.unityToPC._UserFacsimileRealScaleEnd(JsonConvert.SerializeObject(new { imagePath = path, realScale = 1.0 }));
    }

    public void fnOpenOrCloseAddLight(string str)
    {
        // Any value other than Open, including null, turns the mode off.
        isAddLight = str == "Open";
    }

    /// <summary> 放弃添加的灯光并退出添加灯光模式 </summary>
    public void fnQuitAddLight()
    {
        CHouse3D.cHouse3D.resetAddLight();
        isAddLight = false;
    }

    public void fnResetAddLight()
    {
        CHouse3D.cHouse3D.resetAddLight();
    }

    public void fnSetCloudRenderStatus(string str)
    {
        isCloudRenderStatus = str == "1";
    }

    /// <summary> 生成渲染json，返回前交给 UnityToPC.RenderResultJson </summary>
    public void fnGetCloudRenderJSON()
    {
        HouseLayoutSolutionDto plan = ShareMethods.currentProgramData;
        // A missing design gives a null SolutionGUID rather than an error; the light values come
        // from the scene's CHouse3D, and the panorama flag comes from CSencesController, which
        // creates itself on first use.
        string json = JsonConvert.SerializeObject(new
        {
            SolutionGUID = plan == null ? null : plan.gUID,
            RoomGUID = ShareMethods.currentClickRoomGUID,
            IsPanorama = CSencesController.Instance.isCloudPanorama,
            LightPackage = CHouse3D.cHouse3D.curSelectRenderLightPackage,
            CloudLight = CHouse3D.cHouse3D.cloudLightOn,
            AddLightCount = CHouse3D.cHouse3D.addLights.Count
        });
        UnityToPC.unityToPC._UserCreateCloudRenderResultEnd(json);
    }

    /// <summary> 照片列表里加入待出图的云渲染（属于当前房间） </summary>
    public void fnAddCloudRenderToPhotoList(string json)
    {
        AddScreenshotRelationship add = JsonMapper.ToObject<AddScreenshotRelationship>(json);
        // The entry starts with empty URLs; fnChangeCloudRenderProgress fills them when the render
        // reports progress under the same CloudRenderID.
        ShareMethods.currentProgramData.solutionTextures.Add(new SolutionTextureData
        {
            gUID = add.gUID,
            RoomGUID = ShareMethods.currentClickRoomGUID,
            Type = add.Type,
            CloudRenderID = add.CloudRenderID,
            CloudRenderProgress = add.CloudRenderProgress,
            downLoadUrl = string.Empty,
            downLoadAllUrl = string.Empty,
            SmallImageUrl = string.Empty
        });
    }

    public void fnChangeCloudRenderProgress(string json)
    {
        SetRenderProgressData progress = JsonMapper.ToObject<SetRenderProgressData>(json);
        // Every entry with that render ID is updated, and none if the ID is unknown; null URLs
        // become empty strings, and the full-size URL copies the download URL.
        foreach (SolutionTextureData texture in ShareMethods.currentProgramData.solutionTextures)
        {
            if (texture.CloudRenderID == progress.RenderID)
            {
                texture.CloudRenderProgress = progress.RenderProgress;
                texture.downLoadUrl = progress.ImageURL ?? string.Empty;
                texture.downLoadAllUrl = texture.downLoadUrl;
                texture.SmallImageUrl = progress.SmallImageURL ?? string.Empty;
            }
        }
    }

    public void fnDeleteSolutionTexture(string guid)
    {
        // Removes every texture with that GUID; an unknown GUID changes nothing.
        ShareMethods.currentProgramData.solutionTextures.RemoveAll(texture => texture.gUID == guid);
    }

    public void fnProCaptureEffectPicture(string str)
    {
        UnityToPC.unityToPC._UserCaptureEffectPictureEnd();
    }

    /// <summary> 保存：把当前方案json交给 UnityToPC._UserHouseSaveToDataBase </summary>
    public void fnModifySaveDataBase(string json)
    {
        // Without an open design, nothing is sent to UnityToPC.
        if (ShareMethods.currentProgramData != null)
        {
            UnityToPC.unityToPC._UserHouseSaveToDataBase(JsonMapper.ToJson(ShareMethods.currentProgramData));
        }
    }

    /// <summary> 报价单明细：方案的产品列表 </summary>
    public void fnGetPrintData()
    {
        UnityToPC.unityToPC._UserFnGetPrintData(JsonConvert.SerializeObject(ShareMethods.currentProgramData.ProductsList));
    }

    /// <summary>
    /// Room command (ChangeType) for the last clicked room: "delete_Room" deletes it, "sure_ChangeRoom"
    /// applies its name and style.
    /// </summary>
    public void fnModify2DWall(string json)
    {
        ChangeType command = JsonMapper.ToObject<ChangeType>(json);
        // Null entries are skipped; if no room matches the clicked GUID, the command is ignored.
        RoomDto room = ShareMethods.currentProgramData.RoomList.Find(item => item != null && item.gUID == ShareMethods.currentClickRoomGUID);
        if (room == null)
        {
            return;
        }
        if (command.methodType == "delete_Room")
        {
            // Deletion only flags the room with DeleteStatus 1; the room stays in RoomList.
            room.DeleteStatus = 1;
        }
        else
        {
            // Any methodType other than delete_Room is applied as the change, not only
            // sure_ChangeRoom.
            room.name = command.paramsAry.RoomName;
            room.roomStyleID = command.paramsAry.roomStyleID;
        }
    }
}
