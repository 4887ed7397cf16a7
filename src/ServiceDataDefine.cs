/*
 * Data contracts exchanged with the service. Response classes derive from defaultData, so each one
 * carries the success flag and error message beside its own Result, while request classes are
 * plain property bags. The shown code reads a Result only after the call succeeded,
 * IsOperationSuccess is true and Result is not null, as the room type and render config loads do.
 * Several classes are empty and act only as type names for calls; the LantaviaClient namespace
 * groups more of these.
 */
using System.Collections.Generic;

// 服务器返回数据基类（外层信封）
public class defaultData
{
    /// <summary>
    /// Callers check this together with a non-null Result and do not treat a true flag alone as
    /// proof that Result was filled.
    /// </summary>
    public bool IsOperationSuccess { set; get; }
    public string ErrorMessage { set; get; }
    public string userInfoStr { set; get; }//客户端回传的标记，服务器不返回
}

// 服务器返回数据基类（附加）
public class defaultAddData : defaultData
{
}

// 获取产品详情返回数据类
public class GetProductDetailsResponseData : defaultData
{
    public GetProductDetailsResponseResultData Result { set; get; }
}

public class GetProductDetailsResponseResultData
{
    /// <summary>
    /// This is the list PCDatabase.insertProductByServiceResponseDatas takes; each product becomes
    /// one row.
    /// </summary>
    public List<ServiceResponseProductData> Products { set; get; }
}

// 产品数据（本地数据库按 ID 保存）
public class ServiceResponseProductData
{
    /// <summary>
    /// Used as the local database key after ToString, so product 42 is stored under the text "42".
    /// </summary>
    public int ID { set; get; }
}

public class MaterialCategoriesData
{
}

public class MaterialLibraryData
{
}

// 保存方案返回数据类
public class SaveRoomSolutionResponseData : defaultData
{
    public SaveRoomSolutionResponseResultData Result { set; get; }
}

public class SaveRoomSolutionResponseResultData
{
    public SolutionUserData SolutionUser { set; get; }//新建业主时服务器分配的ID
    public List<UploadedFileUrlData> UploadedFileUrls { set; get; }
}

public class SolutionUserData
{
    public string GUID { set; get; }
    public int SolutionUserID { set; get; }
}

// 上传文件的地址 Key：图片guid，缩略图 guid+"_s"
public class UploadedFileUrlData
{
    public string Key { set; get; }
    public string Url { set; get; }
}

// 获取方案详情返回数据结果类
public class GetHouseLayoutSolutionDetailReponseResultData : defaultData
{
    public GetHouseLayoutSolutionDetailReponseData Result { set; get; }
}

// 方案详情
public class GetHouseLayoutSolutionDetailReponseData
{
    public string JsonUrl { set; get; }//方案json链接
    public string Name { set; get; }
    public List<SolutionDetailImageData> Images { set; get; }
    public SolutionSummaryItemData SummaryItem { set; get; }
    public List<SolutionDetailProductData> Products { set; get; }
}

public class SolutionDetailImageData
{
    public string GUID { set; get; }
    public bool IsMainImage { set; get; }
    public string ImageURL { set; get; }
    public string SmallImageURL { set; get; }
}

public class SolutionSummaryItemData
{
    public int Status { set; get; }//3、6：作为新方案打开
}

public class SolutionDetailProductData
{
    public int ProductID { set; get; }
}

// 获取菜单栏目返回数据类
public class GetClientMeunMateResponseData : defaultData
{
    public List<ClientMenuData> Result { set; get; }//菜单，整个写入 clientMenuPath
}

// 菜单栏目
public class ClientMenuData
{
    public int ID { set; get; }
    public string Name { set; get; }
    public int Sort { set; get; }
    /// <summary>
    /// Children has the same type, so menus nest as a tree whose depth the type does not limit.
    /// </summary>
    public List<ClientMenuData> Children { set; get; }
}

// 获取业主列表返回数据类
public class GetCustomerClientsData : defaultData
{
    public GetCustomerClientsResultData Result { set; get; }
}

public class GetCustomerClientsResultData
{
    public int RecordCount { set; get; } // 结果总个数
    public List<ClientsResponseData> Items { set; get; }
}

// 业主
public class ClientsResponseData
{
    public int ID { set; get; }//0：服务器上还没有保存
    public string GUID { set; get; }
    public string Name { set; get; }
    public string CreatedOn { set; get; }
}

// 渲染费用返回数据结果类
public class GetRenderFeeReponseResultData : defaultData
{
    public List<GetRenderFeeImageTypeData> Result { set; get; }
}

public class GetRenderFeeImageTypeData
{
    public int ImageType { set; get; }//1：800*600 免费 2：2048*1536 3：4096*2048全景 4：4000*3000
    public double Price { set; get; }//渲染币
}

