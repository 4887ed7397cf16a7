/*
 * Tests DownloadAndCreateAssect: what a finished or failed product download does to its waiting
 * lists, how each product sort is built, and how a door's hole is cut into its wall with stencil
 * values and render queues. Wall registers a three-face wall both as a GameObject in
 * CHouse3D.all3DWallParent and as a DTO in WallList, so wall indices follow call order. Door fills
 * the hole and waiting entries, ends the download, and waits for the mask to be built. Each face's
 * stencil starts at 1, so a change to 2 or more shows that the wall has been masked.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using DestMath;
using UnityEngine;
using Xunit;

// Scene 1 with a new design open; the 3D walls are built here as the drawing engine would build them.
public class ModelBuildTests
{
    const string Door1 = "door-1";

    static World Design(out DownloadAndCreateAssect d)
    {
        var w = new World();
        w.BeginDesign();
        // The download and build component is taken from the scene's Engine object.
        d = PlayerHost.Find("Engine").GetComponent<DownloadAndCreateAssect>();
        return w;
    }

    // A wall with its two faces (no stencil yet: 1) and the skirting line of face a.
    static RoomWallDto Wall(string guid, float x)
    {
        var wall = new GameObject(guid);
        wall.transform.position = new Vector3(x, 0, 0);
        foreach (string part in new[] { "WallMesh_A", "WallMesh_B", "TiJiaoXian_a" })
        {
            // Each face gets its own material, so a stencil and queue set on one face are not
            // shared through a common material.
            var m = new Material(Shader.Find("Standard"));
            m.SetInt("_Stencil", 1);
            var face = new GameObject(part);
            face.transform.parent = wall.transform;
            face.AddComponent<MeshRenderer>().sharedMaterial = m;
        }
        // The wall's index in this list equals its creation order, which the tests use as
        // all3DWallParent[i].
        CHouse3D.all3DWallParent.Add(wall);
        var dto = new RoomWallDto { gUID = guid };
        ShareMethods.currentProgramData.WallList.Add(dto);
        return dto;
    }

    // A door 0.9 wide, 0.24 thick, 2.1 high waiting in a wall; its download ends and it is built with its mask.
    static GameObject Door(World w, DownloadAndCreateAssect d, string guid, string wallGUID)
    {
        // The hole size is width, thickness and height, as in the comment above; wallGUID ties the
        // door to the wall it stands in.
        d._doorDtoDic[guid] = new DownloadAndCreateAssect.WallHoleData { wallGUID = wallGUID, size = new Vector3(0.9f, 0.24f, 2.1f) };
        d.waitingLoadDic[guid] = "P-door";
        // The third argument is the failure flag: false here, while the failure test passes true.
        d.downloadAssetEnd(new Products { ID = "P-door", proSort = ProduceSortList.defaultMenID }, null, false, guid);
        GameObject door = ShareMethods.GetProduct3DGObj(guid);
        // The mask is built over later frames, so the wait for GetMeshPar is asserted.
        Assert.True(w.Until(() => door.transform.GetChild(0).Find("GetMeshPar") != null));
        // The wait for CenterToRay to be removed is not asserted; it only lets the mask work
        // finish before the door is used.
        w.Until(() => door.transform.GetChild(0).Find("CenterToRay") == null);
        return door;
    }

    static Material Mat(GameObject go, string path = null)
    {
        // Renderer.material returns the renderer's own material instance, so the values read are
        // those of that one face.
        return (path == null ? go.transform : go.transform.Find(path)).GetComponent<Renderer>().material;
    }

    [Fact]
    public void FailedDownloadToastsAndDropsOnlyWhatWaitedForThisProduct()
    {
        using (World w = Design(out DownloadAndCreateAssect d))
        {
            // One box is placed under Door1 in each of the three loading dictionaries, and the
            // boxes are kept to check later that they were destroyed.
            var boxes = new[] { d._2DLoadingBoxDic, d._3DLoadingBoxDic, d.loadingBoxs }.Select(t => t[Door1] = new GameObject("box")).ToArray();
            // Door1 waits under its "_3D" key for the failing product, while door-2 waits for
            // another product.
            d.waitingLoadDic[Door1 + "_3D"] = "P-door";
            d.waitingLoadDic["door-2"] = "P-other";
            d._doorDtoDic[Door1] = new DownloadAndCreateAssect.WallHoleData();
            d._doorDtoDic["door-2"] = new DownloadAndCreateAssect.WallHoleData();
            var door = new Products { ID = "P-door", proSort = ProduceSortList.defaultMenID };

            d.downloadAssetEnd(door, null, true, Door1);
            d.downloadAssetEnd(door, null, true, "door-2");
            // One frame lets the destroy of the boxes take effect.
            w.Run("frames 1");

            Assert.Equal("产品下载失败", w.Tip());
            Assert.False(d.waitingLoadDic.ContainsKey(Door1 + "_3D"));
            Assert.Equal("P-other", d.waitingLoadDic["door-2"]);
            // Unity's == reports a destroyed object as null.
            Assert.All(boxes, b => Assert.True(b == null));
            Assert.False(d._2DLoadingBoxDic.ContainsKey(Door1) || d._3DLoadingBoxDic.ContainsKey(Door1) || d.loadingBoxs.ContainsKey(Door1));
            // Both hole entries are gone, door-2's too, although its waiting entry stays.
            Assert.Empty(d._doorDtoDic);
        }
    }

    [Fact]
    public void FinishedDownloadMarksTheGroupAndBuildsBySort()
    {
        using (World w = Design(out DownloadAndCreateAssect d))
        {
            RoomWallDto wall = Wall("wall-1", 0);
            ShareMethods.currentProgramData.RoomList.Add(new RoomDto { gUID = "room-1" });
            // Each finished download removes its product ID from the group list, so after all five
            // the list is empty.
            d.groupDownloadProIDs.AddRange(new[] { "P-door", "P-paper", "P-floor", "P-ceil", "P-sofa" });

            GameObject door = Door(w, d, Door1, "wall-1");
            // The guid "wall-1_B" sends wallpaper to face B of wall-1.
            d.downloadAssetEnd(new Products { ID = "P-paper", proSort = ProduceSortList.defaultQiangZhiID }, null, false, "wall-1_B");
            // Floor and ceiling share room-1's guid; the sort alone decides whether FloorTex or
            // CeilingTex is set.
            d.downloadAssetEnd(new Products { ID = "P-floor", proSort = ProduceSortList.defaultDiBanID }, null, false, "room-1");
            d.downloadAssetEnd(new Products { ID = "P-ceil", proSort = ProduceSortList.defaultKouBan }, null, false, "room-1");
            // Only the sofa needs a waiting entry here; Door registers its own.
            d.waitingLoadDic["sofa-1"] = "P-sofa";
            d.downloadAssetEnd(new Products { ID = "P-sofa", proSort = ProduceSortList.defaultCommon }, null, false, "sofa-1");
            w.Run("frames 1");

            Assert.Empty(d.groupDownloadProIDs);
            Assert.Empty(d.waitingLoadDic);
            Assert.Empty(d._doorDtoDic);
            Assert.Equal("wall-1", door.transform.parent.name);
            Assert.Equal("P-paper", wall.WallMeshBTex.ProductID);
            Assert.Equal("P-floor", ShareMethods.currentProgramData.RoomList[0].FloorTex.ProductID);
            Assert.Equal("P-ceil", ShareMethods.currentProgramData.RoomList[0].CeilingTex.ProductID);
            // A common product is placed under productParent as guid/productID.
            Assert.NotNull(GlobalObject.productParent.transform.Find("sofa-1/P-sofa"));
        }
    }

    [Fact]
    public void OpeningMasksItsWallOnceWithTheFullOutline()
    {
        using (World w = Design(out DownloadAndCreateAssect d))
        {
            // Neither at the world origin nor well away from it: the outline rays must all count.
            Wall("wall-1", 2f);
            Transform model = Door(w, d, Door1, "wall-1").transform.GetChild(0);
            GameObject wall = CHouse3D.all3DWallParent[0];
            Transform mask = model.Find("GetMeshPar");

            // The built mask mesh must have exactly 361 vertices.
            Assert.Equal(361, mask.Find("MaskMesh").GetComponent<MeshFilter>().mesh.vertices.Length);
            Transform copy = mask.Find("OrginMeshObj");
            // The glass outline copy is flattened to zero height on its y axis.
            Assert.Equal(0f, copy.localScale.y);
            Assert.Equal("Custom/Glass", Mat(copy.gameObject).shader.name);
            // First masked wall: stencil 2, with the copy at queue 2000 and the wall faces at
            // 2001, so in Unity's queue order the copy is drawn before the faces.
            Assert.Equal(new[] { 2, 2000 }, new[] { Mat(copy.gameObject).GetInt("_Stencil"), Mat(copy.gameObject).renderQueue });
            foreach (string part in new[] { "WallMesh_A", "WallMesh_B", "TiJiaoXian_a" })
            {
                Assert.Equal(new[] { 2, 2001 }, new[] { Mat(wall, part).GetInt("_Stencil"), Mat(wall, part).renderQueue });
            }
            Assert.Equal(2001, Mat(model.GetChild(1).gameObject).renderQueue);
            // The model's second child draws at the wall's queue and has no MeshCollider.
            Assert.Null(model.GetChild(1).GetComponent<MeshCollider>());

            // A second run changes nothing.
            var again = (IEnumerator)typeof(DownloadAndCreateAssect).GetMethod("MakeWallHoleMeshCreateGObj", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { model.parent.gameObject });
            d.StartCoroutine(again);
            w.Run("frames 3");
            // The counters hold the next free values after one wall (3 and 2003), and a second run
            // leaves them unchanged.
            Assert.Equal(new[] { 3, 2003 }, new[] { d.Stencil, d.RenderQueen });
            Assert.Single(Enumerable.Range(0, model.childCount), i => model.GetChild(i).name == "GetMeshPar");
            Assert.Single(Enumerable.Range(0, mask.childCount), i => mask.GetChild(i).name == "OrginMeshObj");
            Assert.Equal(2001, Mat(wall, "WallMesh_A").renderQueue);
        }
    }

    [Fact]
    public void EachWallTakesTheNextStencilAndTwoQueueSlotsAndAMovedMaskFollows()
    {
        using (World w = Design(out DownloadAndCreateAssect d))
        {
            Wall("wall-1", 0);
            RoomWallDto wall2 = Wall("wall-2", 5);
            RoomWallDto wall3 = Wall("wall-3", 10);
            // Door 1 masks wall-1 with stencil 2 and queues 2000/2001. Door 2 in the same wall
            // reuses those values, and door 3 gives wall-2 stencil 3 and queues 2002/2003.
            Door(w, d, Door1, "wall-1");
            Transform second = Door(w, d, "door-2", "wall-1").transform.GetChild(0);
            Door(w, d, "door-3", "wall-2");

            // The second door in an already masked wall takes that wall's values; the next wall takes the next ones.
            Material copy2 = Mat(second.Find("GetMeshPar/OrginMeshObj").gameObject);
            Assert.Equal(new[] { 2, 2000 }, new[] { copy2.GetInt("_Stencil"), copy2.renderQueue });
            Assert.Equal(new[] { 3, 2003 }, new[] { Mat(CHouse3D.all3DWallParent[1], "WallMesh_B").GetInt("_Stencil"), Mat(CHouse3D.all3DWallParent[1], "WallMesh_B").renderQueue });
            // Each newly masked wall takes the stencil counter and raises it by 1, and raises the
            // queue counter by 2: two walls take it from 2/2001 to 4/2005.
            Assert.Equal(new[] { 4, 2005 }, new[] { d.Stencil, d.RenderQueen });

            // The second door now stands in wall 3: its mask cuts wall 3.
            d.RefreshWallHoleObj(wall3, "door-2");
            Assert.Equal(new[] { 4, 2005 }, new[] { Mat(CHouse3D.all3DWallParent[2], "WallMesh_A").GetInt("_Stencil"), Mat(CHouse3D.all3DWallParent[2], "WallMesh_A").renderQueue });
            Assert.Equal(new[] { 4, 2004 }, new[] { copy2.GetInt("_Stencil"), copy2.renderQueue });
            Assert.Equal(2005, Mat(second.GetChild(1).gameObject).renderQueue);
            Assert.Equal(new[] { 5, 2007 }, new[] { d.Stencil, d.RenderQueen });
        }
    }
}
