/*
 * Builds a see-through mask for an object set into a wall, keeps that mask in step with the wall's
 * stencil and render queue, and routes a finished asset download to the handler for its product
 * sort. The coroutine casts one ray per degree toward the object's centre and keeps the nearest
 * hit on the object's own parts as an outline point. It then builds a double-sided fan mesh from
 * those points and adds flattened copies of the parts. All of these get a glass shader drawn one
 * queue before the wall. The coroutine and RefreshWallHoleObj share the Stencil and RenderQueen
 * counters: a wall whose stencil is still 1 takes the current values, and the counters then
 * advance. downloadAssetEnd either clears the bookkeeping of a failed download or starts the
 * creation or texture work that matches the product's sort.
 */
using DestMath;
using HighlightingSystem;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 负责从后台下载到的资源，并生成为3d物体的控制类（模型生成控制类）
/// </summary>
public partial class DownloadAndCreateAssect : MonoBehaviour
{
    /// <summary>
    /// 墙洞视口遮罩（通过遮罩实现
    /// </summary>
    /// <param name="SetFurnture"></param>
    /// <returns></returns>
    private IEnumerator MakeWallHoleMeshCreateGObj(GameObject SetFurnture)
    {
        // Parent is the first child of the placed object. Its children are the visible parts plus
        // "Furniture_XNT", whose BoxCollider size sets the centre height and the radius of the
        // sampling circle.
        Transform Parent = SetFurnture.transform.GetChild(0);
        GameObject XNTGObj = Parent.Find("Furniture_XNT").gameObject;
        Vector3 BoundsSize = XNTGObj.GetComponent<BoxCollider>().size;
        // The whole build runs only when Parent has no "GetMeshPar" child. That child is created
        // further down, so a second call for the same object does nothing.
        if (Parent.Find("GetMeshPar") == null)
        { 
            //显示碰撞器
            for (int i = 0; i < Parent.childCount; i++)
            {
                if (Parent.GetChild(i).name == "Furniture_XNT")
                {
                    continue;
                }
                // Every part except Furniture_XNT gets a convex, inflated MeshCollider so the rays
                // below can hit it. These colliders are removed again after the sampling loop.
                MeshCollider tempCollider = Parent.GetChild(i).gameObject.AddComponent<MeshCollider>();
                tempCollider.inflateMesh = true;
                tempCollider.convex = true;
            }
            // The coroutine pauses until the end of the frame between adding the colliders and
            // casting the first rays.
            yield return new WaitForEndOfFrame();

            // CenterToRay marks the common target of every ray: the object's position, raised
            // along Parent's local y by half the box's z size. Its world position is copied into
            // CenterToRayPos before Parent is shifted below, and every ray direction uses that
            // copy.
            GameObject CenterToRay = new GameObject("CenterToRay");
            CenterToRay.transform.position = SetFurnture.transform.position;
            CenterToRay.transform.parent = Parent;
            CenterToRay.transform.localPosition = new Vector3(CenterToRay.transform.localPosition.x, CenterToRay.transform.localPosition.y + BoundsSize.z /2 , CenterToRay.transform.localPosition.z);
            Vector3 CenterToRayPos = CenterToRay.transform.position;
            // RotationToRay is the moving ray origin. Its local position is set anew on every step
            // of the loop.
            GameObject RotationToRay = new GameObject("RotationToRay");
            RotationToRay.transform.position = SetFurnture.transform.position;
            RotationToRay.transform.parent = Parent;
            // largerSide is the larger of the box's x and z sizes. It only sets a first offset,
            // which the sampling loop overwrites straight away.
            float largerSide = BoundsSize.z;
            if (BoundsSize.x > largerSide)
            {
                largerSide = BoundsSize.x;
            }
            RotationToRay.transform.localPosition = new Vector3(RotationToRay.transform.localPosition.x, RotationToRay.transform.localPosition.y + largerSide, RotationToRay.transform.localPosition.z);
          
            // Vertex 0 is the centre, and every fan triangle below uses it. Up to 360 edge points
            // follow, one for each degree that yields a hit.
            List<Vector3> RecordVertices = new List<Vector3>();
            RecordVertices.Add(CenterToRayPos);
            // Parent is shifted 0.05 along its local z while the rays are cast, and is set back to
            // zero right after the loop.
            Parent.transform.localPosition = new Vector3(0f, 0f, 0.05f);//这里要看出射点摆放位置
            //以出射点为圆心，求点绕出射点的旋转
            float R = Mathf.Sqrt(Mathf.Pow(XNTGObj.GetComponent<BoxCollider>().size.x / 2, 2) + Mathf.Pow(XNTGObj.GetComponent<BoxCollider>().size.z / 2, 2));

            // Each step places the origin on a circle of radius R + 1 in Parent's local x-y plane,
            // centred on (0, z/2). R is half the box's x-z diagonal. Example: size x = 2, z = 2
            // gives R ≈ 1.414 and a radius of ≈ 2.414. At i = 0 the origin is at local (2.414, 1,
            // 0); at i = 90 it is at (0, 3.414, 0).
            for (int i = 0; i < 360; i++)
            {
                float CutOffX = (R + 1) * Mathf.Cos(i * Mathf.PI / 180);
                float CutOffY = (R + 1) * Mathf.Sin(i * Mathf.PI / 180);
                RotationToRay.transform.localPosition = new Vector3(CutOffX, CutOffY + XNTGObj.GetComponent<BoxCollider>().size.z / 2, 0);
                // The ray runs from the origin toward the fixed centre, so the nearest accepted
                // hit marks the object's outer edge at that angle. RaycastAll returns every hit
                // within 10000 units in no set order, which is why the loops below search for the
                // minimum themselves.
                Vector3 direction = (CenterToRayPos - RotationToRay.transform.position).normalized;
                Ray ray = new Ray(RotationToRay.transform.position, direction); //去中心点的向量
                RaycastHit[] rayHits = Physics.RaycastAll(ray, 10000f);
                //取离出射点最近的点；为防止那个门和墙有镂空造成射线穿透，记录有在XNT的射线点
                float Centerdistance = Vector3.Distance(RotationToRay.transform.position, CenterToRay.transform.position);
                // RecordPointdistance is overwritten by the first accepted hit before it is
                // compared with anything. RecordPoint is added only when some hit was accepted, so
                // its zero start value never reaches the mesh.
                var RecordPointdistance = Vector3.Distance(RotationToRay.transform.position, CenterToRay.transform.position);
                Vector3 RecordPoint = Vector3.zero;
                //头两次有被挡住的点，获取最近点
                if (rayHits.Length > 0)
                {
                    // RecordPointBool stays true until a hit is accepted. This first pass counts
                    // only hits on direct children of Parent other than Furniture_XNT.
                    bool RecordPointBool = true;
                    foreach (var item in rayHits)
                    {
                        //如果射线碰撞到的物体，不是本窗户的，不记录
                        if (item.transform.parent != Parent|| item.transform.name=="Furniture_XNT")
                        {
                            continue;
                        }
                        // Vector2.Distance compares x and y only and drops z. Hits farther than
                        // the centre (ray origin to centre, both world positions) are thrown away.
                        if (Vector2.Distance(RotationToRay.transform.position, item.point)> Centerdistance)//距离大于出射点距离，为了不超出窗户  
                        {
                            continue;
                        }
                        // The first accepted hit sets the minimum. A later hit replaces it only
                        // when it is strictly nearer in x-y.
                        if (RecordPointBool)
                        {
                            RecordPointdistance = Vector2.Distance(RotationToRay.transform.position, item.point);
                            RecordPoint = item.point;
                            RecordPointBool = false;
                        }
                        else
                        {
                            if (Vector2.Distance(RotationToRay.transform.position, item.point) < RecordPointdistance)
                            {
                                RecordPointdistance = Vector2.Distance(RotationToRay.transform.position, item.point);
                                RecordPoint = item.point;
                            }
                        }
                    }
                    //被门挡住，射线打到墙
                    if (RecordPointBool)
                    {
                        // This fallback runs only when no part was hit. It repeats the same
                        // nearest-hit search over Furniture_XNT alone, so an angle whose ray
                        // passes through a gap between the parts still yields a point.
                        foreach (var item in rayHits)
                        {
                            //如果射线碰撞到的物体，不是本窗户的，不记录
                            if (item.transform.parent != Parent || item.transform.name != "Furniture_XNT")
                            {
                                continue;
                            }
                            if (Vector2.Distance(RotationToRay.transform.position, item.point) > Centerdistance)//距离大于出射点距离，为了不超出窗户  
                            {
                                continue;
                            }
                            if (RecordPointBool)
                            {
                                RecordPointdistance = Vector2.Distance(RotationToRay.transform.position, item.point);
                                RecordPoint = item.point;
                                RecordPointBool = false;
                            }
                            else
                            {
                                if (Vector2.Distance(RotationToRay.transform.position, item.point)< RecordPointdistance)
                                {
                                    RecordPointdistance = Vector2.Distance(RotationToRay.transform.position, item.point);
                                    RecordPoint = item.point;
                                }
                            }
                        }
                    }
                   
                    
                    // An angle with no accepted hit in either pass adds nothing, so the outline
                    // can hold fewer than 360 points.
                    if (!RecordPointBool)
                    {
                        RecordVertices.Add(RecordPoint);
                    }
                }
                
            }
            //把碰撞盒关了
            Parent.transform.localPosition = Vector3.zero;
            // With Parent back in place, the temporary MeshColliders are removed at once with
            // DestroyImmediate. Furniture_XNT keeps its own collider.
            for (int i = 0; i < Parent.childCount; i++)
            {
                if (Parent.GetChild(i).name == "Furniture_XNT")
                {
                    continue;
                }
                if (Parent.GetChild(i).gameObject.GetComponent<MeshCollider>() != null)
                {
                    DestroyImmediate(Parent.GetChild(i).gameObject.GetComponent<MeshCollider>());
                }
            }
            // Builds a triangle fan around vertex 0, adding each triangle in both windings so the
            // mask shows from either side. For n vertices the loop adds n − 2 pairs. With 5
            // vertices it adds (0,1,2), (0,2,3), (0,3,4) and their reverses, and the closing pair
            // after the loop is (0,4,1) and (0,1,4).
            List<int> tri = new List<int>();
            for (int i = 0; i < RecordVertices.Count - 2; i++)
            {
                tri.Add(0);
                tri.Add(i + 1);
                tri.Add(i + 2);

                tri.Add(0);
                tri.Add(i + 2);
                tri.Add(i + 1);
            }

            // Extra triangle pair joining the centre to the last vertex and vertex 1, closing the
            // fan, again in both windings.
            tri.Add(0);
            tri.Add(RecordVertices.Count - 1);
            tri.Add(1);

            tri.Add(0);
            tri.Add(1);
            tri.Add(RecordVertices.Count - 1);

            int[] triangles = tri.ToArray();



            #region 创建矩形遮罩
            Mesh MaskMesh = new Mesh();
            // Vertices and triangles are applied only when at least one edge point was found. With
            // only the centre the mesh stays empty, yet the objects below are still created.
            if(RecordVertices.Count>1)
            {
                MaskMesh.SetVertices(RecordVertices);
                MaskMesh.triangles = triangles;
                MaskMesh.RecalculateNormals();
                MaskMesh.RecalculateBounds();
            }
            // GetMeshPar holds the mask and the flattened copies. Because it is a child of Parent,
            // its presence also stops this coroutine from building a second time.
            GameObject GetMeshPartent=new GameObject("GetMeshPar");
            GetMeshPartent.transform.parent = Parent;
            GetMeshPartent.transform.localPosition = Vector3.zero;
            GetMeshPartent.transform.localScale = Vector3.one;
            GameObject MaskMeshObj = new GameObject("MaskMesh");
            MaskMeshObj.AddComponent<MeshFilter>();
            MaskMeshObj.GetComponent<MeshFilter>().mesh = MaskMesh;
            MaskMeshObj.AddComponent<MeshRenderer>();
            MaskMeshObj.transform.parent = GetMeshPartent.transform;

            // ChildCount is taken after GetMeshPar was added. Its name lacks "Furniture", so the
            // loops below skip it. Each copy is moved out of Parent right after it is made, so the
            // count stays valid during the loop.
            int ChildCount = Parent.childCount;
            //替换到墙的模板测试模式（门窗之间有嵌套的话，那就需要分开各个模来区分）
            int nowStencil = Parent.parent.parent.Find("WallMesh_A").GetComponent<Renderer>().material.GetInt("_Stencil");
            // Parent.parent.parent holds WallMesh_A and WallMesh_B, and its name is used as the
            // wall GUID. A stencil of 1 marks a wall that has no stencil of its own yet, so it
            // takes the current Stencil and RenderQueen values. Any other value means an earlier
            // object already set one, and the else branch reuses it.
            if (nowStencil == 1)
            {
                Parent.parent.parent.Find("WallMesh_A").GetComponent<Renderer>().material.SetInt("_Stencil", Stencil);
                Parent.parent.parent.Find("WallMesh_B").GetComponent<Renderer>().material.SetInt("_Stencil", Stencil);
                Parent.parent.parent.Find("WallMesh_A").GetComponent<Renderer>().material.renderQueue = RenderQueen;
                Parent.parent.parent.Find("WallMesh_B").GetComponent<Renderer>().material.renderQueue = RenderQueen;
                GameObject TiJiaoObj = null;
                GameObject DingXianObj = null;
                // The TiJiao and DingXian objects on the wall's side "a", then side "b", get the
                // same stencil and queue, but only where they exist and have a Renderer.
                ShareMethods.GetWallTiJiaoXianAndDingXian(Parent.parent.parent.name, "a", out TiJiaoObj, out DingXianObj);
                //提交线嵌套盖住关联
                if (TiJiaoObj != null && TiJiaoObj.GetComponent<Renderer>() != null)
                {
                    TiJiaoObj.GetComponent<Renderer>().material.SetInt("_Stencil", Stencil);
                    TiJiaoObj.GetComponent<Renderer>().material.renderQueue = RenderQueen;
                }
                //定向线嵌套
                if (DingXianObj != null && DingXianObj.GetComponent<Renderer>() != null)
                {
                    DingXianObj.GetComponent<Renderer>().material.SetInt("_Stencil", Stencil);
                    DingXianObj.GetComponent<Renderer>().material.renderQueue = RenderQueen;
                }
                TiJiaoObj = null;
                DingXianObj = null;
                ShareMethods.GetWallTiJiaoXianAndDingXian(Parent.parent.parent.name, "b", out TiJiaoObj, out DingXianObj);
                if (TiJiaoObj != null && TiJiaoObj.GetComponent<Renderer>() != null)
                {
                    TiJiaoObj.GetComponent<Renderer>().material.SetInt("_Stencil", Stencil);
                    TiJiaoObj.GetComponent<Renderer>().material.renderQueue = RenderQueen;
                }
                //定向线嵌套
                if (DingXianObj != null && DingXianObj.GetComponent<Renderer>() != null)
                {
                    DingXianObj.GetComponent<Renderer>().material.SetInt("_Stencil", Stencil);
                    DingXianObj.GetComponent<Renderer>().material.renderQueue = RenderQueen;
                }
                //摇线嵌套关联
                RoomWallDto OrginWallDto = ShareMethods.GetWallDataByGUID(Parent.parent.parent.name);
                // Each YaoXian entry of the wall data is found by GUID under
                // GlobalObject.yaoXianParent, along with its WallTex object, and both receive the
                // same stencil and queue.
                foreach (var YaoXian in OrginWallDto.YaoXianList)
                {
                    GameObject YaoXianObj = ShareMethods.GetSubGameObjectBySubName(GlobalObject.yaoXianParent, YaoXian.GUID);
                    if (YaoXianObj != null && YaoXianObj.GetComponent<Renderer>() != null)
                    {
                        YaoXianObj.GetComponent<Renderer>().material.SetInt("_Stencil", Stencil);
                        YaoXianObj.GetComponent<Renderer>().material.renderQueue = RenderQueen;
                    }
                    GameObject WallTexObj = ShareMethods.GetSubGameObjectBySubName(GlobalObject.yaoXianParent, YaoXian.WallTex.GUID);
                    if (WallTexObj != null && WallTexObj.GetComponent<Renderer>() != null)
                    {
                        WallTexObj.GetComponent<Renderer>().material.SetInt("_Stencil", Stencil);
                        WallTexObj.GetComponent<Renderer>().material.renderQueue = RenderQueen;
                    }
                }
                // Each visible part, meaning a child whose name contains "Furniture" but is not
                // Furniture_XNT, is drawn in the wall's queue. A copy with y scale flattened to 0
                // is then moved under GetMeshPar.
                for (int i = 0; i < ChildCount; i++)
                {
                    if (Parent.GetChild(i).name != "Furniture_XNT" && Parent.GetChild(i).name.Contains("Furniture"))
                    {
                        foreach (var item in Parent.GetChild(i).GetComponent<Renderer>().materials)
                        {
                            item.renderQueue = RenderQueen;
                        }
                        GameObject ProDuce = GameObject.Instantiate(Parent.GetChild(i).gameObject, Parent);
                        ProDuce.name = "OrginMeshObj";
                        ProDuce.transform.localScale = new Vector3(1f, 0f, 1f);
                        ProDuce.transform.parent = GetMeshPartent.transform;
                    }
                }
                // Each renderer under GetMeshPar, both the mask and the flattened copies, is
                // enabled and gets the Custom/Glass shader with the wall's stencil and a queue one
                // below the wall's, so it draws first. Reading .materials gives per-renderer
                // material instances, so shared materials are left alone.
                foreach (var item in GetMeshPartent.GetComponentsInChildren<MeshRenderer>())
                {
                    item.enabled = true;
                    foreach (var shaderItem in item.materials)
                    {
                        shaderItem.shader = Shader.Find("Custom/Glass");
                        shaderItem.SetInt("_Stencil", Stencil);
                        shaderItem.renderQueue = RenderQueen - 1;
                    }

                    
                }
                // The counters advance only when a wall was newly given values, leaving room for
                // the next wall's mask at its queue − 1. Example: with Stencil 3 and RenderQueen
                // 2010, the wall uses 3 and 2010 and its mask uses 2009. The next wall then gets 4
                // and 2012, with its mask at 2011.
                Stencil++;
                RenderQueen = RenderQueen + 2;
            }
            else
            {
                // The wall already has its own values, so parts take its current queue, and the
                // mask and copies take its stencil and that queue − 1. The counters stay
                // unchanged.
                for (int i = 0; i < ChildCount; i++)
                {
                    if (Parent.GetChild(i).name != "Furniture_XNT" && Parent.GetChild(i).name.Contains("Furniture"))
                    {
                        foreach (var item in Parent.GetChild(i).GetComponent<Renderer>().materials)
                        {
                            item.renderQueue = Parent.parent.parent.Find("WallMesh_A").GetComponent<Renderer>().material.renderQueue;
                        }
                        GameObject ProDuce = GameObject.Instantiate(Parent.GetChild(i).gameObject, Parent);
                        ProDuce.name = "OrginMeshObj";
                        ProDuce.transform.localScale = new Vector3(1f, 0f, 1f);
                        ProDuce.transform.parent = GetMeshPartent.transform;
                    }
                }
                foreach (var item in GetMeshPartent.GetComponentsInChildren<MeshRenderer>())
                {
                    item.enabled = true;
                    foreach (var shaderItem in item.materials)
                    {
                        shaderItem.shader = Shader.Find("Custom/Glass");
                        shaderItem.SetInt("_Stencil", nowStencil);
                        shaderItem.renderQueue = Parent.parent.parent.Find("WallMesh_A").GetComponent<Renderer>().material.renderQueue-1;
                    }
                   
                }
            }
            #endregion
            // After the build, Furniture_XNT's MeshCollider becomes convex and inflated with a
            // skin width of 0.05.
            XNTGObj.GetComponent<MeshCollider>().convex = true;
            XNTGObj.GetComponent<MeshCollider>().inflateMesh = true;
            XNTGObj.GetComponent<MeshCollider>().skinWidth = 0.05f;
            // The two helper objects are destroyed at the end of the frame. Nothing reads them
            // after the loop.
            Destroy(CenterToRay);
            Destroy(RotationToRay);
            
        }        
    }