// 渲染币余额
public class GetRenderCoinReponseData : defaultData
{
    public double Result { set; get; }
}

// 提交渲染任务返回数据结果类
public class SubmitRenderReponseResultData : defaultData
{
    public SubmitRenderReponseData Result { set; get; }
}

public class SubmitRenderReponseData
{
    public int RenderTaskID { set; get; }
}

// 查询渲染状态返回数据结果类
public class GetRenderProejctStatusReponseResultData : defaultData
{
    public GetRenderProejctStatusReponseData Result { set; get; }
}

public class GetRenderProejctStatusReponseData
{
    public int Status { set; get; }//0：还没开始渲染 1：渲染中 3：渲染完成 4：渲染失败
    public int Progress { set; get; }//百分比
    public string ExportImageUrl { set; get; }
    public string ExportSmallImageUrl { set; get; }
}

// 设备登录返回数据类
public class MutilDeviceLoginReponseData : defaultData
{
    public MutilDeviceLoginReponseResultData Result { set; get; }
}

public class MutilDeviceLoginReponseResultData
{
    public int CustomerID { set; get; }
    /// <summary>
    /// RoomStyleAndType picks home styles only when PCController.CurrentRangeType is 1, so a value
    /// other than 0 or 1 there falls back to office styles.
    /// </summary>
    public int CustomerCurrentRangeType { set; get; }//0：办公 1：民用
    public int[] CustomerSupportRangeTypes { set; get; }
    public string YZAppMemberShipExpiredOn { set; get; }
    public bool IsYZAppMemberShipExpired { set; get; }
}

// 设备自登录返回数据类
public class DeviceAutoLoginResponseData : defaultData
{
    public DeviceAutoLoginResponseResultData Result { set; get; }
}

public class DeviceAutoLoginResponseResultData
{
    /// <summary>
    /// Same fields as in the multi-device login result, without the customer ID or membership data.
    /// </summary>
    public int CustomerCurrentRangeType { set; get; }
    public int[] CustomerSupportRangeTypes { set; get; }
}

// 方案与报价单的列表
public class GetQuotationOrderReponseData : defaultAddData
{
}

// 保存方案请求类
public class SaveHouseSolutionRequestData
{
    public string SolutionUserGUID { set; get; }
    public ClientsResponseData SolutionUser { set; get; }//业主未保存时（ID为0）整个发送
    public int CutomerID { set; get; }
    public int Authority { set; get; }
    public int DecorationStyle { set; get; }
    public string GUID { set; get; }
    public string JsonFileKey { set; get; }//上传的 guid.txt
    public List<SaveRoomRequesImagesData> Images { set; get; }
    public string Introduction { set; get; }
    public string CADJsonFileKey { set; get; }
    public string Name { set; get; }
    public int ProviderType { set; get; }
    public int ProviderVersion { set; get; }
    public int IntentStatus { set; get; }
    public int SolutionRangeType { set; get; }
    public List<SaveRoomRequestRoomsData> Rooms { set; get; }
    public List<SaveRoomRequestAIRoomsData> AIRooms { set; get; }
    public int SolutionLayoutType { set; get; }
    public int SolutionUploadType { set; get; }
}

// 本地文件按 Key 上传（图片guid，缩略图 guid+"_s"），已上传的发 Url
public class SaveRoomRequesImagesData
{
    public int CloudRenderProgress { set; get; }
    public string GUID { set; get; }
    public bool IsMainImage { set; get; }
    public int Type { set; get; }
    public int CloudRenderID { set; get; }
    public string ImageFileKey { set; get; }
    public string ImageUrl { set; get; }
    public string SmallImageFileKey { set; get; }
    public string SmallImageUrl { set; get; }
}

public class SaveRoomRequestRoomsData
{
    public string GUID { set; get; }
    public int StyleID { set; get; }
    /// <summary>
    /// These are int IDs, while ProductID in SaveRoomRequestProductsData is a string.
    /// </summary>
    public List<int> ProductIDs { set; get; }
    public List<SaveRoomRequestProductGroupsData> ProductGroups { set; get; }
    public List<SaveRoomRequesImagesData> Images { set; get; }
    public List<SaveRoomRequesTextrueResultData> UploadTextureColorsReplacementResults { set; get; }
    public List<SaveRoomRequestProductsData> Products { set; get; }
    public string Name { set; get; }
    public string JsonFileKey { set; get; }
}

public class SaveRoomRequestProductGroupsData
{
}

public class SaveRoomRequesTextrueResultData
{
    public string GUID { set; get; }
    public string TargetGUIDs { set; get; }
    public int TextureID;
}

public class SaveRoomRequestProductsData
{
    public int Count { set; get; }
    public string GUID { set; get; }
    public int? PriceID { set; get; }//只发正整数，否则 null
    public string ProductID { set; get; }
}

