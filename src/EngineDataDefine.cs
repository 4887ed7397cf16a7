/*
 * Data shapes for the design solution and for the messages and commands passed between the UI and
 * the engine or the service. HouseLayoutSolutionDto is the root: it holds rooms, walls, placed
 * products, photos and light modes. RoomDto and RoomWallDto in turn hold texture references
 * (TexData), which the download builders rewrite. Several lists and textures start as empty
 * objects so that new data can be filled in without null checks, while others stay null until they
 * are read or set. Two types keep whatever fields arrive in an extension dictionary.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// 方案数据（整个设计文件 guid.txt）
public class HouseLayoutSolutionDto
{
    public string gUID { set; get; }
    public int id { set; get; }//-1：新方案
    public string name { set; get; }
    public int SaveStatus { set; get; }
    public int ProviderVersion { set; get; }
    public int ProviderType { set; get; }
    public string ClientGUID { set; get; }
    public int decorationStyleCode { set; get; }
    public int solutionLayoutTypeCode { set; get; }
    /// <summary>
    /// Starts empty; when Newtonsoft.Json reads into an existing list under its default settings,
    /// it adds the JSON items to that list.
    /// </summary>
    public List<string> houseLayoutProIDs { set; get; } = new List<string>();
    public List<RoomProductSubTexture> roomProSubTexs { set; get; } = new List<RoomProductSubTexture>();//地面纹理替换列表
    /// <summary>
    /// RoomProductDtoList and WallList have no initializer and stay null unless they are set or
    /// read from JSON.
    /// </summary>
    public List<RoomProductDto> RoomProductDtoList { set; get; }
    public List<RoomDto> RoomList { set; get; } = new List<RoomDto>();
    public List<RoomWallDto> WallList { set; get; }
    public List<ProductDtos> ProductsList { set; get; } = new List<ProductDtos>();
    public List<SolutionTextureData> solutionTextures { set; get; } = new List<SolutionTextureData>();//照片和渲染图
    public HouseAIRoomData houseAIRoomData { set; get; }
    public List<CustomerLightModeData> homeModeCustomerLightModeList { set; get; } = new List<CustomerLightModeData>();
    /// <summary>
    /// Appends without checking names, so the same name can be added twice; the room-level version
    /// does the same.
    /// </summary>
    public void addCustomerLightMode(RenderLightPackage package, string name)
    {
        homeModeCustomerLightModeList.Add(new CustomerLightModeData { lightPackage = package, name = name });
    }
}

// 方案的照片、渲染图
public class SolutionTextureData
{
    public string gUID { set; get; }
    public string RoomGUID { set; get; }
    public bool isMainPhoto { set; get; }
    public int CloudRenderProgress { set; get; }
    public int Type { set; get; }
    public int CloudRenderID { set; get; }
    public string downLoadUrl { set; get; }
    public string downLoadAllUrl { set; get; }
    public string SmallImageUrl { set; get; }
}

// 房间
public class RoomDto
{
    public int DeleteStatus { set; get; }//1：已删除
    public string gUID { set; get; }
    public string name { set; get; }
    public int roomStyleID { set; get; }
    public List<int> Products { set; get; }
    public List<BoDaXianData> BoDaXianList { set; get; } = new List<BoDaXianData>();
    /// <summary>
    /// The floor and ceiling textures start as new objects, so SetRoomTex in
    /// DownloadAndCreateAssect normally fills these; its null fallback only matters when JSON sets
    /// them to null.
    /// </summary>
    public TexData FloorTex { set; get; } = new TexData();
    public TexData CeilingTex { set; get; } = new TexData();
    public List<CustomerLightModeData> customerLightModeList { set; get; } = new List<CustomerLightModeData>();
    public void addCustomerLightMode(RenderLightPackage package, string name)
    {
        customerLightModeList.Add(new CustomerLightModeData { lightPackage = package, name = name });
    }
}

// 墙 A/B 两面，TiJiaoXian 踢脚线，DingXian 顶线
public class RoomWallDto
{
    public string gUID { set; get; }
    public int DeleteStatus { set; get; }
    /// <summary>
    /// Has no initializer, so it is null until set; ModificationWallPaper creates one on first use.
    /// </summary>
    public TexData WallMeshATex { set; get; }
    public TexData WallMeshBTex { set; get; }
    public string WallMeshATiJiaoXianID { set; get; }
    public string WallMeshADingXianID { set; get; }
    public string WallMeshBTiJiaoXianID { set; get; }
    public string WallMeshBDingXianID { set; get; }
    public List<YaoXianData> YaoXianList { set; get; } = new List<YaoXianData>();
    /// <summary>
    /// The opening lists stay null unless they are set or read.
    /// </summary>
    public List<WallOpeningData> WallDoorList { set; get; }
    public List<WallOpeningData> WallWindowList { set; get; }
    public List<WallOpeningData> WallHoleList { set; get; }
}

// 房间的物体数据 zhuZi 柱子，liangZhu 梁柱
public class RoomProductDto
{
    public int DeleteStatus { set; get; }
    public string productID { set; get; }
    public string zhuZiDingXianID { set; get; }
    public string zhuZiTiJiaoXianID { set; get; }
    public string liangZhuTexProID { set; get; }
    public List<YaoXianData> zhuZiYaoXianList { set; get; }
}

// 腰线
public class YaoXianData
{
    public int DeleteStatus { set; get; }
    public string GUID { set; get; }
    public TexData YaoXianTex { set; get; }
    /// <summary>
    /// WallTex starts as a new object, while YaoXianTex starts null.
    /// </summary>
    public TexData WallTex { set; get; } = new TexData();
}

// 波打线
public class BoDaXianData
{
    public int DeleteStatus { set; get; }
    public TexData BoDaXianTex { set; get; }
    public TexData FloorTex { set; get; }
}

// 材质引用
public class TexData
{
    /// <summary>
    /// The download builders change only ProductID; GUID is left as it was.
    /// </summary>
    public string ProductID { set; get; }
    public string GUID { set; get; }
}

// 门、窗、墙洞
public class WallOpeningData
{
    public int DeleteStatus { set; get; }
    public bool isGaiaDefault { set; get; }//内置模型，没有产品ID
    public string doorProductID { set; get; }
}

// 纹理替换 GuiZaoNiTuAn 硅藻泥图案
public class RoomProductSubTexture
{
    public int DeleteStatus { set; get; }
    public int categoryID { set; get; }
    public string GuiZaoNiTuAnImageURL { set; get; }
    public string productID { set; get; }
    public string gUID { set; get; }
    public string roomProductGUID { set; get; }
    public string MakeupID { set; get; }
}

// 方案中摆放的产品
public class ProductDtos
{
    public string RoomGUID { set; get; }
    public int count { set; get; }
    public string productPriceID { set; get; }
    public string productID { set; get; }
}

public class HouseAIRoomData
{
    public List<AIRoomData> AIRoomS { set; get; }
}

public class AIRoomData
{
    public string GUID { set; get; }
    public int StyleID { set; get; }
}

// 我的灯光
public class CustomerLightModeData
{
    public string name { set; get; }
    public RenderLightPackage lightPackage { set; get; }
}

// 灯光模板
public enum RenderLightPackage
{
    /// <summary>
    /// Without explicit values, Plywood is 0, Paint 1 and Empty 2; Newtonsoft.Json writes enums as
    /// these numbers unless a string converter is used.
    /// </summary>
    Plywood,
    Paint,
    Empty
}

// 进入设计场景的数据
public class PlayU3DData
{
    public int houseLayoutSolutionID { set; get; }//-1：新方案
    public string houseLayoutSolutionData { set; get; }//HouseLayoutSolutionDto json
    public int ProviderVersion { set; get; }
    public string RoomGUID { set; get; }
    public string DesignInfoDataJson { set; get; }
    public string UserCompanyRange { set; get; }//办公 / 民用 / 办公+民用
    public string HouseLayoutSolutionName { set; get; }
    public string ClientGUID { set; get; }
}

// 通过随机方案进入设计
public class DesignHouseLayoutInfoData
{
    public int ProvideVersion { set; get; }
}

// 具体的物体数据
public class Products
{
    public string ID { set; get; }
    /// <summary>
    /// Compared with the ProduceSortList constants; for example, 1 is a door and 11 a floor.
    /// </summary>
    public int proSort { set; get; }//ProduceSortList
}

// 灯光类型
public class LightTypeData
{
    public string LightType { set; get; }
    public string Name { set; get; }
}

// 摆椅子
public class AroundData
{
}

// 临摹图截图关系（保留引擎发来的所有字段）
public class D3ProductScreenshotRelationshipDto
{
    /// <summary>
    /// Every JSON property without a matching member lands here and is written back out on
    /// serialization, so the engine's data passes through unchanged.
    /// </summary>
    [JsonExtensionData]
    public Dictionary<string, JToken> Data { set; get; }
}

// 渲染json（保留所有字段）
public class CloudRenderResult
{
    /// <summary>
    /// The same pass-through for the render JSON.
    /// </summary>
    [JsonExtensionData]
    public Dictionary<string, JToken> Data { set; get; }
}

// 照片列表中待出图的云渲染
public class AddScreenshotRelationship
{
    public int CloudRenderID { set; get; }
    public int Type { set; get; }
    public string gUID { set; get; }
    public int CloudRenderProgress { set; get; }
}

// 上传页面实时渲染进度信息json对象
public class SetRenderProgressData
{
    public int RenderID { set; get; }
    public int RenderProgress { set; get; }
    public string ImageURL { set; get; }
    public string SmallImageURL { set; get; }
}

// 保存户型到数据库
public class SaveDataBaseDto
{
    /// <summary>
    /// There is no parameterless constructor, so both values must be given when one is built in
    /// code.
    /// </summary>
    public SaveDataBaseDto(int saveStatus, int saveType)
    {
        this.saveStatus = saveStatus;
        this.saveType = saveType;
    }
    public int saveStatus { set; get; }
    public int saveType { set; get; }
    public string toJsonStr()
    {
        // Serialized with LitJson, not Newtonsoft.Json; new SaveDataBaseDto(1, 2) gives an object
        // with saveStatus 1 and saveType 2.
        return LitJson.JsonMapper.ToJson(this);
    }
}

// 2D 引擎的房间/墙命令：ClickWall、delete_Room、sure_ChangeRoom
public class ChangeType
{
    /// <summary>
    /// Holds the command name, for example delete_Room; paramsAry carries its values.
    /// </summary>
    public string methodType { set; get; }
    public ChangeTypeParamsData paramsAry { set; get; }
}

public class ChangeTypeParamsData
{
    public string RoomName { set; get; }
    public int roomStyleID { set; get; }
    public int romeTypeCode { set; get; }//0：无 9999：自定义
    public double RoomHeight { set; get; }
    public double height { set; get; }
}

namespace ZalviRex.JSON.Model
{
    // 引擎发来的消息
    public class PromptData
    {
        public string message { set; get; }
    }

    // 撤销或恢复状态
    public class UndoRedoDisplayStatusData
    {
        public bool canUndo { set; get; }
        public bool canRedo { set; get; }
    }

    public class DoubleClickProduct
    {
        public int isGroup { set; get; }//0：单个 1：组
        public int Type { set; get; }//0、1：组 2：椅子组
    }

    // 渲染——单击灯光
    public class DoubleTapLightDto
    {
        public ClickLightData clickLight { set; get; }
    }

    public class ClickLightData
    {
        public string GUID { set; get; }
    }

    // 返回选中的RoomStyleAndType ID
    public class OntapRoomJson
    {
    }

    public class returnUnuserdProducts
    {
    }
}
