/*
 * Keeps one long-lived controller that holds shared session state and fronts the remote service
 * layer for the UI. Most request methods store the caller's typed delegate in a private field and
 * pass two string handlers to UnityToService; those handlers parse the JSON reply and call that
 * delegate with a success flag. Opening a design gathers product IDs, fetches missing product
 * details, then loads scene index 1 with the layout JSON left in curHouseLayoutJson. Saving
 * converts the solution to a request and uploads local files, and a per-scene handler then updates
 * image URLs, autosave flags and a timing log.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LantaviaClient;
using LantaviaService;
using LitJson;
using Newtonsoft.Json;

/// <summary>
/// 全局数据类，记录应用程序需要使用的共享数据
/// </summary>

public class PCController : MonoBehaviour
{
    /// <summary>
    /// Set to the newest instance in Awake. OpenTemporary and SaveSolutionPersonCallBack reach the
    /// controller through this field, so it stays null until some instance has woken.
    /// </summary>
    public static PCController pcController;

    #region 当前赋值本地变量
    /// <summary>
    /// Timing and parameter log for the current save. saveHouseLayoutSolution creates it,
    /// GetSaveRoomSolutionData appends the client GUID to it, and SaveSolutionCallBack stamps the
    /// end time and sends it when UnityToService.callAPISendLog is set. It is null before the first
    /// save, and a second save replaces it before the first reply arrives.
    /// </summary>
    SendLogToServerRequest saveHouseLogToServerRequest;
    #endregion

    #region 请求回调委托
    /// <summary>
    /// Every request below has the same shape: a public delegate type that takes a success flag and
    /// a parsed reply, and one private field that holds the caller's delegate. The field holds a
    /// single delegate, so a second request of the same kind made before the first answers sends
    /// both replies to the newer caller.
    /// </summary>
    public delegate void personalLoginCallback(bool isSuccess, PersonalLoginResponseData resultData);
    private personalLoginCallback mypersonalLoginCallback;

    public delegate void personalRegisterCallback(bool isSuccess, PersonalRegisterResponseData resultData);
    private personalRegisterCallback myPersonalRegisterCallback;

    public delegate void personVerifyCodeCallBack(bool isSuccess, PersonVerifyCodeResponseData reslutData);
    private personVerifyCodeCallBack myPersonVeriCodeCalback;

    /// <summary>
    /// GetClientMenuData also uses this slot and registers SaveClientMenuCallback in it. A UI
    /// request of the same kind made while that one is pending takes over its reply.
    /// </summary>
    public delegate void personalGetClientMenuMateDataCallback(bool isSucess, GetClientMeunMateResponseData resultData);
    private personalGetClientMenuMateDataCallback mypersonalGetClientMenuMateDataCallback;

    public delegate void getFilterDataCallback(bool isSucess, GetFilterDataResponseData resultData);
    private getFilterDataCallback myGetFilterDataCallback;

    public delegate void personGetCustomerClientsBack(bool isSuccess, GetCustomerClientsData resultData);
    private personGetCustomerClientsBack myPersonGetCustomerClientback;

    public delegate void perosnalCreateCustomerCallback(bool isSuccess, CreateCustomResponseData resultData);
    private perosnalCreateCustomerCallback myPersonCreateCustomerCallback;

    public delegate void personGetHouseLayoutSolutionsCallback(bool isSuccess, GetHouseLayoutSolutionResponseResultData reslutData);
    private personGetHouseLayoutSolutionsCallback myPersonGetHouseLayoutSolutionsCallback;

    /// <summary>
    /// SaveHouse sets this. When it is null at reply time, SaveRoomSuccessCallback and
    /// SaveRoomFailCallback do nothing except clear AutoSave.autoSaving.
    /// </summary>
    public delegate void SaveRoomCallback(bool isSuccess, SaveRoomSolutionResponseData resultData);
    private SaveRoomCallback mysaveRoomCallback;

    public delegate void personGetHouseLayoutSolutionDetailsCallback(bool isSuccess, GetHouseLayoutSolutionDetailReponseResultData data);
    private personGetHouseLayoutSolutionDetailsCallback mypersonGetHouseLayoutSolutionDetailsCallback;


    public delegate void personDeleteHouseLayoutSolutionCallback(bool isSuccess, DeleteHouseLayoutSolutionReponseResultData data);
    private personDeleteHouseLayoutSolutionCallback mypersonDeleteHouseLayoutSolutionCallback;

    public delegate void personGetRenderImageCallback(bool isSuccess, GetRenderImageResponseResultData data);
    private personGetRenderImageCallback mypersonGetRenderImageCallback;

    public delegate void personUpdateImageWithFilterCallback(bool isSuccess, UpdateImageWithFilterResponseData data);
    private personUpdateImageWithFilterCallback mypersonUpdateImageWithFilterCallback;

    public delegate void personGetCustomerInfoCallback(bool isSuccess, GetCustomerInfoReponseData data);
    private personGetCustomerInfoCallback mypersonGetCustomerInfoCallback;


    public delegate void personUpdateCustomerInfoCallback(bool isSuccess, defaultData data);
    private personUpdateCustomerInfoCallback mypersonUpdateCustomerInfoCallback;


    public delegate void personProductModelQCTestSuccessCallback(bool isSuccess, ProductModelQCTestSuccessResponseData data);
    private personProductModelQCTestSuccessCallback mypersonProductModelQCTestSuccessCallback;

    public delegate void personProductModelQCTestFailedCallback(bool isSuccess, ProductModelQCTestFailedResponseData data);
    private personProductModelQCTestFailedCallback mypersonProductModelQCTestFailedCallback;

    public delegate void personResetAndAgainBindLicenseCallback(bool isSuccess, ResetAndAgainBindLicenseReponseData data);
    private personResetAndAgainBindLicenseCallback mypersonResetAndAgainBindLicenseCallback;

    public delegate void personGetCoinHistoryCallback(bool isSuceess, GetCoinCostHistoryReponseResultData data);
    private personGetCoinHistoryCallback mypersonGetCoinHistoryCallback;

    public delegate void personGetRemindersCallback(bool isSuceess, GetReminderReponseResultData data);
    private personGetRemindersCallback mypersonGetRemindersCallback;

    public delegate void personGetProductsCallback(bool isSuceess, GetProductDetailsResponseData data);
    private personGetProductsCallback mypersonGetProductsCallback;

    public delegate void personExecutionLogStartCallback(bool isSuceess, ExecutionLogStartResponseResultData data);
    private personExecutionLogStartCallback mypersonExecutionLogStartCallback;

    public delegate void personExecutionLogEndCallback(bool isSuceess, ExecutionLogEndResponseResultData data);
    private personExecutionLogEndCallback mypersonExecutionLogEndCallback;

    /// <summary>
    /// The mini-product, product-list and product-detail requests all reply with
    /// GetProductDetailsResponseData. They keep separate fields, so one kind can be pending while
    /// another runs.
    /// </summary>
    public delegate void personGetCustomerMiniProductsCallback(bool isSuceess, GetProductDetailsResponseData data);
    private personGetCustomerMiniProductsCallback mypersonGetCustomerMiniProductsCallback;

    public delegate void personProductGetRoomTypesCallback(bool isSuceess, GetRoomTypesResponseData data);
    private personProductGetRoomTypesCallback mypersonProductGetRoomTypesCallback;

    public delegate void personProductCategoryABCsCallback(bool isSuceess, ProductCategoryABCsReposneData data);
    private personProductCategoryABCsCallback mypersonProductCategoryABCsCallback;

    public delegate void personGetAIRoomsCallback(bool isSuceess, GetAIRoomsReponseResultData data);
    private personGetAIRoomsCallback mypersonGetAIRoomsCallback;

    public delegate void personGetCategoryConfigCallback(bool isSuceess, CategoryConfigResponseData data);
    private personGetCategoryConfigCallback mypersonGetCategoryConfigCallback;

    public delegate void deviceLogoffCallback(bool isSuceess, DeviceLogoffResponseData data);
    private deviceLogoffCallback mydeviceLogoffCallback;

    public delegate void deviceAutoLoginCallback(bool isSuceess, DeviceAutoLoginResponseData data);
    private deviceAutoLoginCallback mydeviceAutoLoginCallback;

    public delegate void persongetRecommedingCallback(bool isSuceess, GetRecommedProductResulstData data);
    private persongetRecommedingCallback mypersongetRecommedingCallbackk;

    public delegate void personAddFavoriteCallback(bool isSuceess, defaultData data);
    private personAddFavoriteCallback mypersonAddFavoriteCallback;

    public delegate void personDelFavoriteCallback(bool isSuceess, DelFavoriteResponeData data);
    private personDelFavoriteCallback mypersonDelFavoriteCallback;

    public delegate void personGetRenderFeesCallback(bool isSuceess, GetRenderFeeReponseResultData data);
    private personGetRenderFeesCallback mypersonGetRenderFeesCallback;

    public delegate void personGetRenderConfigCallback(bool isSuceess, GetRenderConfigReponseData data);
    private personGetRenderConfigCallback mypersonGetRenderConfigCallback;

    public delegate void personRenderWithNewResolutionCallback(bool isSuceess, RenderWithNewResolutionReponseData data);
    private personRenderWithNewResolutionCallback mypersonRenderWithNewResolutionCallback;

    public delegate void personGetValidResolutionForRenderIDCallback(bool isSuceess, GetValidResolutionForRenderIDReponseData data);
    private personGetValidResolutionForRenderIDCallback mypersonGetValidResolutionForRenderIDCallback;

    /// <summary>
    /// GetProductDetailController sets this. The design-opening path calls the same service with
    /// GetProductDetailsSuccessCallback and never reads this field.
    /// </summary>
    public delegate void personGetProducctDetailsCallback(bool isSuceess, GetProductDetailsResponseData data);
    private personGetProducctDetailsCallback mypersonGetProducctDetailsCallback;

    public delegate void personGetRenderCoinCallback(bool isSuceess, GetRenderCoinReponseData data);
    private personGetRenderCoinCallback mypersonGetRenderCoinCallback;

    public delegate void personBindLoginCallback(bool isSuceess, BindLicenseReponseReultData data);
    private personBindLoginCallback mypersonBindLoginCallback;

    public delegate void personSendCodeCallback(bool isSuceess, SendPhoneReponseResultData data);
    private personSendCodeCallback mypersonSendCodeCallback;

    public delegate void personGetFeeConfsCallback(bool isSuceess, GetUpgradeFeeConfsReponseResultData data);
    private personGetFeeConfsCallback mypersonGetFeeConfsCallback;


    public delegate void personMemberShipQCUrlCallback(bool isSuceess, MemberShipGetQCUrlReponseResultData data);
    private personMemberShipQCUrlCallback mypersonMemberShipQCUrlCallback;


    public delegate void personSubmitRenderCallback(bool isSuceess, SubmitRenderReponseResultData data);
    private personSubmitRenderCallback mypersonSubmitRenderCallback;

    public delegate void personRenderStatusCallback(bool isSuceess, GetRenderProejctStatusReponseResultData data);
    private personRenderStatusCallback mypersonRenderStatusCallback;

    public delegate void personGetIntroductionCallback(bool isSuceess, GetIntroductionReponseData data);
    private personGetIntroductionCallback mypersonGetIntroductionCallback;


    public delegate void personReadReminderCallback(bool isSuceess, defaultData data);
    private personReadReminderCallback mypersonReadReminderCallback;


    public delegate void checkVersionCallback(bool isSuceess, CheckVersionReposneData data);
    private checkVersionCallback myCheckVersionCallback;

    public delegate void persontCategoryMetaCallback(bool isSuceess, CategoryMetaReponseData data);
    private persontCategoryMetaCallback mypersontCategoryMetaCallback;

    public delegate void personUpdateRangeTypeCallback(bool isSuceess, defaultData data);
    private personUpdateRangeTypeCallback mypersonUpdateRangeTypeCallback;

    public delegate void personGetAIRoomTypesCallback(bool isSuceess, AIRoomTypeReponseResultData data);
    private personGetAIRoomTypesCallback mypersonGetAIRoomTypesCallback;

    public delegate void personSaveQuotationCallback(bool isSuceess, defaultAddData data);
    private personSaveQuotationCallback mypersonSaveQuotationCallback;

    public delegate void personGetQuotationCallback(bool isSuceess, GetQuotationOrderReponseData data);
    private personGetQuotationCallback mypersonGetQuotationCallback;

    public delegate void personExportOrderCallback(bool isSuceess, defaultAddData data);
    private personExportOrderCallback mypersonExportOrderCallback;

    public delegate void personDeleteOrderCallback(bool isSuceess, defaultAddData data);
    private personDeleteOrderCallback mypersonDeleteOrderCallback;

    public delegate void PersonGetHLLCommunityCallBack(bool isSuccess, GetCommunityReponseResultData resultData);
    private PersonGetHLLCommunityCallBack myPersonGetHLLCommunityCallBack;

    public delegate void PersonGetSolutionCallBack(bool isSuccess, SolutionJsonsReponseResultData resultData);
    private PersonGetSolutionCallBack myPersonGetSolutionCallBack;

    public delegate void PersonGetProdcutSummaCallBack(bool isSuccess, ProductSummariesReponseData resultData);
    private PersonGetProdcutSummaCallBack myPersonGetProdcutSummaCallBack;

    public delegate void PersonGetMaterialCategoriesCallBack(bool isSuccess, MaterialCategoryReponseResultData resultData);
    private PersonGetMaterialCategoriesCallBack myPersonGetMaterialCategoriesCallBack;

    public delegate void PersonMaterialCallBack(bool isSuccess, MaterialsReponseResultData resultData);
    private PersonMaterialCallBack myPersonMaterialCallBack;

    public delegate void PersonFavrioutGroupsCallBack(bool isSuccess, FavoriteGroupsReponseResultData resultData);
    private PersonFavrioutGroupsCallBack myPersonFavrioutGroupsCallBack;

    public delegate void PersonRemoveFavrioutGroupsCallBack(bool isSuccess, RemoveFavoriteReponseResulteData resultData);
    private PersonRemoveFavrioutGroupsCallBack myPersonRemoveFavrioutGroupsCallBack;

    public delegate void PersonFavrioutRoomSolutionCallBack(bool isSuccess, defaultAddData resultData);
    private PersonFavrioutRoomSolutionCallBack myPersonFavrioutRoomSolutionCallBack;

    public delegate void PersonFavrioutAllGroupsCallBack(bool isSuccess, GetFavoriteGroupsReponseResultData resultData);
    private PersonFavrioutAllGroupsCallBack myPersonFavrioutAllGroupsCallBack;

    public delegate void PersonCompanyLogosCallBack(bool isSuccess, CompanyMiniLogosReponseResultData resultData);
    private PersonCompanyLogosCallBack myPersonCompanyLogosCallBack;

    public delegate void PersonFavrioutGroupDetailCallBack(bool isSuccess, FavrioutGroupsDetailReponseData resultData);
    private PersonFavrioutGroupDetailCallBack myPersonFavrioutGroupDetailCallBack;

    public delegate void PersonScanHouseLayoutDiagramCallBack(bool isSuccess, ScanCoreHouseLayoutDiagramReponseData resultData);
    private PersonScanHouseLayoutDiagramCallBack myPersonScanHouseLayoutDiagramCallBack;

    public delegate void PersonUploadFilesCallBack(bool isSuccess, UploadFilesReponseData resultData);
    private PersonUploadFilesCallBack myPersonUploadFilesCallBack;

    /// <summary>
    /// The identity type, address and name updates each have their own delegate type and field, and
    /// all three answer with defaultAddData.
    /// </summary>
    public delegate void PersonIdentityType(bool isSuccess, defaultAddData resultData);
    private PersonIdentityType myPersonIdentityType;
    public delegate void PersonIdentityTypeAddress(bool isSuccess, defaultAddData resultData);
    private PersonIdentityTypeAddress myPersonIdentityTypeAddress;
    public delegate void PersonIdentityTypeName(bool isSuccess, defaultAddData resultData);
    private PersonIdentityTypeName myPersonIdentityTypeName;


    public delegate void PersonRenderHousePanoramaCallBack(bool isSuccess, RenderHousePanoramaReponseData resultData);
    private PersonRenderHousePanoramaCallBack myPersonRenderHousePanoramaCallBack;

    public delegate void PersonGenerateKrPanoNavUrlCallback(bool isSuccess, GenerateKrPanoNavUrlResultData resultData);
    private PersonGenerateKrPanoNavUrlCallback myPersonGenerateKrPanoNavUrlCallback;
    /// <summary>
    /// Takes no arguments. The caller only learns that the log-enabled lookup has ended; the
    /// result, if any, is already stored in UnityToService.callAPISendLog.
    /// </summary>
    public delegate void callAPIGetIsLogEnabledCallback();
    private callAPIGetIsLogEnabledCallback mycallAPIGetIsLogEnabledCallback;
    public delegate void getProductSalePriceDetailsCallback(bool isSuccess, GetProductSalePriceDetailsResponseData resultData);
    private getProductSalePriceDetailsCallback mygetProductSalePriceDetailsCallback;
    public delegate void uploadAppDiagnosisCallback(bool isSuccess, defaultData resultData);
    private uploadAppDiagnosisCallback myUploadAppDiagnosisCallback;

    public delegate void personDeviceSendVerifyCallback(bool isSuceess, DeviceSendPhoneVerifyCodeReposneData data);
    private personDeviceSendVerifyCallback mypersonDeviceSendVerifyCallback;

    public delegate void personDeviceRegisterCallback(bool isSuceess, defaultAddData data);
    private personDeviceRegisterCallback mypersonDeviceRegisterCallback;

    public delegate void personDeviceLogoff2Callback(bool isSuceess, defaultAddData data);
    private personDeviceLogoff2Callback mypersonDeviceLogoff2Callback;

    public delegate void personMultiDeviceAutoLoginCallback(bool isSuceess, MutilDeviceLoginReponseData data);
    private personMultiDeviceAutoLoginCallback mypersonMultiDeviceAutoLoginCallback;

    public delegate void PersonDeviceLoginAndRegisterCallback(bool isSuceess, MutilDeviceLoginReponseData data);
    private PersonDeviceLoginAndRegisterCallback myPersonDeviceLoginAndRegisterCallback;

    public delegate void personDeviceAutoLogin2Callback(bool isSuceess, MutilDeviceLoginReponseData data);
    private personDeviceAutoLogin2Callback mypersonDeviceAutoLogin2Callback;

    public delegate void personGetRegisterCylelixGiftPackCallBack(bool isSuceess, GetRegisterCylelixGiftPackResultData data);
    private personGetRegisterCylelixGiftPackCallBack mypersonGetRegisterCylelixGiftPackCallBack;

    public delegate void personSetIsReadRegisterCylelixGiftPackCallBack(bool isSuceess, SetIsReadRegisterCylelixGiftPackResultData data);
    private personSetIsReadRegisterCylelixGiftPackCallBack mypersonSetIsReadRegisterCylelixGiftPackCallBack;

    #endregion
    [HideInInspector]
    public string pcTemporaryPath;

    /// <summary>
    /// 是否在渲染保存
    /// </summary>
    public bool IsRenderSave = false;

    #region API
    //0表示办公 1表示 民用 2表示都有
    [HideInInspector]
    public static int CurrentRangeType = -1;
    /// <summary>
    /// Range types the account supports, filled by SetCurrentRangeType. The array is empty until
    /// then, which makes IsCanRange false.
    /// </summary>
    public static int[] CurrentRangeTypes = new int[0];
    /// <summary>
    /// Maps CurrentRangeType to the label stored in PlayU3DData.UserCompanyRange when a design is
    /// started, opened or reopened: 0 gives 办公, 1 gives 民用 and 2 gives 办公+民用.
    /// </summary>
    public static string getCurrentRangeTypeString()
    {
        if (CurrentRangeType == 0)
        {

            return "办公";
        }
        else if (CurrentRangeType == 1)
        {

            return "民用";
        }
        else if (CurrentRangeType == 2)
        {

            return "办公+民用";
        }
        // Any other value, including the initial -1 before login data is applied, falls back to
        // the label for 0.
        return "办公";
    }

    /// <summary>
    /// 能否切换
    /// </summary>
    public static bool IsCanRange
    {
        get
        {
            // True only when the supported list has exactly two entries. For example, [0,1] allows
            // switching, while [1] or the empty initial array does not.
            return CurrentRangeTypes.Length == 2;
        }
    }

    /// <summary>
    /// The getter returns true with no condition. The membership data from login goes to
    /// ZFTools.SetYZAppMemberShipState in SetCurrentRangeType instead.
    /// </summary>
    public static bool MemberState
    {
        get
        {
            return true;
        }
    }


    #endregion


    /// <summary>
    /// PlayU3DData JSON that tells the design scene what to open. Each entry path writes it before
    /// scene index 1 is loaded or the JSON is handed to CUserInterface.
    /// </summary>
    [HideInInspector]
    public static string curHouseLayoutJson = null;


    [HideInInspector]
    public static bool ActivityState = false;

    /// <summary>
    /// Path of the menu cache file under Application.persistentDataPath, assigned in Awake.
    /// </summary>
    public static string clientMenuPath = string.Empty;

    /// <summary>
    /// Unity calls Awake before Start, so the singleton and both paths are set before any Start in
    /// the same scene runs. That includes this object's own quality setup.
    /// </summary>
    private void Awake()
    {
        pcController = this;
        pcTemporaryPath = ZFTools.GetTemporaryTxtPath();
        clientMenuPath = Application.persistentDataPath + "/App/Menu.txt";

    }



    /// <summary>
    /// SaveSolutionCallBack closes SaveWithEditPanel only when this is 1, and alertMessageCallback
    /// resets it to 0.
    /// </summary>
    [HideInInspector]
    public static int saveStatus = 0;//0为不保存，1为保存（通过save按钮控制）

    [HideInInspector]
    public static bool IsMember = true;


    /// <summary>
    /// BeginNewDesign and BeginDesignByDesignHouseLayoutInfoData set this to true before the design
    /// is entered.
    /// </summary>
    [HideInInspector]
    public static bool isDesignBtnClick = false;

    [HideInInspector]
    public static bool isNewBuildBtnClick = false;

    [HideInInspector]
    public static bool IsSwitchCode = false;

    /// <summary>
    /// alertMessageCallback sets this to true when the user leaves the design from the save-error
    /// dialog.
    /// </summary>
    [HideInInspector]
    public static bool backExitDesign = false;

    /// <summary>
    /// RGB 92, 163 and 78 scaled to Unity's 0 to 1 range. Each divisor is the float 255.0f, so no
    /// term is truncated by integer division.
    /// </summary>
    [HideInInspector]
    public static Color textGreenColor = new Color(92.0f / 255.0f, 163 / 255.0f, 78 / 255.0f);

    /// <summary>
    /// Marks this object to survive scene loads, so the stored delegates and their handlers still
    /// exist when replies arrive after LoadSceneAsync. It then picks the texture and anti-aliasing
    /// levels from the hardware.
    /// </summary>
    void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(gameObject);


        // graphicsMemorySize is in megabytes. The first test reduces to any value above 512: 2048
        // gives GraphyMemorize 0 with 8x MSAA, 384 gives 1 with 2x, and 200 gives 2 with none. A
        // value of 0 or less also lands in the last branch.
        int gpuMemory = SystemInfo.graphicsMemorySize;
        if ((gpuMemory <= 1024 && gpuMemory > 512) || gpuMemory > 1024)
        {
            GraphyMemorize = 0;
            QualitySettings.antiAliasing = 8;
        }
        else if (gpuMemory <= 512 && gpuMemory > 256)
        {
            GraphyMemorize = 1;
            QualitySettings.antiAliasing = 2;
        }
        else if (gpuMemory <= 256)
        {
            GraphyMemorize = 2;
            QualitySettings.antiAliasing = 0;
        }
        // masterTextureLimit drops that many top mip levels from every texture, so 1 halves and 2
        // quarters the texture resolution. GetMemoryStatus raises this later as free memory falls,
        // but never below the value set here.
        QualitySettings.masterTextureLimit = GraphyMemorize;
        // Two or fewer cores running below 2000 MHz count as slow. isSlowComputer also stops
        // FixedUpdate from polling memory on such machines.
        if (SystemInfo.processorCount <= 2 && SystemInfo.processorFrequency < 2000)
        {
            isSlowComputer = true;
            string[] qualityNames = QualitySettings.names;
            // Looks up the quality level named Fastest by its index. If no level has that name,
            // the current level is kept and only anti-aliasing is turned off.
            for (int i = 0; i < qualityNames.Length; i++)
            {
                if (qualityNames[i] == "Fastest")
                {
                    QualitySettings.SetQualityLevel(i);
                    break;
                }
            }

            // This is set after SetQualityLevel because switching levels applies that level's own
            // anti-aliasing value, which would otherwise replace the value chosen above.
            QualitySettings.antiAliasing = 0;
        }

    }

    /// <summary>
    /// 开始设计
    /// </summary>
    public void BeginNewDesign()
    {
        // Writes a blank layout description with id -1, no solution data and no room, tags it with
        // the current range label, and loads scene index 1. CurrentRangeType should already come
        // from login data, or the label falls back to 办公.
        isDesignBtnClick = true;

        curHouseLayoutJson = JsonMapper.ToJson(new PlayU3DData
        {
            houseLayoutSolutionID = -1,
            houseLayoutSolutionData = null,
            ProviderVersion = 1,
            RoomGUID = null,
            DesignInfoDataJson = null,
            UserCompanyRange = getCurrentRangeTypeString()
        });
        // Runs as a coroutine on this object, which survives the load, so the load call is not cut
        // off by the scene change.
        StartCoroutine(LevelCoroutine(1, "进入设计..."));
    }

    /// <summary>
    /// Opens the loading panel when one exists, starts the async load and yields one frame. It does
    /// not wait for the load to finish, so the caller of StartCoroutine goes on while the scene is
    /// still loading.
    /// </summary>
    public IEnumerator LevelCoroutine(int level, string loadingstr)
    {
        if (LoadingPanel.loadingPanel != null)
        {
            LoadingPanel.loadingPanel.openLoading(loadingstr);
        }
        SceneManager.LoadSceneAsync(level);
        yield return null;
    }

    /// <summary>
    /// Same as LevelCoroutine without the one-frame yield, for plain callbacks such as
    /// GetProductDetailsSuccessCallback that cannot start a coroutine body of their own.
    /// </summary>
    public void LevelCoroutineV2(int level, string loadingstr)
    {
        if (LoadingPanel.loadingPanel != null)
        {
            LoadingPanel.loadingPanel.openLoading(loadingstr);
        }
        SceneManager.LoadSceneAsync(level);
    }

    /// <summary>
    /// 通过随机方案进入设计
    /// </summary>
    /// <param name="jsonStr"></param>
    public void BeginDesignByDesignHouseLayoutInfoData(string jsonStr)
    {
        // Starts a design from a serialized DesignHouseLayoutInfoData. The JSON is parsed only to
        // read ProvideVersion, passed on whole as DesignInfoDataJson, and the result goes to
        // CUserInterface.fnLoadProgectList instead of a scene load here. A null parse result would
        // throw on the ProvideVersion read.
        DesignHouseLayoutInfoData designHouseLayoutInfoData = JsonConvert.DeserializeObject<DesignHouseLayoutInfoData>(jsonStr);
        isDesignBtnClick = true;
        PlayU3DData playU3DData = new PlayU3DData();
        playU3DData.houseLayoutSolutionID = -1;
        playU3DData.houseLayoutSolutionData = null;
        playU3DData.ProviderVersion = designHouseLayoutInfoData.ProvideVersion;
        playU3DData.RoomGUID = null;
        playU3DData.DesignInfoDataJson = jsonStr;
        // An empty name takes effectName, the last non-empty solution name that
        // GetSaveRoomSolutionData handled. effectName stays an empty string until a named solution
        // has been saved in this session.
        if (string.IsNullOrEmpty(playU3DData.HouseLayoutSolutionName))
        {
            playU3DData.HouseLayoutSolutionName = effectName;
        }
        // When a client is selected, the new design is tied to that client's GUID. With no
        // selection, ClientGUID keeps the PlayU3DData default.
        ClientsResponseData client = ZFTools.GetCurSelectClientDataJsonStr();
        if (client != null)
        {
            playU3DData.ClientGUID = client.GUID;
        }

        playU3DData.UserCompanyRange = getCurrentRangeTypeString();
        // This path serializes with LitJson, while OpenTemporary and downloadHouseJson serialize
        // the same type with Newtonsoft.
        curHouseLayoutJson = JsonMapper.ToJson(playU3DData);
        CUserInterface.userInterface.fnLoadProgectList(curHouseLayoutJson);
    }


    /// <summary>
    /// 从缓存打开方案
    /// </summary>
    /// <returns></returns>
    public IEnumerator OpenTemporary()
    {

        // Reopens the solution cached at pcTemporaryPath. It first yields one frame, so the
        // caller's StartCoroutine returns before any reading. If the file parses, it either enters
        // scene 1 at once when every product is already local, or fetches the missing products
        // tagged temporaryPath; that tag makes the success handler enter the scene even if the
        // fetch or the database insert fails.
        yield return 0;
        if (pcController != null && !string.IsNullOrEmpty(pcController.pcTemporaryPath))
        {
            pcController.addLogMessage("OpenTemporary path =" + pcController.pcTemporaryPath);
            string url = pcController.pcTemporaryPath;
            WWW textResource = new WWW(url);
            yield return textResource;
            // All three must hold: no error, a finished request, and non-empty text. If any fails,
            // the outer else shows the WWW error text.
            if (string.IsNullOrEmpty(textResource.error) && textResource.isDone && !string.IsNullOrEmpty(textResource.text))
            {
                string solutionJson = textResource.text;
                if (!string.IsNullOrEmpty(solutionJson))
                {
                    try
                    {
                        HouseLayoutSolutionDto returnProgramData = JsonConvert.DeserializeObject<HouseLayoutSolutionDto>(solutionJson);
                        if (returnProgramData != null)
                        {
                            pcController.addLogMessage("OpenTemporary dto =" + returnProgramData.gUID);
                            // setSaveRoomProductIDs lists every product the solution references
                            // and also records them in houseLayoutProIDs.
                            // checkNeedToDownLoadProductIDs then keeps only the IDs the local
                            // database lacks.
                            List<string> proIDs = checkNeedToDownLoadProductIDs(setSaveRoomProductIDs(returnProgramData));
                            PlayU3DData playU3DData = new PlayU3DData();
                            // Reset before the DTO is serialized into houseLayoutSolutionData, so
                            // the scene receives SaveStatus 0 whatever value the cache held.
                            returnProgramData.SaveStatus = 0;
                            playU3DData.houseLayoutSolutionID = returnProgramData.id;
                            playU3DData.houseLayoutSolutionData = JsonConvert.SerializeObject(returnProgramData);
                            playU3DData.ProviderVersion = returnProgramData.ProviderVersion;
                            playU3DData.RoomGUID = null;
                            playU3DData.UserCompanyRange = getCurrentRangeTypeString();
                            playU3DData.ClientGUID = returnProgramData.ClientGUID;
                            playU3DData.HouseLayoutSolutionName = returnProgramData.name;
                            curHouseLayoutJson = JsonConvert.SerializeObject(playU3DData);

                            // Nothing is missing, so the loading panel is closed and the design
                            // scene is loaded directly.
                            if (proIDs.Count == 0)
                            {
                                if (LoadingPanel.loadingPanel != null)
                                {
                                    LoadingPanel.loadingPanel.closeLoading();
                                }
                                StartCoroutine(LevelCoroutine(1, "进入设计..."));
                            }
                            else
                            {
                                if (LoadingPanel.loadingPanel != null)
                                {
                                    LoadingPanel.loadingPanel.openLoading();
                                }
                                // The temporaryPath tag travels with the request into
                                // GetProductDetailsSuccessCallback. There it lets the scene open
                                // even when the reply or the insert reports failure; on a
                                // transport failure, GetProductDetailsFailCallback only closes the
                                // loading panel.
                                UnityToService.unityToService.GetProductDetailsService(proIDs, ZFTools.GetCustomerID(),
                                    GetProductDetailsSuccessCallback, GetProductDetailsFailCallback, "temporaryPath");
                            }
                        }
                        else
                        {
                            if (AlertGlobalTipPanel.Instance != null)
                            {
                                AlertGlobalTipPanel.Instance.ShowTipsMessgae("缓存文件读取失败,请从方案列表中打开该方案", 2.0f);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Catches parse errors and anything thrown while collecting or checking
                        // product IDs. The user sees the same tip as for an empty or null result,
                        // and the exception message goes to addLogMessage.
                        if (AlertGlobalTipPanel.Instance != null)
                        {
                            AlertGlobalTipPanel.Instance.ShowTipsMessgae("缓存文件读取失败,请从方案列表中打开该方案", 2.0f);
                        }
                        pcController.addLogMessage("OpenTemporary error =" + e.Message);
                    }
                }
                else
                {
                    if (AlertGlobalTipPanel.Instance != null)
                    {
                        AlertGlobalTipPanel.Instance.ShowTipsMessgae("缓存文件读取失败,请从方案列表中打开该方案", 2.0f);
                    }
                }
            }
            else
            {
                // Reached when WWW reports an error, is not done, or returned no text. The tip
                // shows the raw WWW error string, which is empty in the no-text case.
                ZFTools.CloseLoadingPanel();
                if (AlertGlobalTipPanel.Instance != null)
                {
                    AlertGlobalTipPanel.Instance.ShowTipsMessgae("www.error:" + textResource.error, 2.0f);
                }
            }
        }
    }


    /// <summary>
    /// Gathers every product ID a solution references: sub-textures, room products with their zhuZi
    /// and liangZhu IDs and zhuZiYaoXianList entries, room BoDaXian entries, floors and ceilings,
    /// and wall textures, line IDs, YaoXian entries, doors, windows and holes. Deleted entries are
    /// skipped, and IDs are returned in first-seen order without duplicates. Each ID is also
    /// appended to returnProgramData.houseLayoutProIDs, so the DTO is changed in place. A null DTO
    /// returns an empty list.
    /// </summary>
    public List<string> setSaveRoomProductIDs(HouseLayoutSolutionDto returnProgramData)
    {
        List<string> productIDs = new List<string>();
        if (returnProgramData == null)
        {
            return productIDs;
        }
        // Creates the list if it is missing, so the lambda below can append to it without a null
        // check.
        if (returnProgramData.houseLayoutProIDs == null)
        {
            returnProgramData.houseLayoutProIDs = new List<string>();
        }
        // Adds one ID to both lists unless it is null, empty or the string 0, and skips any list
        // that already holds it. For example, feeding 12, 0, 12 and an empty string leaves just 12
        // in each list.
        Action<List<string>, string> addNotDefaultIDs = (list, id) =>
        {
            if (!string.IsNullOrEmpty(id) && id != "0")
            {
                if (!list.Contains(id))
                {
                    list.Add(id);
                }
                if (!returnProgramData.houseLayoutProIDs.Contains(id))
                {
                    returnProgramData.houseLayoutProIDs.Add(id);
                }
            }
        };

        //地面纹理替换列表
        if (returnProgramData.roomProSubTexs != null)
        {
            foreach (var item in returnProgramData.roomProSubTexs)
            {
                if (item == null || item.DeleteStatus == 1)
                {
                    continue;
                }

                // Sub-textures with categoryID 22270 count only when they carry a
                // GuiZaoNiTuAnImageURL. All other live sub-textures always count.
                if (item.categoryID == 22270 && string.IsNullOrEmpty(item.GuiZaoNiTuAnImageURL))
                {
                    continue;
                }
                addNotDefaultIDs(productIDs, item.productID);
            }
        }

        if (returnProgramData.RoomProductDtoList != null)
        {
            for (int i = 0; i < returnProgramData.RoomProductDtoList.Count; i++)
            {
                RoomProductDto productOfRoomDto = returnProgramData.RoomProductDtoList[i];
                if (productOfRoomDto == null || productOfRoomDto.DeleteStatus == 1)
                {
                    continue;
                }

                // A live room product contributes up to four IDs of its own before its
                // zhuZiYaoXianList entries are read.
                addNotDefaultIDs(productIDs, productOfRoomDto.productID);
                addNotDefaultIDs(productIDs, productOfRoomDto.zhuZiDingXianID);
                addNotDefaultIDs(productIDs, productOfRoomDto.zhuZiTiJiaoXianID);
                addNotDefaultIDs(productIDs, productOfRoomDto.liangZhuTexProID);

                if (productOfRoomDto.zhuZiYaoXianList != null && productOfRoomDto.zhuZiYaoXianList.Count > 0)
                {
                    foreach (var item in productOfRoomDto.zhuZiYaoXianList)
                    {
                        // This list keeps only entries whose DeleteStatus is exactly 0, whereas
                        // the other loops skip only status 1.
                        if (item != null && item.DeleteStatus == 0)
                        {
                            //腰线中含有边线
                            if (item.YaoXianTex != null)
                            {
                                addNotDefaultIDs(productIDs, item.YaoXianTex.ProductID);
                            }
                            //墙面时，就是踢脚线
                            if (item.WallTex != null)
                            {
                                addNotDefaultIDs(productIDs, item.WallTex.ProductID);
                            }
                        }
                    }
                }
            }
        }
        if (returnProgramData.RoomList != null)
        {
            // Each live room adds its BoDaXian entries first, then its own floor and ceiling
            // texture IDs.
            foreach (RoomDto roomdto in returnProgramData.RoomList)
            {
                if (roomdto == null || roomdto.DeleteStatus == 1)
                {
                    continue;
                }
                foreach (var item in roomdto.BoDaXianList)
                {
                    if (item == null || item.DeleteStatus == 1)
                    {
                        continue;
                    }
                    if (item.BoDaXianTex != null)
                    {
                        addNotDefaultIDs(productIDs, item.BoDaXianTex.ProductID);
                    }
                    if (item.FloorTex != null)
                    {
                        addNotDefaultIDs(productIDs, item.FloorTex.ProductID);
                    }
                }
                addNotDefaultIDs(productIDs, roomdto.FloorTex.ProductID);
                addNotDefaultIDs(productIDs, roomdto.CeilingTex.ProductID);
            }

        }

        if (returnProgramData.WallList != null)
        {
            // Each live wall adds its A and B side textures and four line IDs, then its
            // YaoXianList, then any doors, windows and holes.
            foreach (RoomWallDto roomWalldto in returnProgramData.WallList)
            {
                if (roomWalldto == null || roomWalldto.DeleteStatus == 1)
                {
                    continue;
                }

                if (roomWalldto.WallMeshATex != null)
                {
                    addNotDefaultIDs(productIDs, roomWalldto.WallMeshATex.ProductID);
                }
                if (roomWalldto.WallMeshBTex != null)
                {
                    addNotDefaultIDs(productIDs, roomWalldto.WallMeshBTex.ProductID);
                }
                addNotDefaultIDs(productIDs, roomWalldto.WallMeshATiJiaoXianID);
                addNotDefaultIDs(productIDs, roomWalldto.WallMeshADingXianID);
                addNotDefaultIDs(productIDs, roomWalldto.WallMeshBTiJiaoXianID);
                addNotDefaultIDs(productIDs, roomWalldto.WallMeshBDingXianID);

                foreach (var item in roomWalldto.YaoXianList)
                {
                    if (item == null || item.DeleteStatus == 1)
                    {
                        continue;
                    }
                    //墙体时  yaoxian 表示 踢脚线
                    if (item.WallTex != null)
                    {
                        addNotDefaultIDs(productIDs, item.WallTex.ProductID);
                    }
                    //墙体时 boda 表示腰线
                    if (item.YaoXianTex != null)
                    {
                        addNotDefaultIDs(productIDs, item.YaoXianTex.ProductID);
                    }
                }

                if (roomWalldto.WallDoorList != null && roomWalldto.WallDoorList.Count > 0)
                {
                    foreach (var item in roomWalldto.WallDoorList)
                    {
                        // Openings flagged isGaiaDefault are skipped like deleted ones. Windows
                        // and holes also keep their product in doorProductID, so all three loops
                        // read the same field.
                        if (item == null || item.DeleteStatus == 1 || item.isGaiaDefault)
                        {
                            continue;
                        }
                        addNotDefaultIDs(productIDs, item.doorProductID);
                    }
                }
                if (roomWalldto.WallWindowList != null && roomWalldto.WallWindowList.Count > 0)
                {
                    foreach (var item in roomWalldto.WallWindowList)
                    {
                        if (item == null || item.DeleteStatus == 1 || item.isGaiaDefault)
                        {
                            continue;
                        }
                        addNotDefaultIDs(productIDs, item.doorProductID);
                    }
                }
                if (roomWalldto.WallHoleList != null && roomWalldto.WallHoleList.Count > 0)
                {
                    foreach (var item in roomWalldto.WallHoleList)
                    {
                        if (item == null || item.DeleteStatus == 1 || item.isGaiaDefault)
                        {
                            continue;
                        }
                        addNotDefaultIDs(productIDs, item.doorProductID);
                    }
                }

            }

        }
        return productIDs;
    }
    /// <summary>
    /// 打开已存在的方案
    /// </summary>
    /// <param name="reponseData"></param>
    /// <param name="houseID"></param>
    /// <param name="stateID"></param>
    public void OpenExistingDesign(GetHouseLayoutSolutionDetailReponseData reponseData, int houseID, int stateID)
    {
        // Shows the loading panel and hands off to downloadHouseJson. houseID is not passed on;
        // stateID becomes the SaveStatus unless the summary status is 3 or 6.
        if (LoadingPanel.loadingPanel != null)
        {
            LoadingPanel.loadingPanel.openLoading("正在加载，请稍候...");
        }

        StartCoroutine(downloadHouseJson(reponseData, houseID, stateID));
    }

    /// <summary>
    /// 从网路上下载方案数据
    /// </summary>
    /// <param name="reponseData"></param>
    /// <param name="houseID"></param>
    /// <param name="stateID"></param>
    /// <returns></returns>
    private IEnumerator downloadHouseJson(GetHouseLayoutSolutionDetailReponseData reponseData, int houseID, int stateID)
    {

        // Downloads and parses the solution file, merges image URLs from the detail reply, and
        // writes curHouseLayoutJson. It then requests details for every referenced product before
        // entering the scene, or enters at once when there are none.
        UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(reponseData.JsonUrl);
        yield return www.Send();
        if (string.IsNullOrEmpty(www.error) && www.isDone)
        {
            string solutionJson = www.downloadHandler.text;
            // Plain-text patches so Newtonsoft can parse the file: a value written as NaN.0 or
            // -Infinity.0 becomes 0, so "x":NaN.0 turns into "x":0. These replacements run on the
            // raw string, before parsing.
            solutionJson = solutionJson.Replace("NaN.0", "0");
            solutionJson = solutionJson.Replace("-Infinity.0", "0");
            HouseLayoutSolutionDto returnProgramData = JsonConvert.DeserializeObject<HouseLayoutSolutionDto>(solutionJson);
            // The name from the detail reply overrides the name stored in the file.
            returnProgramData.name = reponseData.Name;

            //Images
            foreach (var item in returnProgramData.solutionTextures)
            {
                // Matches each texture to a reply image by GUID and copies the main flag and URLs.
                // The full URL fills both downLoadUrl and downLoadAllUrl; textures with no
                // matching image keep the values from the file.
                foreach (var photo in reponseData.Images)
                {
                    if (item.gUID == photo.GUID)
                    {
                        item.isMainPhoto = photo.IsMainImage;
                        item.downLoadAllUrl = photo.ImageURL;
                        item.downLoadUrl = photo.ImageURL;
                        item.SmallImageUrl = photo.SmallImageURL;
                        break;
                    }
                }
            }

            PlayU3DData playU3DData = new PlayU3DData();
            // Summary status 3 or 6 opens with SaveStatus 1 and id -1, the same id that
            // BeginNewDesign uses. Any other status keeps the saved id and takes the caller's
            // stateID.
            if (reponseData.SummaryItem.Status == 3 || reponseData.SummaryItem.Status == 6)
            {
                returnProgramData.SaveStatus = 1;
                playU3DData.houseLayoutSolutionID = -1;
            }
            else
            {
                returnProgramData.SaveStatus = stateID;
                playU3DData.houseLayoutSolutionID = returnProgramData.id;
            }
            playU3DData.houseLayoutSolutionData = JsonConvert.SerializeObject(returnProgramData);
            playU3DData.ProviderVersion = returnProgramData.ProviderVersion;
            playU3DData.RoomGUID = null;
            playU3DData.ClientGUID = returnProgramData.ClientGUID;
            playU3DData.HouseLayoutSolutionName = returnProgramData.name;
            playU3DData.UserCompanyRange = getCurrentRangeTypeString();

            curHouseLayoutJson = JsonConvert.SerializeObject(playU3DData);
            // Builds the union of the reply's product list and houseLayoutProIDs as strings, with
            // no zero or empty IDs and no duplicates. For example, Products 5, 0, 5 plus
            // houseLayoutProIDs "5", "9", "" gives "5", "9". Unlike OpenTemporary, IDs already in
            // the local database are not filtered out.
            List<string> proIDs = new List<string>();
            foreach (var item in reponseData.Products)
            {
                if (item.ProductID != 0)
                {
                    if (!proIDs.Contains(item.ProductID.ToString()))
                    {
                        proIDs.Add(item.ProductID.ToString());
                    }
                }
            }
            foreach (var item in returnProgramData.houseLayoutProIDs)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    if (!proIDs.Contains(item))
                    {
                        proIDs.Add(item);
                    }
                }
            }


            if (proIDs.Count == 0)
            {
                if (LoadingPanel.loadingPanel != null)
                {
                    LoadingPanel.loadingPanel.closeLoading();
                }
                StartCoroutine(LevelCoroutine(1, "进入设计..."));
            }
            else
            {
                // The empty tag means a failed reply or insert closes the loading panel and stays
                // on the current screen instead of entering the design.
                UnityToService.unityToService.GetProductDetailsService(proIDs, ZFTools.GetCustomerID(),
                    GetProductDetailsSuccessCallback, GetProductDetailsFailCallback, string.Empty);
            }

        }
        else
        {
            if (LoadingPanel.loadingPanel != null)
            {
                LoadingPanel.loadingPanel.closeLoading();
            }
            if (string.IsNullOrEmpty(reponseData.JsonUrl))
            {
                showAlertMessage("方案json路径未找到", 3.0f);
            }
            else
            {
                showAlertMessage("进入方案失败 : " + www.error, 3.0f);
            }
        }

    }

    /// <summary>
    /// 获取产品成功回调（进入设计时使用）
    /// </summary>
    /// <param name="str"></param>
    public void GetProductDetailsSuccessCallback(string str, string userInfoStr = "")
    {
        // Decides whether the design scene opens. It opens when the reply succeeded and PCDatabase
        // accepted the products, and also with the temporaryPath tag from OpenTemporary after any
        // failed reply or insert. Otherwise it closes loading and shows a retry tip. The reply is
        // parsed with Newtonsoft, and the API name is prefixed to any error.
        GetProductDetailsResponseData dto = JsonConvert.DeserializeObject<GetProductDetailsResponseData>(str);
        if (!string.IsNullOrEmpty(dto.ErrorMessage))
        {
            dto.ErrorMessage = "GetProductDetails :" + dto.ErrorMessage;
        }
        bool canJumpSence = false;
        if (dto.IsOperationSuccess)
        {
            if (PCDatabase.pcDatabase.insertProductByServiceResponseDatas(dto.Result.Products, false))
            {
                canJumpSence = true;
            }
            else
            {
                if (userInfoStr == "temporaryPath")
                {
                    canJumpSence = true;
                }
                else
                {
                    if (LoadingPanel.loadingPanel != null)
                    {
                        LoadingPanel.loadingPanel.closeLoading();
                    }
                    AlertGlobalTipPanel.Instance.ShowTipsMessgae("方案数据加载失败,请重新尝试", 2.5f);
                }
            }
        }
        else
        {
            if (userInfoStr == "temporaryPath")
            {
                canJumpSence = true;
            }
            else
            {
                if (LoadingPanel.loadingPanel != null)
                {
                    LoadingPanel.loadingPanel.closeLoading();
                }
                AlertGlobalTipPanel.Instance.ShowTipsMessgae("方案数据加载失败,请重新尝试", 2.5f);
            }
        }
        if (canJumpSence)
        {
            // Called from a plain callback, so the non-coroutine variant starts the load.
            LevelCoroutineV2(1, "进入设计...");
        }
    }

    /// <summary>
    /// Only closes the loading panel. There is no tip and no scene change, including for the
    /// temporaryPath tag.
    /// </summary>
    public void GetProductDetailsFailCallback(string str, string userInfoStr = "")
    {
        if (LoadingPanel.loadingPanel != null)
        {
            LoadingPanel.loadingPanel.closeLoading();
        }
    }

    /// <summary>
    /// 检测需要加载未下载的proIDs
    /// </summary>
    /// <param name="proIDs"></param>
    /// <returns></returns>
    private List<string> checkNeedToDownLoadProductIDs(List<string> proIDs)
    {
        // Returns the IDs the local database does not report, in input order. For 1, 2 and 3 with
        // only 2 stored, the result is 1, 3. An empty input skips the database query and returns
        // an empty list.
        List<string> proIDsNotHas = new List<string>();
        if (proIDs.Count > 0)
        {
            List<string> proIDExitList = PCDatabase.pcDatabase.getProModelIDByProIDs(proIDs);
            foreach (var item in proIDs)
            {
                if (!proIDExitList.Contains(item))
                {
                    proIDsNotHas.Add(item);
                }
            }
        }
        return proIDsNotHas;
    }

    #region 登录注册interfaces
    /// <summary>
    /// Stores the delegate and asks UnityToService to log in with phone and code. The two handlers
    /// below call the delegate with true or false and the reply parsed by LitJson.
    /// </summary>
    public void personalLogin(string phoneNum, string verifyCode, personalLoginCallback callBack)
    {
        mypersonalLoginCallback = callBack;
        UnityToService.unityToService.personalLoginToService(phoneNum, verifyCode, PersonalLoginSuccessCallback, PersonalLoginFailCallback);
    }

    /// <summary>
    /// Parses and forwards only when a delegate is registered. A reply with no listener is dropped
    /// without being parsed.
    /// </summary>
    public void PersonalLoginSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonalLoginCallback != null)
        {
            PersonalLoginResponseData dto = JsonMapper.ToObject<PersonalLoginResponseData>(str);
            mypersonalLoginCallback(true, dto);
        }
    }

    /// <summary>
    /// Failure replies are parsed into the same type as successes, so the caller always gets an
    /// object and tells the cases apart by the flag.
    /// </summary>
    public void PersonalLoginFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonalLoginCallback != null)
        {
            PersonalLoginResponseData dto = JsonMapper.ToObject<PersonalLoginResponseData>(str);
            mypersonalLoginCallback(false, dto);
        }
    }

    /// <summary>
    /// 静态方法设置Range，注意使用范围
    /// </summary>
    /// <param name="data"></param>
    public static void SetCurrentRangeType(MutilDeviceLoginReponseResultData data)
    {
        // Copies the account's current and supported range types and its customer ID into static
        // state, and passes membership expiry to ZFTools. Apply it before starting a design,
        // because every entry path reads CurrentRangeType. For example, current 1 with supported
        // [0,1] gives the label 民用 and IsCanRange true.
        CurrentRangeType = data.CustomerCurrentRangeType;
        CurrentRangeTypes = data.CustomerSupportRangeTypes;
        ZFTools.CustomerID = data.CustomerID;
        ZFTools.SetYZAppMemberShipState(data.YZAppMemberShipExpiredOn, data.IsYZAppMemberShipExpired);
    }

    /// <summary>
    /// 静态方法设置Range，注意使用范围
    /// </summary>
    /// <param name="data"></param>
    [Obsolete("使用新的登录数据")]
    public static void SetCurrentRangeType(DeviceAutoLoginResponseResultData data)
    {
        // Older variant that updates only the two range fields. ZFTools.CustomerID and membership
        // state are left unchanged.
        CurrentRangeType = data.CustomerCurrentRangeType;
        CurrentRangeTypes = data.CustomerSupportRangeTypes;
    }

    /// <summary>
    /// Registers with phone, code and invitation code, using the same store-and-forward pattern as
    /// personalLogin.
    /// </summary>
    public void personalRegister(string phoneNum, string verifyCode, string inventationCodev, personalRegisterCallback callBack)
    {
        myPersonalRegisterCallback = callBack;
        UnityToService.unityToService.personalregistToService(phoneNum, verifyCode, inventationCodev, PersonalRegisterSuccessCallback, PersonalRegisterFailCallback);
    }



    public void PersonalRegisterSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonalRegisterCallback != null)
        {
            PersonalRegisterResponseData dto = JsonMapper.ToObject<PersonalRegisterResponseData>(str);
            myPersonalRegisterCallback(true, dto);
        }
    }

    public void PersonalRegisterFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonalRegisterCallback != null)
        {
            PersonalRegisterResponseData dto = JsonMapper.ToObject<PersonalRegisterResponseData>(str);
            myPersonalRegisterCallback(false, dto);
        }
    }

    /// <summary>
    /// The register and login code requests share myPersonVeriCodeCalback and the same two
    /// handlers. A login code request therefore replaces the delegate of a pending register code
    /// request, and the reverse.
    /// </summary>
    public void personRegisterVerifyCode(string phoneNum, personVerifyCodeCallBack callback)
    {
        myPersonVeriCodeCalback = callback;
        UnityToService.unityToService.personRegisterVerifyCodeToService(phoneNum, PersonalVerifyCodeSuccessCallback, PersonalVerifyCodeFailCallback);
    }
    public void personLoginVerifyCode(string phoneNum, personVerifyCodeCallBack callback)
    {
        myPersonVeriCodeCalback = callback;
        UnityToService.unityToService.personLoginVerifyCodeToService(phoneNum, PersonalVerifyCodeSuccessCallback, PersonalVerifyCodeFailCallback);
    }
    /// <summary>
    /// 获取验证码返回数据
    /// </summary>
    /// <param name="str"></param>
    private void PersonalVerifyCodeSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonVeriCodeCalback != null)
        {
            PersonVerifyCodeResponseData dto = JsonMapper.ToObject<PersonVerifyCodeResponseData>(str);
            myPersonVeriCodeCalback(true, dto);
        }
    }

    private void PersonalVerifyCodeFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonVeriCodeCalback != null)
        {
            PersonVerifyCodeResponseData dto = JsonMapper.ToObject<PersonVerifyCodeResponseData>(str);
            myPersonVeriCodeCalback(false, dto);
        }
    }

    /// <summary>
    /// 设备型---2019-9-11
    /// </summary>
    /// <param name="phoneNum"></param>
    /// <param name="callback"></param>
    public void personDeviceSendVerifyCode(string phoneNum, SendCodeType codeType, AppIDType idType, personDeviceSendVerifyCallback callback)
    {
        // Device-style code request. The phone number, code type and app ID type are passed to the
        // service unchanged, and the reply is parsed by LitJson.
        mypersonDeviceSendVerifyCallback = callback;

        UnityToService.unityToService.personDeviceSendVerifyCodeService(phoneNum, codeType, idType, PersonalDeviceSendVerifySuccessCallback, PersonalDeviceSendVerifyFailCallback);
    }

    private void PersonalDeviceSendVerifySuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeviceSendVerifyCallback != null)
        {
            DeviceSendPhoneVerifyCodeReposneData dto = JsonMapper.ToObject<DeviceSendPhoneVerifyCodeReposneData>(str);
            mypersonDeviceSendVerifyCallback(true, dto);
        }
    }

    private void PersonalDeviceSendVerifyFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeviceSendVerifyCallback != null)
        {
            DeviceSendPhoneVerifyCodeReposneData dto = JsonMapper.ToObject<DeviceSendPhoneVerifyCodeReposneData>(str);
            mypersonDeviceSendVerifyCallback(false, dto);
        }
    }


    /// <summary>
    /// 设备型---2019-9-11
    /// </summary>
    /// <param name="phoneNum"></param>
    /// <param name="callback"></param>
    public void personDeviceRegister(AppIDType idType, string phoneNum, string verifyCode, string invetCode, personDeviceRegisterCallback callback)
    {
        // Device registration with app ID type, phone, code and invitation code. Both outcomes
        // reach the delegate as defaultAddData.
        mypersonDeviceRegisterCallback = callback;
        UnityToService.unityToService.PersonDeviceRegisterService(idType, phoneNum, verifyCode, invetCode, PersonalDeviceRegisterSuccessCallback, PersonalDeviceRegisterFailCallback);
    }

    private void PersonalDeviceRegisterSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeviceRegisterCallback != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            mypersonDeviceRegisterCallback(true, dto);
        }
    }

    private void PersonalDeviceRegisterFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeviceRegisterCallback != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            mypersonDeviceRegisterCallback(false, dto);
        }
    }

    #endregion


    /// <summary>
    /// 设备型---2019-9-11
    /// 设备型(自动登录请求接口)
    /// </summary>
    ///  <param name="loginType">登录类型</param>
    ///  <param name="phoneNum">手机号</param>
    ///  <param name="verifyCode">验证码</param>
    ///  <param name="idType">登录设备标识类型</param>
    ///  <param name="licecode">授权码类型</param>
    public void personMultiDeviceAutoLogin(int loginType, string phoneNum, string verifyCode, AppIDType idType, string licecode, personMultiDeviceAutoLoginCallback callback)
    {
        // Device login taking a login type, phone, code, device ID type and license code. This
        // method, PersonDeviceLoginAndRegister and personNewDeviceAutoLogin all reply with
        // MutilDeviceLoginReponseData, whose result type is the one SetCurrentRangeType accepts.
        // They keep separate fields, so they do not overwrite one another.
        mypersonMultiDeviceAutoLoginCallback = callback;

        UnityToService.unityToService.PersonMulitDeviceLoginService(loginType, phoneNum, verifyCode, idType, licecode, PersonalMultiDeviceAutoLoginSuccessCallback, PersonalMultiDeviceAutoLoginFailCallback);
    }

    private void PersonalMultiDeviceAutoLoginSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonMultiDeviceAutoLoginCallback != null)
        {
            MutilDeviceLoginReponseData dto = JsonMapper.ToObject<MutilDeviceLoginReponseData>(str);
            mypersonMultiDeviceAutoLoginCallback(true, dto);
        }
    }

    private void PersonalMultiDeviceAutoLoginFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonMultiDeviceAutoLoginCallback != null)
        {
            MutilDeviceLoginReponseData dto = JsonMapper.ToObject<MutilDeviceLoginReponseData>(str);
            mypersonMultiDeviceAutoLoginCallback(false, dto);
        }
    }

    /// <summary>
    /// 登录并注册
    /// </summary>
    /// <param name="phoneNum"></param>
    /// <param name="verifyCode"></param>
    public void PersonDeviceLoginAndRegister(string phoneNum, string verifyCode, PersonDeviceLoginAndRegisterCallback callback)
    {
        // Combined login and register with phone and code, forwarding a
        // MutilDeviceLoginReponseData to its own delegate field.
        myPersonDeviceLoginAndRegisterCallback = callback;
        UnityToService.unityToService.PersonDeviceLoginAndRegisterService(phoneNum, verifyCode, PersonDeviceLoginAndRegisterSuccessCallback, PersonDeviceLoginAndRegisterFailCallback);
    }

    private void PersonDeviceLoginAndRegisterSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonDeviceLoginAndRegisterCallback != null)
        {
            MutilDeviceLoginReponseData dto = JsonMapper.ToObject<MutilDeviceLoginReponseData>(str);
            myPersonDeviceLoginAndRegisterCallback(true, dto);
        }
    }

    private void PersonDeviceLoginAndRegisterFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonDeviceLoginAndRegisterCallback != null)
        {
            MutilDeviceLoginReponseData dto = JsonMapper.ToObject<MutilDeviceLoginReponseData>(str);
            myPersonDeviceLoginAndRegisterCallback(false, dto);
        }
    }

    /// <summary>
    /// 设备型---2019-9-11
    /// 设备型(自动登录请求接口) 新的登录接口
    /// </summary>
    public void personNewDeviceAutoLogin(personDeviceAutoLogin2Callback callback)
    {
        // Takes no request data. Only the two handlers are passed to the service, and the reply is
        // a MutilDeviceLoginReponseData.
        mypersonDeviceAutoLogin2Callback = callback;

        UnityToService.unityToService.PerosnNewDeviceAutoLogService(PersonalDeviceAutoLogin2SuccessCallback, PersonalDeviceAutoLogin2FailCallback);
    }

    private void PersonalDeviceAutoLogin2SuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeviceAutoLogin2Callback != null)
        {
            MutilDeviceLoginReponseData dto = JsonMapper.ToObject<MutilDeviceLoginReponseData>(str);
            mypersonDeviceAutoLogin2Callback(true, dto);
        }
    }

    private void PersonalDeviceAutoLogin2FailCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeviceAutoLogin2Callback != null)
        {
            MutilDeviceLoginReponseData dto = JsonMapper.ToObject<MutilDeviceLoginReponseData>(str);
            mypersonDeviceAutoLogin2Callback(false, dto);
        }
    }



    #region 新的登出
    /// <summary>
    /// 设备型高可用登出
    /// </summary>
    public void PersonNewDeviceLogoff(AppIDType idType, personDeviceLogoff2Callback callback)
    {
        // Logs off for the given app ID type and reports a defaultAddData. DeviceLogoff further
        // down does the same with a fixed app type and a different reply type.
        mypersonDeviceLogoff2Callback = callback;
        UnityToService.unityToService.PersonDeviceLogoffNewService(idType, PersonalDeviceLogoff2SuccessCallback, PersonalDeviceLogoff2FailCallback);
    }

    private void PersonalDeviceLogoff2SuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeviceLogoff2Callback != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            mypersonDeviceLogoff2Callback(true, dto);
        }
    }

    private void PersonalDeviceLogoff2FailCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeviceLogoff2Callback != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            mypersonDeviceLogoff2Callback(false, dto);
        }
    }
    #endregion


    #region 注册时领取的礼包

    /// <summary>
    /// 更改礼包阅读状态
    /// </summary>
    public void personSetIsReadRegisterCylelixGiftPack(int CustomerID, personSetIsReadRegisterCylelixGiftPackCallBack callback)
    {
        // Marks the registration gift pack as read for a customer ID.
        // personGetRegisterCylelixGiftPack below fetches the pack, and each call uses its own
        // delegate field.
        mypersonSetIsReadRegisterCylelixGiftPackCallBack = callback;
        UnityToService.unityToService.personSetIsReadRegisterCylelixGiftPackServeice(CustomerID, SetIsReadRegisterCylelixGiftPackSuccessCallBack, SetIsReadRegisterCylelixGiftPackFailCallBack);
    }

    private void SetIsReadRegisterCylelixGiftPackSuccessCallBack(string str, string userInfoStr = "")
    {
        if (mypersonSetIsReadRegisterCylelixGiftPackCallBack != null)
        {
            SetIsReadRegisterCylelixGiftPackResultData resultdata = JsonMapper.ToObject<SetIsReadRegisterCylelixGiftPackResultData>(str);
            mypersonSetIsReadRegisterCylelixGiftPackCallBack(true, resultdata);
        }
    }
    private void SetIsReadRegisterCylelixGiftPackFailCallBack(string str, string userInfoStr = "")
    {
        if (mypersonSetIsReadRegisterCylelixGiftPackCallBack != null)
        {
            SetIsReadRegisterCylelixGiftPackResultData resultdata = JsonMapper.ToObject<SetIsReadRegisterCylelixGiftPackResultData>(str);
            mypersonSetIsReadRegisterCylelixGiftPackCallBack(false, resultdata);
        }
    }

    /// <summary>
    /// Fetches the registration gift pack for a customer ID and forwards
    /// GetRegisterCylelixGiftPackResultData on both outcomes.
    /// </summary>
    public void personGetRegisterCylelixGiftPack(int CustomerID, personGetRegisterCylelixGiftPackCallBack callback)
    {
        mypersonGetRegisterCylelixGiftPackCallBack = callback;
        UnityToService.unityToService.personGetRegisterCylelixGiftPackServeice(CustomerID, personGetRegisterCylelixGiftPackSuccessCallBack, personGetRegisterCylelixGiftPackFailCallBack);
    }

    private void personGetRegisterCylelixGiftPackSuccessCallBack(string str, string userInfoStr = "")
    {
        if (mypersonGetRegisterCylelixGiftPackCallBack != null)
        {
            GetRegisterCylelixGiftPackResultData resultdata = JsonMapper.ToObject<GetRegisterCylelixGiftPackResultData>(str);
            mypersonGetRegisterCylelixGiftPackCallBack(true, resultdata);
        }
    }
    private void personGetRegisterCylelixGiftPackFailCallBack(string str, string userInfoStr = "")
    {
        if (mypersonGetRegisterCylelixGiftPackCallBack != null)
        {
            GetRegisterCylelixGiftPackResultData resultdata = JsonMapper.ToObject<GetRegisterCylelixGiftPackResultData>(str);
            mypersonGetRegisterCylelixGiftPackCallBack(false, resultdata);
        }
    }
    #endregion


    /// <summary>
    /// 获取菜单栏目
    /// </summary>
    /// <param name="customerID"></param>
    /// <param name="callBack"></param>
    public void personGetClientMenuMataData(int customerID, personalGetClientMenuMateDataCallback callBack)
    {
        // Fetches client menu metadata for a customer. GetClientMenuData calls this with
        // SaveClientMenuCallback to write the result to the local menu file.
        mypersonalGetClientMenuMateDataCallback = callBack;
        UnityToService.unityToService.personGetClientMenuMataDataToService(customerID, PersonalGetClientMenuMataDataSuccessCallback, PersonalGetClientMenuMataDataFailCallback);
    }

    private void PersonalGetClientMenuMataDataSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonalGetClientMenuMateDataCallback != null)
        {
            GetClientMeunMateResponseData dto = JsonMapper.ToObject<GetClientMeunMateResponseData>(str);
            mypersonalGetClientMenuMateDataCallback(true, dto);
        }
    }

    private void PersonalGetClientMenuMataDataFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonalGetClientMenuMateDataCallback != null)
        {
            GetClientMeunMateResponseData dto = JsonMapper.ToObject<GetClientMeunMateResponseData>(str);
            mypersonalGetClientMenuMateDataCallback(false, dto);
        }
    }

    /// <summary>
    /// 获取施工图FIlter
    /// </summary>
    /// <param name="ClientMenuID"></param>
    /// <param name="callBack"></param>
    public void getFilterData(int ClientMenuID, getFilterDataCallback callBack)
    {
        // Requests filter data for a client menu ID. In toServerErrorAlert, GetFilterData is the
        // one API name with its own dialog code, C5601.
        myGetFilterDataCallback = callBack;
        UnityToService.unityToService.GetFilterDataToService(ClientMenuID, getFilterDataSuccessCallback,
            getFilterDataFailCallback);
    }
    private void getFilterDataSuccessCallback(string str, string userInfoStr = "")
    {
        if (myGetFilterDataCallback != null)
        {
            GetFilterDataResponseData dto = JsonMapper.ToObject<GetFilterDataResponseData>(str);
            myGetFilterDataCallback(true, dto);
        }
    }
    private void getFilterDataFailCallback(string str, string userInfoStr = "")
    {
        if (myGetFilterDataCallback != null)
        {
            GetFilterDataResponseData dto = JsonMapper.ToObject<GetFilterDataResponseData>(str);
            myGetFilterDataCallback(false, dto);
        }
    }

    /// <summary>
    /// 获取所有用户列表
    /// </summary>
    /// <param name="customerID"></param>
    /// <param name="key"></param>
    /// <param name="callBack"></param>
    public void personalGetCustomerClients(int customerID, string key, personGetCustomerClientsBack callBack, int pageSize = 10, int pageIndex = 1)
    {
        // Pages through the customer's clients filtered by key. The service receives pageSize
        // before pageIndex, with defaults of 10 and 1.
        myPersonGetCustomerClientback = callBack;
        UnityToService.unityToService.personGetCustomerClientsService(customerID, key, pageSize, pageIndex,
            PersonalGetClientSuccessCallback, PersonalGetClientFailCallback);
    }
    private void PersonalGetClientSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetCustomerClientback != null)
        {
            GetCustomerClientsData dto = JsonMapper.ToObject<GetCustomerClientsData>(str);
            myPersonGetCustomerClientback(true, dto);
        }
    }

    private void PersonalGetClientFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetCustomerClientback != null)
        {
            GetCustomerClientsData dto = JsonMapper.ToObject<GetCustomerClientsData>(str);
            myPersonGetCustomerClientback(false, dto);
        }
    }

    /// <summary>
    /// 创建新的业主
    /// </summary>
    /// <param name="customerID"></param>
    /// <param name="data"></param>
    /// <param name="callBack"></param>
    public void personCreateCustomer(int customerID, ClientData data, perosnalCreateCustomerCallback callBack)
    {
        // Creates a client record for the customer. Both handlers write the raw reply through
        // ZFTools.DebugInfo before parsing it.
        myPersonCreateCustomerCallback = callBack;
        UnityToService.unityToService.personCreateCustomerService(customerID, data, PersonalCreateCustomerSuccessCallback, PersonalCreateCustomerFailCallback);
    }
    /// <summary>
    /// The log line comes before the delegate check, so replies are recorded even with no listener.
    /// </summary>
    private void PersonalCreateCustomerSuccessCallback(string str, string userInfoStr = "")
    {
        ZFTools.DebugInfo("PersonalCreateCustomerSuccessCallback:" + str);

        if (myPersonCreateCustomerCallback != null)
        {
            CreateCustomResponseData dto = JsonMapper.ToObject<CreateCustomResponseData>(str);
            myPersonCreateCustomerCallback(true, dto);
        }
    }
    private void PersonalCreateCustomerFailCallback(string str, string userInfoStr = "")
    {
        ZFTools.DebugInfo("PersonalCreateCustomerFailCallback:" + str);
        if (myPersonCreateCustomerCallback != null)
        {
            CreateCustomResponseData dto = JsonMapper.ToObject<CreateCustomResponseData>(str);
            myPersonCreateCustomerCallback(false, dto);
        }
    }

    /// <summary>
    /// 获取某个方案的信息
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callBack"></param>
    public void personGetHouseLayoutSolutions(GetHouseLayoutSolutionsRequestData data, personGetHouseLayoutSolutionsCallback callback)
    {
        // Lists solutions matching the request data and forwards
        // GetHouseLayoutSolutionResponseResultData.
        myPersonGetHouseLayoutSolutionsCallback = callback;
        UnityToService.unityToService.personGetHouseLayoutSolutionService(data, PersonalGetHouSoutionSuccessCallback, PersonalGetHouSoutionFailCallback);
    }

    private void PersonalGetHouSoutionSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetHouseLayoutSolutionsCallback != null)
        {
            GetHouseLayoutSolutionResponseResultData dto = JsonMapper.ToObject<GetHouseLayoutSolutionResponseResultData>(str);
            myPersonGetHouseLayoutSolutionsCallback(true, dto);
        }
    }

    private void PersonalGetHouSoutionFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetHouseLayoutSolutionsCallback != null)
        {
            GetHouseLayoutSolutionResponseResultData dto = JsonMapper.ToObject<GetHouseLayoutSolutionResponseResultData>(str);
            myPersonGetHouseLayoutSolutionsCallback(false, dto);
        }
    }

    /// <summary>
    /// 保存方案
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callBack"></param>
    public void SaveHouse(SaveHouseSolutionRequestData data, List<string> imagePaths, SaveRoomCallback callBack)
    {
        // Sends a prepared save request together with the paths of files to upload.
        // saveHouseLayoutSolution is the caller in this class and passes one of its two
        // scene-specific handlers.
        mysaveRoomCallback = callBack;
        UnityToService.unityToService.SaveHouseToServer(data, imagePaths, SaveRoomSuccessCallback, SaveRoomFailCallback);
    }
    /// <summary>
    /// Prefixes SaveHouseLayoutSolution to any error before forwarding. With no delegate
    /// registered, it only ends an autosave in progress, so the flag is not left set by a reply
    /// nobody handles.
    /// </summary>
    public void SaveRoomSuccessCallback(string str, string userInfoStr = "")
    {
        if (mysaveRoomCallback != null)
        {
            SaveRoomSolutionResponseData dto = JsonMapper.ToObject<SaveRoomSolutionResponseData>(str);
            if (!string.IsNullOrEmpty(dto.ErrorMessage))
            {
                dto.ErrorMessage = "SaveHouseLayoutSolution :" + dto.ErrorMessage;
            }
            mysaveRoomCallback(true, dto);
        }
        else
        {
            if (AutoSave.autoSaving)
            {
                AutoSave.autoSaving = false;
            }
        }
    }

    public void SaveRoomFailCallback(string str, string userInfoStr = "")
    {
        if (mysaveRoomCallback != null)
        {
            SaveRoomSolutionResponseData dto = JsonMapper.ToObject<SaveRoomSolutionResponseData>(str);

            if (!string.IsNullOrEmpty(dto.ErrorMessage))
            {
                dto.ErrorMessage = "SaveHouseLayoutSolution :" + dto.ErrorMessage;
            }
            mysaveRoomCallback(false, dto);
        }
        else
        {
            if (AutoSave.autoSaving)
            {
                AutoSave.autoSaving = false;
            }
        }
    }

    /// <summary>
    /// Online mini-product query. Both handlers copy the service's userInfoStr into the reply, so a
    /// caller can match the reply to the request that carried that string.
    /// </summary>
    public void personGetCustomerMiniProducts(GetCustomerMiniProductsRequestData data, personGetCustomerMiniProductsCallback callback)
    {
        mypersonGetCustomerMiniProductsCallback = callback;
        UnityToService.unityToService.personGetCustomerMiniProductsOnlineService(data, PersonalGetCustomerMiniProductsCallback, PersonalGetCustomerMiniProductsFailedCallback);
    }

    private void PersonalGetCustomerMiniProductsCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetCustomerMiniProductsCallback != null)
        {
            GetProductDetailsResponseData dto = JsonMapper.ToObject<GetProductDetailsResponseData>(str);
            if (!string.IsNullOrEmpty(dto.ErrorMessage))
            {
                dto.ErrorMessage = "GetCustomerMiniProductsOnline :" + dto.ErrorMessage;
            }
            // userInfoStr is whatever the service handed back with this reply; it is an empty
            // string when none was supplied.
            dto.userInfoStr = userInfoStr;
            mypersonGetCustomerMiniProductsCallback(true, dto);
        }
    }

    private void PersonalGetCustomerMiniProductsFailedCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetCustomerMiniProductsCallback != null)
        {
            GetProductDetailsResponseData dto = JsonMapper.ToObject<GetProductDetailsResponseData>(str);
            if (!string.IsNullOrEmpty(dto.ErrorMessage))
            {
                dto.ErrorMessage = "GetCustomerMiniProductsOnline :" + dto.ErrorMessage;
            }
            dto.userInfoStr = userInfoStr;
            mypersonGetCustomerMiniProductsCallback(false, dto);
        }
    }

    /// <summary>
    /// Full product query. It follows the mini-product call, with the GetProducts prefix on errors
    /// and userInfoStr copied into the reply.
    /// </summary>
    public void personGetProducts(GetProductsRequestData data, personGetProductsCallback callback)
    {
        mypersonGetProductsCallback = callback;
        UnityToService.unityToService.personGetProductsOnlineService(data, PersonalGeProductsSuccessCallback, PersonalGeProductsFailedCallback);
    }
    private void PersonalGeProductsSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetProductsCallback != null)
        {
            GetProductDetailsResponseData dto = JsonMapper.ToObject<GetProductDetailsResponseData>(str);
            if (!string.IsNullOrEmpty(dto.ErrorMessage))
            {
                dto.ErrorMessage = "GetProducts :" + dto.ErrorMessage;
            }
            dto.userInfoStr = userInfoStr;
            mypersonGetProductsCallback(true, dto);
        }
    }

    private void PersonalGeProductsFailedCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetProductsCallback != null)
        {
            GetProductDetailsResponseData dto = JsonMapper.ToObject<GetProductDetailsResponseData>(str);
            if (!string.IsNullOrEmpty(dto.ErrorMessage))
            {
                dto.ErrorMessage = "GetProducts :" + dto.ErrorMessage;
            }
            dto.userInfoStr = userInfoStr;
            mypersonGetProductsCallback(false, dto);
        }
    }

    /// <summary>
    /// 开始记录执行日志
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void personExecutionLogStart(personExecutionLogStartCallback callback)
    {
        // Asks the service to open an execution log and forwards the reply. personExecutionLogEnd
        // closes a log by its ID.
        mypersonExecutionLogStartCallback = callback;

        UnityToService.unityToService.ExecutionLogStartService(PersonalExecutionLogStartSuccessCallback, PersonalExecutionLogStartFailedCallback);
    }

    private void PersonalExecutionLogStartSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonExecutionLogStartCallback != null)
        {
            ExecutionLogStartResponseResultData dto = JsonMapper.ToObject<ExecutionLogStartResponseResultData>(str);
            mypersonExecutionLogStartCallback(true, dto);
        }
    }

    private void PersonalExecutionLogStartFailedCallback(string str, string userInfoStr = "")
    {
        if (mypersonExecutionLogStartCallback != null)
        {
            ExecutionLogStartResponseResultData dto = JsonMapper.ToObject<ExecutionLogStartResponseResultData>(str);
            mypersonExecutionLogStartCallback(false, dto);
        }
    }

    /// <summary>
    /// 结束记录执行日志
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void personExecutionLogEnd(int ID, personExecutionLogEndCallback callback)
    {
        // Closes the execution log with the given ID and forwards
        // ExecutionLogEndResponseResultData.
        mypersonExecutionLogEndCallback = callback;

        UnityToService.unityToService.ExecutionLogEndService(ID, PersonalExecutionLogEndSuccessCallback, PersonalExecutionLogEndFailedCallback);
    }

    private void PersonalExecutionLogEndSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonExecutionLogEndCallback != null)
        {
            ExecutionLogEndResponseResultData dto = JsonMapper.ToObject<ExecutionLogEndResponseResultData>(str);
            mypersonExecutionLogEndCallback(true, dto);
        }
    }

    private void PersonalExecutionLogEndFailedCallback(string str, string userInfoStr = "")
    {
        if (mypersonExecutionLogEndCallback != null)
        {
            ExecutionLogEndResponseResultData dto = JsonMapper.ToObject<ExecutionLogEndResponseResultData>(str);
            mypersonExecutionLogEndCallback(false, dto);
        }
    }

    /// <summary>
    /// Sends the QC-success report for a product ID. The failure report has its own method and
    /// delegate field.
    /// </summary>
    public void personProductModelQCTestSuccess(int productID, personProductModelQCTestSuccessCallback callback)
    {
        mypersonProductModelQCTestSuccessCallback = callback;
        UnityToService.unityToService.personProductModelQCTestSuccessService(productID, personProductModelQCTestSuccessSuccessCallback, personProductModelQCTestSuccessFailCallback);
    }

    private void personProductModelQCTestSuccessSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonProductModelQCTestSuccessCallback != null)
        {
            ProductModelQCTestSuccessResponseData dto = JsonMapper.ToObject<ProductModelQCTestSuccessResponseData>(str);
            mypersonProductModelQCTestSuccessCallback(true, dto);
        }
    }

    private void personProductModelQCTestSuccessFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonProductModelQCTestSuccessCallback != null)
        {
            ProductModelQCTestSuccessResponseData dto = JsonMapper.ToObject<ProductModelQCTestSuccessResponseData>(str);
            mypersonProductModelQCTestSuccessCallback(false, dto);
        }
    }

    /// <summary>
    /// Sends the QC-failed report for a product ID together with a note.
    /// </summary>
    public void personProductModelQCTestFailed(int productID, string note, personProductModelQCTestFailedCallback callback)
    {
        mypersonProductModelQCTestFailedCallback = callback;
        UnityToService.unityToService.personProductModelQCTestFailedService(productID, note, personProductModelQCTestFailedSuccessCallback, personProductModelQCTestFailedFailCallback);
    }

    private void personProductModelQCTestFailedSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonProductModelQCTestFailedCallback != null)
        {
            ProductModelQCTestFailedResponseData dto = JsonMapper.ToObject<ProductModelQCTestFailedResponseData>(str);
            mypersonProductModelQCTestFailedCallback(true, dto);
        }
    }

    private void personProductModelQCTestFailedFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonProductModelQCTestFailedCallback != null)
        {
            ProductModelQCTestFailedResponseData dto = JsonMapper.ToObject<ProductModelQCTestFailedResponseData>(str);
            mypersonProductModelQCTestFailedCallback(false, dto);
        }
    }

    /// <summary>
    /// 获取某个方案的信息
    /// </summary>
    /// <param name="customerID"></param>
    /// <param name="guiID"></param>
    /// <param name="callback"></param>
    public void personGetHouseLayoutSolutionDetails(int customerID, string guiID, personGetHouseLayoutSolutionDetailsCallback callback)
    {
        // Fetches a solution's details by customer and GUID. Successful replies are parsed with
        // Newtonsoft and failed ones with LitJson. SaveSolutionPersonCallBack uses this call to
        // refresh the details panel after a save.
        mypersonGetHouseLayoutSolutionDetailsCallback = callback;
        UnityToService.unityToService.personGetHouseLayoutSolutionDetailOnlineService(customerID, guiID, PersonalGetHouSoutionDetailSuccessCallback, PersonalGetHouSoutionDetailFailCallback);
    }

    private void PersonalGetHouSoutionDetailSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetHouseLayoutSolutionDetailsCallback != null)
        {
            // Newtonsoft is used here, the same parser as downloadHouseJson, which later consumes
            // a GetHouseLayoutSolutionDetailReponseData.
            GetHouseLayoutSolutionDetailReponseResultData dto = JsonConvert.DeserializeObject<GetHouseLayoutSolutionDetailReponseResultData>(str);
            mypersonGetHouseLayoutSolutionDetailsCallback(true, dto);
        }
    }

    private void PersonalGetHouSoutionDetailFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetHouseLayoutSolutionDetailsCallback != null)
        {
            GetHouseLayoutSolutionDetailReponseResultData dto = JsonMapper.ToObject<GetHouseLayoutSolutionDetailReponseResultData>(str);
            mypersonGetHouseLayoutSolutionDetailsCallback(false, dto);
        }
    }

    /// <summary>
    /// 删除某个方案
    /// </summary>
    /// <param name="customerId"></param>
    /// <param name="guiId"></param>
    /// <param name="callback"></param>
    public void personDeleteHouseLayoutSolution(int customerId, string guiId, personDeleteHouseLayoutSolutionCallback callback)
    {
        // Deletes a solution by customer ID and GUID.
        mypersonDeleteHouseLayoutSolutionCallback = callback;
        UnityToService.unityToService.personDeleteHouseLayoutSolutionService(customerId, guiId, PersonalDeleteHouSoutionSuccessCallback, PersonalDeleteHouSoutionFailCallback);
    }
    private void PersonalDeleteHouSoutionSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeleteHouseLayoutSolutionCallback != null)
        {
            DeleteHouseLayoutSolutionReponseResultData dto = JsonMapper.ToObject<DeleteHouseLayoutSolutionReponseResultData>(str);
            mypersonDeleteHouseLayoutSolutionCallback(true, dto);
        }
    }

    private void PersonalDeleteHouSoutionFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeleteHouseLayoutSolutionCallback != null)
        {
            DeleteHouseLayoutSolutionReponseResultData dto = JsonMapper.ToObject<DeleteHouseLayoutSolutionReponseResultData>(str);
            mypersonDeleteHouseLayoutSolutionCallback(false, dto);
        }
    }

    /// <summary>
    /// 获取渲染图
    /// </summary>
    /// <param name="callback"></param>
    public void personGetRenderImage(int customId, int clientId, int pageIndex, int pageSize, personGetRenderImageCallback callback)
    {
        // Pages through rendered images for a customer and client. The page index comes before the
        // page size in both signatures.
        mypersonGetRenderImageCallback = callback;
        UnityToService.unityToService.personGetRenderImageService(customId, clientId, pageIndex, pageSize, PersonalGetRenderImageSuccessCallback, PersonalGetRenderImageFailCallback);
    }

    private void PersonalGetRenderImageSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetRenderImageCallback != null)
        {
            GetRenderImageResponseResultData dto = JsonMapper.ToObject<GetRenderImageResponseResultData>(str);
            mypersonGetRenderImageCallback(true, dto);
        }
    }

    private void PersonalGetRenderImageFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetRenderImageCallback != null)
        {
            GetRenderImageResponseResultData dto = JsonMapper.ToObject<GetRenderImageResponseResultData>(str);
            mypersonGetRenderImageCallback(false, dto);
        }
    }

    /// <summary>
    /// 添加新的图片和滤镜
    /// </summary>
    /// <param name="callback"></param>
    public void personUpdateImageWithFilter(string guid, string imageGUID, string ImageStreamName, string SmallImageStreamName, List<string> url, personUpdateImageWithFilterCallback callback)
    {
        // Sends the solution GUID, the image GUID, two stream names for the full and small image,
        // and a URL list to the filter update service.
        mypersonUpdateImageWithFilterCallback = callback;
        UnityToService.unityToService.personUpdateImageWithFilterService(guid, imageGUID, ImageStreamName, SmallImageStreamName, url, personUpdateImageWithFilterSuccessCallback, personUpdateImageWithFilterFailCallback);
    }

    private void personUpdateImageWithFilterSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonUpdateImageWithFilterCallback != null)
        {
            UpdateImageWithFilterResponseData dto = JsonMapper.ToObject<UpdateImageWithFilterResponseData>(str);
            mypersonUpdateImageWithFilterCallback(true, dto);
        }
    }

    private void personUpdateImageWithFilterFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonUpdateImageWithFilterCallback != null)
        {
            UpdateImageWithFilterResponseData dto = JsonMapper.ToObject<UpdateImageWithFilterResponseData>(str);
            mypersonUpdateImageWithFilterCallback(false, dto);
        }
    }

    /// <summary>
    /// 获取业主信息
    /// </summary>
    /// <param name="customerId"></param>
    /// <param name="callback"></param>
    public void personGetCustomerInfo(int customerId, personGetCustomerInfoCallback callback)
    {
        // Fetches the client info for a customer ID and forwards GetCustomerInfoReponseData.
        mypersonGetCustomerInfoCallback = callback;
        UnityToService.unityToService.personGetCutomerInfoService(customerId, PersonalGetCustomerInfoSuccessCallback, PersonalGetCustomerInfoFailCallback);
    }

    private void PersonalGetCustomerInfoSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetCustomerInfoCallback != null)
        {
            GetCustomerInfoReponseData dto = JsonMapper.ToObject<GetCustomerInfoReponseData>(str);
            mypersonGetCustomerInfoCallback(true, dto);
        }
    }

    private void PersonalGetCustomerInfoFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetCustomerInfoCallback != null)
        {
            GetCustomerInfoReponseData dto = JsonMapper.ToObject<GetCustomerInfoReponseData>(str);
            mypersonGetCustomerInfoCallback(false, dto);
        }
    }
    /// <summary>
    /// 修改業主信息
    /// </summary>
    /// <param name="callback"></param>
    public void personUpdateCustomerInfo(UpdateCustomerInfoRequestData data, List<string> paths, personUpdateCustomerInfoCallback callback)
    {
        // Updates customer info and passes the given local file paths to the service along with
        // the request.
        mypersonUpdateCustomerInfoCallback = callback;
        UnityToService.unityToService.UpdateCustomerInfoService(data, paths, PersonalUpdateCustomerInfoSuccessCallback, PersonalUpdateCustomerInfoFailCallback);
    }
    private void PersonalUpdateCustomerInfoSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonUpdateCustomerInfoCallback != null)
        {
            defaultData dto = JsonMapper.ToObject<defaultData>(str);
            mypersonUpdateCustomerInfoCallback(true, dto);
        }
    }

    private void PersonalUpdateCustomerInfoFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonUpdateCustomerInfoCallback != null)
        {
            defaultData dto = JsonMapper.ToObject<defaultData>(str);
            mypersonUpdateCustomerInfoCallback(false, dto);
        }
    }


    /// <summary>
    /// 重置并重新绑定授权机
    /// </summary>
    /// <param name="oldLicense"></param>
    /// <param name="licenseCode"></param>
    public void personResetAndAgainBindLicense(string oldLicense, string licenseCode, int customerID, personResetAndAgainBindLicenseCallback callback)
    {
        // Replaces the old license code with a new one for the customer and forwards
        // ResetAndAgainBindLicenseReponseData.
        mypersonResetAndAgainBindLicenseCallback = callback;
        UnityToService.unityToService.personResetAndAgainBindLicenseService(oldLicense, licenseCode, customerID, personResetAndAgainBindLicenseSuccessCallback, personResetAndAgainBindLicenseFailCallback);
    }

    private void personResetAndAgainBindLicenseSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonResetAndAgainBindLicenseCallback != null)
        {
            ResetAndAgainBindLicenseReponseData dto = JsonMapper.ToObject<ResetAndAgainBindLicenseReponseData>(str);
            mypersonResetAndAgainBindLicenseCallback(true, dto);
        }
    }

    private void personResetAndAgainBindLicenseFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonResetAndAgainBindLicenseCallback != null)
        {
            ResetAndAgainBindLicenseReponseData dto = JsonMapper.ToObject<ResetAndAgainBindLicenseReponseData>(str);
            mypersonResetAndAgainBindLicenseCallback(false, dto);
        }
    }


    /// <summary>
    ///请求云币交易记录
    /// </summary>
    /// <param name="data">Data.</param>
    /// <param name="callback">Callback.</param>
    public void personGetCoinHistory(GetCustomerCoinHistoryRequestData data, personGetCoinHistoryCallback callback)
    {
        // Requests the coin transaction history described by the request data.
        mypersonGetCoinHistoryCallback = callback;
        UnityToService.unityToService.personGetCoinHistroyService(data, PersonalGetCoinHistorySuccessCallback, PersonalGetCoinHistoryFailCallback);
    }

    private void PersonalGetCoinHistorySuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetCoinHistoryCallback != null)
        {
            GetCoinCostHistoryReponseResultData dto = JsonMapper.ToObject<GetCoinCostHistoryReponseResultData>(str);
            mypersonGetCoinHistoryCallback(true, dto);
        }
    }

    private void PersonalGetCoinHistoryFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetCoinHistoryCallback != null)
        {
            GetCoinCostHistoryReponseResultData dto = JsonMapper.ToObject<GetCoinCostHistoryReponseResultData>(str);
            mypersonGetCoinHistoryCallback(false, dto);
        }
    }

    /// <summary>
    ///获取消息提醒
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void personGetReminder(GetReminderRequestData data, int pageindex, personGetRemindersCallback callback)
    {
        // Requests one page of reminders. pageindex is passed separately from the request data.
        mypersonGetRemindersCallback = callback;
        UnityToService.unityToService.personGetRemindersService(data, pageindex, PersonalGetRemindersSuccessCallback, PersonalGetRemindersFailCallback);
    }

    private void PersonalGetRemindersSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetRemindersCallback != null)
        {
            GetReminderReponseResultData dto = JsonMapper.ToObject<GetReminderReponseResultData>(str);
            mypersonGetRemindersCallback(true, dto);
        }
    }

    private void PersonalGetRemindersFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetRemindersCallback != null)
        {
            GetReminderReponseResultData dto = JsonMapper.ToObject<GetReminderReponseResultData>(str);
            mypersonGetRemindersCallback(false, dto);
        }
    }

    /// <summary>
    ///产品方向
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void personProductGetRoomTypes(int id, int type, personProductGetRoomTypesCallback callback)
    {
        // Requests room types for an ID and a type value, both passed through unchanged.
        mypersonProductGetRoomTypesCallback = callback;

        UnityToService.unityToService.personGetRoomTypes(id, type, personProductGetRoomTypesSuccessCallback, personProductGetRoomTypesFailCallback);
    }

    private void personProductGetRoomTypesSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonProductGetRoomTypesCallback != null)
        {
            GetRoomTypesResponseData dto = JsonMapper.ToObject<GetRoomTypesResponseData>(str);
            mypersonProductGetRoomTypesCallback(true, dto);
        }
    }

    private void personProductGetRoomTypesFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonProductGetRoomTypesCallback != null)
        {
            GetRoomTypesResponseData dto = JsonMapper.ToObject<GetRoomTypesResponseData>(str);
            mypersonProductGetRoomTypesCallback(false, dto);
        }
    }

    /// <summary>
    ///产品方向
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void personProductCategoryABCs(int customerID, int purpose, string ismaterial, personProductCategoryABCsCallback callback)
    {
        // Requests product category data for a customer, a purpose value and the ismaterial
        // string.
        mypersonProductCategoryABCsCallback = callback;
        UnityToService.unityToService.persontProductCategoryABCsService(customerID, purpose, ismaterial, PersonalProductCategoryABCsSuccessCallback, PersonalProductCategoryABCsFailCallback);
    }

    private void PersonalProductCategoryABCsSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonProductCategoryABCsCallback != null)
        {
            ProductCategoryABCsReposneData dto = JsonMapper.ToObject<ProductCategoryABCsReposneData>(str);
            mypersonProductCategoryABCsCallback(true, dto);
        }
    }

    private void PersonalProductCategoryABCsFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonProductCategoryABCsCallback != null)
        {
            ProductCategoryABCsReposneData dto = JsonMapper.ToObject<ProductCategoryABCsReposneData>(str);
            mypersonProductCategoryABCsCallback(false, dto);
        }
    }

    /// <summary>
    ///获取AI方案
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void personGetAIRooms(int customerID, int? styleID, int roomType, int pageIndex, personGetAIRoomsCallback callback)
    {
        // Pages AI room solutions by room type. A null styleID is handed to the service as null.
        mypersonGetAIRoomsCallback = callback;
        UnityToService.unityToService.personGetAIRoomsService(customerID, styleID, roomType, pageIndex, PersonalGetAIRoomsSuccessCallback, PersonalGetAIRoomsFailCallback);
    }

    private void PersonalGetAIRoomsSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetAIRoomsCallback != null)
        {
            GetAIRoomsReponseResultData dto = JsonMapper.ToObject<GetAIRoomsReponseResultData>(str);
            mypersonGetAIRoomsCallback(true, dto);
        }
    }

    private void PersonalGetAIRoomsFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetAIRoomsCallback != null)
        {
            GetAIRoomsReponseResultData dto = JsonMapper.ToObject<GetAIRoomsReponseResultData>(str);
            mypersonGetAIRoomsCallback(false, dto);
        }
    }

    /// <summary>
    ///获取Caterory配置路径
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void personGetCategory(personGetCategoryConfigCallback callback)
    {
        // Requests the category configuration with no parameters.
        mypersonGetCategoryConfigCallback = callback;

        UnityToService.unityToService.personGetCategoryConfigServie(PersonalGetCategoryConfigSuccessCallback, PersonalGetCategoryConfigFailCallback);
    }

    private void PersonalGetCategoryConfigSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetCategoryConfigCallback != null)
        {
            CategoryConfigResponseData dto = JsonMapper.ToObject<CategoryConfigResponseData>(str);
            mypersonGetCategoryConfigCallback(true, dto);
        }
    }

    private void PersonalGetCategoryConfigFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetCategoryConfigCallback != null)
        {
            CategoryConfigResponseData dto = JsonMapper.ToObject<CategoryConfigResponseData>(str);
            mypersonGetCategoryConfigCallback(false, dto);
        }
    }

    #region 设备登录登出




    /// <summary>
    ///设备登出
    /// </summary>
    public void DeviceLogoff(deviceLogoffCallback callback)
    {
        // Logs off with AppIDType.YZAapp fixed and replies with DeviceLogoffResponseData.
        // PersonNewDeviceLogoff takes the type as a parameter instead.
        mydeviceLogoffCallback = callback;

        UnityToService.unityToService.persontDeviceLogoffService(AppIDType.YZAapp, deviceLogoffSuccessCallback, deviceLogoffFailCallback);
    }

    private void deviceLogoffSuccessCallback(string str, string userInfoStr = "")
    {
        if (mydeviceLogoffCallback != null)
        {
            DeviceLogoffResponseData dto = JsonMapper.ToObject<DeviceLogoffResponseData>(str);
            mydeviceLogoffCallback(true, dto);
        }
    }

    private void deviceLogoffFailCallback(string str, string userInfoStr = "")
    {
        if (mydeviceLogoffCallback != null)
        {
            DeviceLogoffResponseData dto = JsonMapper.ToObject<DeviceLogoffResponseData>(str);
            mydeviceLogoffCallback(false, dto);
        }
    }

    /// <summary>
    ///设备自登录
    /// </summary>
    public void DeviceAutoLogin(deviceAutoLoginCallback callback)
    {
        // Automatic device login with AppIDType.YZAapp fixed, replying with
        // DeviceAutoLoginResponseData rather than the MutilDeviceLoginReponseData of the newer
        // calls.
        mydeviceAutoLoginCallback = callback;

        UnityToService.unityToService.persontDeviceAutoLoginService(AppIDType.YZAapp, deviceAutoLoginSuccessCallback, deviceAutoLoginFailCallback);
    }

    private void deviceAutoLoginSuccessCallback(string str, string userInfoStr = "")
    {
        if (mydeviceAutoLoginCallback != null)
        {
            DeviceAutoLoginResponseData dto = JsonMapper.ToObject<DeviceAutoLoginResponseData>(str);
            mydeviceAutoLoginCallback(true, dto);
        }
    }


    private void deviceAutoLoginFailCallback(string str, string userInfoStr = "")
    {
        if (mydeviceAutoLoginCallback != null)
        {
            DeviceAutoLoginResponseData dto = JsonMapper.ToObject<DeviceAutoLoginResponseData>(str);
            mydeviceAutoLoginCallback(false, dto);
        }
    }
    #endregion 设备登录登出

    #region API
    /// <summary>
    /// 获得相关推荐产品
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void GetRecommedProducts(int customerId, int prouductid, int pageIndex, persongetRecommedingCallback callback)
    {
        // Pages recommended products for a customer and a product ID.
        mypersongetRecommedingCallbackk = callback;
        UnityToService.unityToService.personGetRecommedingProductsServie(customerId, prouductid, pageIndex, getRecommedSuccessCallback, getRecommedFailCallback);
    }
    private void getRecommedSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersongetRecommedingCallbackk != null)
        {
            GetRecommedProductResulstData dto = JsonMapper.ToObject<GetRecommedProductResulstData>(str);
            mypersongetRecommedingCallbackk(true, dto);
        }
    }

    private void getRecommedFailCallback(string str, string userInfoStr = "")
    {
        if (mypersongetRecommedingCallbackk != null)
        {
            GetRecommedProductResulstData dto = JsonMapper.ToObject<GetRecommedProductResulstData>(str);
            mypersongetRecommedingCallbackk(false, dto);
        }
    }

    /// <summary>
    /// 增加收藏
    /// </summary>
    /// <param name="customerID"></param>
    /// <param name="type"></param>
    /// <param name="objectID"></param>
    /// <param name="callback"></param>
    public void personAddFavorite(int customerID, int type, int objectID, personAddFavoriteCallback callback)
    {
        // Adds a favorite identified by customer, type and object ID. Both outcomes arrive as
        // defaultData.
        mypersonAddFavoriteCallback = callback;
        UnityToService.unityToService.personAddFavoriteSerivice(customerID, type, objectID, AddFavoriteSuccessCallback, AddFavoriteFailCallback);
    }
    private void AddFavoriteSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonAddFavoriteCallback != null)
        {
            defaultData dto = JsonMapper.ToObject<defaultData>(str);
            mypersonAddFavoriteCallback(true, dto);
        }
    }

    private void AddFavoriteFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonAddFavoriteCallback != null)
        {
            defaultData dto = JsonMapper.ToObject<defaultData>(str);
            mypersonAddFavoriteCallback(false, dto);
        }
    }

    /// <summary>
    /// 删除收藏
    /// </summary>
    /// <param name="customerID"></param>
    /// <param name="type"></param>
    /// <param name="objectID"></param>
    /// <param name="callback"></param>
    public void personDelFavorite(int customerID, int type, int objectID, personDelFavoriteCallback callback)
    {
        // Removes a favorite with the same three keys and forwards DelFavoriteResponeData.
        mypersonDelFavoriteCallback = callback;
        UnityToService.unityToService.personDelFavoriteSerivice(customerID, type, objectID, DelFavoriteSuccessCallback, DelFavoriteFailCallback);
    }

    private void DelFavoriteSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonDelFavoriteCallback != null)
        {
            DelFavoriteResponeData dto = JsonMapper.ToObject<DelFavoriteResponeData>(str);
            mypersonDelFavoriteCallback(true, dto);
        }
    }

    private void DelFavoriteFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonDelFavoriteCallback != null)
        {
            DelFavoriteResponeData dto = JsonMapper.ToObject<DelFavoriteResponeData>(str);
            mypersonDelFavoriteCallback(false, dto);
        }
    }

    /// <summary>
    ///请求渲染费用方案
    /// </summary>
    /// <param name="data">Data.</param>
    /// <param name="callback">Callback.</param>
    public void personnGetRenderType(int customerID, personGetRenderFeesCallback callback)
    {
        // Requests render fee options for a customer and forwards GetRenderFeeReponseResultData.
        mypersonGetRenderFeesCallback = callback;
        UnityToService.unityToService.personGetRenderFeesService(customerID, GetRenderFeesSuccessCallback, GetRenderFeesFailCallback);
    }

    private void GetRenderFeesSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetRenderFeesCallback != null)
        {
            GetRenderFeeReponseResultData dto = JsonMapper.ToObject<GetRenderFeeReponseResultData>(str);
            mypersonGetRenderFeesCallback(true, dto);
        }
    }

    private void GetRenderFeesFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetRenderFeesCallback != null)
        {
            GetRenderFeeReponseResultData dto = JsonMapper.ToObject<GetRenderFeeReponseResultData>(str);
            mypersonGetRenderFeesCallback(false, dto);
        }
    }

    /// <summary>
    /// Requests the render configuration for a customer.
    /// </summary>
    public void personGetRenderConfig(int customerID, personGetRenderConfigCallback callback)
    {
        mypersonGetRenderConfigCallback = callback;
        UnityToService.unityToService.personGetRenderConfigService(customerID, GetRenderConfigSuccessCallback, GetRenderConfigFailCallback);
    }

    private void GetRenderConfigSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetRenderConfigCallback != null)
        {
            GetRenderConfigReponseData dto = JsonMapper.ToObject<GetRenderConfigReponseData>(str);
            mypersonGetRenderConfigCallback(true, dto);
        }
    }

    private void GetRenderConfigFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetRenderConfigCallback != null)
        {
            GetRenderConfigReponseData dto = JsonMapper.ToObject<GetRenderConfigReponseData>(str);
            mypersonGetRenderConfigCallback(false, dto);
        }
    }

    /// <summary>
    /// 根据renderID获取可用的resolution设置
    /// </summary>
    /// <param name="customerID"></param>
    /// <param name="renderIDs"></param>
    /// <param name="callback"></param>
    public void personGetValidResolutionForRenderID(int customerID, List<int> renderIDs, personGetValidResolutionForRenderIDCallback callback)
    {
        // Asks which resolutions are valid for each render ID in the list.
        mypersonGetValidResolutionForRenderIDCallback = callback;
        UnityToService.unityToService.personGetValidResolutionForRenderIDService(customerID, renderIDs, personGetValidResolutionForRenderIDSuccessCallback, personGetValidResolutionForRenderIDFailCallback);
    }

    private void personGetValidResolutionForRenderIDSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetValidResolutionForRenderIDCallback != null)
        {
            GetValidResolutionForRenderIDReponseData dto = JsonMapper.ToObject<GetValidResolutionForRenderIDReponseData>(str);
            mypersonGetValidResolutionForRenderIDCallback(true, dto);
        }
    }

    private void personGetValidResolutionForRenderIDFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetValidResolutionForRenderIDCallback != null)
        {
            GetValidResolutionForRenderIDReponseData dto = JsonMapper.ToObject<GetValidResolutionForRenderIDReponseData>(str);
            mypersonGetValidResolutionForRenderIDCallback(false, dto);
        }
    }

    /// <summary>
    /// 按照renderID以及指定分辨率渲染
    /// </summary>
    /// <param name="customerID"></param>
    /// <param name="renderID"></param>
    /// <param name="resolutionID"></param>
    /// <param name="callback"></param>
    public void personRenderWithNewResolution(int customerID, int renderID, int resolutionID, personRenderWithNewResolutionCallback callback)
    {
        // Re-renders the given render ID at the given resolution ID for the customer.
        mypersonRenderWithNewResolutionCallback = callback;
        UnityToService.unityToService.personRenderWithNewResolutionService(customerID, renderID, resolutionID, personRenderWithNewResolutionSuccessCallback, personRenderWithNewResolutionFailCallback);
    }

    private void personRenderWithNewResolutionSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonRenderWithNewResolutionCallback != null)
        {
            RenderWithNewResolutionReponseData dto = JsonMapper.ToObject<RenderWithNewResolutionReponseData>(str);
            mypersonRenderWithNewResolutionCallback(true, dto);
        }
    }

    private void personRenderWithNewResolutionFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonRenderWithNewResolutionCallback != null)
        {
            RenderWithNewResolutionReponseData dto = JsonMapper.ToObject<RenderWithNewResolutionReponseData>(str);
            mypersonRenderWithNewResolutionCallback(false, dto);
        }
    }

    /// <summary>
    /// 获取产品详情
    /// </summary>
    /// <param name="customerID"></param>
    /// <param name="renderID"></param>
    /// <param name="resolutionID"></param>
    /// <param name="callback"></param>
    public Coroutine GetProductDetailController(List<string> ids, personGetProducctDetailsCallback callback)
    {
        // Requests details for the given IDs with the current customer ID, and returns the
        // service's Coroutine so the caller can yield on it. It uses the same service as the
        // design-opening path but its own handlers, which parse with LitJson and forward the reply
        // without inserting anything into PCDatabase.
        mypersonGetProducctDetailsCallback = callback;
        return UnityToService.unityToService.GetProductDetailsService(ids, ZFTools.GetCustomerID(), ProductDetailsSuccessCallback, ProductDetailsFailCallback, string.Empty);
    }

    private void ProductDetailsSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetProducctDetailsCallback != null)
        {
            GetProductDetailsResponseData dto = JsonMapper.ToObject<GetProductDetailsResponseData>(str);
            if (!string.IsNullOrEmpty(dto.ErrorMessage))
            {
                dto.ErrorMessage = "GetProductDetails :" + dto.ErrorMessage;
            }
            mypersonGetProducctDetailsCallback(true, dto);
        }
    }

    private void ProductDetailsFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetProducctDetailsCallback != null)
        {
            GetProductDetailsResponseData dto = JsonMapper.ToObject<GetProductDetailsResponseData>(str);
            if (!string.IsNullOrEmpty(dto.ErrorMessage))
            {
                dto.ErrorMessage = "GetProductDetails :" + dto.ErrorMessage;
            }
            mypersonGetProducctDetailsCallback(false, dto);
        }
    }

    /// <summary>
    /// 获取渲染英雄分
    /// </summary>
    /// <param name="customerID"></param>
    /// <param name="callback"></param>
    public void personGetRenderCoin(int customerID, personGetRenderCoinCallback callback)
    {
        // Fetches the coin balance used for rendering for a customer.
        mypersonGetRenderCoinCallback = callback;
        UnityToService.unityToService.personGetCoinCountService(customerID, PersonalGetCoinCountSuccessCallback, PersonalGetCoinCountFailCallback);
    }

    private void PersonalGetCoinCountSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetRenderCoinCallback != null)
        {
            GetRenderCoinReponseData dto = JsonMapper.ToObject<GetRenderCoinReponseData>(str);
            mypersonGetRenderCoinCallback(true, dto);
        }
    }

    private void PersonalGetCoinCountFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetRenderCoinCallback != null)
        {
            GetRenderCoinReponseData dto = JsonMapper.ToObject<GetRenderCoinReponseData>(str);
            mypersonGetRenderCoinCallback(false, dto);
        }
    }

    /// <summary>
    /// 平板绑定登录
    /// </summary>
    /// <param name="phoneNum"></param>
    /// <param name="code"></param>
    /// <param name="verify"></param>
    public void personBindLogin(string phoneNum, string code, string verify, personBindLoginCallback callback)
    {
        // Bound login with phone, code and verification value, forwarding
        // BindLicenseReponseReultData.
        mypersonBindLoginCallback = callback;
        UnityToService.unityToService.personBindLoginService(phoneNum, code, verify, PersonalBindLoginSuccessCallback, PersonalBindLoginFailCallback);
    }

    private void PersonalBindLoginSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonBindLoginCallback != null)
        {
            BindLicenseReponseReultData dto = JsonMapper.ToObject<BindLicenseReponseReultData>(str);
            mypersonBindLoginCallback(true, dto);
        }
    }

    private void PersonalBindLoginFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonBindLoginCallback != null)
        {
            BindLicenseReponseReultData dto = JsonMapper.ToObject<BindLicenseReponseReultData>(str);
            mypersonBindLoginCallback(false, dto);
        }
    }

    /// <summary>
    /// 发送验证码（平板绑定登录）
    /// </summary>
    /// <param name="phoneNum"></param>
    /// <param name="callback"></param>
    public void personSendCode(string phoneNum, personSendCodeCallback callback)
    {
        // Sends the verification code used by the bound login above.
        mypersonSendCodeCallback = callback;
        UnityToService.unityToService.SendPhoneVerifyCodeForPadBind(phoneNum, PersonalSendCodeSuccessCallback, PersonalSendCodeFailCallback);
    }

    private void PersonalSendCodeSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonSendCodeCallback != null)
        {
            SendPhoneReponseResultData dto = JsonMapper.ToObject<SendPhoneReponseResultData>(str);
            mypersonSendCodeCallback(true, dto);
        }
    }

    private void PersonalSendCodeFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonSendCodeCallback != null)
        {
            SendPhoneReponseResultData dto = JsonMapper.ToObject<SendPhoneReponseResultData>(str);
            mypersonSendCodeCallback(false, dto);
        }
    }


    /// <summary>
    /// 请求升级费用
    /// </summary>
    public void personGetFeeConfs(int customerID, personGetFeeConfsCallback callback)
    {
        // Requests the upgrade fee options for a customer.
        mypersonGetFeeConfsCallback = callback;
        UnityToService.unityToService.personGetFeeConfsService(customerID, PersonalGetFeeConfsSuccessCallback, PersonalGetFeeConfsFailCallback);

    }

    private void PersonalGetFeeConfsSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetFeeConfsCallback != null)
        {
            GetUpgradeFeeConfsReponseResultData dto = JsonMapper.ToObject<GetUpgradeFeeConfsReponseResultData>(str);
            mypersonGetFeeConfsCallback(true, dto);
        }
    }

    private void PersonalGetFeeConfsFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetFeeConfsCallback != null)
        {
            GetUpgradeFeeConfsReponseResultData dto = JsonMapper.ToObject<GetUpgradeFeeConfsReponseResultData>(str);
            mypersonGetFeeConfsCallback(false, dto);
        }
    }


    /// <summary>
    /// 根据会员期限查询二维码地址
    /// </summary>
    public void personMemberShipQCUrl(int customerID, string licenseCode, int periodType, personMemberShipQCUrlCallback callback)
    {
        // Requests the QR code address for a license code and a membership period type.
        mypersonMemberShipQCUrlCallback = callback;
        UnityToService.unityToService.personMemberShipGetQCUrlService(customerID, licenseCode, periodType, PersonalMemberShipQCUrlSuccessCallback, PersonalMemberShipQCUrlFailCallback);
    }

    private void PersonalMemberShipQCUrlSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonMemberShipQCUrlCallback != null)
        {
            MemberShipGetQCUrlReponseResultData dto = JsonMapper.ToObject<MemberShipGetQCUrlReponseResultData>(str);
            mypersonMemberShipQCUrlCallback(true, dto);
        }
    }

    private void PersonalMemberShipQCUrlFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonMemberShipQCUrlCallback != null)
        {
            MemberShipGetQCUrlReponseResultData dto = JsonMapper.ToObject<MemberShipGetQCUrlReponseResultData>(str);
            mypersonMemberShipQCUrlCallback(false, dto);
        }
    }

    /// <summary>
    /// 提交渲染任务（施工图）
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void personSubmitRender(SubmitRenderRequestData data, personSubmitRenderCallback callback)
    {
        // Submits a render job described by the request data.
        mypersonSubmitRenderCallback = callback;
        UnityToService.unityToService.SubmitRenderService(data, PersonalSubmitRenderSuccessCallback, PersonalSubmitRenderFailCallback);
    }

    private void PersonalSubmitRenderSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonSubmitRenderCallback != null)
        {
            SubmitRenderReponseResultData dto = JsonMapper.ToObject<SubmitRenderReponseResultData>(str);
            mypersonSubmitRenderCallback(true, dto);
        }
    }

    private void PersonalSubmitRenderFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonSubmitRenderCallback != null)
        {
            SubmitRenderReponseResultData dto = JsonMapper.ToObject<SubmitRenderReponseResultData>(str);
            mypersonSubmitRenderCallback(false, dto);
        }
    }

    /// <summary>
    /// 提交渲染任务（施工图）
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void personRenderStatus(int customerID, int renderID, personRenderStatusCallback callback)
    {
        // Polls the status of one render job for a customer.
        mypersonRenderStatusCallback = callback;
        UnityToService.unityToService.RenderStatusService(customerID, renderID, PersonalRenderStatusSuccessCallback, PersonalRenderStatusFailCallback);
    }

    private void PersonalRenderStatusSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonRenderStatusCallback != null)
        {
            GetRenderProejctStatusReponseResultData dto = JsonMapper.ToObject<GetRenderProejctStatusReponseResultData>(str);
            mypersonRenderStatusCallback(true, dto);
        }
    }

    private void PersonalRenderStatusFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonRenderStatusCallback != null)
        {
            GetRenderProejctStatusReponseResultData dto = JsonMapper.ToObject<GetRenderProejctStatusReponseResultData>(str);
            mypersonRenderStatusCallback(false, dto);
        }
    }

    #endregion API

    #region 自动保存相关
    /// <summary>
    /// 保存方案到云端
    /// </summary>
    public void saveHouseLayoutSolution(HouseLayoutSolutionDto dto, ClientsResponseData clientData, List<string> scene1ImagePaths = null)
    {


        // Starts a save. It pauses the autosave timer, opens a fresh timing log, builds the
        // request and sends it. In the Scene_HouseLayout scene it uploads the files listed by
        // uploadSolutionFilesBySolution and replies to SaveSolutionCallBack; elsewhere it uses the
        // caller's scene1ImagePaths and SaveSolutionPersonCallBack. The timer stays off until
        // SaveSolutionCallBack switches it back on.
        AutoSave.beginAutoSaveTime = false;
        AutoSave.autoSaveCurTimer = 0f;
        saveHouseLogToServerRequest = new SendLogToServerRequest();
        saveHouseLogToServerRequest.MethodName = "SaveHouseLayoutSolution";
        saveHouseLogToServerRequest.CallerStartTime = System.DateTime.Now;
        saveHouseLogToServerRequest.StartTime = System.DateTime.Now;
        try
        {
            SaveHouseSolutionRequestData saveRoomData = GetSaveRoomSolutionData(dto, clientData);
            // CheckOne marks the end of request building. CheckTwo and CheckThree are stamped
            // together after serialization.
            saveHouseLogToServerRequest.CheckOne = System.DateTime.Now;

            var saveRoomDataJson = JsonConvert.SerializeObject(saveRoomData);
            // The JSON is built only for the log; SaveHouse receives the request object itself.
            saveHouseLogToServerRequest.Parameters = saveHouseLogToServerRequest.Parameters + " SaveHouseSolutionRequestData json : " + saveRoomDataJson;
            saveHouseLogToServerRequest.CheckTwo = System.DateTime.Now;
            saveHouseLogToServerRequest.CheckThree = System.DateTime.Now;


            //立刻上传主材方案图片文件，并获取云图片路径
            if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Scene_HouseLayout"))
            {
                // GetRequest building runs first and turns null image URLs into empty strings,
                // which uploadSolutionFilesBySolution relies on when it calls ToLower on them.
                List<string> imagePaths = uploadSolutionFilesBySolution(dto);
                SaveHouse(saveRoomData, imagePaths, SaveSolutionCallBack);
            }
            else
            {
                SaveHouse(saveRoomData, scene1ImagePaths, SaveSolutionPersonCallBack);

            }
        }
        catch (Exception e)
        {
            // Any exception while building or sending becomes a failed reply whose message starts
            // with LocalCatchError. In the house-layout scene, toServerErrorAlert maps that prefix
            // to code A5100.
            saveHouseLogToServerRequest.CheckOne = System.DateTime.Now;
            saveHouseLogToServerRequest.CheckTwo = System.DateTime.Now;
            saveHouseLogToServerRequest.CheckThree = System.DateTime.Now;
            saveHouseLogToServerRequest.Parameters = saveHouseLogToServerRequest.Parameters + " SaveHouseSolutionRequestData json error : " + e.Message;

            var reponse = new SaveRoomSolutionResponseData();
            reponse.ErrorMessage = "LocalCatchError : " + e.Message;
            reponse.IsOperationSuccess = false;
            if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Scene_HouseLayout"))
            {
                SaveSolutionCallBack(false, reponse);
            }
            else
            {
                SaveSolutionPersonCallBack(false, reponse);

            }
        }
    }

    /// <summary>
    /// 数据包
    /// </summary>
    /// <param name="state"></param>
    /// <param name="data"></param>
    private void SaveSolutionPersonCallBack(bool state, SaveRoomSolutionResponseData data)
    {
        // Handles saves made outside the house-layout scene. On success it shows a tip, closes the
        // solution details panel, requests fresh details for the GUID held by
        // SaveWithSolutionPanel, and refreshes the custom details and personal solution lists. A
        // failed save does nothing here, and this handler does not restart the autosave timer.
        if (state && data.IsOperationSuccess)
        {
            ZFTools.AlertTips("保存成功", 1f);

            UIManger.Instance.OpenPanel<ViewSolutionsDetailsPanel>().CloseWithActive();
            pcController.personGetHouseLayoutSolutionDetails(ZFTools.GetCustomerID(), UIManger.Instance.OpenPanel<SaveWithSolutionPanel>().Result.GUID, ShowSolutionDetailsCallBack);


            // The custom details list is refreshed only when its panel is active. The personal
            // solution page below is refreshed regardless.
            if (UIManger.Instance.OpenPanel<CustomDetailsPanel>().gameObject.activeSelf)
            {
                UIManger.Instance.OpenPanel<CustomDetailsPanel>().RefreshHouseLayout();
            }
            UIManger.Instance.OpenPanel<PersonHomePanel>().personSolutionGameObject.transform.GetComponent<PersonSoluionPanel>().RefreshCurrentPage();

        }
        else
        {

        }

    }

    /// <summary>
    /// 获取返回的数据
    /// </summary>
    /// <param name="state"></param>
    /// <param name="data"></param>
    private void ShowSolutionDetailsCallBack(bool state, GetHouseLayoutSolutionDetailReponseResultData data)
    {
        // Shows the refreshed details. The decision rests on data.IsOperationSuccess, not on the
        // state flag. A null Result shows a tip and returns before the loading panel is closed.
        // Otherwise the panel is initialized with the result and the saved solution's ID, and
        // failures show the server message. Both of these paths then close the loading panel.
        if (data.IsOperationSuccess)
        {
            if (data.Result == null)
            {
                AlertGlobalTipPanel.Instance.ShowTipsMessgae("没有正确加载到样板间", 2f);
                return;
            }
            ViewSolutionsDetailsPanel detailsPanel = UIManger.Instance.OpenPanel<ViewSolutionsDetailsPanel>();
            detailsPanel.Initialize(data.Result, UIManger.Instance.OpenPanel<SaveWithSolutionPanel>().Result.ID);
            detailsPanel.Open();
            // Turning the parent off and on again runs the OnDisable and OnEnable handlers beneath
            // it, so the panel reacts to the new data.
            detailsPanel.parent.gameObject.SetActive(false);
            detailsPanel.parent.gameObject.SetActive(true);

        }
        else
        {
            AlertGlobalTipPanel.Instance.ShowTipsMessgae(data.ErrorMessage, 3f);

        }

        ZFTools.CloseLoadingPanel();
    }


    /// <summary>
    /// 保存方案U3D请求回调
    /// </summary>
    /// <param name="state"></param>
    private void SaveSolutionCallBack(bool state, SaveRoomSolutionResponseData data)
    {

        // Finishes a save from the house-layout scene. The end time is stamped first, so the log
        // covers the whole round trip. Success fixes the selected client's ID, copies uploaded
        // URLs into the open solution and shows a tip; failure goes through toServerErrorAlert
        // with its quit dialog. Both paths then re-enable the save button, may quit, send the log
        // and restart the autosave timer.
        saveHouseLogToServerRequest.CallerEndTime = System.DateTime.Now;
        if (state && data.IsOperationSuccess)
        {
            // The edit panel closes only for a manual save (saveStatus 1) in scene 1 that is not
            // an autosave.
            if (saveStatus == 1 && ZFTools.IsCurrentScene(1) && !AutoSave.autoSaving && UIBaseManger.GetWindow<SaveWithEditPanel>() != null)
            {
                UIBaseManger.GetWindow<SaveWithEditPanel>().Close();
            }
            // A client created together with the solution has ID 0 locally. When the server echoes
            // the same GUID, its SolutionUserID is stored back, so later saves send only the GUID
            // instead of the whole client record (see GetSaveRoomSolutionData).
            ClientsResponseData selectedClient = ZFTools.GetCurSelectClientDataJsonStr();
            //在情况是新建方案时，需要遍历ID
            if (selectedClient != null && selectedClient.ID == 0 && data.Result.SolutionUser != null)
            {
                if (selectedClient.ID == 0 && selectedClient.GUID == data.Result.SolutionUser.GUID)
                {
                    selectedClient.ID = data.Result.SolutionUser.SolutionUserID;
                    ZFTools.SetCurSelectClientDataJsonStr(selectedClient);

                }
            }


            //更新Url
            foreach (var item in ShareMethods.currentProgramData.solutionTextures)
            {
                if (item == null)
                {
                    continue;
                }
                // Uploaded file keys follow GetSaveRoomSolutionData: a key equal to a texture's
                // gUID carries the full image, and gUID plus _s carries the small one. For gUID
                // abc, key abc sets downLoadUrl and downLoadAllUrl, key abc_s sets SmallImageUrl,
                // and empty URLs are ignored. The loop updates ShareMethods.currentProgramData,
                // not the DTO passed to the save.
                string smallImageKey = item.gUID + "_s";
                foreach (var fileLoad in data.Result.UploadedFileUrls)
                {
                    if (fileLoad.Key == item.gUID && !string.IsNullOrEmpty(fileLoad.Url))
                    {
                        item.downLoadUrl = fileLoad.Url;
                        item.downLoadAllUrl = fileLoad.Url;
                    }
                    else if (fileLoad.Key == smallImageKey && !string.IsNullOrEmpty(fileLoad.Url))
                    {
                        item.SmallImageUrl = fileLoad.Url;
                    }
                }
            }
            CUserInterface.userInterface.fnSaveProgramDataSuccess();
            addLogMessage("SaveSolutionCallBack end IsRenderSave = " + IsRenderSave + " AutoSave.autoSaving = " + AutoSave.autoSaving);
            // A render-triggered save only clears IsRenderSave and shows no tip. An autosave shows
            // a 1 s tip and a manual save a 3 s tip.
            if (IsRenderSave)
            {
                IsRenderSave = false;
            }
            else if (AutoSave.autoSaving)
            {
                showAlertMessage("保存成功", 1f);
            }
            else
            {
                showAlertMessage("保存成功", 3f);
            }

            // During an autosave, the loading panel is left as it is.
            if (LoadingPanel.loadingPanel != null && !AutoSave.autoSaving && LoadingPanel.loadingPanel.gameObject.activeSelf)
            {
                LoadingPanel.loadingPanel.closeLoading();
            }




            saveHouseLogToServerRequest.Parameters = "SaveSolutionCallBack Success ." + saveHouseLogToServerRequest.Parameters;

            addLogMessage("SaveSolutionCallBack end 222");
        }
        else
        {
            // With showQuitApp true the failure opens a dialog offering to leave the design. The
            // returned code, or the raw message for the crowding case, is written into the log
            // parameters.
            string errorCode = toServerErrorAlert(data, "SaveHouseLayoutSolution", true);
            saveHouseLogToServerRequest.Parameters = "SaveSolutionCallBack error =" + data.ErrorMessage + " errorCode =  " + errorCode + " Parameters = " + saveHouseLogToServerRequest.Parameters;
            if (LoadingPanel.loadingPanel != null && LoadingPanel.loadingPanel.gameObject.activeSelf)
            {
                LoadingPanel.loadingPanel.closeLoading();
            }
        }
        // The save button is re-enabled on success and failure alike.
        if (UIBaseManger.GetWindow<TopOpratePanel>() != null)
        {
            UIBaseManger.GetWindow<TopOpratePanel>().setSaveBtnStatus(true);
        }

        addLogMessage("SaveSolutionCallBack end 333");
        //新建方案残生的保存到时候直接退出软件
        if (UIBaseManger.GetWindow<NewBuildPanel>() != null && UIBaseManger.GetWindow<NewBuildPanel>().IsExitPCApp)
        {
            // When NewBuildPanel asked to exit the app after saving, the app quits here whatever
            // the save outcome was.
            UIBaseManger.Instance.ExitSystem = true;
            Application.Quit();
        }

        addLogMessage("SaveSolutionCallBack end 444");
        // The log goes out only when callAPIGetIsLogEnabled has turned the flag on. Its replies
        // land in the two empty handlers below.
        if (UnityToService.unityToService != null && UnityToService.callAPISendLog)
        {
            saveHouseLogToServerRequest.EndTime = System.DateTime.Now;
            UnityToService.unityToService.SendLogToServer(saveHouseLogToServerRequest, SendLogToServerSuccessCallback, SendLogToServerFailCallback, string.Empty);
        }

        addLogMessage("SaveSolutionCallBack end 555");
        // Clears the autosave flag so the next timer tick can start another one.
        if (AutoSave.autoSaving)
        {
            AutoSave.autoSaving = false;
        }

        // Restarts the countdown from zero and ends the pause made in saveHouseLayoutSolution.
        AutoSave.beginAutoSaveTime = true;
        AutoSave.autoSaveCurTimer = 0f;

        addLogMessage("SaveSolutionCallBack end 666");
    }

    /// <summary>
    /// Empty: whether the log was sent has no effect on the app.
    /// </summary>
    private void SendLogToServerSuccessCallback(string callBackStr, string userInfoStr = "")
    {

    }

    private void SendLogToServerFailCallback(string callBackStr, string userInfoStr = "")
    {

    }

    /// <summary>
    /// 获得保存
    /// </summary>
    private SaveHouseSolutionRequestData GetSaveRoomSolutionData(HouseLayoutSolutionDto dto, ClientsResponseData clientData)
    {
        // Builds the save request from the solution: client, customer, style and GUIDs; house
        // images not tied to a live room; one entry per room with its images, texture replacements
        // and products; then AI rooms, name and type fields. Local image paths become file keys
        // for the upload, and http URLs are sent as URLs. It also writes empty strings back into
        // the DTO for missing image URLs and updates effectName.
        SaveHouseSolutionRequestData saveHouseSolutionRequestData = new SaveHouseSolutionRequestData();
        saveHouseSolutionRequestData.SolutionUserGUID = clientData.GUID;
        saveHouseLogToServerRequest.Parameters = saveHouseLogToServerRequest.Parameters + " SolutionUserGUID = " + clientData.GUID;
        // A client with ID 0 has no server record yet, so the full client goes with the request.
        // Other clients are referenced only by SolutionUserGUID.
        if (clientData.ID == 0)
        {
            saveHouseSolutionRequestData.SolutionUser = clientData;
        }
        saveHouseSolutionRequestData.CutomerID = ZFTools.GetCustomerID();
        saveHouseSolutionRequestData.Authority = 0;
        saveHouseSolutionRequestData.DecorationStyle = dto.decorationStyleCode;
        saveHouseSolutionRequestData.GUID = dto.gUID;
        // The solution JSON file written by uploadSolutionFilesBySolution is named from the same
        // gUID.
        saveHouseSolutionRequestData.JsonFileKey = dto.gUID;
        saveHouseSolutionRequestData.Images = new List<SaveRoomRequesImagesData>();

        bool haveMainPhoto = false;

        // GUIDs of rooms that are not deleted. A texture bound to one of them belongs in that
        // room's image list, not the house list; textures of deleted rooms fall back to the house
        // list.
        List<string> haveRoomGUIDs = new List<string>();
        foreach (var item in dto.RoomList)
        {
            if (item == null || item.DeleteStatus == 1)
            {
                continue;
            }
            haveRoomGUIDs.Add(item.gUID);
        }
        for (int i = 0; i < dto.solutionTextures.Count; i++)
        {
            // Such room textures are skipped at house level, but a main flag among them still
            // counts, so the fallback below does not mark a second main image.
            if (!string.IsNullOrEmpty(dto.solutionTextures[i].RoomGUID) && haveRoomGUIDs.Contains(dto.solutionTextures[i].RoomGUID))
            {
                //表示屋内家具数据，不需要保存
                if (dto.solutionTextures[i].isMainPhoto)
                {
                    haveMainPhoto = true;
                }
                continue;
            }
            SaveRoomRequesImagesData saveRoomRequesImagesData = new SaveRoomRequesImagesData();
            saveRoomRequesImagesData.CloudRenderProgress = dto.solutionTextures[i].CloudRenderProgress;
            saveRoomRequesImagesData.GUID = dto.solutionTextures[i].gUID;
            saveRoomRequesImagesData.IsMainImage = dto.solutionTextures[i].isMainPhoto;
            if (saveRoomRequesImagesData.IsMainImage)
            {
                haveMainPhoto = true;
            }
            saveRoomRequesImagesData.Type = dto.solutionTextures[i].Type;
            saveRoomRequesImagesData.CloudRenderID = dto.solutionTextures[i].CloudRenderID;
            if (!string.IsNullOrEmpty(dto.solutionTextures[i].downLoadUrl))
            {
                // Only a value that starts with http, in any case, counts as remote. A local path
                // sets ImageFileKey to the texture gUID and clears ImageUrl; a value starting with
                // http is sent as ImageUrl with an empty key. A string containing http later on,
                // or not at all, is treated as local.
                int tempIndex = dto.solutionTextures[i].downLoadUrl.ToLower().IndexOf("http");

                if (tempIndex != 0 && !string.IsNullOrEmpty(dto.solutionTextures[i].downLoadUrl))
                {
                    saveRoomRequesImagesData.ImageFileKey = dto.solutionTextures[i].gUID;
                    saveRoomRequesImagesData.ImageUrl = string.Empty;
                }
                else
                {
                    saveRoomRequesImagesData.ImageFileKey = string.Empty;
                    saveRoomRequesImagesData.ImageUrl = dto.solutionTextures[i].downLoadUrl;

                }
            }
            else
            {
                // A null or empty URL sends neither key nor URL and writes an empty string back
                // into the DTO. uploadSolutionFilesBySolution depends on that later.
                saveRoomRequesImagesData.ImageFileKey = string.Empty;
                saveRoomRequesImagesData.ImageUrl = string.Empty;
                dto.solutionTextures[i].downLoadUrl = string.Empty;
            }


            if (!string.IsNullOrEmpty(dto.solutionTextures[i].SmallImageUrl))
            {
                // Small images follow the same rule with the key gUID plus _s. For example, gUID
                // g1 gives g1_s, the key SaveSolutionCallBack looks for in the reply.
                int tempIndex = dto.solutionTextures[i].SmallImageUrl.ToLower().IndexOf("http");
                saveRoomRequesImagesData.SmallImageFileKey = string.Empty;

                if (tempIndex != 0 && !string.IsNullOrEmpty(dto.solutionTextures[i].SmallImageUrl))
                {
                    saveRoomRequesImagesData.SmallImageFileKey = dto.solutionTextures[i].gUID + "_s";
                    saveRoomRequesImagesData.SmallImageUrl = string.Empty;
                }
                else
                {
                    saveRoomRequesImagesData.SmallImageFileKey = string.Empty;
                    saveRoomRequesImagesData.SmallImageUrl = dto.solutionTextures[i].SmallImageUrl;

                }
            }
            else
            {
                saveRoomRequesImagesData.SmallImageFileKey = string.Empty;
                saveRoomRequesImagesData.SmallImageUrl = string.Empty;
                dto.solutionTextures[i].SmallImageUrl = string.Empty;
            }

            saveHouseSolutionRequestData.Images.Add(saveRoomRequesImagesData);


        }

        // If no main image has been seen so far, the first house-level image is marked main.
        if (!haveMainPhoto && saveHouseSolutionRequestData.Images.Count > 0)
        {
            haveMainPhoto = true;
            saveHouseSolutionRequestData.Images[0].IsMainImage = true;
        }

        saveHouseSolutionRequestData.Introduction = "方案简介";
        saveHouseSolutionRequestData.CADJsonFileKey = string.Empty;
        // An unnamed solution gets 效果图 followed by the current time as yyMMddHHmm, two digits each
        // for year, month, day, hour and minute.
        if (string.IsNullOrEmpty(dto.name))
            saveHouseSolutionRequestData.Name = "效果图" + System.DateTime.Now.ToString("yyMMddHHmm");
        else
        {
            // Remembered for BeginDesignByDesignHouseLayoutInfoData, which uses it as the default
            // name. The generated time-based name above is not stored.
            effectName = dto.name;
            saveHouseSolutionRequestData.Name = effectName;
        }
        //从返回数据获取ProviderType
        saveHouseSolutionRequestData.ProviderType = dto.ProviderType;
        //从返回数据获取ProviderVersion
        saveHouseSolutionRequestData.ProviderVersion = dto.ProviderVersion;
        saveHouseSolutionRequestData.IntentStatus = 1;
        // The account's range type at save time, or -1 if login data was never applied.
        saveHouseSolutionRequestData.SolutionRangeType = CurrentRangeType;
        saveHouseSolutionRequestData.Rooms = new List<SaveRoomRequestRoomsData>();
        // Each room entry gets its GUID, style, product ID list, images, the texture replacements
        // and its own products. This loop does not check DeleteStatus.
        foreach (RoomDto item in dto.RoomList)
        {
            SaveRoomRequestRoomsData saveRoomRequestRoomsData = new SaveRoomRequestRoomsData();
            saveRoomRequestRoomsData.GUID = item.gUID;
            saveRoomRequestRoomsData.StyleID = item.roomStyleID;
            saveRoomRequestRoomsData.ProductIDs = item.Products;
            saveRoomRequestRoomsData.ProductGroups = new List<SaveRoomRequestProductGroupsData>();


            saveRoomRequestRoomsData.Images = new List<SaveRoomRequesImagesData>();

            // Room images use the same local-versus-http rule and the same _s small key as the
            // house images.
            foreach (var photo in dto.solutionTextures)
            {
                if (photo.RoomGUID == saveRoomRequestRoomsData.GUID)
                {
                    SaveRoomRequesImagesData saveRoomRequesImagesData = new SaveRoomRequesImagesData();
                    saveRoomRequesImagesData.CloudRenderProgress = photo.CloudRenderProgress;
                    saveRoomRequesImagesData.GUID = photo.gUID;
                    saveRoomRequesImagesData.IsMainImage = photo.isMainPhoto;
                    if (saveRoomRequesImagesData.IsMainImage)
                    {
                        haveMainPhoto = true;
                    }
                    saveRoomRequesImagesData.Type = photo.Type;
                    saveRoomRequesImagesData.CloudRenderID = photo.CloudRenderID;
                    if (!string.IsNullOrEmpty(photo.downLoadUrl))
                    {
                        int tempIndex = photo.downLoadUrl.ToLower().IndexOf("http");

                        if (tempIndex != 0 && !string.IsNullOrEmpty(photo.downLoadUrl))
                        {
                            saveRoomRequesImagesData.ImageFileKey = photo.gUID;
                            saveRoomRequesImagesData.ImageUrl = string.Empty;
                        }
                        else
                        {
                            saveRoomRequesImagesData.ImageFileKey = string.Empty;
                            saveRoomRequesImagesData.ImageUrl = photo.downLoadUrl;

                        }
                    }
                    else
                    {
                        saveRoomRequesImagesData.ImageFileKey = string.Empty;
                        saveRoomRequesImagesData.ImageUrl = string.Empty;
                        photo.downLoadUrl = string.Empty;
                    }


                    if (!string.IsNullOrEmpty(photo.SmallImageUrl))
                    {
                        int tempIndex = photo.SmallImageUrl.ToLower().IndexOf("http");
                        saveRoomRequesImagesData.SmallImageFileKey = string.Empty;

                        if (tempIndex != 0 && !string.IsNullOrEmpty(photo.SmallImageUrl))
                        {
                            saveRoomRequesImagesData.SmallImageFileKey = photo.gUID + "_s";
                            saveRoomRequesImagesData.SmallImageUrl = string.Empty;
                        }
                        else
                        {
                            saveRoomRequesImagesData.SmallImageFileKey = string.Empty;
                            saveRoomRequesImagesData.SmallImageUrl = photo.SmallImageUrl;

                        }
                    }
                    else
                    {
                        saveRoomRequesImagesData.SmallImageFileKey = string.Empty;
                        saveRoomRequesImagesData.SmallImageUrl = string.Empty;
                        photo.SmallImageUrl = string.Empty;
                    }


                    saveRoomRequestRoomsData.Images.Add(saveRoomRequesImagesData);
                }
            }

            // haveMainPhoto is shared with the house images and earlier rooms, so at most the
            // first room with images gets a fallback main image, and only if none was found
            // before. For example, with no main image at house level and room A holding two
            // unflagged images, A's first image is marked and room B is left alone.
            if (!haveMainPhoto && saveRoomRequestRoomsData.Images.Count > 0)
            {
                haveMainPhoto = true;
                saveRoomRequestRoomsData.Images[0].IsMainImage = true;
            }
            saveRoomRequestRoomsData.UploadTextureColorsReplacementResults = new List<SaveRoomRequesTextrueResultData>();
            // Every room receives the full roomProSubTexs list, not just entries for that room. A
            // MakeupID that does not parse as an integer leaves TextureID at 0.
            foreach (RoomProductSubTexture subTex in dto.roomProSubTexs)
            {
                SaveRoomRequesTextrueResultData t = new SaveRoomRequesTextrueResultData();
                t.GUID = subTex.gUID;
                t.TargetGUIDs = subTex.roomProductGUID;
                int.TryParse(subTex.MakeupID, out t.TextureID);
                saveRoomRequestRoomsData.UploadTextureColorsReplacementResults.Add(t);
            }

            saveRoomRequestRoomsData.Products = new List<SaveRoomRequestProductsData>();
            // Only products whose RoomGUID matches this room are included, each with an empty
            // GUID.
            foreach (ProductDtos subPro in dto.ProductsList)
            {
                if (subPro.RoomGUID == saveRoomRequestRoomsData.GUID)
                {
                    SaveRoomRequestProductsData productsData = new SaveRoomRequestProductsData();
                    productsData.Count = subPro.count;
                    productsData.GUID = string.Empty;
                    // epm:16806要求暂时添加的
                    int priceID = 0;
                    // A PriceID is sent only for a positive integer string: 15 gives 15, while 0,
                    // -3 or abc give null.
                    if (int.TryParse(subPro.productPriceID, out priceID) && priceID > 0)
                    {
                        productsData.PriceID = priceID;
                    }
                    else
                    {
                        productsData.PriceID = null;
                    }
                    productsData.ProductID = subPro.productID;
                    saveRoomRequestRoomsData.Products.Add(productsData);
                }
            }

            saveRoomRequestRoomsData.Name = item.name;
            // A room with no name is sent as 未命名.
            if (string.IsNullOrEmpty(saveRoomRequestRoomsData.Name))
            {
                saveRoomRequestRoomsData.Name = "未命名";
            }
            saveRoomRequestRoomsData.GUID = item.gUID;
            saveRoomRequestRoomsData.JsonFileKey = string.Empty;
            saveHouseSolutionRequestData.Rooms.Add(saveRoomRequestRoomsData);
        }

        // AI rooms carry their GUID and style with an empty product list. A missing or empty AI
        // room list leaves this list empty rather than null.
        saveHouseSolutionRequestData.AIRooms = new List<SaveRoomRequestAIRoomsData>();
        if (dto.houseAIRoomData != null && dto.houseAIRoomData.AIRoomS != null
            && dto.houseAIRoomData.AIRoomS.Count > 0)
        {
            foreach (var ar in dto.houseAIRoomData.AIRoomS)
            {
                SaveRoomRequestAIRoomsData item = new SaveRoomRequestAIRoomsData();
                item.GUID = ar.GUID;
                item.StyleID = ar.StyleID;
                item.Products = new List<int>();
                saveHouseSolutionRequestData.AIRooms.Add(item);
            }
        }

        saveHouseSolutionRequestData.SolutionLayoutType = dto.solutionLayoutTypeCode;
        saveHouseSolutionRequestData.SolutionUploadType = 1;
        return saveHouseSolutionRequestData;
    }

    /// <summary>
    /// 上传方案文件为   下一次保存的时候调用
    /// </summary>
    private List<string> uploadSolutionFilesBySolution(HouseLayoutSolutionDto dto)
    {
        // Lists the files to send with a save. First come texture image and small image paths that
        // do not start with http, then the solution JSON written to a file named after the gUID,
        // then each GuiZaoNiTuAnImageURL of a live sub-texture that does start with http.
        List<string> paths = new List<string>();

        foreach (var item in dto.solutionTextures)
        {
            // ToLower is called directly on downLoadUrl and SmallImageUrl. This works because
            // saveHouseLayoutSolution runs GetSaveRoomSolutionData first, and that turns null URLs
            // into empty strings.
            int tempIndex = item.downLoadUrl.ToLower().IndexOf("http");
            if (tempIndex != 0 && !string.IsNullOrEmpty(item.downLoadUrl))
            {
                paths.Add(item.downLoadUrl);
            }
            int smallIndex = item.SmallImageUrl.ToLower().IndexOf("http");
            if (smallIndex != 0 && !string.IsNullOrEmpty(item.SmallImageUrl))
            {
                paths.Add(item.SmallImageUrl);
            }
        }



        // The DTO is written with LitJson to a path from ShareMethods under the current program's
        // id. On macOS editor and player builds, the panorama path helper picks the location
        // instead.
        string designJson = JsonMapper.ToJson(dto);
        string designFilePath = ShareMethods.ReturnChoosePath(dto.gUID + ".txt",
   ShareMethods.currentProgramData.id.ToString());
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
        {
            designFilePath = ShareMethods.ReturnPanoramaChoosePath(dto.gUID + ".txt",
       ShareMethods.currentProgramData.id.ToString());
        }

        ShareMethods.CreateU3dLogFile(designFilePath, designJson, 0);

        //上传本地方案布局
        paths.Add(designFilePath);


        foreach (var subTex in dto.roomProSubTexs)
        {
            if (subTex == null || subTex.DeleteStatus == 1)
            {
                continue;
            }
            //上传远程噶造泥土安 图片，并收集返回的路径
            if (!string.IsNullOrEmpty(subTex.GuiZaoNiTuAnImageURL))
            {
                // Here the test is the reverse of the one above: only values that start with http
                // are added to the list.
                int guizaoIndex = subTex.GuiZaoNiTuAnImageURL.ToLower().IndexOf("http");
                if (guizaoIndex == 0)
                {
                    paths.Add(subTex.GuiZaoNiTuAnImageURL);
                }
            }
        }
        return paths;
    }

    #endregion 自动保存相关

    #region 获取产品方案详情页介绍和参考造价接口
    /// <summary>
    /// 产品和方案详情页文档介绍
    /// </summary>
    public void personGetIntroduction(personGetIntroductionCallback callback)
    {
        // Fetches the introduction text for product and solution detail pages. There are no
        // parameters besides the delegate.
        mypersonGetIntroductionCallback = callback;
        UnityToService.unityToService.GetIntroducitonService(PersonalGetIntroductionSuccessCallback, PersonalGetIntroductionFailCallback);
    }

    private void PersonalGetIntroductionSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetIntroductionCallback != null)
        {
            GetIntroductionReponseData dto = JsonMapper.ToObject<GetIntroductionReponseData>(str);
            mypersonGetIntroductionCallback(true, dto);
        }
    }

    private void PersonalGetIntroductionFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetIntroductionCallback != null)
        {
            GetIntroductionReponseData dto = JsonMapper.ToObject<GetIntroductionReponseData>(str);
            mypersonGetIntroductionCallback(false, dto);
        }
    }
    #endregion 获取产品方案详情页介绍和参考造价接口

    /// <summary>
    /// alert message
    /// </summary>
    /// <param name="alert"></param>
    public void showAlertMessage(string alert, float showTimer = 3f)
    {
        // Thin wrapper with a 3 s default. AlertGlobalTipPanel.Instance must exist when it is
        // called.
        AlertGlobalTipPanel.Instance.ShowTipsMessgae(alert, showTimer);
    }


    #region 提醒消息
    //读取消息提醒
    public void personReadReminder(int remindID, personReadReminderCallback callback)
    {
        // Marks one reminder as read by its ID, replying with defaultData.
        mypersonReadReminderCallback = callback;
        UnityToService.unityToService.ReadReminderService(remindID, PersonalReadReminderSuccessCallback, PersonalReadReminderFailCallback);
    }

    private void PersonalReadReminderSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonReadReminderCallback != null)
        {
            defaultData dto = JsonMapper.ToObject<defaultData>(str);
            mypersonReadReminderCallback(true, dto);
        }
    }

    private void PersonalReadReminderFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonReadReminderCallback != null)
        {
            defaultData dto = JsonMapper.ToObject<defaultData>(str);
            mypersonReadReminderCallback(false, dto);
        }
    }
    #endregion 提醒消息


    #region 检查版本更新
    /// <summary>
    /// 检测平板版本
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    public void checkVersion(checkVersionCallback callback)
    {
        // Version check with no parameters, forwarding CheckVersionReposneData on both outcomes.
        myCheckVersionCallback = callback;
        UnityToService.unityToService.checkVersionService(checkVersionrSuccessCallback, checkVersionFailCallback);
    }

    private void checkVersionrSuccessCallback(string str, string userInfoStr = "")
    {
        if (myCheckVersionCallback != null)
        {
            CheckVersionReposneData dto = JsonMapper.ToObject<CheckVersionReposneData>(str);
            myCheckVersionCallback(true, dto);
        }
    }

    private void checkVersionFailCallback(string str, string userInfoStr = "")
    {
        if (myCheckVersionCallback != null)
        {
            CheckVersionReposneData dto = JsonMapper.ToObject<CheckVersionReposneData>(str);
            myCheckVersionCallback(false, dto);
        }
    }
    #endregion 检查版本更新

    #region 获取产品列表lefitMenuData
    /// <summary>
    ///   <param name="purpose">分类Purpose，0：用于meta标签（请根据顶部标签进行选择），1：用于鉴定归类功能提示，2：用于产品分类标签页签索引标题，３：用于产品分类二级页面的分类下拉列表 
    ///   </param>
    ///   <param name="callback"></param>
    /// </summary>
    public void personCategoryMeta(int purpose, int? clientMenuData, persontCategoryMetaCallback callback)
    {
        // Category metadata for a purpose value and an optional client menu ID. The nullable ID is
        // passed to the service as given.
        mypersontCategoryMetaCallback = callback;
        UnityToService.unityToService.CategoryMetaService(purpose, clientMenuData, PersonalCategoryMetaSuccessCallback, PersonalCategoryMetaFailCallback);
    }



    private void PersonalCategoryMetaSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersontCategoryMetaCallback != null)
        {
            CategoryMetaReponseData dto = JsonMapper.ToObject<CategoryMetaReponseData>(str);

            mypersontCategoryMetaCallback(true, dto);
        }
    }

    private void PersonalCategoryMetaFailCallback(string str, string userInfoStr = "")
    {
        if (mypersontCategoryMetaCallback != null)
        {
            CategoryMetaReponseData dto = JsonMapper.ToObject<CategoryMetaReponseData>(str);
            mypersontCategoryMetaCallback(false, dto);
        }
    }
    #endregion 获取产品列表lefitMenuData

    #region 切换业务

    /// <summary>
    /// 切换业务  业务范围（0是办公  1是民用  2是办公和民用都有）
    /// </summary>
    /// <param name="rangeType"></param>
    /// <param name="callback"></param>
    public void personUpdateRangeType(int rangeType, personUpdateRangeTypeCallback callback)
    {
        // Asks the server to switch the range type. Neither this call nor its handlers change
        // CurrentRangeType or CurrentRangeTypes.
        mypersonUpdateRangeTypeCallback = callback;
        UnityToService.unityToService.UpdateRangeTypeSerivece(rangeType, PersonaUpdateRangeTypeSuccessCallback, PersonalUpdateRangeTypeFailCallback);
    }

    private void PersonaUpdateRangeTypeSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonUpdateRangeTypeCallback != null)
        {
            defaultData dto = JsonMapper.ToObject<defaultData>(str);
            mypersonUpdateRangeTypeCallback(true, dto);
        }
    }

    private void PersonalUpdateRangeTypeFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonUpdateRangeTypeCallback != null)
        {
            defaultData dto = JsonMapper.ToObject<defaultData>(str);
            mypersonUpdateRangeTypeCallback(false, dto);
        }
    }
    #endregion 切换业务
    #region 获取AI方案类型
    /// <summary>
    /// 获取AI方案类型
    /// </summary>
    /// <param name="callback"></param>
    public void personGetAIRoomTypes(personGetAIRoomTypesCallback callback)
    {
        // Requests the AI room type list with no parameters.
        mypersonGetAIRoomTypesCallback = callback;
        UnityToService.unityToService.GetAIRoomTypeService(PersonalGetAIRoomTypesSuccessCallback, PersonalGetAIRoomTypesFailCallback);
    }

    private void PersonalGetAIRoomTypesSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetAIRoomTypesCallback != null)
        {
            AIRoomTypeReponseResultData dto = JsonMapper.ToObject<AIRoomTypeReponseResultData>(str);
            mypersonGetAIRoomTypesCallback(true, dto);
        }
    }

    private void PersonalGetAIRoomTypesFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetAIRoomTypesCallback != null)
        {
            AIRoomTypeReponseResultData dto = JsonMapper.ToObject<AIRoomTypeReponseResultData>(str);
            mypersonGetAIRoomTypesCallback(false, dto);
        }
    }
    #endregion 获取AI方案类型

    #region 获取底部菜单栏 MenuData
    /// <summary>
    /// 获取IFILTER
    /// </summary>
    public void GetClientMenuData()
    {
        // Refreshes the cached menu for the current customer through personGetClientMenuMataData,
        // and occupies that call's delegate slot while pending.
        personGetClientMenuMataData(ZFTools.GetCustomerID(), SaveClientMenuCallback);
    }

    /// <summary>
    /// Decides on IsOperationSuccess alone and ignores the state flag. A good reply is
    /// re-serialized with LitJson and handed to ZFTools.SaveLeftMenuTxt; a bad one shows its
    /// message for 2.5 s.
    /// </summary>
    private void SaveClientMenuCallback(bool state, GetClientMeunMateResponseData data)
    {
        if (data.IsOperationSuccess)
        {
            ZFTools.SaveLeftMenuTxt(JsonMapper.ToJson(data));

        }
        else
        {
            AlertGlobalTipPanel.Instance.ShowTipsMessgae(data.ErrorMessage, 2.5f);

        }
    }

    #endregion 获取底部菜单栏 MenuData


    #region 保存方案与报价单
    /// 材料价格可优惠（重写）
    /// <summary>
    /// 保存方案与报价单V2
    /// </summary>
    public void personSaveQuotationOrder2V(SaveQuotationOrder2VReqeustData data, List<string> keys, personSaveQuotationCallback callback)
    {
        // Saves a solution with its quotation and passes the keys list to the service together
        // with the request.
        mypersonSaveQuotationCallback = callback;

        UnityToService.unityToService.GetSaveQuotation(data, keys, PersonaSaveQuotationSuccessCallback, PersonalSaveQuotationFailCallback);
    }

    private void PersonaSaveQuotationSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonSaveQuotationCallback != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            mypersonSaveQuotationCallback(true, dto);
        }
    }

    private void PersonalSaveQuotationFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonSaveQuotationCallback != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            mypersonSaveQuotationCallback(false, dto);
        }
    }
    #endregion 保存方案与报价单


    #region 方案与与报价单的列表
    /// <summary>
    /// 方案与与报价单的列表
    /// </summary>
    public void personGetQuotationOrder(string guid, string flag, int pageindex, int pageCount, personGetQuotationCallback callback)
    {
        // Pages quotation orders for a GUID and flag. The page index comes before the page count.
        mypersonGetQuotationCallback = callback;

        UnityToService.unityToService.GetQuotationOrder(guid, flag, pageindex, pageCount, PersonaGetQuotationSuccessCallback, PersonalGetQuotationFailCallback);
    }

    private void PersonaGetQuotationSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetQuotationCallback != null)
        {
            GetQuotationOrderReponseData dto = JsonMapper.ToObject<GetQuotationOrderReponseData>(str);
            mypersonGetQuotationCallback(true, dto);
        }
    }

    private void PersonalGetQuotationFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonGetQuotationCallback != null)
        {
            GetQuotationOrderReponseData dto = JsonMapper.ToObject<GetQuotationOrderReponseData>(str);
            mypersonGetQuotationCallback(false, dto);
        }
    }
    #endregion 方案与与报价单的列表

    #region 重新生成报价单
    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid"></param>
    /// <param name="callback"></param>
    public void personExportOrder(string guid, string email, personExportOrderCallback callback)
    {
        // Asks the service to regenerate the quotation for a GUID and passes an email address
        // along with it.
        mypersonExportOrderCallback = callback;
        UnityToService.unityToService.ExportOrder(guid, email, PersonaExportOrderSuccessCallback, PersonalExportOrderFailCallback);
    }

    private void PersonaExportOrderSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonExportOrderCallback != null)
        {
            GetQuotationOrderReponseData dto = JsonMapper.ToObject<GetQuotationOrderReponseData>(str);
            mypersonExportOrderCallback(true, dto);
        }
    }

    private void PersonalExportOrderFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonExportOrderCallback != null)
        {
            GetQuotationOrderReponseData dto = JsonMapper.ToObject<GetQuotationOrderReponseData>(str);
            mypersonExportOrderCallback(false, dto);
        }
    }
    #endregion 重新生成报价单

    #region 删除报价单
    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid"></param>
    /// <param name="callback"></param>
    public void personDeleteOrder(string guid, personDeleteOrderCallback callback)
    {
        // Deletes a quotation order by GUID.
        mypersonDeleteOrderCallback = callback;
        UnityToService.unityToService.DeleteOrder(guid, PersonaDeleteOrderSuccessCallback, PersonalDeleteOrderFailCallback);
    }

    private void PersonaDeleteOrderSuccessCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeleteOrderCallback != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            mypersonDeleteOrderCallback(true, dto);
        }
    }

    private void PersonalDeleteOrderFailCallback(string str, string userInfoStr = "")
    {
        if (mypersonDeleteOrderCallback != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            mypersonDeleteOrderCallback(false, dto);
        }
    }
    #endregion 删除报价单


    #region 获取小区
    /// <summary>
    /// 获取小区
    /// </summary>
    /// <param name="names"></param>
    /// <param name="country"></param>
    /// <param name="callBack"></param>
    public void personalCommunityNames(string names, string country, PersonGetHLLCommunityCallBack callBack)
    {
        // Looks up community names with a country value and forwards
        // GetCommunityReponseResultData.
        myPersonGetHLLCommunityCallBack = callBack;
        UnityToService.unityToService.GetHLLCommunityNames(names, country, PersonalGetHLLCommunitySuccessCallback, PersonalGetHLLCommunityFailCallback);
    }
    /// <summary>
    /// 获取小区数据的回调
    /// </summary>
    /// <param name="str"></param>
    /// <param name="userInfoStr"></param>
    public void PersonalGetHLLCommunitySuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetHLLCommunityCallBack != null)
        {
            GetCommunityReponseResultData dto = JsonMapper.ToObject<GetCommunityReponseResultData>(str);
            myPersonGetHLLCommunityCallBack(true, dto);
        }
    }

    public void PersonalGetHLLCommunityFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetHLLCommunityCallBack != null)
        {
            GetCommunityReponseResultData dto = JsonMapper.ToObject<GetCommunityReponseResultData>(str);
            myPersonGetHLLCommunityCallBack(false, dto);
        }
    }
    #endregion 获取小区

    #region 柱子推荐方案
    /// <summary>
    /// 获取推荐方案
    /// </summary>
    /// <param name="names"></param>
    /// <param name="commitePos"></param>
    /// <param name="callBack"></param>
    public void personalSolutionJson(string names, string commitePos, int index, int pagesize, PersonGetSolutionCallBack callBack)
    {
        // Pages recommended solution JSON for a name and position string.
        myPersonGetSolutionCallBack = callBack;
        UnityToService.unityToService.GetHLLSolutionJsonData(names, commitePos, index, pagesize, PersonalSolutionJsonSuccessCallback, PersonalSolutionJsonFailCallback);
    }
    /// <summary>
    /// 获取柱子数据的回调
    /// </summary>
    /// <param name="str"></param>
    /// <param name="userInfoStr"></param>
    public void PersonalSolutionJsonSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetSolutionCallBack != null)
        {
            SolutionJsonsReponseResultData dto = JsonMapper.ToObject<SolutionJsonsReponseResultData>(str);
            myPersonGetSolutionCallBack(true, dto);
        }
    }

    public void PersonalSolutionJsonFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetSolutionCallBack != null)
        {
            SolutionJsonsReponseResultData dto = JsonMapper.ToObject<SolutionJsonsReponseResultData>(str);
            myPersonGetSolutionCallBack(false, dto);
        }
    }
    #endregion 柱子推荐方案

    /// <summary>
    /// 请求获取产品的概要信息
    /// </summary>
    /// <param name="data"></param>
    /// <param name="userInfoStr">传递多余的参数</param>
    /// <param name="callback"></param>
    public void personGetProductSummaries(GetProductsRequestData data, PersonGetProdcutSummaCallBack callBack, string userInfoStr = "")
    {
        // Product summaries. userInfoStr is given to the service and copied back into the reply,
        // so callers that share this one delegate field can still tell whose reply arrived.
        myPersonGetProdcutSummaCallBack = callBack;
        UnityToService.unityToService.GetProductSummaries(data, PersonalProuctSummaSuccessCallback, PersonalProductSummaFailCallback, userInfoStr);
    }
    public void PersonalProuctSummaSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetProdcutSummaCallBack != null)
        {
            ProductSummariesReponseData dto = JsonMapper.ToObject<ProductSummariesReponseData>(str);
            if (!string.IsNullOrEmpty(dto.ErrorMessage))
            {
                dto.ErrorMessage = "GetProductSummaries :" + dto.ErrorMessage;
            }
            // Same tagging as the product list calls, after the GetProductSummaries prefix has
            // been added to any error.
            dto.userInfoStr = userInfoStr;
            myPersonGetProdcutSummaCallBack(true, dto);
        }
    }

    public void PersonalProductSummaFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetProdcutSummaCallBack != null)
        {
            ProductSummariesReponseData dto = JsonMapper.ToObject<ProductSummariesReponseData>(str);
            if (!string.IsNullOrEmpty(dto.ErrorMessage))
            {
                dto.ErrorMessage = "GetProductSummaries :" + dto.ErrorMessage;
            }
            dto.userInfoStr = userInfoStr;
            myPersonGetProdcutSummaCallBack(false, dto);
        }
    }

    #region 获取材料列表
    /// <summary>
    /// 加载材料类目
    /// </summary>
    /// <param name="ProductID"></param>
    /// <param name="callBack"></param>
    public void personGetMaterialCategories(long? ProductID, PersonGetMaterialCategoriesCallBack callBack)
    {
        // Material categories for an optional product ID. A null ID is passed on as null.
        myPersonGetMaterialCategoriesCallBack = callBack;
        UnityToService.unityToService.GetMaterialCategory(ProductID, PersonalGetMaterialCategorySuccessCallback, PersonalGetMaterialCategoryFailCallback);
    }

    private void PersonalGetMaterialCategorySuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetMaterialCategoriesCallBack != null)
        {
            MaterialCategoryReponseResultData dto = JsonMapper.ToObject<MaterialCategoryReponseResultData>(str);
            myPersonGetMaterialCategoriesCallBack(true, dto);
        }
    }

    private void PersonalGetMaterialCategoryFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonGetMaterialCategoriesCallBack != null)
        {
            MaterialCategoryReponseResultData dto = JsonMapper.ToObject<MaterialCategoryReponseResultData>(str);
            myPersonGetMaterialCategoriesCallBack(false, dto);
        }
    }





    /// <summary>
    /// 加载材料
    /// </summary>
    /// <param name="categoryID"></param>
    /// <param name="callBack"></param>
    public void personGetMaterials(int categoryID, int pageIndex, int pageSize, int type, string searchchar, PersonMaterialCallBack callBack)
    {
        // Pages materials in a category, filtered by a type value and a search string.
        myPersonMaterialCallBack = callBack;
        UnityToService.unityToService.GetMaterialByCategoryID(categoryID, pageIndex, pageSize, type, searchchar, PersonalMaterialsSuccessCallback, PersonalMaterialsFailCallback);
    }

    private void PersonalMaterialsSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonMaterialCallBack != null)
        {
            MaterialsReponseResultData dto = JsonMapper.ToObject<MaterialsReponseResultData>(str);
            myPersonMaterialCallBack(true, dto);
        }
    }

    private void PersonalMaterialsFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonMaterialCallBack != null)
        {
            MaterialsReponseResultData dto = JsonMapper.ToObject<MaterialsReponseResultData>(str);
            myPersonMaterialCallBack(false, dto);
        }
    }

    #endregion 获取材料列表

    #region 拖拽款式收藏夹
    /// <summary>
    /// Adds a favorite group through the iPad service, passing the keys list along with the request
    /// data.
    /// </summary>
    public void personFavrioutGroups(RequestFavoriteGroupsData data, List<string> keys, PersonFavrioutGroupsCallBack callBack)
    {
        myPersonFavrioutGroupsCallBack = callBack;
        UnityToService.unityToService.AddCustomerFavoriteGroup_iPad(data, keys, PersonalFavrioutGroupsSuccessCallback, PersonalFavrioutGroupsFailCallback);
    }
    private void PersonalFavrioutGroupsSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonFavrioutGroupsCallBack != null)
        {
            FavoriteGroupsReponseResultData dto = JsonMapper.ToObject<FavoriteGroupsReponseResultData>(str);
            myPersonFavrioutGroupsCallBack(true, dto);
        }
    }

    private void PersonalFavrioutGroupsFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonFavrioutGroupsCallBack != null)
        {
            FavoriteGroupsReponseResultData dto = JsonMapper.ToObject<FavoriteGroupsReponseResultData>(str);
            myPersonFavrioutGroupsCallBack(false, dto);
        }
    }



    /// <summary>
    /// Removes a favorite group by GUID.
    /// </summary>
    public void personRemoveFavrioutGroups(string guid, PersonRemoveFavrioutGroupsCallBack callBack)
    {
        myPersonRemoveFavrioutGroupsCallBack = callBack;
        UnityToService.unityToService.RemoveFavrioutGroups(guid, PersonalRemoveFavrioutGroupsSuccessCallback, PersonalRemoveFavrioutGroupsFailCallback);
    }

    private void PersonalRemoveFavrioutGroupsSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonRemoveFavrioutGroupsCallBack != null)
        {
            RemoveFavoriteReponseResulteData dto = JsonMapper.ToObject<RemoveFavoriteReponseResulteData>(str);
            myPersonRemoveFavrioutGroupsCallBack(true, dto);
        }
    }

    private void PersonalRemoveFavrioutGroupsFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonRemoveFavrioutGroupsCallBack != null)
        {
            RemoveFavoriteReponseResulteData dto = JsonMapper.ToObject<RemoveFavoriteReponseResulteData>(str);
            myPersonRemoveFavrioutGroupsCallBack(false, dto);
        }
    }



    /// <summary>
    /// Pages the full favorites list. The reply carries the service's userInfoStr on both outcomes.
    /// </summary>
    public void personFavriouAllGroups(int index, PersonFavrioutAllGroupsCallBack callBack)
    {
        myPersonFavrioutAllGroupsCallBack = callBack;
        UnityToService.unityToService.GetMyFavoriteList(index, PersonalFavrioutAllGroupsSuccessCallback, PersonalFavrioutAllGroupsFailCallback);
    }

    private void PersonalFavrioutAllGroupsSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonFavrioutAllGroupsCallBack != null)
        {
            GetFavoriteGroupsReponseResultData dto = JsonMapper.ToObject<GetFavoriteGroupsReponseResultData>(str);
            dto.userInfoStr = userInfoStr;
            myPersonFavrioutAllGroupsCallBack(true, dto);
        }
    }

    private void PersonalFavrioutAllGroupsFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonFavrioutAllGroupsCallBack != null)
        {
            GetFavoriteGroupsReponseResultData dto = JsonMapper.ToObject<GetFavoriteGroupsReponseResultData>(str);
            dto.userInfoStr = userInfoStr;
            myPersonFavrioutAllGroupsCallBack(false, dto);
        }
    }




    /// <summary>
    /// Sets or clears the favorite state of a room solution by GUID.
    /// </summary>
    public void personFavrioutRoomSolution(string guid, bool favrioutState, PersonFavrioutRoomSolutionCallBack callBack)
    {
        myPersonFavrioutRoomSolutionCallBack = callBack;
        UnityToService.unityToService.RoomSolutionFavriout(guid, favrioutState, PersonalFavrioutRoomSolutionSuccessCallback, PersonalFavrioutRoomSolutionFailCallback);
    }

    private void PersonalFavrioutRoomSolutionSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonFavrioutRoomSolutionCallBack != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            myPersonFavrioutRoomSolutionCallBack(true, dto);
        }
    }

    private void PersonalFavrioutRoomSolutionFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonFavrioutRoomSolutionCallBack != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            myPersonFavrioutRoomSolutionCallBack(false, dto);
        }
    }

    #endregion 拖拽款式收藏夹

    #region 获取logo
    /// <summary>
    /// Requests the company logo list with no parameters.
    /// </summary>
    public void personCompanyLogos(PersonCompanyLogosCallBack callBack)
    {
        myPersonCompanyLogosCallBack = callBack;
        UnityToService.unityToService.CompanyLogosService(PersonalCompanyLogosSuccessCallback, PersonalCompanyLogosFailCallback);
    }

    private void PersonalCompanyLogosSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonCompanyLogosCallBack != null)
        {
            CompanyMiniLogosReponseResultData dto = JsonMapper.ToObject<CompanyMiniLogosReponseResultData>(str);
            myPersonCompanyLogosCallBack(true, dto);
        }
    }

    private void PersonalCompanyLogosFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonCompanyLogosCallBack != null)
        {
            CompanyMiniLogosReponseResultData dto = JsonMapper.ToObject<CompanyMiniLogosReponseResultData>(str);
            myPersonCompanyLogosCallBack(false, dto);
        }
    }
    #endregion 获取logo

    #region 获取组详情
    /// <summary>
    /// The offline and online group detail lookups share one delegate field and the same handlers.
    /// The later call of either kind receives both replies.
    /// </summary>
    public void personGroupsDetail(string guid, PersonFavrioutGroupDetailCallBack callBack)
    {
        myPersonFavrioutGroupDetailCallBack = callBack;
        UnityToService.unityToService.GroupDetailService(guid, PersonalGroupsDetailSuccessCallback, PersonalGroupsDetailFailCallback);
    }

    /// <summary>
    /// Same as personGroupsDetail but through the online service.
    /// </summary>
    public void personGroupsDetailOnline(string guid, PersonFavrioutGroupDetailCallBack callBack)
    {
        myPersonFavrioutGroupDetailCallBack = callBack;
        UnityToService.unityToService.GroupDetailOnlineService(guid, PersonalGroupsDetailSuccessCallback, PersonalGroupsDetailFailCallback);
    }


    private void PersonalGroupsDetailSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonFavrioutGroupDetailCallBack != null)
        {
            FavrioutGroupsDetailReponseData dto = JsonMapper.ToObject<FavrioutGroupsDetailReponseData>(str);
            myPersonFavrioutGroupDetailCallBack(true, dto);
        }
    }

    private void PersonalGroupsDetailFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonFavrioutGroupDetailCallBack != null)
        {
            FavrioutGroupsDetailReponseData dto = JsonMapper.ToObject<FavrioutGroupsDetailReponseData>(str);
            myPersonFavrioutGroupDetailCallBack(false, dto);
        }
    }
    #endregion 获取组详情





    #region 获取方案截图打印
    /// <summary>
    /// Sends a file path and a scan type to the layout diagram service.
    /// </summary>
    public void personScanHouseLayoutDiagram(string path, int scanType, PersonScanHouseLayoutDiagramCallBack callBack)
    {
        myPersonScanHouseLayoutDiagramCallBack = callBack;
        UnityToService.unityToService.ScanHouseLayoutDiagramService(path, scanType, PersonalScanHouseLayoutDiagramSuccessCallback, PersonalScanHouseLayoutDiagramFailCallback);
    }
    private void PersonalScanHouseLayoutDiagramSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonScanHouseLayoutDiagramCallBack != null)
        {
            ScanCoreHouseLayoutDiagramReponseData dto = JsonMapper.ToObject<ScanCoreHouseLayoutDiagramReponseData>(str);
            myPersonScanHouseLayoutDiagramCallBack(true, dto);
        }
    }

    private void PersonalScanHouseLayoutDiagramFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonScanHouseLayoutDiagramCallBack != null)
        {
            ScanCoreHouseLayoutDiagramReponseData dto = JsonMapper.ToObject<ScanCoreHouseLayoutDiagramReponseData>(str);
            myPersonScanHouseLayoutDiagramCallBack(false, dto);
        }
    }

    #endregion 获取方案截图打印

    #region 资料上传
    /// <summary>
    /// Uploads one file given by URL and name, forwarding UploadFilesReponseData.
    /// </summary>
    public void personUploadFiles(string url, string name, PersonUploadFilesCallBack callBack)
    {
        myPersonUploadFilesCallBack = callBack;
        UnityToService.unityToService.UploadFiles(url, name, PersonalUploadFilesSuccessCallback, PersonalUploadFilesFailCallback);
    }
    private void PersonalUploadFilesSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonUploadFilesCallBack != null)
        {
            UploadFilesReponseData dto = JsonMapper.ToObject<UploadFilesReponseData>(str);
            myPersonUploadFilesCallBack(true, dto);
        }
    }

    private void PersonalUploadFilesFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonUploadFilesCallBack != null)
        {
            UploadFilesReponseData dto = JsonMapper.ToObject<UploadFilesReponseData>(str);
            myPersonUploadFilesCallBack(false, dto);
        }
    }
    #endregion

    #region 更改用户身份等信息
    /// <summary>
    /// Sets the customer identity type. The address and name updates below use separate delegate
    /// fields, so all three can be pending at once.
    /// </summary>
    public void personIdentityType(int type, PersonIdentityType callBack)
    {
        myPersonIdentityType = callBack;
        UnityToService.unityToService.UpdateCustomerIdentity(type, PersonalIdentityTypeSuccessCallback, PersonalIdentityTypeFailCallback);
    }
    private void PersonalIdentityTypeSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonIdentityType != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            myPersonIdentityType(true, dto);
        }
    }

    private void PersonalIdentityTypeFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonIdentityType != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            myPersonIdentityType(false, dto);
        }
    }


    /// <summary>
    /// Updates the identity address text.
    /// </summary>
    public void personIdentityAddress(string address, PersonIdentityTypeAddress callBack)
    {
        myPersonIdentityTypeAddress = callBack;
        UnityToService.unityToService.UpdateIndentityAddressDetail(address, PersonalIdentityAddressSuccessCallback, PersonalIdentityAddressFailCallback);
    }
    private void PersonalIdentityAddressSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonIdentityTypeAddress != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            myPersonIdentityTypeAddress(true, dto);
        }
    }

    private void PersonalIdentityAddressFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonIdentityTypeAddress != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            myPersonIdentityTypeAddress(false, dto);
        }
    }


    /// <summary>
    /// Updates the identity name.
    /// </summary>
    public void personIdentityName(string name, PersonIdentityTypeName callBack)
    {
        myPersonIdentityTypeName = callBack;
        UnityToService.unityToService.UpdateIndentityName(name, PersonalIdentityNameSuccessCallback, PersonalIdentityNameFailCallback);
    }
    private void PersonalIdentityNameSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonIdentityTypeName != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            myPersonIdentityTypeName(true, dto);
        }
    }

    private void PersonalIdentityNameFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonIdentityTypeName != null)
        {
            defaultAddData dto = JsonMapper.ToObject<defaultAddData>(str);
            myPersonIdentityTypeName(false, dto);
        }
    }
    #endregion


    #region  VLAYER渲染全景图
    /// <summary>
    /// Submits a panorama render request and forwards RenderHousePanoramaReponseData.
    /// </summary>
    public void personRenderHousePanorama(RenderHousePanoramaRequestData data, PersonRenderHousePanoramaCallBack callBack)
    {
        myPersonRenderHousePanoramaCallBack = callBack;
        UnityToService.unityToService.RenderHousePanoramaService(data, PersonalRenderHousePanoramaSuccessCallback, PersonalRenderHousePanoramaFailCallback);
    }

    private void PersonalRenderHousePanoramaSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonRenderHousePanoramaCallBack != null)
        {
            RenderHousePanoramaReponseData dto = JsonMapper.ToObject<RenderHousePanoramaReponseData>(str);
            myPersonRenderHousePanoramaCallBack(true, dto);
        }
    }

    private void PersonalRenderHousePanoramaFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonRenderHousePanoramaCallBack != null)
        {
            RenderHousePanoramaReponseData dto = JsonMapper.ToObject<RenderHousePanoramaReponseData>(str);
            myPersonRenderHousePanoramaCallBack(false, dto);
        }
    }
    #endregion  VLAYER渲染全景图

    #region 根据国家代码查询KrPano导览地址
    /// <summary>
    /// Requests a KrPano tour address for the request data.
    /// </summary>
    public void PersonGenerateKrPanoNavUrl(GenerateKrPanoNavUrlRequestData data, PersonGenerateKrPanoNavUrlCallback callBack)
    {
        myPersonGenerateKrPanoNavUrlCallback = callBack;
        UnityToService.unityToService.GenerateKrPanoNavUrlService(data, PersonGenerateKrPanoNavUrlSuccessCallback, PersonGenerateKrPanoNavUrlFailCallback);
    }

    private void PersonGenerateKrPanoNavUrlSuccessCallback(string str, string userInfoStr = "")
    {
        if (myPersonGenerateKrPanoNavUrlCallback != null)
        {
            GenerateKrPanoNavUrlResultData dto = JsonMapper.ToObject<GenerateKrPanoNavUrlResultData>(str);
            myPersonGenerateKrPanoNavUrlCallback(true, dto);
        }
    }

    private void PersonGenerateKrPanoNavUrlFailCallback(string str, string userInfoStr = "")
    {
        if (myPersonGenerateKrPanoNavUrlCallback != null)
        {
            GenerateKrPanoNavUrlResultData dto = JsonMapper.ToObject<GenerateKrPanoNavUrlResultData>(str);
            myPersonGenerateKrPanoNavUrlCallback(false, dto);
        }
    }


    #endregion 根据国家代码查询KrPano导览地址


    /// <summary>
    /// 获取StreamingAssets路径上的
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public string ReturnStreamingAssetsPath(string path)
    {
        string fileName = System.IO.Path.GetFileName(path);

        // Only the Windows editor switches to backslashes. The Windows player keeps the forward
        // slash that the else branch adds.
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            path = Application.streamingAssetsPath + "/";
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            path = Application.streamingAssetsPath + "\\";
            path = path.Replace("/", "\\");
        }
        else
        {
            path = Application.streamingAssetsPath + "/";
        }

        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            path = path + fileName;
        }
        else
        {
            path = "file://" + path + fileName;
        }
        return path;
    }




    #region 运行cmd命令
    /// <summary>
    /// Launches RawDownload.exe with the downloaded file's path and then quits the app. Failing to
    /// read the running process path shows a tip and returns without launching or quitting.
    /// </summary>
    public void runCMD(string localURL)
    {
        string downloaderPath = Application.dataPath;
        int lastSlash = downloaderPath.LastIndexOf("/");
        // Cuts dataPath after its last slash and appends the tool name, so X/App_Data becomes
        // X/RawDownload.exe, next to the data folder.
        downloaderPath = downloaderPath.Remove(lastSlash + 1) + "RawDownload.exe";
        string extension = System.IO.Path.GetExtension(localURL);

        string processPath = null;
        try
        {
            processPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
        }
        catch (Exception)
        {
            ZFTools.AlertTips("获取新版本出错,请前往官网下载", 1f);
            return;
        }
        // For an extension containing rar, the running executable's file name is appended after a
        // space as a second argument.
        if (extension.Contains("rar"))
        {
            localURL = localURL + " " + System.IO.Path.GetFileName(processPath);
        }

        TestDownload.Shell32Data.RunDownLoadExe(downloaderPath, localURL);
        // The app quits right after starting the external process.
        Application.Quit();
    }


    #endregion 运行cmd命令

    #region SetImageMemory
    /// <summary>
    /// Sequential layout, so the fields are marshalled in declaration order to the native
    /// GlobalMemoryStatus call below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MEMORY_INFO
    {
        public uint dwLength;
        public uint dwMemoryLoad;
        public ulong dwTotalPhys;
        public ulong dwAvailPhys;
        public ulong dwTotalPageFile;
        public ulong dwAvailPageFile;
        public ulong dwTotalVirtual;
        public ulong dwAvailVirtual;
    }

    /// <summary>
    /// This is a native Windows call. GetMemoryStatus depends on it, so FixedUpdate polls only
    /// where it exists (not on macOS) and when the machine is not flagged as slow.
    /// </summary>
    [DllImport("kernel32")]
    public static extern void GlobalMemoryStatus(ref MEMORY_INFO meminfo);

    /// <summary>
    /// Free physical memory in megabytes from the last poll.
    /// </summary>
    ulong avaliableMb;
    /// <summary>
    /// Seconds accumulated since the last memory poll, reset to 0 when it passes 10.
    /// </summary>
    float _elpise;


    /// <summary>
    /// 设置图片内存大小
    /// </summary>
    public static int GraphyMemorize = -1;



    /// <summary>
    /// Reads free physical memory and raises masterTextureLimit as it shrinks, never going below
    /// the GraphyMemorize baseline from Start. The tiers are more than 2000 MB giving at least 0,
    /// 800 to 2000 giving at least 1, 300 to 799 giving at least 2, and below 300 giving at least
    /// 3. For example, with baseline 1, 2500 MB gives 1 and 500 MB gives 2.
    /// </summary>
    private void GetMemoryStatus()
    {
        MEMORY_INFO meminfo = new MEMORY_INFO();
        GlobalMemoryStatus(ref meminfo);
        try
        {
            // dwAvailPhys is in bytes; two divisions by 1024 give whole megabytes, rounded down.
            avaliableMb = meminfo.dwAvailPhys / 1024 / 1024;
            if (avaliableMb > 2000)
            {
                QualitySettings.masterTextureLimit = (GraphyMemorize <= 0 ? 0 : GraphyMemorize);

            }
            else if (avaliableMb <= 1500 && avaliableMb >= 800 || avaliableMb > 1500)
            {
                // The > 2000 case is handled above, so this branch covers 800 through 2000 MB.
                QualitySettings.masterTextureLimit = (GraphyMemorize <= 1 ? 1 : GraphyMemorize);
            }
            else if (avaliableMb < 800 && avaliableMb >= 300)
            {
                QualitySettings.masterTextureLimit = (GraphyMemorize <= 2 ? 2 : GraphyMemorize);
            }
            else if (avaliableMb < 300)
            {
                QualitySettings.masterTextureLimit = (GraphyMemorize <= 3 ? 3 : GraphyMemorize);
            }
        }
        catch (Exception)
        {

            throw;
        }






    }

    /// <summary>
    /// The last non-empty solution name seen by GetSaveRoomSolutionData, used as the default name
    /// in BeginDesignByDesignHouseLayoutInfoData.
    /// </summary>
    public static string effectName = string.Empty;
    #endregion SetImageMemory
    public static bool isOpenSingleItem = true;
    /// <summary>
    /// Set in Start for machines with two or fewer cores below 2000 MHz. When true, FixedUpdate
    /// skips memory polling.
    /// </summary>
    private bool isSlowComputer;
    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed step. At the default 0.02 s step, the
    /// sum passes 10 after about 500 steps, so memory is checked roughly every ten seconds. Polling
    /// is skipped on macOS, where the native Windows memory call is not available.
    /// </summary>
    private void FixedUpdate()
    {
        if (!isSlowComputer && Application.platform != RuntimePlatform.OSXPlayer && Application.platform != RuntimePlatform.OSXEditor)
        {
            _elpise += Time.deltaTime;
            if (_elpise > 10f)
            {
                _elpise = 0;
                GetMemoryStatus();
            }
        }
    }

    #region 是否获取日志接口

    /// <summary>
    /// 给予提示导致无法进入
    /// 不可取   直接提示进行过场
    /// 功能   用于保存日志
    /// </summary>
    /// <param name="callBack"></param>
    public void callAPIGetIsLogEnabled(callAPIGetIsLogEnabledCallback callBack)
    {
        // Shows a loading message and asks the service whether logging is enabled. Both handlers
        // close the panel and then call the delegate, so the caller goes on whether or not the
        // lookup succeeds. LoadingPanel.loadingPanel must exist at that point.
        LoadingPanel.loadingPanel.openLoading("获取账号配置,请稍候");

        mycallAPIGetIsLogEnabledCallback = callBack;
        UnityToService.unityToService.GetIsLogEnabled(callAPISendLogSuccessCallback, callAPISendLogFailCallback);

    }

    private void callAPISendLogSuccessCallback(string callBackStr, string userInfoStr = "")
    {
        if (!string.IsNullOrEmpty(callBackStr))
        {

            // An empty reply, or one that does not report success, leaves
            // UnityToService.callAPISendLog unchanged.
            IsLogEnabledResultData resultDataDto = Newtonsoft.Json.JsonConvert.DeserializeObject<IsLogEnabledResultData>(callBackStr);
            if (resultDataDto.IsOperationSuccess)
            {
                // This flag decides whether SaveSolutionCallBack sends its timing log.
                UnityToService.callAPISendLog = resultDataDto.Result;
            }
        }

        LoadingPanel.loadingPanel.closeLoading();
        if (mycallAPIGetIsLogEnabledCallback != null)
        {
            mycallAPIGetIsLogEnabledCallback();
        }
    }

    private void callAPISendLogFailCallback(string callBackStr, string userInfoStr = "")
    {
        LoadingPanel.loadingPanel.closeLoading();
        if (mycallAPIGetIsLogEnabledCallback != null)
        {
            mycallAPIGetIsLogEnabledCallback();
        }
    }

    #endregion 是否获取日志接口

    #region 通用获取优惠日志销售价格信息接口

    /// <summary>
    /// 
    /// </summary>
    /// <param name="proIDs"></param>
    /// <param name="callBack"></param>
    public void GetProductSalePriceDetails(List<int> proIDs, getProductSalePriceDetailsCallback callBack)
    {
        // Wraps the price ID list in a request object. Both handlers parse the reply with
        // Newtonsoft before forwarding it.
        GetProductSalePriceDetailsRequestData getProductSalePriceDetailsRequestData = new GetProductSalePriceDetailsRequestData();
        getProductSalePriceDetailsRequestData.ProductPriceIDs = proIDs;
        mygetProductSalePriceDetailsCallback = callBack;
        UnityToService.unityToService.GetProductSalePriceDetailsToService(getProductSalePriceDetailsRequestData,
            GetProductSalePriceDetailsSuccessCallback, GetProductSalePriceDetailsFailCallback);
    }

    private void GetProductSalePriceDetailsSuccessCallback(string callBackStr, string userInfoStr = "")
    {
        if (mygetProductSalePriceDetailsCallback != null)
        {
            GetProductSalePriceDetailsResponseData dto = Newtonsoft.Json.JsonConvert.DeserializeObject<GetProductSalePriceDetailsResponseData>(callBackStr);
            mygetProductSalePriceDetailsCallback(true, dto);
        }
    }

    private void GetProductSalePriceDetailsFailCallback(string callBackStr, string userInfoStr = "")
    {
        if (mygetProductSalePriceDetailsCallback != null)
        {
            GetProductSalePriceDetailsResponseData dto = Newtonsoft.Json.JsonConvert.DeserializeObject<GetProductSalePriceDetailsResponseData>(callBackStr);
            mygetProductSalePriceDetailsCallback(false, dto);
        }
    }

    #endregion 通用获取优惠日志销售价格信息接口



    #region 上传诊断接口

    /// <summary>
    /// 
    /// </summary>
    public void uploadAppDiagnosis(UploadAppDiagnosisRequest data, string zipFilePath, uploadAppDiagnosisCallback callBack)
    {
        // Uploads a diagnosis request together with a zip file path. Replies are parsed with
        // Newtonsoft into defaultData.
        myUploadAppDiagnosisCallback = callBack;
        UnityToService.unityToService.uploadAppDiagnosisToService(data, zipFilePath, uploadAppDiagnosisSuccessCallback, uploadAppDiagnosisFailCallback);
    }

    private void uploadAppDiagnosisSuccessCallback(string callBackStr, string userInfoStr = "")
    {
        if (myUploadAppDiagnosisCallback != null)
        {
            defaultData dto = Newtonsoft.Json.JsonConvert.DeserializeObject<defaultData>(callBackStr);
            myUploadAppDiagnosisCallback(true, dto);
        }
    }

    private void uploadAppDiagnosisFailCallback(string callBackStr, string userInfoStr = "")
    {
        if (myUploadAppDiagnosisCallback != null)
        {
            defaultData dto = Newtonsoft.Json.JsonConvert.DeserializeObject<defaultData>(callBackStr);
            myUploadAppDiagnosisCallback(false, dto);
        }
    }


    #endregion 上传诊断接口


    /// <summary>
    /// 处理服务器返回的错误码，并做弹窗处理
    /// </summary>
    /// <param name="data"></param>
    /// <param name="apiName"></param>
    /// <param name="showQuitApp"></param>
    /// <returns></returns>
    public string toServerErrorAlert(defaultData data, string apiName, bool showQuitApp = false)
    {
        // Turns a failed reply into an error code and shows it. A message containing 前方拥挤 is shown
        // and returned as is. With showQuitApp, a LocalCatchError message gives A5100, the
        // GetFilterData API gives C5601 and anything else gives C5600, each shown in a dialog with
        // cancel and exit buttons. Otherwise the raw message is shown and returned. Exceptions are
        // swallowed, returning whatever code was set before them.
        string errorCode = string.Empty;
        try
        {
            //服务器拥挤 直接抛出
            if (!string.IsNullOrEmpty(data.ErrorMessage) && data.ErrorMessage.Contains("前方拥挤"))
            {
                errorCode = data.ErrorMessage;
                showAlertMessage(errorCode);
            }
            else if (showQuitApp)
            {
                if (!string.IsNullOrEmpty(data.ErrorMessage) && data.ErrorMessage.Contains("LocalCatchError : "))
                {
                    // saveHouseLayoutSolution's catch block puts this prefix on the message, so
                    // local exceptions during a save end up here.
                    errorCode = "A5100";
                    GlobalAlterPanel.Instance.Open("咦，好像钻进了牛角尖[" + errorCode + "]\r\n请联系我们解决哦\r\n010 - 55550100", "取消",
                        "退出方案", null, alertMessageCallback);
                }
                else if (apiName == "GetFilterData")
                {
                    errorCode = "C5601";
                    GlobalAlterPanel.Instance.Open("咦，好像钻进了牛角尖[" + errorCode + "]\r\n请联系我们解决哦\r\n010 - 55550100", "取消",
                        "退出方案", null, alertMessageCallback);
                }
                else
                {
                    errorCode = "C5600";
                    GlobalAlterPanel.Instance.Open("咦，好像钻进了牛角尖[" + errorCode + "]\r\n请联系我们解决哦\r\n010 - 55550100", "取消",
                        "退出方案", null, alertMessageCallback);
                }
            }
            else
            {
                // apiName 可以添加 错误方便调试
                errorCode = data.ErrorMessage;
                // Without showQuitApp, the returned code is simply the server's message, which may
                // be empty or null.
                showAlertMessage(data.ErrorMessage);
            }
        }
        catch (Exception)
        {

        }
        // SaveSolutionCallBack writes this value into its log parameters.
        return errorCode;
    }


    /// <summary>
    /// Called by the error dialog. With true, it stops further saves, pauses the autosave timer,
    /// marks the design as left through an error, and asks CUserInterface to clear the current
    /// program with QuitUnity.
    /// </summary>
    private void alertMessageCallback(bool isTrue)
    {
        if (isTrue)
        {
            //直接  退出客户端
            saveStatus = 0;
            AutoSave.beginAutoSaveTime = false;
            backExitDesign = true;
            CUserInterface.userInterface.fnClearCurrentProgramData("QuitUnity");
        }
    }

    //log 信息加载

    /// <summary>
    /// 增加Log输出(调试专用 无限制)
    /// </summary>
    /// <param name="logStr"></param>
    public void addLogMessage(string logStr)
    {
        // Routes a debug line by scene. Scene 1 goes to ShareMethods when it exists, and scene 0
        // appends to PCExampleClass.current.pcLogStr on a new line. Empty messages, messages in
        // other scenes, and messages whose target is missing are dropped.
        if (!string.IsNullOrEmpty(logStr) && ShareMethods.shareMethods != null && ZFTools.IsCurrentScene(1))
        {
            ShareMethods.shareMethods.AddLogStrMessage(logStr, true);
        }
        else if (!string.IsNullOrEmpty(logStr) && PCExampleClass.current != null && ZFTools.IsCurrentScene(0))
        {
            // Each call adds a space, a CRLF and the message, so the string keeps growing for as
            // long as scene 0 stays open.
            PCExampleClass.current.pcLogStr = PCExampleClass.current.pcLogStr + " \r\n" + logStr;
        }
    }
}