public class SaveRoomRequestAIRoomsData
{
    public string GUID { set; get; }
    public int StyleID { set; get; }
    /// <summary>
    /// Products here is a plain list of int IDs, unlike Products of a room, which holds
    /// SaveRoomRequestProductsData objects.
    /// </summary>
    public List<int> Products { set; get; }
}

// 提交渲染任务请求类
public class SubmitRenderRequestData
{
    public int CustomerID { set; get; }
    public int ExportImageType { set; get; }//出图类型 3：全景
    public string InputJson { set; get; }//渲染json
    public string RoomGUID { set; get; }
    public string SolutionGUID { set; get; }
}

/// <summary>
/// These request types have no members, so they serialize to an empty JSON object.
/// </summary>
public class ClientData { }
public class GetHouseLayoutSolutionsRequestData { }
public class GetCustomerMiniProductsRequestData { }
public class GetProductsRequestData { }
public class UpdateCustomerInfoRequestData { }
public class GetCustomerCoinHistoryRequestData { }
public class GetReminderRequestData { }
public class SaveQuotationOrder2VReqeustData { }

// 登录设备标识类型
public enum AppIDType
{
    /// <summary>
    /// Being the only member, YZAapp is also the default value of the enum.
    /// </summary>
    YZAapp
}

// 发送验证码的用途
public enum SendCodeType
{
}

namespace LantaviaClient
{
    // 只在 PCController 中解析的返回数据类
    public class PersonalLoginResponseData : defaultData { }
    /// <summary>
    /// Like the other empty types here, this response holds only the success flag, the error
    /// message and userInfoStr.
    /// </summary>
    public class PersonalRegisterResponseData : defaultData { }
    public class PersonVerifyCodeResponseData : defaultData { }
    public class DeviceSendPhoneVerifyCodeReposneData : defaultData { }
    public class DeviceLogoffResponseData : defaultData { }
    public class BindLicenseReponseReultData : defaultData { }
    public class SendPhoneReponseResultData : defaultData { }
    public class ResetAndAgainBindLicenseReponseData : defaultData { }
    public class SetIsReadRegisterCylelixGiftPackResultData : defaultData { }
    public class GetRegisterCylelixGiftPackResultData : defaultData { }
    public class GetUpgradeFeeConfsReponseResultData : defaultData { }
    public class MemberShipGetQCUrlReponseResultData : defaultData { }
    public class GetCoinCostHistoryReponseResultData : defaultData { }
    public class CreateCustomResponseData : defaultData { }
    public class GetCustomerInfoReponseData : defaultData { }
    public class GetHouseLayoutSolutionResponseResultData : defaultData { }
    public class DeleteHouseLayoutSolutionReponseResultData : defaultData { }
    public class GetAIRoomsReponseResultData : defaultData { }
    public class AIRoomTypeReponseResultData : defaultData { }
    public class GetRecommedProductResulstData : defaultData { }
    /// <summary>
    /// RoomStyleAndType.GetRoomType reads this list in the order given, adding each Name to the
    /// type list and mapping it to its ID.
    /// </summary>
    public class GetRoomTypesResponseData : defaultData { public List<RoomTypeData> Result { set; get; } }
    public class RoomTypeData { public int ID { set; get; } public string Name { set; get; } }
    public class ProductCategoryABCsReposneData : defaultData { }
    public class CategoryConfigResponseData : defaultData { }
    public class CategoryMetaReponseData : defaultData { }
    public class ProductModelQCTestSuccessResponseData : defaultData { }
    public class ProductModelQCTestFailedResponseData : defaultData { }
    public class GetIntroductionReponseData : defaultData { }
    public class DelFavoriteResponeData : defaultData { }
    public class GetRenderConfigReponseData : defaultData { public RenderConfigData Result { set; get; } }
    /// <summary>
    /// SpotLights become RoomStyleAndType.SpotLightList and AreaLights become MianGuagnList, each
    /// taken as the same list object.
    /// </summary>
    public class RenderConfigData { public List<LightTypeData> SpotLights { set; get; } public List<LightTypeData> AreaLights { set; get; } }
    public class GetValidResolutionForRenderIDReponseData : defaultData { }
    public class RenderWithNewResolutionReponseData : defaultData { }
    public class GetRenderImageResponseResultData : defaultData { }
    public class UpdateImageWithFilterResponseData : defaultData { }
    public class ExecutionLogStartResponseResultData : defaultData { }
    public class ExecutionLogEndResponseResultData : defaultData { }
    public class CheckVersionReposneData : defaultData { }
    public class GetFilterDataResponseData : defaultData { }
    public class GetReminderReponseResultData : defaultData { }
}
