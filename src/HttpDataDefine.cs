/*
 * Declares plain data classes for the client's HTTP API calls. Request classes hold the parameters
 * a caller fills in before a call, and response classes hold what comes back. Most response
 * classes derive from defaultAddData or defaultData and add one Result property, which either
 * nests a result class or is a list. Paged queries return a page list together with a RecordCount.
 * Every class has an empty constructor and auto-properties, so a new instance holds language
 * defaults (null strings, lists and arrays, 0 numbers, false flags) until set.
 * SendLogToServerRequest.CreateRequest is the one method that fills in values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from no response base and stores every field as a string, including the id fields, so
/// any numeric use of an id needs parsing first.
/// </summary>
public class IPData
{
    public IPData()
    {
    }

    public string ip { set; get; }
    public string country { set; get; }
    public string area { set; get; }
    public string region { set; get; }
    public string city { set; get; }
    public string county { set; get; }
    public string isp { set; get; }
    public string country_id { set; get; }
    public string area_id { set; get; }
    public string region_id { set; get; }
    public string city_id { set; get; }
    public string county_id { set; get; }
    public string isp_id { set; get; }
}

/// <summary>
/// 获取社区列表请求类
/// </summary>
public class GetHLLCommunityNamesRequestData
{
    /// <summary>
    /// Except for the name filters, every field is a number with a default of 0, so an instance
    /// that is never filled still sends a complete set of codes.
    /// </summary>
    public GetHLLCommunityNamesRequestData()
    {
    }
    public string ProvienceName { set; get; }//省份名称 可空
    public string CityName { set; get; }//城市名称 可空
    public string QueryCommunityName { set; get; }//查询的社区名称 小程序传空  可以自己加参数
    public int CustomerID { set; get; } // 客户id 可传0
    /// <summary>
    /// DeviceType and OSType use separate code tables. The mini program is 1 in DeviceType but 0 in
    /// OSType, so an unset instance sends OSType 0, which that table reads as the mini program.
    /// </summary>
    public int DeviceType { set; get; }// 设备类型 必传  小程序传1  安卓2  IOS3  前端电脑 4
    public int OSType { set; get; }// 系统类型 必传  小程序传0  安卓1  IOS2
    public string Version { set; get; }//版本号  可传空或者null
    public int InternalVersion { set; get; }// 内部版本大小  null 传0
}

/// <summary>
/// 获取社区列表返回数据结果类
/// </summary>
public class GetCommunityReponseResultData : defaultAddData
{
    /// <summary>
    /// Adds only the community list on top of what defaultAddData declares.
    /// </summary>
    public GetCommunityReponseResultData()
    {
    }

    /// <summary>
    /// Null until assigned. Each entry is a CommunityReponseData.
    /// </summary>
    public List<CommunityReponseData> Result { set; get; }
}

/// <summary>
/// 获社区列表返回数据类
/// </summary>
public class CommunityReponseData
{
    /// <summary>
    /// Its three strings match by name the ProvienceName, CityName and CommunityName of
    /// GetHLLSolutionJsonsRequestData, so a chosen entry's values can be copied across field for
    /// field.
    /// </summary>
    public CommunityReponseData()
    {
    }
    public string ProvienceName { set; get; }//省份名称 可空
    public string CityName { set; get; }//城市名称 可空
    public string CommunityName { set; get; }//社区名称 可空
}

/// <summary>
/// 获取社区各种方案jsons请求类
/// </summary>
public class GetHLLSolutionJsonsRequestData
{
    /// <summary>
    /// Has the same client-code fields as GetHLLCommunityNamesRequestData, plus the chosen
    /// community and paging.
    /// </summary>
    public GetHLLSolutionJsonsRequestData()
    {
    }
    public string ProvienceName { set; get; }//省份名称 可空
    public string CityName { set; get; }//城市名称 可空
    public string CommunityName { set; get; }//小区名称 传
    public int CustomerID { set; get; } // 客户id 这个需要传
    public int DeviceType { set; get; }// 设备类型 必传  小程序传1  安卓2  IOS3  前端电脑 4  
    public int OSType { set; get; }// 系统类型 必传  小程序传0  安卓1  IOS2
    public string Version { set; get; }//版本号  可传空或者null
    public int InternalVersion { set; get; }// 内部版本大小  null 传0
    /// <summary>
    /// With PageSize 20, PageIndex 1 covers records 1 to 20 and PageIndex 3 covers 41 to 60. With a
    /// RecordCount of 45 there are 3 pages, and the last one holds 5 records.
    /// </summary>
    public int PageIndex { set; get; }// 页数   1 开始传
    public int PageSize { set; get; }// 每页显示多少条数据   传20
}

/// <summary>
/// 获取社区方案请求返回数据结果类
/// </summary>
public class SolutionJsonsReponseResultData : defaultAddData
{
    public SolutionJsonsReponseResultData()
    {
    }

    /// <summary>
    /// Result is one object rather than a list, because it pairs the page of SolutionJsons with the
    /// RecordCount total.
    /// </summary>
    public SolutionJsonsReponseData Result { set; get; }
}

/// <summary>
/// 获取社区方案请求返回数据类
/// </summary>
public class SolutionJsonsReponseData
{
    public SolutionJsonsReponseData()
    {
    }
    public int RecordCount { set; get; } // 结果总个数
    /// <summary>
    /// When paged, this holds only the requested page, so its Count can be lower than RecordCount.
    /// It is null until assigned.
    /// </summary>
    public List<SolutionJsonsData> SolutionJsons { set; get; }
}

/// <summary>
/// 获取社区方案请求返回数据类-单个方案
/// </summary>
public class SolutionJsonsData
{
    public SolutionJsonsData()
    {
    }
    public string SolutionImageUrl { set; get; } // 方案图片链接
    public string SolutionJsonUrl { set; get; } // 方案json链接
    public string ScanedJsonUrl { set; get; } // 方案json链接
    public string SolutionSmallImageUrl { set; get; } // 方案图片链接 小图
    public int ID { set; get; } // 方案ID
    public string ProvienceName { set; get; }//省份名称 可空
    public string CityName { set; get; }//城市名称 可空
    public string CommunityName { set; get; }//过滤条件  小区名称
    public string HouseTypeDescription { set; get; }// 户型
    /// <summary>
    /// Nullable, so an area the server does not send stays null and is not confused with 0 square
    /// meters.
    /// </summary>
    public double? FloorAreaSquareMeter { set; get; } // 面积 写floor
}


/// <summary>
/// Groups an APIUrl with the same customer, device, OS and version fields that the request classes
/// repeat, plus IsCallApiUploadLog, which stays false until set.
/// </summary>
public class ReturnMemerInfoData
{
    public ReturnMemerInfoData()
    {
    }
    public string APIUrl { set; get; }
    public int CustomerID { set; get; } // 客户id 这个需要传
    public int DeviceType { set; get; }// 设备类型 必传  小程序传1  安卓2  IOS3  前端电脑 4   PC：4/IOS6/Android5
    public int OSType { set; get; }// 系统类型 必传  小程序传0  安卓1  IOS2   PC：0/IOS1/Android2
    public string Version { set; get; }//版本号  可传空或者null
    public int InternalVersion { set; get; }// 内部版本大小  null 传0
    public bool IsCallApiUploadLog { set; get; }//是否调用ApiUpload日志
}
/// <summary>
/// 获取位置信息请求---返回解析
/// </summary>
public class ReturnMobileLocationData
{
    public ReturnMobileLocationData()
    {
    }
    /// <summary>
    /// Carries its own success flag and error text instead of deriving from defaultData.
    /// MobileLocationData may therefore be null when IsOperationSuccess is false.
    /// </summary>
    public bool IsOperationSuccess { set; get; }
    public string ErrorMessage { set; get; }
    public MobileLocationData MobileLocationData { set; get; }
}
/// <summary>
/// 获取位置信息
/// </summary>
public class MobileLocationData
{
    public MobileLocationData()
    {
    }
    public string ProvienceName { get; set; }//省份名称 可空
    public string CityName { get; set; }//城市名称 可空
    public string CountryName { get; set; }//国家名称 可空
}

/// <summary>
/// 获取产品整体概况请求数据类
/// </summary>
public class ProductSummariesRequestData
{
    /// <summary>
    /// The widest filter set in this file. Left unset, PurposeType is 0, which its code list reads
    /// as all types, and FromPrice and ToPrice are both 0.
    /// </summary>
    public ProductSummariesRequestData()
    {

    }
    public int CustomerID { set; get; } // 客户id 这个需要传
    public bool IsProductPortal { set; get; }//是否产品库门户页面调用 true则返回所有产品不根据购买权限过来  false 根据购买权限过滤
    public int PurposeType { set; get; } // 产品用途类型 0：全部，1:待源文件，2：3D互动模型
    /// <summary>
    /// A price range takes both ends. A new instance sends 0 for FromPrice and 0 for ToPrice until
    /// they are assigned.
    /// </summary>
    public double FromPrice { set; get; } // 价格区间开始
    public double ToPrice { set; get; }// 价格区间结束
    public string SearchKey { set; get; }// 页面传过来的参数
    public int PageIndex { set; get; }// 页数
    public int PageSize { set; get; }// 每页显示的个数
    public System.Collections.Generic.List<string> ProductCategoryCIDs { set; get; }//上传的产品类型CID,为空或者0时获取所有产品
    public int OrderByType { set; get; }// 排序类型 1：按上架时间、2：按价格、3：按面积
    public bool IsDescending { set; get; }// 那边是都传true
    public string Meterial { set; get; }
    public string Style { set; get; }
    public string BrandName { set; get; }
    public bool IsShowIn3D { set; get; }// true:查询3D互动产品,false:查询待源文件，null:全部产品都查询
    public string ColorName { set; get; }
    public string CustomCategory { set; get; }
    public bool IsOlnyCustomerFavorite { set; get; }
    public int[] ProdutExtraValues { set; get; }
    /// <summary>
    /// ClientOSType uses a table that differs from OSType in the community requests. Here 2 is the
    /// mini program and 0 is Android, while OSType uses 0 for the mini program and 1 for Android.
    /// </summary>
    public int ClientOSType { set; get; }// 客户端类型:0:android;1:ios;2:微信小程序;3:web;4高清软件
    /// <summary>
    /// Nullable, so an unset brand stays null and is distinct from brand 0.
    /// ProductSummariesData.BrandID, by contrast, is a plain int.
    /// </summary>
    public int? BrandID { set; get; } // 品牌ID
    public string SeriesName { set; get; }// 系列名
    public string SeriesID { set; get; }// 系列ID
}

/// <summary>
/// 获取产品整体概况返回数据类
/// </summary>
public class ProductSummariesReponseData : defaultData
{
    /// <summary>
    /// Derives from defaultData, unlike most responses here, which use defaultAddData.
    /// </summary>
    public ProductSummariesReponseData()
    {

    }

    /// <summary>
    /// Nests the page of products with its total count.
    /// </summary>
    public ProductSummariesReponseResultData Result { set; get; } // 结果
}

/// <summary>
/// 获取产品整体概况返回数据结果类
/// </summary>
public class ProductSummariesReponseResultData
{
    public ProductSummariesReponseResultData()
    {
    }
    public int RecordCount { set; get; } // 结果总个数

    /// <summary>
    /// Null until assigned. In a paged reply its Count can be below RecordCount.
    /// </summary>
    public List<ProductSummariesData> Products { set; get; } // 结果
}

/// <summary>
/// 获取产品整体概况返回数据-单个数据
/// </summary>
public class ProductSummariesData
{
    public ProductSummariesData()
    {
    }
    public int DraftID { set; get; } // 蓝图作品ID。
    public int ID { set; get; } // 产品ID。
    public int CategoryID { set; get; } // 品类ID
    public bool CanUseIn3D { set; get; }//是否3D可用
    public string Name { set; get; } // 名字
    public string Title { set; get; } // 款式名
    public string BrandName { set; get; } // 品牌名
    public int BrandID { set; get; } // 品牌ID
    public string SeriesName { set; get; } // 系列名
    public string Style { set; get; } // 风格
    public string Meterial { set; get; } // 材料
    public string MiddleImageURL { set; get; } // 图片路径
    public int ProductCompanyID { set; get; }//公司ID
    /// <summary>
    /// UpdatedOn and PublishDate are strings, so any date handling parses them. PublishDate holds a
    /// range joined by a tilde, and splitting on that character gives its two ends.
    /// </summary>
    public string UpdatedOn { set; get; } // 更新时间
    public bool IsMaterial { set; get; } // 是否材料
    public double AreaSizeSquareMeters { set; get; } // 面积
    public bool ProductCompanyIsPublicSelling { set; get; } // 是否在售
    public bool CanSell { set; get; }//以此参数判读是否显示售卖文字
    public string CanSellTootips { set; get; }//若产品CanSell为False，该参数为产品销售产品库标注的缺货提示。
    /// <summary>
    /// Both prices are nullable, so a product without a price keeps null rather than 0. Check
    /// HasValue before formatting either one.
    /// </summary>
    public double? DefaultFinallyPrice { set; get; }//售卖价
    public double? DefaultCrossedPrice { set; get; }//原价
    public int DefaultPriceID { set; get; }//价格ID
    public string PublishDate { set; get; }//新品上架日期 为时间范围格式 字符串 "2017-12-21~2017-12-28"
    public string ProductDetailURL { set; get; }//产品详细信息
}

/// <summary>
/// Besides ProductID, it has three ints that default to 0.
/// </summary>
public class RequestMaterailCategoryData
{
    public RequestMaterailCategoryData()
    {
    }
    public long? ProductID { set; get; }//如果是单产品ID，请填写。如果是获取空间方案调用，可为空。
    public int CustomerID { set; get; }//客户ID,非空。
    public int ClientOSType { set; get; }//客户端系统类型：0:android;1:ios;2:微信小程序;3:web;4高清软件
    /// <summary>
    /// This DeviceType table shares 1 for the mini program and 2 for Android with the one in
    /// GetHLLCommunityNamesRequestData. The value 4 differs: it is the front-end PC there and the
    /// web product library here.
    /// </summary>
    public int DeviceType { set; get; }//设备类型： 
    //客户端类型:0：高清设计师；1：微信小程序；2：android；3：ios；4：web产品库；
    //5：hd designer:客户端；6：web开发人员客户端。
    //非空,根据接口所需指定类型。            
}

/// <summary>
/// 获取产品材质分类返回数据结果类
/// </summary>
public class MaterialCategoryReponseResultData : defaultAddData
{
    /// <summary>
    /// Result is a flat list of MaterialCategoriesData without a RecordCount, unlike the paged
    /// material reply.
    /// </summary>
    public MaterialCategoryReponseResultData()
    {
    }

    public List<MaterialCategoriesData> Result { set; get; } // 结果
}

/// <summary>
/// 用于材料库
/// </summary>
public class RequestMaterailsData
{
    public RequestMaterailsData()
    {
    }
    public int CustomerID { set; get; }//客户ID,非空。
    public int ClientOSType { set; get; }//客户端系统类型：0:android;1:ios;2:微信小程序;3:web;4高清软件
    /// <summary>
    /// CategoryID is only meaningful within the library chosen by Type, so changing Type without
    /// changing CategoryID sends a pair that do not belong together.
    /// </summary>
    public int Type { set; get; }//材料库类型。0：参照墙固，1：地砖，2：护墙板，3：工程管子，4梯子，5：窗户
    public string SearchChar { set; get; }//查询的关键词。
    public int DeviceType { set; get; }//设备类型，非空
    //客户端类型:0：高清设计师；1：微信小程序；2：android；3：ios；4：web产品库；
    //5：hd designer:客户端；6：web开发人员客户端。
    //根据接口所需指定类型。
    public int CategoryID { set; get; }//类型ID，根据不同的Type类型，有不同的分类ID。
    public int PageIndex { set; get; }// 页数
    public int PageSize { set; get; }// 每页显示的个数
}

/// <summary>
/// 获取产品材质返回数据结果类
/// </summary>
public class MaterialsReponseResultData : defaultAddData
{
    public MaterialsReponseResultData()
    {
    }

    /// <summary>
    /// Nests a MaterialsResultData holding the page of materials and its total.
    /// </summary>
    public MaterialsResultData Result { set; get; } // 结果
}

/// <summary>
/// Follows the same page-plus-total shape as SolutionJsonsReponseData and
/// ProductSummariesReponseResultData.
/// </summary>
public class MaterialsResultData
{
    public MaterialsResultData()
    {
    }
    public int RecordCount { set; get; } // 结果总个数

    public List<MaterialLibraryData> Materials { set; get; } // 结果
}



/// <summary>
/// Sends a favorites save as two flat lists, group entries in groupList and product entries in
/// groupProList, both null until assigned. The same two element types come back in
/// FavrioutGroupsDetailReponseResultData, so saved and downloaded packages have one shape.
/// </summary>
public class RequestFavoriteGroupsData
{
    public RequestFavoriteGroupsData()
    {
    }
    public int CustomerID { get; set; } // 客户id

    public List<RequestGroupsData> groupList { get; set; } // 款式列表

    public List<RequestGroupsProductsData> groupProList { get; set; } //候补产品列表
}

/// <summary>
/// 收藏夹保存 传款式 --- 请求数据类-单个数据
/// </summary>
public class RequestGroupsData
{
    /// <summary>
    /// Has no child collection, so ParentGUID and Level are the only fields that point to another
    /// entry or give a depth.
    /// </summary>
    public RequestGroupsData()
    {
    }

    public int ID { get; set; }

    public string GUID { get; set; }

    public string GroupRelaionGUID { get; set; }

    public string ParentGUID { get; set; }

    public int Level { get; set; }

    public string key { get; set; } //备用

    public double angel { get; set; } //款式选中状态默认为true

    /// <summary>
    /// coordinate, FlipStatus and realSize are kept as strings rather than numbers or vectors, so
    /// any structure inside them is not checked here.
    /// </summary>
    public string coordinate { get; set; }

    public string FlipStatus { get; set; } //左右镜像

    public string realSize { get; set; } //真实尺寸
    public string ImageKey { get; set; }//唯一绑定关系 Id
}

/// <summary>
/// Used both when saving (groupProList) and when downloading (FavoriteGroupProducts), so any
/// property added here shows up in both directions.
/// </summary>
public class RequestGroupsProductsData
{
    public RequestGroupsProductsData()
    {
    }

    public int ID { get; set; }

    public string GUID { get; set; }

    public string GroupGUID { get; set; }

    public int productID { get; set; }

    public int categoryID { get; set; }

    public int productCompanyID { get; set; }

    public int productPriceID { get; set; }

    public double price { get; set; }
    
    public string originalSize { get; set; }//请求原始数据

    public string realSize { get; set; } //页面请求数据 对象转json

    public string coordinate { get; set; }

    public string FlipStatus { get; set; } //左右镜像

    public bool isPendant { get; set; } //是否吊顶下产品

    /// <summary>
    /// lightRange and lightness are doubles that default to 0 when the entry is not a light or the
    /// values are not set.
    /// </summary>
    public double lightRange { get; set; } //灯光光线距离，用来判断光线

    public double lightness { get; set; } //灯光亮度set到灯物体上      //以上暂时用于候补产品列表 并且那边会记录

    public bool isMaterial { get; set; } //是否为材料

    public double angle { get; set; } //角度

    public double marginFloor { get; set; } //距离地面高度

    public bool productOverdue { get; set; } //过期产品

    public int productRootID { get; set; } // 根产品ID

    public string ProductDtoTextureURL { get; set; } // 贴图

    public int ModelID { get; set; }

    public int MakeupID { get; set; }

    public int PriceOptionDetailID { get; set; }

    public string PriceOptionalDetailGUID { get; set; }

    /// <summary>
    /// isUserCreate is an int, while isPendant, isMaterial and productOverdue are bools.
    /// </summary>
    public int isUserCreate { get; set; } //是否是用户创建的

    public int RelationProductID { get; set; } //相关联产品 如洁具附属品
}

/// <summary>
/// 请求获取收藏夹款式返回数据结果类
/// </summary>
public class FavoriteGroupsReponseResultData : defaultAddData
{
    /// <summary>
    /// Returns two objects: ActionResult with the status strings, and GroupRelation with the GUIDs
    /// and image of the stored group. Both are null until filled.
    /// </summary>
    public FavoriteGroupsReponseResultData()
    {
    }
    public FavrioutAllGroupsActionResult ActionResult { set; get; }

    public FavoriteGroupsResultData GroupRelation { set; get; }
}

/// <summary>
/// 请求获取收藏夹款式返回数据结果类
/// </summary>
public class FavoriteGroupsResultData
{
    public FavoriteGroupsResultData()
    {
    }

    public string GUID { set; get; }
    public string GroupGUID { set; get; }
    public string RelationGUID { set; get; }
    public string RelationImageUrl { set; get; }
}

public class RemoveFavoriteGroupRequestData
{
    public RemoveFavoriteGroupRequestData()
    {
    }
    public int CustomerID { set; get; } // 客户id

    public string GUID { set; get; } //fg guid
}

/// <summary>
/// Adds only ActionResult to the base fields. The outcome is read from its string Result.
/// </summary>
public class RemoveFavoriteReponseResulteData : defaultAddData
{
    public RemoveFavoriteReponseResulteData()
    {
    }
    public FavrioutAllGroupsActionResult ActionResult { set; get; }
}

/// <summary>
/// 请求获取收藏夹款式请求类
/// </summary>
public class GetFavoriteGroupsRequestData
{
    /// <summary>
    /// type defaults to 0, which is neither of the two listed codes, so it needs to be set for
    /// every request.
    /// </summary>
    public GetFavoriteGroupsRequestData()
    {
    }
    public int CustomerID { set; get; } // 客户id
    public int PageSize { set; get; } //每页数据大小
    public int PageIndex { set; get; }//当前页码
    public int type { set; get; } //1款式;2方案
}


/// <summary>
/// 请求获取收藏夹款式返回数据结果类
/// </summary>
public class GetFavoriteGroupsReponseResultData : defaultAddData
{
    public GetFavoriteGroupsReponseResultData()
    {
    }
    /// <summary>
    /// Null until assigned. Each FavoriteGroupsData entry carries the GUID used for later detail
    /// requests.
    /// </summary>
    public List<FavoriteGroupsData> FavoriteGroupRelation { set; get; }//收藏群列表

    public FavrioutAllGroupsActionResult ActionResult { set; get; }//服务器返回的状态值
}

/// <summary>
/// 收藏群列表状态
/// </summary>
public class FavrioutAllGroupsActionResult
{
    /// <summary>
    /// Result is a string rather than a bool, so a success check is a string comparison.
    /// </summary>
    public FavrioutAllGroupsActionResult()
    {
    }

    public string Result { set; get; }
    public string Message { set; get; }
}

/// <summary>
/// 请求获取收藏夹款式返回数据结果类
/// </summary>
public class FavoriteGroupsData
{
    public FavoriteGroupsData()
    {
    }
    /// <summary>
    /// isDownloaded and allProIsDownloaded are int flags rather than bools.
    /// </summary>
    public int ID { set; get; }

    public string GUID { set; get; }

    public string ImageURL { set; get; }

    public int LoginCustomID { set; get; }

    public int isDownloaded { set; get; }//是否购买了该方案

    public int allProIsDownloaded { set; get; }//是否全部下载完成

    public string GroupName { set; get; }//方案名称
}

/// <summary>
/// 方案收藏请求类
/// </summary>
public class HouseLayoutSolutionRoomFavrioutRequestData
{
    public HouseLayoutSolutionRoomFavrioutRequestData()
    {
    }
    public int CustomerID { set; get; } // 客户id
    public string SolutionGUID { set; get; } //可以获取方案id
}

/// <summary>
/// 获取公司角标列表请求类
/// </summary>
public class GetCompanyMiniLogosRequestData
{
    /// <summary>
    /// CustomerID may be left at its default of 0, so only ClientOSType needs choosing.
    /// </summary>
    public GetCompanyMiniLogosRequestData()
    {
    }
    public int CustomerID { set; get; } // 客户id 可传0
    public int ClientOSType { set; get; }// 客户端系统类型：0:android;1:ios;2:微信小程序;3:web;4高清软件 
}

/// <summary>
/// 获取公司角标列表返回数据结果类
/// </summary>
public class CompanyMiniLogosReponseResultData : defaultAddData
{
    public CompanyMiniLogosReponseResultData()
    {
    }

    public List<MiniLogosData> Result { set; get; }
}

/// <summary>
/// 获取公司角标返回数据类
/// </summary>
public class MiniLogosData
{
    public MiniLogosData()
    {
    }
    public int CompanyID { set; get; } //公司ID
    public string LogoUrl { set; get; } //公司图标url  png格式图片 背景透明的小图片
}

/// <summary>
/// 下载方案收藏款式请求，的请求包 请求类
/// </summary>
public class FavrioutGroupsDetailsRequestData
{
    /// <summary>
    /// Pairs the customer with one RelationGUID and the client code, and the reply comes back as
    /// FavrioutGroupsDetailReponseData.
    /// </summary>
    public FavrioutGroupsDetailsRequestData()
    {
    }
    public int CustomerID { set; get; } // 客户id
    public string RelationGUID { set; get; } //获取列表中的对应GUID作为参数
    public int ClientOSType { set; get; }// 客户端系统类型：0:android;1:ios;2:微信小程序;3:web;4高清软件
}

public class FavrioutGroupsDetailReponseData : defaultAddData
{
    public FavrioutGroupsDetailReponseData()
    {
    }

    public FavrioutGroupsDetailReponseResultData Result { set; get; }
}
/// <summary>
/// 请求下载收藏方案款式包详情
/// </summary>
public class FavrioutGroupsDetailReponseResultData
{
    /// <summary>
    /// Returns the package as four separate lists rather than one tree. CoreProducts uses
    /// ServiceResponseProductData, a different type from the group products in
    /// FavoriteGroupProducts.
    /// </summary>
    public FavrioutGroupsDetailReponseResultData()
    {
    }

    // 这个参数对应于之前的云端推送过来的包信息  这个中的guid 是这个api返回的包的唯一id    groupGuid 推送之前的id RelationGuid和推送之前的FG的id 一致
    public List<RequestGroupsData> FavoriteGroups { set; get; }
    /// <summary>
    /// FavoriteGroupRelationData has the same seven properties as FavoriteGroupsData.
    /// </summary>
    public List<FavoriteGroupRelationData> FavoriteGroupRelations { set; get; }
    public List<RequestGroupsProductsData> FavoriteGroupProducts { set; get; }
    public List<ServiceResponseProductData> CoreProducts { set; get; }
}

public class FavoriteGroupRelationData
{
    public FavoriteGroupRelationData()
    {
    }

    public int ID { set; get; }

    public string GUID { set; get; }

    public string ImageURL { set; get; }

    public int LoginCustomID { set; get; }

    public int isDownloaded { set; get; }//是否购买了该方案

    public int allProIsDownloaded { set; get; }//是否全部下载完成

    public string GroupName { set; get; }//方案名称
}

/// <summary>
/// 智能扫描请求数据结构
/// </summary>
public class ScanCoreHouseLayoutDiagramReqeustData
{
    /// <summary>
    /// TmpFileLocalPath is only a path string. The class carries no file bytes, so the file must
    /// still exist at that path when the request is sent.
    /// </summary>
    public ScanCoreHouseLayoutDiagramReqeustData()
    {
    }
    public int CustomerID { set; get; } // 客户id

    public string TmpFileLocalPath { set; get; } // 上传文件
    public int ScanType { set; get; }// 扫描类型

    public int ClientOSType { set; get; }// 客户端系统类型：0:android;1:ios;2:微信小程序;3:web;4高清软件
}


/// <summary>
/// 智能扫描返回数据
/// </summary>
public class ScanCoreHouseLayoutDiagramReponseData : defaultAddData
{
    public ScanCoreHouseLayoutDiagramReponseData()
    {
    }

    public ScanCoreHouseLayoutDiagramReponseResultData Result { set; get; }
}

/// <summary>
/// 结果返回数据
/// </summary>
public class ScanCoreHouseLayoutDiagramReponseResultData
{
    public ScanCoreHouseLayoutDiagramReponseResultData()
    {
    }

    /// <summary>
    /// The scan result comes back as a raw string, so it is deserialized separately from this
    /// response.
    /// </summary>
    public string Json { set; get; }
    public int AppliedScanType { set; get; }
}




/// <summary>
/// 获取截图文件链接返回数据结构
/// </summary>
public class UploadFilesReponseData : defaultAddData
{
    public UploadFilesReponseData()
    {
    }

    /// <summary>
    /// One UploadFilesResultData per file. ClientFileName matches each entry back to its local
    /// file.
    /// </summary>
    public List<UploadFilesResultData> Result { set; get; }
}

/// <summary>   
/// 获取截图文件链接
/// </summary>
public class UploadFilesResultData
{

    public UploadFilesResultData()
    {
    }
    public string ClientFileName { set; get; } // 上传图片绝对路径
    public string ServerPathInfo { set; get; } // 服务器路径
    public string FileUrl { set; get; } // 文件下载地址

}



/// <summary>
/// 修改客户身份
/// </summary>
public class UpdateCustomeIdentityTypeRequetData
{
    public UpdateCustomeIdentityTypeRequetData() { }
    public int CustomerID { set; get; }
    /// <summary>
    /// Nullable, so an instance where it is never set sends null rather than 0.
    /// </summary>
    public int? IdentityType { set; get; }
}

/// <summary>
/// 修改用户地址
/// </summary>
public class UpdateIdentityAddress
{
    public UpdateIdentityAddress()
    {
    }

    public int CustomerID { set; get; }
    public string CustomerAddressDetail { set; get; }

}

/// <summary>
/// 修改身份名称请求类
/// </summary>
public class UpdateIdentityName
{
    public UpdateIdentityName()
    {
    }

    public int CustomerID { set; get; }
    public string CustomerBasicInfoName { set; get; }

}
/// <summary>
/// 发起全景图截图请求数据结构
/// </summary>
public class RenderHousePanoramaRequestData
{
    public RenderHousePanoramaRequestData()
    {

    }
    public int CustomerID { set; get; } // 客户id
    public string SolutionGUID { set; get; } // 方案guid
    public string RoomGUID { set; get; } // 空间guid
    public string ImageGUID { set; get; } // 图片guid
    public string ImageURL { set; get; } // 图片原始图
    public int ClientOSType { set; get; }// 客户端系统类型：0:android;1:ios;2:微信小程序;3:web;4高清软件
}
/// <summary>
/// 全景图截图返回数据结构
/// </summary>
public class RenderHousePanoramaReponseData : defaultAddData
{
    public RenderHousePanoramaReponseData()
    {

    }
    /// <summary>
    /// The reply is a plain string in Result rather than a nested class.
    /// </summary>
    public string Result { set; get; } // 全景图链接
}

/// <summary>
/// 全景图上传请求数据结构
/// </summary>
public class GenerateKrPanoNavUrlRequestData
{
    public GenerateKrPanoNavUrlRequestData()
    {
    }

    /// <summary>
    /// Written with expanded property syntax, but these are ordinary auto-properties like the rest
    /// of the file.
    /// </summary>
    public string PanoNavStyle
    {
        get; set;
    }

    public string PanoNavName
    {
        get; set;
    }

    public int CustomerID
    {
        get; set;
    }

    public string SolutionGUID
    {
        get; set;
    }

    public string FrontCoverImageUrl
    {
        get; set;
    }

    public int BackGroundMusicID
    {
        get; set;
    }

    /// <summary>
    /// Null until assigned. Each element describes one image.
    /// </summary>
    public List<PanoImagesList> PanoImages
    {
        get; set;
    }
}

/// <summary>
/// 全景图跳转页需要用到的参数类
/// </summary>
public class PanoImagesList
{
    /// <summary>
    /// Despite the name, one instance describes a single image, with its small image URL, render id
    /// and room type name.
    /// </summary>
    public PanoImagesList()
    {
    }
    public string SmallImageUrl { set; get; }
    public int CloudRenderID { set; get; }
    public string RoomTypeName { set; get; }
}

/// <summary>
/// 全景推送返回数据结构
/// </summary>
public class GenerateKrPanoNavUrlResultData : defaultData
{
    public GenerateKrPanoNavUrlResultData()
    {
    }

    public string Result { set; get; }
}
/// <summary>
/// 获取产品在指定价格类型下的各维度价格详情。
/// </summary>
public class GetProductSalePriceDetailsRequestData
{
    public GetProductSalePriceDetailsRequestData()
    {

    }
    public int CustomerID { set; get; } // 客户id
    /// <summary>
    /// Null until assigned. Each returned GetProductSalePriceDetailsResultData carries one PriceID.
    /// </summary>
    public List<int> ProductPriceIDs { set; get; } // 产品价格 IDs。
    public int ClientOSType { set; get; }// 客户端系统类型：0:android;1:ios;2:微信小程序;3:web;4高清软件
}
/// <summary>
/// 返回结果集
/// </summary>
public class GetProductSalePriceDetailsResponseData : defaultData
{
    public GetProductSalePriceDetailsResponseData()
    {

    }
    public List<GetProductSalePriceDetailsResultData> Result { set; get; } // 产品价格详情。
}
/// <summary>
/// 产品价格详情
/// </summary>
public class GetProductSalePriceDetailsResultData
{
    public GetProductSalePriceDetailsResultData()
    {

    }
    public string ProductName { set; get; } // 产品名称。
    public string Unit { set; get; } // 单位
    public string MaterialDescription { set; get; } // 描述。
    public int PriceID { set; get; } // 价格 ID
    public int ProductID { set; get; }//产品ID
    /// <summary>
    /// FinallyPrice is a plain double here, while the prices in ProductSummariesData are nullable.
    /// </summary>
    public double FinallyPrice { set; get; }//售价。
    public int StockCount { set; get; }//库存数量。为-1代表不限库存量
    public bool CanSellStockCount { set; get; }//当前门店是否可售现货，Ture代表当前门店有该货品的库存可售。
    public string CanSellTootip { set; get; }//若,StockCount为0时，该参数为产品销售产品库标注的缺货提示
    public bool CanModifyPrice { set; get; }//是否可以编辑价格。
}
/// <summary>
/// 获取打印日志请求类
/// </summary>
public class IsLogEnabledRequest
{
    public IsLogEnabledRequest()
    {
    }
    public int CustomerID { set; get; } // 客户id
    /// <summary>
    /// ClientType uses its own table, where 1 is the mini program and 2 is Android. ClientOSType
    /// elsewhere uses 2 for the mini program and 0 for Android.
    /// </summary>
    public int ClientType { set; get; }
    //客户端类型:0：高清设计师；1：微信小程序；2：android；3：ios；4：web产品库；
    //5：hd designer:客户端；6：web开发人员客户端。，目前小程序不需要使用 传0
}

/// <summary>
/// 返回
/// </summary>
public class IsLogEnabledResultData : defaultData
{
    public IsLogEnabledResultData()
    {
    }
    public bool Result { set; get; }
}

/// <summary>
/// 日志请求
/// </summary>
public class SendLogToServerRequest
{
    public SendLogToServerRequest()
    {
    }

    // 发送日志
    internal static SendLogToServerRequest CreateRequest(string name)
    {
        // Reads DateTime.Now once per field, so the seven stamps are local time and can differ by
        // a few ticks. CustomerID, ClientType, Parameters, DeviceInfo and VersionInfo stay at 0 or
        // null for the caller to set.
        SendLogToServerRequest request = new SendLogToServerRequest
        ()
        {
            MethodName = name,
            CallerStartTime = DateTime.Now,
            StartTime = DateTime.Now,
            CheckOne = DateTime.Now,
            CheckTwo = DateTime.Now,
            CheckThree = DateTime.Now,
            EndTime = DateTime.Now,
            CallerEndTime = DateTime.Now
        };
        return request;
    }

    public int CustomerID { set; get; } // 客户id
    public int ClientType { set; get; }
    //客户端类型:0：高清设计师；1：微信小程序；2：android；3：ios；4：web产品库；
    //5：hd designer:客户端；6：web开发人员客户端。，目前小程序不需要使用 传0
    public string MethodName { set; get; }
    public DateTime CallerStartTime { set; get; }
    public DateTime StartTime { set; get; }
    public DateTime CheckOne { set; get; } // 方便日志分类
    public DateTime CheckTwo { set; get; } // 方便日志分类
    public DateTime CheckThree { set; get; } // 方便日志分类
    public DateTime EndTime { set; get; }
    public DateTime CallerEndTime { set; get; }
    /// <summary>
    /// Parameters, DeviceInfo and VersionInfo are free-form strings with no format enforced here.
    /// </summary>
    public string Parameters { set; get; }
    public string DeviceInfo { set; get; }
    public string VersionInfo { set; get; }

}

/// <summary>
/// 记录日志返回结果
/// </summary>
public class SendLogToServerResultData : defaultData
{
    public SendLogToServerResultData()
    {
    }
    public bool Result { set; get; }
}

/// <summary>
/// app诊断信息上传请求
/// </summary>
public class UploadAppDiagnosisRequest
{
    public UploadAppDiagnosisRequest()
    {
    }

    public int AppID { set; get; }//应用ID。目前小程序和高清软件，都传2
    public int CustomerID { set; get; }//客户ID。
    /// <summary>
    /// PCExampleClass sets both StartTime and EndTime to DateTime.Now when it builds a crash
    /// report.
    /// </summary>
    public DateTime EndTime { set; get; }//崩溃结束时间戳。
    public DateTime StartTime { set; get; }//崩溃发生时间戳。
    public bool IsCrashDiagnosis { set; get; }//是否是崩溃诊断。
    public bool IsManualDiagnosis { set; get; }//是否是手动诊断，用户主动反馈APP异常。
    public string Version { set; get; }//版本号。如：高清软件发 PC:3.0.0.3即可。
    public string ZipFileName { set; get; }//压缩崩溃或诊断文件名称，高清软件发 outputLog.zip即可。
}
