/*
 * Keeps track of products waiting on a download and holds the builders that run once a download is
 * done. Waiting entries, loading boxes and the door, window and hole placement data are all keyed
 * by a temporary guid. Each builder first drops its waiting entries and boxes through
 * ClearWaiting, then builds. Doors, windows and holes share CreateWallHoleGobj, which hangs a
 * generated box under the wall named in the placement data and then runs the hole-mask coroutine.
 * Plain products go under GlobalObject.productParent, while wall, floor and ceiling finishes only
 * rewrite texture product IDs in the current solution data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 模型生成控制类的另一半：等待表、加载框、门窗洞待摆放数据，以及下载完成后的各类生成方法
/// </summary>
public partial class DownloadAndCreateAssect : MonoBehaviour
{
    /// <summary>
    /// 加载框表（key：临时guid）
    /// </summary>
    public class LoadingBoxDic : Dictionary<string, GameObject>
    {
        /// <summary>
        /// Destroys the box if one is stored and still alive, then removes the key in every case,
        /// so a key whose object is already gone is dropped too; an unknown key does nothing.
        /// </summary>
        public void Destroy(string key)
        {
            GameObject box;
            if (TryGetValue(key, out box) && box != null)
            {
                UnityEngine.Object.Destroy(box);
            }
            Remove(key);
        }
    }

    /// <summary>
    /// 门窗洞待摆放数据：所在墙的GUID、在墙下的位置、尺寸（宽、厚、高）
    /// </summary>
    public class WallHoleData
    {
        /// <summary>
        /// Name of the wall object to hang the opening under; CreateWallHoleGobj matches it against
        /// the object names in CHouse3D.all3DWallParent.
        /// </summary>
        public string wallGUID;
        /// <summary>
        /// Local position of the opening's root under that wall.
        /// </summary>
        public Vector3 position;
        /// <summary>
        /// x is the width and z the height; the builder puts z on the vertical axis and y across
        /// the wall's thickness.
        /// </summary>
        public Vector3 size;
    }

    // 下一面墙可用的模板值（墙材质为1表示尚未分配）和渲染队列（遮罩用其 - 1）
    public int Stencil = 2;
    public int RenderQueen = 2001;
    // 等待下载的产品：key 为临时guid 或 guid + "_3D"，value 为产品ID
    public Dictionary<string, string> waitingLoadDic = new Dictionary<string, string>();
    /// <summary>
    /// Three separate box tables; ClearWaiting destroys the entry under the same guid in all of
    /// them, whichever one holds it.
    /// </summary>
    public LoadingBoxDic _2DLoadingBoxDic = new LoadingBoxDic();
    public LoadingBoxDic _3DLoadingBoxDic = new LoadingBoxDic();
    public LoadingBoxDic loadingBoxs = new LoadingBoxDic();
    /// <summary>
    /// Placement data for a pending door, window or hole; CreateWallHoleGobj takes and removes its
    /// entry whether or not the wall is found.
    /// </summary>
    public Dictionary<string, WallHoleData> _doorDtoDic = new Dictionary<string, WallHoleData>();
    public Dictionary<string, WallHoleData> _winDtoDic = new Dictionary<string, WallHoleData>();
    public Dictionary<string, WallHoleData> _holeDtoDic = new Dictionary<string, WallHoleData>();
    // 成组下载中还未下载完的产品ID
    public List<string> groupDownloadProIDs = new List<string>();

    /// <summary>
    /// 成组下载：该产品已下载完
    /// </summary>
    private void ChangeGroupDownloadProIDs(string productID)
    {
        // List.Remove drops only the first match, so an ID listed twice still leaves one copy
        // pending.
        groupDownloadProIDs.Remove(productID);
    }

    /// <summary>
    /// 清除等待该产品的记录（仍指向该产品ID时）和加载框
    /// </summary>
    private void ClearWaiting(Products pro, string guid)
    {
        // Both the plain key and the "_3D" key are checked, and each is removed only while it
        // still maps to this product; with waitingLoadDic["g1_3D"] = "P2" and pro.ID "P1", that
        // entry stays waiting for P2.
        foreach (string key in new string[] { guid, guid + "_3D" })
        {
            string id;
            if (waitingLoadDic.TryGetValue(key, out id) && id == pro.ID)
            {
                waitingLoadDic.Remove(key);
            }
        }
        // The boxes are destroyed whatever the ID check above found.
        _2DLoadingBoxDic.Destroy(guid);
        _3DLoadingBoxDic.Destroy(guid);
        loadingBoxs.Destroy(guid);
    }

    /// <summary>
    /// Makes an empty object with an identity local transform under parent; with a null parent it
    /// ends up at the scene root.
    /// </summary>
    private static Transform NewChild(string name, Transform parent)
    {
        Transform t = new GameObject(name).transform;
        t.parent = parent;
        t.localPosition = Vector3.zero;
        t.localEulerAngles = Vector3.zero;
        t.localScale = Vector3.one;
        return t;
    }

    private IEnumerator CreateDoorGobj(Products pro, string waitingGUID)
    {
        // The door, window and hole builders differ only in which placement table they read; the
        // inner iterator is returned as it is, so nothing runs until it is started as a coroutine.
        return CreateWallHoleGobj(pro, waitingGUID, _doorDtoDic);
    }

    private IEnumerator CreateWinGobj(Products pro, string waitingGUID)
    {
        return CreateWallHoleGobj(pro, waitingGUID, _winDtoDic);
    }

    private IEnumerator CreateHoleGobj(Products pro, string waitingGUID)
    {
        return CreateWallHoleGobj(pro, waitingGUID, _holeDtoDic);
    }

    /// <summary>
    /// 门、窗、墙洞：立在所在墙下（产品物体 → 模型根 → Furniture_XNT 与 Furniture 部件），再做墙洞遮罩
    /// </summary>
    private IEnumerator CreateWallHoleGobj(Products pro, string waitingGUID, Dictionary<string, WallHoleData> dtoDic)
    {
        WallHoleData dto;
        // TryGetValue leaves dto null for a missing key; the entry and the waiting records are
        // removed before the wall check, so a placement that fails still stops waiting.
        dtoDic.TryGetValue(waitingGUID, out dto);
        dtoDic.Remove(waitingGUID);
        ClearWaiting(pro, waitingGUID);
        // Takes the first wall object whose name equals the stored wall GUID; null entries in the
        // list are skipped.
        GameObject wall = dto == null ? null : CHouse3D.all3DWallParent.Find(item => item != null && item.name == dto.wallGUID);
        if (wall == null)
        {
            // With no placement data or no such wall, nothing is built.
            yield break;
        }
        // The hierarchy is the wall, then a root named by the temporary guid at the stored
        // position, then a node named by the product ID that holds the collider child and the
        // visible part.
        Transform root = NewChild(waitingGUID, wall.transform);
        root.localPosition = dto.position;
        Transform model = NewChild(pro.ID, root);
        Vector3 s = dto.size;
        //包围盒：模型为Z轴向上，绕X轴转-90度后立在墙洞里
        Transform xnt = NewChild("Furniture_XNT", model);
        // The collider child sits at half the height and is turned -90 degrees about X; for a size
        // of (0.9, 0.24, 2.1) it sits at y = 1.05.
        xnt.localPosition = new Vector3(0f, s.z / 2, 0f);
        xnt.localEulerAngles = new Vector3(-90f, 0f, 0f);
        xnt.gameObject.AddComponent<BoxCollider>().size = s;
        xnt.gameObject.AddComponent<MeshCollider>();
        //可见部件：按尺寸的盒子（宽 x，高 y，厚 z）
        List<Vector3> corners = new List<Vector3>();
        for (int i = 0; i < 8; i++)
        {
            // The bits of i pick the corner: bit 0 gives -x/2 or +x/2, bit 1 the bottom (0) or the
            // top (s.z), and bit 2 -y/2 or +y/2; i = 5 (binary 101) gives (+x/2, 0, +y/2).
            corners.Add(new Vector3((i & 1) == 0 ? -s.x / 2 : s.x / 2, (i & 2) == 0 ? 0f : s.z, (i & 4) == 0 ? -s.y / 2 : s.y / 2));
        }
        Mesh mesh = new Mesh();
        mesh.SetVertices(corners);
        mesh.RecalculateBounds();
        GameObject part = NewChild("Furniture_" + pro.ID, model).gameObject;
        part.AddComponent<MeshFilter>().mesh = mesh;
        // Each opening gets its own new material that uses the Standard shader.
        part.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
        // The builder finishes only after the hole-mask coroutine on the root has finished.
        yield return StartCoroutine(MakeWallHoleMeshCreateGObj(root.gameObject));
    }

    /// <summary>
    /// 普通产品：在产品父物体下生成以临时guid命名的物体，其下为模型根
    /// </summary>
    private IEnumerator CreateProductGobj(Products pro, string waitingGUID)
    {
        ClearWaiting(pro, waitingGUID);
        GameObject parent = GlobalObject.productParent;
        // Builds an object named by the temporary guid under productParent, with one named by the
        // product ID under it; with no productParent the pair sits at the scene root.
        NewChild(pro.ID, NewChild(waitingGUID, parent == null ? null : parent.transform));
        yield break;
    }

    /// <summary>
    /// 硅藻泥产品的3D物体（同普通产品）
    /// </summary>
    private IEnumerator CreateGuiZaoNiShangPin3DGobj(Products pro, string waitingGUID)
    {
        // Returns the plain-product iterator unchanged.
        return CreateProductGobj(pro, waitingGUID);
    }

    /// <summary>
    /// 墙砖、墙纸、整墙：改墙面贴图数据（guid 为墙GUID，以"_B"结尾时为B面，否则A面）
    /// </summary>
    private void ModificationWallPaper(Products pro, RoomProductDto roomProDto, string waitingGUID)
    {
        ClearWaiting(pro, waitingGUID);
        // "W7_B" is face B of wall "W7", because the last two characters are cut off; "W7" is face
        // A.
        bool faceB = waitingGUID.EndsWith("_B");
        RoomWallDto wall = ShareMethods.GetWallDataByGUID(faceB ? waitingGUID.Substring(0, waitingGUID.Length - 2) : waitingGUID);
        // For an unknown wall, only the waiting records are cleared.
        if (wall == null)
        {
            return;
        }
        if (faceB)
        {
            wall.WallMeshBTex = WithProduct(wall.WallMeshBTex, pro);
        }
        else
        {
            wall.WallMeshATex = WithProduct(wall.WallMeshATex, pro);
        }
    }

    /// <summary>
    /// 贴图换成这个产品（没有贴图时新建）
    /// </summary>
    private static TexData WithProduct(TexData tex, Products pro)
    {
        // A null texture is replaced with a new one; an existing one is changed in place, so its
        // GUID is kept and anything else holding it sees the new product.
        tex = tex ?? new TexData();
        tex.ProductID = pro.ID;
        return tex;
    }

    /// <summary>
    /// 地板、地砖（guid 为房间GUID）
    /// </summary>
    private IEnumerator ModificationFloorTexture(Products pro, string waitingGUID)
    {
        // true selects the floor texture in SetRoomTex.
        SetRoomTex(pro, waitingGUID, true);
        yield break;
    }

    /// <summary>
    /// 吊顶、扣板（guid 为房间GUID）
    /// </summary>
    private IEnumerator ModificationCellingTexture(Products pro, string waitingGUID)
    {
        // false selects the ceiling texture.
        SetRoomTex(pro, waitingGUID, false);
        yield break;
    }

    private void SetRoomTex(Products pro, string roomGUID, bool floor)
    {
        ClearWaiting(pro, roomGUID);
        // With no current solution, only the waiting records are cleared.
        if (ShareMethods.currentProgramData == null)
        {
            return;
        }
        // Every room with a matching GUID is updated, not just the first; null entries are
        // skipped.
        foreach (RoomDto room in ShareMethods.currentProgramData.RoomList)
        {
            if (room == null || room.gUID != roomGUID)
            {
                continue;
            }
            if (floor)
            {
                room.FloorTex = WithProduct(room.FloorTex, pro);
            }
            else
            {
                room.CeilingTex = WithProduct(room.CeilingTex, pro);
            }
        }
    }
}
