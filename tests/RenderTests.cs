using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using LantaviaClient;

public class RenderTests
{
    /// <summary> A VIP's new design in 3D with a clicked room; range 1 is home mode, 0 office. </summary>
    static World Design(int range, int coins = 0)
    {
        var w = new World();
        w.Service.SetVip(true);
        // The coin balance defaults to 0, so every paid type is refused unless coins are given.
        w.Service.SetRenderCoins(coins);
        w.Login();
        // The range mode is set before BeginDesign so the design opens in that mode.
        PCController.CurrentRangeType = range;
        w.BeginDesign();
        // Waits until the spotlights have been loaded, before going to 3D.
        Assert.True(w.Until(() => RoomStyleAndType.Instance.SpotLightList.Count > 0));
        w.Run("send UnityToPC _ClickMapGoto3D");
        // The room is added and made the clicked room after entering 3D; submitted tasks carry
        // this room's gUID.
        ShareMethods.currentProgramData.RoomList.Add(new RoomDto { gUID = "room-1", name = "客厅" });
        ShareMethods.currentClickRoomGUID = "room-1";
        return w;
    }

    static T Win<T>() where T : UIBase
    {
        return UIBaseManger.GetWindow<T>();
    }

    /// <summary> The type list opened from the 3D menu, with the fees and the balance in. </summary>
    static Transform OpenTypes(World w)
    {
        w.Run("click Canvas/RightBottomPanel/menuTog");
        w.Run("click Canvas/RightBottomPanel/menu3dPanel/renderBtn");
        w.Run("click Canvas/RenderImagePanel/renderBtn");
        // The entries are the children of the type panel's parent transform.
        Transform list = Win<RenderImageTypePanel>().parent;
        Assert.True(w.Until(() => list.childCount > 0));
        // The extra frames give the fee and balance texts time to be filled in.
        w.Run("frames 20");
        return list;
    }