    /// <summary>
    /// 墙洞摆放时，进行遮罩
    /// </summary>
    /// <param name="walldto"></param>
    /// <param name="GUID"></param>
    public void RefreshWallHoleObj(RoomWallDto walldto, string GUID)
    {
        //查看墙洞摆放的位置
        GameObject gobj = ShareMethods.GetProduct3DGObj(GUID);//墙洞摆放物
        // Returns at once when no object exists for GUID. The wall is then looked up in
        // CHouse3D.all3DWallParent by a name equal to walldto.gUID, and the search stops as soon
        // as both wall meshes are found.
        if (gobj == null) { return; }
        Transform Parent = gobj.transform.GetChild(0);
        GameObject walla = null;
        GameObject wallb = null;
        foreach (var item in CHouse3D.all3DWallParent)
        {
            if (item != null && walldto.gUID == item.name)
            {
                for (int i = 0; i < item.transform.childCount; i++)
                {
                    GameObject tempWall = item.transform.GetChild(i).gameObject;
                    if (tempWall.name == "WallMesh_A")
                    {
                        walla = tempWall;
                    }
                    else if (tempWall.name == "WallMesh_B")
                    {
                        wallb = tempWall;
                    }
                    if (walla != null && wallb != null)
                    {
                        break;
                    }
                }
            }

            if (walla != null && wallb != null)
            {
                break;
            }
        }
        // If either WallMesh_A or WallMesh_B is missing, nothing is changed.
        if (gobj != null && walla != null && wallb != null)
        {
            //遮罩测试值
            int wallStencil = walla.GetComponent<Renderer>().material.GetInt("_Stencil");
            int wallRenderQueue = walla.GetComponent<Renderer>().material.renderQueue;
            // Same rule as in the coroutine: a stencil of 1 gives the wall the current counters,
            // which then advance by 1 and by 2. Here only the two wall meshes are updated, not the
            // wall's lines.
            if (wallStencil == 1)//通过此找到原始的材质目录
            {
                walla.GetComponent<Renderer>().material.SetInt("_Stencil", Stencil);
                wallb.GetComponent<Renderer>().material.SetInt("_Stencil", Stencil);

                wallStencil = Stencil;
                Stencil++;
                walla.GetComponent<Renderer>().material.renderQueue = RenderQueen;
                wallb.GetComponent<Renderer>().material.renderQueue = RenderQueen;
                wallRenderQueue = RenderQueen;
                RenderQueen = RenderQueen + 2;
            }
            // If the mask was already built, each material under GetMeshPar gets the wall's
            // stencil and the wall's queue − 1. Otherwise only the part queues below are changed.
            Transform tempPar = Parent.Find("GetMeshPar");
            if (tempPar != null)
            {
                List<Renderer> tempRList = tempPar.GetComponentsInChildren<Renderer>().ToList();
                foreach (Renderer item in tempRList)
                {
                    foreach (var item1 in item.materials.ToList())
                    {
                        item1.SetInt("_Stencil", wallStencil);
                        item1.renderQueue = wallRenderQueue -1;
                    }

                }
            }
            // The visible parts use the wall's queue, matching what the coroutine sets when it
            // builds the mask.
            for (int i = 0; i < Parent.childCount; i++)
            {
                if (Parent.GetChild(i).name != "Furniture_XNT" && Parent.GetChild(i).name.Contains("Furniture"))
                {
                    foreach (var item in Parent.GetChild(i).GetComponent<Renderer>().materials)
                    {
                        item.renderQueue = wallRenderQueue;
                    }
                }
            }            
        }
    }



