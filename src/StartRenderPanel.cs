/*
 * Submits a cloud render of the current scene and follows its progress until it finishes or fails.
 * The render button builds the request from UnityToPC's RenderResultJson and submits it;
 * RenderCallBack then registers a screenshot entry under a fresh GUID and starts polling by adding
 * OnUpdate to RoomStyleAndType's update list. OnUpdate queries the status every five-plus seconds,
 * and StatusCallBack forwards progress through ReturnProgressData to CUserInterface and an open
 * PictureLibraryPanel. Polling ends through renderAlert on completion (3) or failure (4).
 * CameraState and RenderState keep the camera settings window and the render button in step with
 * their flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartRenderPanel : UIBase
{
    public Button closeBtn, lightBtn, cameraBtn, renderBtn;
    [HideInInspector]
    public int imageType = 0;
    public int curRenderPixelWidth, curRenderPixelHeight;

    private int renderTaskID;
    /// <summary> 按秒计时器 </summary>
    private int nowTimer;
    /// <summary> 上传页面实时渲染进度信息json对象 </summary>
    private SetRenderProgressData setRenderData;
    /// <summary> 摄像机功能物体打开状态 </summary>
    private bool cameraState = false;
    private bool renderState = false;
    [HideInInspector]
    public bool IsRenderSave = false;
    private float _elpise;
    /// <summary> 600秒：平均渲染耗时（十分钟左右） </summary>
    private float timerCount = 600;

    /// <summary> 临时缓存的GUID（用于判断 在未出图的情况下退出页面） </summary>
    public string tempGUID{ get; set; }

    /// <summary>
    /// Assigning the current value does nothing; true opens the CameraSettingPanel window and false
    /// closes it, before the flag is stored.
    /// </summary>
    public bool CameraState {
        get { return cameraState; }
        set {
            if (cameraState == value) {
                return;
            }
            if (value) {
                UIBaseManger.GetWindow<CameraSettingPanel>().Open(string.Empty);
            }
            else {
                UIBaseManger.GetWindow<CameraSettingPanel>().Close();
            }
            cameraState = value;
        }
    }
    /// <summary>
    /// Besides the flag, this sets the button's interactability and turns its label white when
    /// enabled and red when disabled.
    /// </summary>
    public bool RenderState {
        get { return renderState; }
        set {
            if (renderBtn != null) {
                renderBtn.interactable = value;
                if (renderBtn.GetComponentInChildren<Text>() != null) {
                    renderBtn.GetComponentInChildren<Text>().color = value ? Color.white : Color.red;
                }
            }
            renderState = value;
        }
    }
    /// <summary> 设置是否可以继续点击渲染，防止 初始化 网络响应时间内 没有设置‘渲染状态’而导致错误 </summary>
    private bool RenderBtnInteractable {
        set {
            if (renderBtn != null) {
                renderBtn.interactable = value;
            }
        }
    }

    public override void Init()
    {
        closeBtn.onClick.AddListener(() =>
        {
            CloseState();
        });

        lightBtn.onClick.AddListener(() =>
        {
            CUserInterface.userInterface.fnOpenOrCloseAddLight("Open");
            Close();
            UIBaseManger.GetWindow<RenderImageLightPanel>().Open(string.Empty);
            CameraState = false; //关闭摄像机功能物体 并关闭框框
        });

        cameraBtn.onClick.AddListener(() =>
        {
            CameraState = !CameraState;
        });

        renderBtn.onClick.AddListener(() =>
        {
            IsRenderSave = true;
            // The button is disabled until Open runs again or a status query fails, so one click
            // submits once.
            RenderBtnInteractable = false;
            CUserInterface.userInterface.fnGetCloudRenderJSON(); // -- 这个方法修改RenderResultJson的值
            // fnGetCloudRenderJSON must run first, since the request reads RenderResultJson at
            // this moment.
            var requestData = RetrunRequestData();
            PCController.pcController.personSubmitRender(requestData, RenderCallBack);
            renderBtn.image.color = ShareMethods.shareMethods.BrandGreen;
            CameraState = false; // 关闭摄像机功能物体和摄像机框框

            // The panel closes right after submitting; the submit and status callbacks still run
            // on this hidden component.
            CloseState();
        });
        // One progress object is created here and overwritten on every status report.
        setRenderData = new SetRenderProgressData();
    }

    public override void Open(string str)
    {
        RenderBtnInteractable = true;
        renderBtn.image.color = ShareMethods.shareMethods.BrandGreen;
        base.Open(str);

        // Type 3 hides the camera button; it is the same type for which CloseState calls
        // fnSetCurCloudPanorama.
        if (imageType == 3) {
            cameraBtn.gameObject.SetActive(false);
        }
        else {
            cameraBtn.gameObject.SetActive(true);
        }
    }

    #region -- 出图
    /// <summary> 添加渲染工程 回调 </summary>
    private void RenderCallBack(bool state, SubmitRenderReponseResultData data)
    {
        if (data.IsOperationSuccess)
        {
            renderTaskID = data.Result.RenderTaskID;

            var screenshotRelationship = new AddScreenshotRelationship();
            screenshotRelationship.CloudRenderID = renderTaskID;
            screenshotRelationship.Type = imageType;
            // The GUID is kept in tempGUID so a later failure can delete the texture and the
            // picture library entry made for it.
            screenshotRelationship.gUID = Guid.NewGuid().ToString();
            tempGUID = screenshotRelationship.gUID;
            var renderIDJson = LitJson.JsonMapper.ToJson(screenshotRelationship);
            CUserInterface.userInterface.fnAddCloudRenderToPhotoList(renderIDJson);
            // A new task always starts from progress 0, so the elapsed estimate restarts.
            starGetRenderingStatus(renderTaskID, 0);
        }
        else {
            // On rejection the render button stays disabled until the next Open.
            PCController.pcController.showAlertMessage(data.ErrorMessage, 3f);
        }
    }

    /// <summary> 查询渲染进度 回调 </summary>
    private void StatusCallBack(bool state, GetRenderProejctStatusReponseResultData data)
    {
        if (data.IsOperationSuccess)
        {
            // A failed render skips the progress report and goes straight to cleanup; other
            // statuses report progress first.
            if (data.Result.Status == 4) {
                renderAlert("渲染失败,请重新尝试.");
            }
            else {
                // 返回实时渲染状态json
                ReturnProgressData(data.Result);

                // Status 3 stops polling through renderAlert, status 0 resets the elapsed
                // estimate, and any other status keeps polling.
                switch (data.Result.Status) {
                    case 3: // 渲染完成
                        renderAlert("渲染完成",true);
                        break;
                    case 1: //渲染中
                        break;
                    case 0: // 还没开始渲染
                        nowTimer = 0;
                        break;
                }
            }
        }
        else {
            ShareMethods.shareMethods.AddDiagnosisLogStrMessage("获取渲染状态错误 : " + data.ErrorMessage, false);
            // A failed query re-enables the button but leaves OnUpdate registered, so polling
            // continues.
            RenderBtnInteractable = true;
            renderBtn.image.color = ShareMethods.shareMethods.BrandGreen;
        }
    }

    /// <summary> 渲染提示 </summary>
    private void renderAlert(string alertMessage,bool success = false)
    {
        if (success == false)
        {
            // On failure the texture is deleted by tempGUID; the library entry is removed only
            // when the GUID is set and the library is active.
            CUserInterface.userInterface.fnDeleteSolutionTexture(tempGUID);
            if (!string.IsNullOrEmpty(tempGUID))
            {
                List<string> tempArr = new List<string>();
                tempArr.Add(tempGUID);
                if (UIBaseManger.GetWindow<PictureLibraryPanel>().isActiveAndEnabled)
                {
                    UIBaseManger.GetWindow<PictureLibraryPanel>().DeleteCallBack(tempArr,1);
                }
                tempGUID = string.Empty;
            }
        }
        PCController.pcController.showAlertMessage(alertMessage, 3f);
        // Both outcomes stop polling and reset the estimate; tempGUID is kept after a success.
        RoomStyleAndType.Instance.RemoveUpdate(OnUpdate);
        nowTimer = 0;
    }

    /// <summary> 开始获取渲染状态 </summary>
    public void starGetRenderingStatus(int renderID, int progress)
    {
        renderTaskID = renderID;
        // Polling is registered only while IsRender is false; a nonzero progress percent resumes
        // the estimate, e.g. 45 gives ceil(0.45 × 600) = 270 seconds.
        if (!RoomStyleAndType.Instance.IsRender)
        {
            if (progress == 0) {
                nowTimer = 0;
            }
            else {
                nowTimer = Mathf.CeilToInt(progress / 100f * timerCount);
            }

            RoomStyleAndType.Instance.AddOnUpdate(OnUpdate);
        }
    }

    private void OnUpdate(float timer)
    {
        _elpise += timer;
        // Once the summed times pass 5, one status query is sent and the sum restarts; _elpise is
        // not reset when polling starts, so the first query can come sooner.
        if (_elpise > 5)
        {
            PCController.pcController.personRenderStatus(ZFTools.GetCustomerID(), renderTaskID, StatusCallBack);
            _elpise = 0;
            nowTimer += 3;
            // The estimate grows by 3 per query and is held near the 600-second average: from 588,
            // adding 3 gives 591, which is at least 589, so it is set to 591.
            if (nowTimer >= (timerCount - 11))
            {
                nowTimer = (int)(timerCount - 9);
            }
        }
    }
    /// <summary> 设置出图类型，出图体现大小 </summary>
    public void SetImageType(int type, int width, int height)
    {
        // imageType becomes ExportImageType in the request and Type in the screenshot entry.
        imageType = type;
        curRenderPixelWidth = width;
        curRenderPixelHeight = height;
    }
    /// <summary> 生成渲染请求数据 </summary>
    SubmitRenderRequestData RetrunRequestData()
    {
        // Room and solution GUIDs are read from ShareMethods' static state at call time, so they
        // follow the current selection.
        return new SubmitRenderRequestData
        {
            CustomerID = ZFTools.GetCustomerID(),
            ExportImageType = imageType,
            InputJson = UnityToPC.unityToPC.RenderResultJson,
            RoomGUID = ShareMethods.currentClickRoomGUID,
            SolutionGUID = ShareMethods.currentProgramData.gUID
        };
    }

    /// <summary>
    /// 返回渲染进度信息json对象
    /// </summary>
    private void ReturnProgressData(GetRenderProejctStatusReponseData data)
    {
        setRenderData.RenderID                          = renderTaskID;
        // A completed render always reports 100, whatever Progress the server returns.
        if (data.Status == 3)
        {
            setRenderData.RenderProgress                = 100;
        }
        else
        {
            setRenderData.RenderProgress                = data.Progress;
        }
        setRenderData.ImageURL                          = data.ExportImageUrl;
        setRenderData.SmallImageURL                     = data.ExportSmallImageUrl;
        var progressJson                                = LitJson.JsonMapper.ToJson(setRenderData);
        CUserInterface.userInterface.fnChangeCloudRenderProgress(progressJson);
        if (UIBaseManger.GetWindow<PictureLibraryPanel>() != null 
            && UIBaseManger.GetWindow<PictureLibraryPanel>().gameObject.activeSelf)
        {
            // The picture library gets the same reused object only when its window exists and is
            // active.
            UIBaseManger.GetWindow<PictureLibraryPanel>().setCurRenderProgress(data.Status,setRenderData);
        }
    }

    public void CloseRender()
    {
        // Polling is stopped here only while IsRender is true.
        if (RoomStyleAndType.Instance.IsRender)
        {
            RoomStyleAndType.Instance.RemoveUpdate(OnUpdate);
            nowTimer = 0;
        }
    }
    #endregion

    #region -- 关闭当前效果图编辑相关状态

    /// <summary> 关闭效果图编辑状态 </summary>
    void CloseState() {
        // Closing resets cloud render status, camera and panorama, then reopens UIBaseManger's
        // main window; polling started by starGetRenderingStatus is left running.
        CUserInterface.userInterface.fnSetCloudRenderStatus("0");
        CameraState = false; // 关闭摄像机功能物体和摄像机框框
        if (imageType == 3)
            CSencesController.Instance.fnSetCurCloudPanorama("0");
        Close();
        UIBaseManger.GetWindow<RenderTipImagePanel>().Close();
        UIBaseManger.ClosePopPanel();
        UIBaseManger.Instance.Open();
    }
    #endregion
}