    static string[] Entries(Transform list)
    {
        // Each entry reads as "name type fee", for example "2 2048*1536 2渲染币".
        return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i))
            .Select(e => e.name + " " + e.Find("type").GetComponent<Text>().text + " " + e.Find("coin").GetComponent<Text>().text).ToArray();
    }

    /// <summary> Office mode: the free type submitted from StartRenderPanel; the service's task. </summary>
    static Backend.RenderTask Submit(World w)
    {
        OpenTypes(w);
        // The entry named "1" is the free 800*600 type.
        w.Run("click Canvas/RenderImageTypePanel/parent/1");
        w.Run("click Canvas/StartRenderPanel/renderBtn");
        // Submission adds one placeholder picture and sets the render flag; Single below also
        // requires exactly one task at the service.
        Assert.True(w.Until(() => ShareMethods.currentProgramData.solutionTextures.Count == 1 && RoomStyleAndType.Instance.IsRender));
        return w.Service.Renders.Single();
    }

    /// <summary> A frame of these seconds, which must send a status poll; waits until the service gets it. </summary>
    static void Poll(Backend.RenderTask task, float seconds = 6)
    {
        // The status is read before the frame so any change proves a poll reached the service.
        // SpinUntil waits up to ten seconds of real time and returns false if nothing changes.
        int status = task.Status;
        PlayerHost.Frame(seconds);
        Assert.True(SpinWait.SpinUntil(() => task.Status != status, 10000));
    }

    [Fact]
    public void ChoosingARenderListsTheFeesAndOpensTheRenderPanel()
    {
        using (World w = Design(0))
        {
            Transform list = OpenTypes(w);
            // The camera orbit is turned off while the list is open and back on once a type is
            // chosen.
            Assert.False(GlobalObject.camera3D.GetComponent<TBOrbit>().isrotate);
            // Office mode lists four types; with 0 coins only type 1 is affordable.
            Assert.Equal(new[] { "1 800*600 免费", "2 2048*1536 2渲染币", "3 4096*2048 5渲染币", "4 4000*3000 4渲染币" }, Entries(list));

            // Type 2 costs 2 coins against a balance of 0, so it is refused and StartRenderPanel
            // stays closed.
            w.Run("click Canvas/RenderImageTypePanel/parent/2");
            Assert.Equal("渲染币不足，重新选择", w.Tip());
            Assert.False(Win<StartRenderPanel>().gameObject.activeSelf);

            // The free type starts cloud render mode, opens StartRenderPanel with imageType 1 and
            // closes the list.
            w.Run("click Canvas/RenderImageTypePanel/parent/1");
            Assert.True(CUserInterface.userInterface.isCloudRenderStatus);
            Assert.True(Win<StartRenderPanel>().gameObject.activeSelf);
            Assert.Equal(1, Win<StartRenderPanel>().imageType);
            Assert.False(Win<RenderImageTypePanel>().gameObject.activeSelf);
            Assert.True(GlobalObject.camera3D.GetComponent<TBOrbit>().isrotate);
        }
    }

    [Fact]
    public void TheSolriTiaEntryRendersAPanoramaOf6000By3000WhenTheCoinsSuffice()
    {
        using (World w = Design(0, 20))
        {
            // With this company name set, the fourth entry becomes the 6000*3000 panorama type at
            // 15 coins.
            ShareMethods.shareMethods.curCompanyName = "SolriTia";
            Transform list = OpenTypes(w);
            Assert.Equal("3 6000*3000 15渲染币", Entries(list)[3]);
            PlayerHost.Click(list.GetChild(3).gameObject);
            StartRenderPanel start = Win<StartRenderPanel>();
            Assert.True(CSencesController.Instance.isCloudPanorama);
            // 20 coins cover the 15-coin fee, so the panorama type is accepted, its size copied to
            // the panel, and the camera button hidden.
            Assert.Equal(new[] { 3, 6000, 3000 }, new[] { start.imageType, start.curRenderPixelWidth, start.curRenderPixelHeight });
            Assert.False(start.cameraBtn.gameObject.activeSelf);
        }
    }

    [Fact]
    public void HomeModeLeavesThePanoramaOutAndSubmitsThePickedTypeWithRenderBtn()
    {
        using (World w = Design(1))
        {
            Transform list = OpenTypes(w);
            // Home mode lists types 1, 2 and 4; type 3 is left out.
            Assert.Equal(new[] { "1", "2", "4" }, Entries(list).Select(e => e.Split(' ')[0]));
            Assert.True(Win<RenderImageTypePanel>().RenderBtn.gameObject.activeSelf);

            // RenderBtn with nothing chosen only shows a tip.
            w.Run("click Canvas/RenderImageTypePanel/RenderBtn");
            Assert.Equal("请先选择渲染类型", w.Tip());
            // Picking type 2 with 0 coins submits nothing.
            w.Run("click Canvas/RenderImageTypePanel/parent/2");
            Assert.Empty(w.Service.Renders);

            w.Run("click Canvas/RenderImageTypePanel/parent/1");
            w.Run("click Canvas/RenderImageTypePanel/RenderBtn");
            Assert.Equal("开始渲染...", w.Tip());
            Assert.True(w.Until(() => RoomStyleAndType.Instance.IsRender));
            Backend.RenderTask task = w.Service.Renders.Single();
            SolutionTextureData placeholder = ShareMethods.currentProgramData.solutionTextures.Single();
            // The placeholder is linked to the service's task by its CloudRenderID, and
            // StartRenderPanel keeps the placeholder's gUID.
            Assert.Equal(new[] { 1, task.ID }, new[] { task.ImageType, placeholder.CloudRenderID });
            Assert.Equal(placeholder.gUID, Win<StartRenderPanel>().tempGUID);
            Assert.False(Win<RenderImageTypePanel>().gameObject.activeSelf);
        }
    }

    [Fact]
    public void RenderingSubmitsPollsEveryFiveSecondsAndFinishes()
    {
        using (World w = Design(0))
        {
            Backend.RenderTask task = Submit(w);
            // The task carries the design's gUID, the clicked room and the customer ID as a
            // string.
            Assert.Equal(new[] { ShareMethods.currentProgramData.gUID, "room-1", "1001" }, new[] { task.SolutionGUID, task.RoomGUID, task.CustomerID.ToString() });
            Assert.Contains("room-1", task.InputJson);
            Assert.False(CUserInterface.userInterface.isCloudRenderStatus);
            SolutionTextureData placeholder = ShareMethods.currentProgramData.solutionTextures.Single();

            // The library is opened so its progress text can be checked.
            Win<PictureLibraryPanel>().Open(string.Empty);
            // The first poll is taken with a 6-second frame.
            Poll(task);
            // The next poll comes once the frames add up to more than 5 seconds, not before.
            for (int s = 0; s < 5; s++)
            {
                PlayerHost.Frame(1f);
            }
            // Five 1-second frames add up to exactly 5 seconds, and no poll may arrive within 300
            // ms; a sixth second pushes the total past 5 and triggers the next poll.
            Assert.False(SpinWait.SpinUntil(() => task.Status != 1, 300));
            Poll(task, 1);
            // After the second poll the placeholder and the library both show 66%.
            Assert.True(w.Until(() => placeholder.CloudRenderProgress == 66 && Win<PictureLibraryPanel>().progressText.text == "66%"));

            // The third poll finishes the render: the done tip, progress 100, and the render flag
            // cleared.
            Poll(task);
            Assert.True(w.Until(() => w.Tip() == "渲染完成"));
            Assert.Equal(100, placeholder.CloudRenderProgress);
            Assert.Equal("渲染完成", Win<PictureLibraryPanel>().progressText.text);
            Assert.False(RoomStyleAndType.Instance.IsRender);
        }
    }

    [Fact]
    public void AFailedRenderDeletesItsPlaceholderAndStopsPolling()
    {
        using (World w = Design(0))
        {
            Backend.RenderTask task = Submit(w);
            // FailRender makes the next poll report failure, which removes the placeholder and
            // clears the render flag.
            w.Service.FailRender();
            Poll(task);
            Assert.True(w.Until(() => w.Tip() == "渲染失败,请重新尝试."));
            Assert.Empty(ShareMethods.currentProgramData.solutionTextures);
            Assert.False(RoomStyleAndType.Instance.IsRender);
        }
    }

    [Fact]
    public void TheRenderPanelButtonsAndTheEnginesRenderSwitch()
    {
        using (World w = Design(0))
        {
            OpenTypes(w);
            w.Run("click Canvas/RenderImageTypePanel/parent/1");
            // The camera button toggles CameraSettingPanel: the first click opens it and the
            // second closes it.
            w.Run("click Canvas/StartRenderPanel/cameraBtn");
            Assert.True(Win<CameraSettingPanel>().gameObject.activeSelf);
            w.Run("click Canvas/StartRenderPanel/cameraBtn");
            Assert.False(Win<CameraSettingPanel>().gameObject.activeSelf);

            // Closing the render panel ends cloud render mode and shows the top panel again.
            w.Run("click Canvas/StartRenderPanel/closeBtn");
            Assert.False(CUserInterface.userInterface.isCloudRenderStatus);
            Assert.True(Win<TopOpratePanel>().gameObject.activeSelf);

            // Status 0 disables the render button and shows the tip panel; status 1 undoes both.
            w.Run("send UnityToPC _UserSetCloudRenderBtnStatus 0");
            Assert.False(Win<RenderImagePanel>().renderBtn.interactable);
            Assert.True(Win<RenderTipImagePanel>().gameObject.activeSelf);
            w.Run("send UnityToPC _UserSetCloudRenderBtnStatus 1");
            Assert.True(Win<RenderImagePanel>().renderBtn.interactable);
            Assert.False(Win<RenderTipImagePanel>().gameObject.activeSelf);

            // While SwitchCamera is set, status 0 still disables the button but no tip panel is
            // shown.
            Win<RenderImagePanel>().SwitchCamera = true;
            w.Run("send UnityToPC _UserSetCloudRenderBtnStatus 0");
            Assert.False(Win<RenderImagePanel>().renderBtn.interactable);
            Assert.False(Win<RenderTipImagePanel>().gameObject.activeSelf);
        }
    }

    static string[] Lights()
    {
        // Only active items are listed, each as "label type".
        Transform items = Win<RenderImageLightPanel>().pointParent;
        return Enumerable.Range(0, items.childCount).Select(i => items.GetChild(i)).Where(t => t.gameObject.activeSelf)
            .Select(t => t.GetComponentInChildren<Text>().text + " " + t.GetComponent<DragLight>().lightData.LightType).ToArray();
    }

    [Fact]
    public void TheLightPanelListsTheServicesLightsWithoutTheHiddenTypes()
    {
        using (World w = Design(0))
        {
            OpenTypes(w);
            w.Run("click Canvas/RenderImageTypePanel/parent/1");
            w.Run("click Canvas/StartRenderPanel/lightBtn");
            Assert.True(CUserInterface.userInterface.isAddLight);
            // The default view lists a point light (201) and a spot light (202); the area button
            // switches to the 301 type.
            Assert.Equal(new[] { "点光源 201", "聚光灯 202" }, Lights());
            w.Run("click Canvas/RenderImageLightPanel/areaBtn");
            Assert.Equal(new[] { "柔光板 301" }, Lights());

            // Reset empties the list of added lights.
            CHouse3D.cHouse3D.addLights.Add(new GameObject("light"));
            w.Run("click Canvas/RenderImageLightPanel/resetBtn");
            Assert.Empty(CHouse3D.cHouse3D.addLights);
            w.Run("click Canvas/RenderImageLightPanel/completeBtn");
            Assert.False(CUserInterface.userInterface.isAddLight);
            Assert.True(Win<StartRenderPanel>().gameObject.activeSelf);

            w.Run("click Canvas/StartRenderPanel/lightBtn");
            w.Run("click Canvas/RenderImageLightPanel/closeBtn");
            Assert.False(Win<RenderImageLightPanel>().gameObject.activeSelf);
            Assert.True(Win<StartRenderPanel>().gameObject.activeSelf);
        }
    }

    [Fact]
    public void ACreatedLightModeGoesToTheRoomOrToTheWholeDesign()
    {
        using (World w = Design(1))
        {
            w.Run("click Canvas/RightBottomPanel/menuTog");
            w.Run("click Canvas/RightBottomPanel/menu3dPanel/renderBtn");
            w.Run("click Canvas/RenderImagePanel/createLightBtn");
            Transform presets = Win<RenderCreateLightPanel>().LightTrans;
            // The three presets are read from their item nodes by object name.
            Assert.Equal(new[] { "浅色", "深色", "空白模板" }, new[] { "light_1", "light_2", "light_3" }.Select(n => presets.Find(n).GetComponent<RenderImageItemNode>().Text.text));
            // This toggle picks the second preset.
            w.Run("click Canvas/RenderCreateLightPanel/LightTrans/light_2/Toggle");
            CHouse3D.cHouse3D.addLights.Add(new GameObject("light"));
            // In home mode with a room clicked, confirming saves a mode named 我的灯光1 to that room.
            // It also selects the Paint package, clears the added lights, turns cloud light on,
            // selects the new mode in the dropdown and opens the light settings.
            w.Run("click Canvas/RenderCreateLightPanel/ConfirmBtn");

            Assert.Equal("我的灯光1", ShareMethods.currentProgramData.RoomList[0].customerLightModeList.Single().name);
            Assert.Equal(RenderLightPackage.Paint, CHouse3D.cHouse3D.curSelectRenderLightPackage);
            Assert.Empty(CHouse3D.cHouse3D.addLights);
            Assert.True(CHouse3D.cHouse3D.cloudLightOn);
            Dropdown drop = Win<RenderImagePanel>().lightDrop;
            Assert.Equal("我的灯光1", drop.options[drop.value].text);
            Assert.True(Win<RenderImageLightSettingPanel>().gameObject.activeSelf);

            // Once the panel is opened with "BirdView", new modes go to the whole design's list,
            // which starts its own count at 1; with no preset picked, the package ends as Plywood.
            Win<RenderImagePanel>().Open("BirdView");
            for (int i = 0; i < 2; i++)
            {
                w.Run("click Canvas/RenderImagePanel/createLightBtn");
                w.Run("click Canvas/RenderCreateLightPanel/ConfirmBtn");
            }
            Assert.Equal(new[] { "我的灯光1", "我的灯光2" }, ShareMethods.currentProgramData.homeModeCustomerLightModeList.Select(m => m.name));
            Assert.Equal(RenderLightPackage.Plywood, CHouse3D.cHouse3D.curSelectRenderLightPackage);
        }
    }

    [Fact]
    public void TheOtherRenderRequestsReachTheService()
    {
        using (World w = Design(0))
        {
            Backend.RenderTask task = Submit(w);
            // Three polls take the task to completion, as in the polling test.
            for (int i = 0; i < 3; i++)
            {
                Poll(task);
            }
            int id = ZFTools.GetCustomerID();
            // Ask turns a callback request into its response; the render configuration lists six
            // spotlights.
            Assert.Equal(6, w.Ask<GetRenderConfigReponseData>(cb => w.PC.personGetRenderConfig(id, (o, d) => cb(o, d))).Result.SpotLights.Count);
            Assert.True(w.Ask<GetValidResolutionForRenderIDReponseData>(cb => w.PC.personGetValidResolutionForRenderID(id, new List<int> { task.ID }, (o, d) => cb(o, d))).IsOperationSuccess);
            // Rendering again at a new resolution adds a second task at the service.
            Assert.True(w.Ask<RenderWithNewResolutionReponseData>(cb => w.PC.personRenderWithNewResolution(id, task.ID, 1, (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.Equal(2, w.Service.Renders.Count);
            Assert.True(w.Ask<GetRenderImageResponseResultData>(cb => w.PC.personGetRenderImage(id, 0, 1, 10, (o, d) => cb(o, d))).IsOperationSuccess);

            // A client is selected before saving, and the save is complete once the service holds
            // one solution.
            ZFTools.SetCurSelectClientDataJsonStr(new ClientsResponseData { Name = "张三", GUID = "client-1" });
            w.Run("click Canvas/TopOpratePanel/saveBtn");
            w.Run("click Canvas/SaveWithEditPanel/sureBtn");
            Assert.True(w.Until(() => w.Service.Solutions.Count == 1));
            string image = Path.Combine(w.PersistentPath, "render.png");
            // The rendered image is fetched from the service's file store and written locally so
            // it can be uploaded.
            File.WriteAllBytes(image, w.Service.GetFile(task.ImageUrl));
            string guid = ShareMethods.currentProgramData.gUID;
            // The upload is filed under image GUID image-1, which then appears in the saved
            // solution's images.
            Assert.True(w.Ask<UpdateImageWithFilterResponseData>(cb => w.PC.personUpdateImageWithFilter(guid, "image-1", "render.png", "render.png", new List<string> { image }, (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.Contains(w.Service.Solutions[0].Images, i => (string)i["GUID"] == "image-1");

            var pano = w.Ask<RenderHousePanoramaReponseData>(cb => w.PC.personRenderHousePanorama(new RenderHousePanoramaRequestData { CustomerID = id, SolutionGUID = guid, RoomGUID = "room-1", ImageGUID = "image-1", ImageURL = task.ImageUrl }, (o, d) => cb(o, d)));
            // The panorama and tour requests each answer with a URL on the service's base address.
            Assert.StartsWith(w.Service.BaseUrl, pano.Result);
            var images = new List<PanoImagesList> { new PanoImagesList { SmallImageUrl = task.SmallImageUrl, CloudRenderID = task.ID } };
            var tour = w.Ask<GenerateKrPanoNavUrlResultData>(cb => w.PC.PersonGenerateKrPanoNavUrl(new GenerateKrPanoNavUrlRequestData { SolutionGUID = guid, PanoNavName = "漫游", PanoImages = images }, (o, d) => cb(o, d)));
            Assert.StartsWith(w.Service.BaseUrl, tour.Result);
        }
    }
}