    /// <summary>
    /// 下载结束
    /// </summary>
    /// <param name="proDto">具体的物体数据</param>
    /// <param name="roomProDto">房间的物体数据</param>
    /// <param name="isError">是否下载失败</param>
    /// <param name="waitingGUID">临时guid（格式  产品物体的GUID（）  ）</param>
    public void downloadAssetEnd(Products proDto, RoomProductDto roomProDto, bool isError, string waitingGUID)
    {
        ShareMethods.shareMethods.AddLogStrMessage("downloadAssetEnd", false);
        // On failure a toast is shown and all tracking for waitingGUID is cleared, so nothing
        // keeps waiting on this download.
        if (isError)//当下载失败
        {
            ShareMethods.shareMethods.AddDiagnosisLogStrMessage("downloadAssetEnd 1", false);
            CSencesController.Instance.fnNewAlertCommonToast3DToIOS("产品下载失败", 0);

            // The pending entry may be stored under waitingGUID or under waitingGUID + "_3D". It
            // is removed only when the stored ID equals proDto.ID, and at most one of the two keys
            // is removed.
            if (waitingLoadDic.ContainsKey(waitingGUID) && proDto != null && waitingLoadDic[waitingGUID] == proDto.ID)
            {
                waitingLoadDic.Remove(waitingGUID);
            }
            else if (waitingLoadDic.ContainsKey(waitingGUID + "_3D") && proDto != null && waitingLoadDic[waitingGUID + "_3D"] == proDto.ID)
            {
                waitingLoadDic.Remove(waitingGUID + "_3D");
            }

            // Any loading box for this GUID in each of the three dictionaries is torn down through
            // that dictionary's own Destroy call.
            if (_2DLoadingBoxDic.ContainsKey(waitingGUID))//同时删除加载框
            {
                _2DLoadingBoxDic.Destroy(waitingGUID);
            }
            if (_3DLoadingBoxDic.ContainsKey(waitingGUID))//同时删除加载框
            {
                _3DLoadingBoxDic.Destroy(waitingGUID);
            }

            if (loadingBoxs.ContainsKey(waitingGUID))//同时删除加载框
            {
                loadingBoxs.Destroy(waitingGUID);
            }

            // Pending door, window or hole data for waitingGUID is dropped according to the
            // product sort. Other sorts hold no entry in these dictionaries.
            if (proDto != null)
            {
                switch (proDto.proSort)
                {                  
                    case ProduceSortList.defaultMenID:
                        if (_doorDtoDic.ContainsKey(waitingGUID))
                        {
                            _doorDtoDic.Remove(waitingGUID);
                        }
                        break;
                   
                    case ProduceSortList.defaultChuangID:
                    case ProduceSortList.defaultLuoDiChuangID:
                    case ProduceSortList.defultYangTai:
                        if (_winDtoDic.ContainsKey(waitingGUID))
                        {
                            _winDtoDic.Remove(waitingGUID);
                        }
                        break;
                    case ProduceSortList.defaultWallHole:
                        if (_holeDtoDic.ContainsKey(waitingGUID))
                        {
                            _holeDtoDic.Remove(waitingGUID);
                        }
                        break;                   
                }
            }
        }
        else
        {
            ShareMethods.shareMethods.AddDiagnosisLogStrMessage("downloadAssetEnd 2", false);

            // On success, the product ID is passed to ChangeGroupDownloadProIDs before any work
            // for the sort starts.
            ChangeGroupDownloadProIDs(proDto.ID);
            // Doors, windows, holes, floors, ceilings and the GuiZaoNi sort each start their own
            // coroutine. The wall sorts call ModificationWallPaper directly, and it is the only
            // handler that also receives roomProDto.
            switch (proDto.proSort)
            {               
                case ProduceSortList.defaultMenID:
                    StartCoroutine(CreateDoorGobj(proDto, waitingGUID));
                    break;                
                case ProduceSortList.defultYangTai:
                case ProduceSortList.defaultChuangID:
                case ProduceSortList.defaultLuoDiChuangID:
                    StartCoroutine(CreateWinGobj(proDto, waitingGUID));
                    break;
                case ProduceSortList.defaultWallHole:
                    StartCoroutine(CreateHoleGobj(proDto, waitingGUID));
                    break;
                case ProduceSortList.defaultQiangZhuanID:
                case ProduceSortList.defaultQiangZhiID:
                case ProduceSortList.defaultZhengQiang:
                    ModificationWallPaper(proDto, roomProDto, waitingGUID);
                    break;
                // The TiJiaoXian and DingXian sorts do nothing here, and neither does TianHuaBan
                // below.
                case ProduceSortList.defaultTiJiaoXian:
                case ProduceSortList.defaultDingXian:
                    break;
                case ProduceSortList.defaultDiBanID:
                case ProduceSortList.defaultDiZhuanID:
                    StartCoroutine(ModificationFloorTexture(proDto, waitingGUID));
                    break;
                case ProduceSortList.defaultTianHuaBanID:
                    
                    break;               
                case ProduceSortList.defaultPinHua:
                case ProduceSortList.defaultBedID:
                case ProduceSortList.defaultShiPinID:
                case ProduceSortList.defaultDiTanID:
                case ProduceSortList.defaultHuanRaoZhuo:
                case ProduceSortList.defaultHuanRaoYi:
                case ProduceSortList.defaultCommon:
                // The default branch catches the listed common sorts and any sort not named
                // elsewhere. The case labels that follow it still match, because C# picks a case
                // by its label, not by its position.
                default:
                    StartCoroutine(CreateProductGobj(proDto, waitingGUID));
                    break;
                
                case ProduceSortList.defaultDingQi:
                case ProduceSortList.defaultKouBan:
                    StartCoroutine(ModificationCellingTexture(proDto, waitingGUID));
                    break;
                case ProduceSortList.defaultGuiZaoNiChanPin:
                    StartCoroutine(CreateGuiZaoNiShangPin3DGobj(proDto, waitingGUID));
                    break;
            }          

        }
        ShareMethods.shareMethods.AddDiagnosisLogStrMessage("downloadAssetEnd end", false);

    }
}
