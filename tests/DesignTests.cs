/*
 * Tests the design flow: opening a new or saved design, saving it by hand or by the autosave
 * timer, the error alerts, and reopening from the local cache. NewDesign logs in, picks a client
 * with only a name and GUID, and starts a design. It then fills the engine's program data with a
 * photo, a room, products and an AI room, so saves have something to upload. Saves are driven by
 * scripted UI clicks or by AutoSaveNow, and results are checked in the service's solutions and
 * stored files and in static state on PCController, AutoSave and ShareMethods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LantaviaClient;
using LantaviaService;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DesignTests
{
    // Logs in, selects a new client (not yet on the service) and opens a new design in scene 1 with one local
    // photo "a1" (a1.png, thumbnail a1_s.png), a room, products 101 and 103 and an AI room, as the engine holds them.
    static ClientsResponseData NewDesign(World w)
    {
        w.Login();
        var client = new ClientsResponseData { Name = "王先生", GUID = Guid.NewGuid().ToString() };
        ZFTools.SetCurSelectClientDataJsonStr(client);
        w.PC.BeginNewDesign();
        // The loading text is set as soon as BeginNewDesign runs, but the program data arrives
        // later, hence the wait.
        Assert.Equal("进入设计...", LoadingPanel.loadingPanel.loadingText.text);
        Assert.True(w.Until(() => ShareMethods.currentProgramData != null));
        var plan = ShareMethods.currentProgramData;
        // Each file's content is its own name, so Content can later tell which local file the
        // service stored under each URL.
        foreach (string name in new[] { "a1.png", "a1_s.png" })
        {
            File.WriteAllText(Path.Combine(w.PersistentPath, name), name);
        }
        plan.solutionTextures.Add(new SolutionTextureData { gUID = "a1", downLoadUrl = Path.Combine(w.PersistentPath, "a1.png"), SmallImageUrl = Path.Combine(w.PersistentPath, "a1_s.png") });
        plan.RoomList.Add(new RoomDto { gUID = "r1", Products = new List<int> { 101 }, FloorTex = new TexData { ProductID = "103" } });
        plan.RoomProductDtoList.Add(new RoomProductDto { productID = "101" });
        plan.houseLayoutProIDs.Add("103");
        plan.houseAIRoomData = new HouseAIRoomData { AIRoomS = new List<AIRoomData> { new AIRoomData { GUID = "ai1", StyleID = 3 } } };
        return client;
    }

    // The autosave: its timer runs past the interval and the engine saves with saveStatus 0.
    static void AutoSaveNow(World w)
    {
        // Advances frames by one more than the autosave interval so the timer fires, then waits
        // until the save has finished.
        PlayerHost.Frame(AutoSave.autoSaveInterval + 1);
        Assert.True(w.Until(() => !AutoSave.autoSaving));
    }

    static string Content(World w, string url)
    {
        // Stored files are read back as UTF-8 text so they can be compared with the names written
        // into them.
        return System.Text.Encoding.UTF8.GetString(w.Service.GetFile(url));
    }

    [Fact]
    public void NewDesign_OpensSceneOneWithAnUnsavedSolution()
    {
        using (var w = new World())
        {
            NewDesign(w);
            var data = JsonConvert.DeserializeObject<PlayU3DData>(PCController.curHouseLayoutJson);
            // A new design carries -1 as its solution ID and the current range type's string as
            // its company range.
            Assert.Equal(-1, data.houseLayoutSolutionID);
            Assert.Equal(PCController.getCurrentRangeTypeString(), data.UserCompanyRange);
            Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
            Assert.Equal(-1, ShareMethods.currentProgramData.id);
        }
    }

    [Fact]
    public void Save_SaveButtonOpensTheDialogAndSavesWithUploadedUrls()
    {
        using (var w = new World())
        {
            var client = NewDesign(w);
            // The engine's message for going to 3D is sent before opening the menu, because the
            // save button is clicked inside the 3D menu panel.
            w.Run("send UnityToPC _ClickMapGoto3D");
            w.Run("click Canvas/RightBottomPanel/menuTog");
            w.Run("click Canvas/RightBottomPanel/menu3dPanel/saveBtn");
            // saveStatus is 1 while the save dialog is open.
            Assert.Equal(1, PCController.saveStatus);
            Assert.Equal("王先生", PlayerHost.Find("Canvas/SaveWithEditPanel/clientText").GetComponent<Text>().text);
            w.Run("type Canvas/SaveWithEditPanel/nameInput 客厅方案");
            w.Run("click Canvas/SaveWithEditPanel/sureBtn");
            Assert.True(w.Until(() => w.Tip() == "保存成功"));

            Assert.False(PlayerHost.Find("Canvas/SaveWithEditPanel").activeSelf);
            // After a successful save the top save button is usable again and the autosave timer
            // is running.
            Assert.True(PlayerHost.Find("Canvas/TopOpratePanel/saveBtn").GetComponent<Button>().interactable);
            Assert.True(AutoSave.beginAutoSaveTime);
            var saved = w.Service.Solutions.Single();
            Assert.Equal("客厅方案", saved.Name);
            // The client was sent in full and now carries the ID the service gave it.
            Assert.Equal(w.Service.Clients.Single(c => c.GUID == client.GUID).ID, ZFTools.GetCurSelectClientDataJsonStr().ID);
            var photo = ShareMethods.currentProgramData.solutionTextures.Single();
            Assert.Equal("a1.png", Content(w, photo.downLoadUrl));
            // The local photo paths are replaced by uploaded URLs, with downLoadAllUrl equal to
            // downLoadUrl. The thumbnail is stored separately, and its key is its file name
            // without the extension.
            Assert.Equal(photo.downLoadUrl, photo.downLoadAllUrl);
            Assert.Equal("a1_s.png", Content(w, photo.SmallImageUrl));
            Assert.Equal(photo.downLoadUrl, (string)saved.Images.Single()["ImageURL"]);
            Assert.Equal("a1_s", (string)saved.Request["Images"][0]["SmallImageFileKey"]);
            // The AI room goes into the request with its GUID and style ID.
            Assert.Equal(new[] { "ai1 3" }, saved.Request["AIRooms"].Select(r => r["GUID"] + " " + r["StyleID"]));
            // The open design keeps the typed name: the autosave saves it under that name and the cache holds it.
            AutoSaveNow(w);
            Assert.Equal("客厅方案", w.Service.Solutions.Single().Name);
            Assert.Contains("\"name\":\"客厅方案\"", File.ReadAllText(ZFTools.GetTemporaryTxtPath()));

            // A design begun by the engine takes the selected client and the name saved last.
            w.Run("send UnityToPC _DesignHouseLayoutInfoToPC {\"ProvideVersion\":2}");
            Assert.Equal(client.GUID, ShareMethods.currentProgramData.ClientGUID);
            Assert.Equal("客厅方案", ShareMethods.currentProgramData.name);
            Assert.Equal(2, ShareMethods.currentProgramData.ProviderVersion);
        }
    }

    [Fact]
    public void AutoSave_SavesStraightToTheCloudAndRestartsTheTimer()
    {
        using (var w = new World())
        {
            NewDesign(w);
            AutoSaveNow(w);
            Assert.False(PlayerHost.Find("Canvas/SaveWithEditPanel").activeSelf);
            Assert.Equal("保存成功", w.Tip());
            Assert.True(AutoSave.beginAutoSaveTime);
            // Restarting the timer puts it back below 1 right after the save.
            Assert.True(AutoSave.autoSaveCurTimer < 1);
            var saved = w.Service.Solutions.Single();
            Assert.StartsWith("效果图", saved.Name);
            // Only 101 is recorded as a product, though 103 is also referenced as the floor
            // texture and in the layout list.
            Assert.Equal(new[] { 101 }, saved.ProductIDs);
            // The layout file went up under the design's GUID.
            Assert.Contains(ShareMethods.currentProgramData.gUID, saved.JsonUrl);
        }
    }

    [Fact]
    public void LocalSaveErrorShowsA5100AndExitClearsTheDesign()
    {
        using (var w = new World())
        {
            NewDesign(w);
            // A null room makes the local save fail. The alert shows code A5100 and nothing
            // reaches the service.
            ShareMethods.currentProgramData.RoomList.Add(null);
            AutoSaveNow(w);
            Assert.Contains("[A5100]", PlayerHost.Find("Canvas/GlobalAlterPanel/contentText").GetComponent<Text>().text);
            Assert.Empty(w.Service.Solutions);
            // The alert's right button exits the design: it clears the program data, stops the
            // timer, resets saveStatus to 0 and sets backExitDesign.
            w.Run("click Canvas/GlobalAlterPanel/rightBtn");
            Assert.Null(ShareMethods.currentProgramData);
            Assert.False(AutoSave.beginAutoSaveTime);
            Assert.Equal(0, PCController.saveStatus);
            Assert.True(PCController.backExitDesign);
        }
    }

    [Fact]
    public void ServerErrorCodes()
    {
        using (var w = new World())
        {
            NewDesign(w);
            // With the service stopped, the autosave fails with C5600 but the timer keeps running.
            w.Service.Stop();
            AutoSaveNow(w);
            Text content = PlayerHost.Find("Canvas/GlobalAlterPanel/contentText").GetComponent<Text>();
            Assert.Contains("[C5600]", content.text);
            Assert.True(AutoSave.beginAutoSaveTime);

            var error = new defaultData { ErrorMessage = "boom" };
            // With the third argument true, a plain message gives the code C5601 in an alert.
            // Without it, the message itself is returned and shown as a tip.
            Assert.Equal("C5601", w.PC.toServerErrorAlert(error, "GetFilterData", true));
            Assert.Contains("[C5601]", content.text);
            Assert.Equal("boom", w.PC.toServerErrorAlert(error, "GetFilterData"));
            Assert.Equal("boom", w.Tip());
            error.ErrorMessage = "前方拥挤，请稍后";
            // For this particular message, even with the flag set, the message is returned and
            // shown as a tip instead of a code.
            Assert.Equal(error.ErrorMessage, w.PC.toServerErrorAlert(error, "SaveHouseLayoutSolution", true));
            Assert.Equal(error.ErrorMessage, w.Tip());
        }
    }

    [Fact]
    public void SaveOutsideSceneOneRefreshesThePersonalCentre()
    {
        using (var w = new World())
        {
            NewDesign(w);
            AutoSaveNow(w);
            var dto = ShareMethods.currentProgramData;
            // Leaves the design for the home view; two frames let the scene change before the save
            // outside scene 1.
            w.Run("send UnityToPC __BackToIosView");
            w.Run("frames 2");
            // The save panel's result GUID is set to the design's, so the save is taken as a save
            // of this solution.
            UIManger.Instance.OpenPanel<SaveWithSolutionPanel>().Result.GUID = dto.gUID;
            dto.name = "主卧方案";
            w.PC.saveHouseLayoutSolution(dto, ZFTools.GetCurSelectClientDataJsonStr(), new List<string>());
            var view = UIManger.Instance.OpenPanel<ViewSolutionsDetailsPanel>();
            Assert.True(w.Until(() => view.gameObject.activeSelf && view.nameText.text == "主卧方案"));
            Assert.Equal("保存成功", w.Tip());
            var list = UIManger.Instance.OpenPanel<PersonHomePanel>().personSolutionGameObject.GetComponent<PersonSoluionPanel>();
            Assert.True(w.Until(() => list.Solutions != null && list.Solutions.IsOperationSuccess));
        }
    }

    [Fact]
    public void OpenSavedDesign_PatchesFromTheRecordAndStoresProducts()
    {
        using (var w = new World())
        {
            NewDesign(w);
            AutoSaveNow(w);
            string gUID = ShareMethods.currentProgramData.gUID;
            var saved = w.Service.Solutions.Single();
            saved.Name = "改名方案";
            foreach (int status in new[] { 1, 6 })
            {
                saved.Status = status;
                var detail = w.Ask<GetHouseLayoutSolutionDetailReponseResultData>(cb => w.PC.personGetHouseLayoutSolutionDetails(ZFTools.GetCustomerID(), gUID, (o, d) => cb(o, d)));
                // Clearing the data first makes the wait below end only when the reopened design
                // has loaded.
                ShareMethods.currentProgramData = null;
                w.PC.OpenExistingDesign(detail.Result, saved.ID, 2);
                Assert.True(w.Until(() => ShareMethods.currentProgramData != null));
                var plan = ShareMethods.currentProgramData;
                // The name comes from the service record, renamed after the save, not from the
                // open design.
                Assert.Equal("改名方案", plan.name);
                Assert.Equal((string)saved.Images.Single()["SmallImageURL"], plan.solutionTextures.Single().SmallImageUrl);
                // Status 3 or 6 opens a new copy (SaveStatus 1); otherwise the caller's state is kept.
                Assert.Equal(status == 6 ? 1 : 2, plan.SaveStatus);
            }
            // Model IDs are stored for 101 and 103, the products the design uses; 102 is not in
            // the design and yields none.
            Assert.Equal(new List<string> { "101", "103" }, PCDatabase.pcDatabase.getProModelIDByProIDs(new List<string> { "101", "102", "103" }));
        }
    }

    [Fact]
    public void OpenTemporary_OpensTheCacheFetchingOnlyMissingProducts()
    {
        using (var w = new World())
        {
            NewDesign(w);
            // A texture replacement's product is fetched from the opened design, not from the one open before.
            ShareMethods.currentProgramData.roomProSubTexs.Add(new RoomProductSubTexture { productID = "105" });
            AutoSaveNow(w);
            string gUID = ShareMethods.currentProgramData.gUID;
            // The autosave also writes the design to the local cache file.
            Assert.True(File.Exists(w.PC.pcTemporaryPath));
            // Product 101 is stored beforehand, so opening the cache has to fetch only 103 and
            // 105.
            PCDatabase.pcDatabase.insertProductByServiceResponseDatas(new List<ServiceResponseProductData> { new ServiceResponseProductData { ID = 101 } }, false);
            ShareMethods.currentProgramData = null;
            w.Run("send PCController OpenTemporary");
            Assert.True(w.Until(() => ShareMethods.currentProgramData != null));
            Assert.Equal(gUID, ShareMethods.currentProgramData.gUID);
            // A design opened with its data skips the draw-way chooser.
            Assert.False(PlayerHost.Find("Canvas/DrawWayPanel").activeSelf);
            Assert.Equal(new List<string> { "101", "103", "105" }, PCDatabase.pcDatabase.getProModelIDByProIDs(new List<string> { "101", "103", "105" }));

            // With every product stored nothing is requested, so the cache opens with the service gone.
            w.Service.Stop();
            ShareMethods.currentProgramData = null;
            w.Run("send PCController OpenTemporary");
            Assert.True(w.Until(() => ShareMethods.currentProgramData != null));
        }
    }

    [Fact]
    public void SolutionList_ListsAndDeletesWhatWasSaved()
    {
        using (var w = new World())
        {
            NewDesign(w);
            AutoSaveNow(w);
            string gUID = ShareMethods.currentProgramData.gUID;
            // The list request succeeds, and deleting by the design's GUID leaves the service with
            // no solutions.
            var list = w.Ask<GetHouseLayoutSolutionResponseResultData>(cb => w.PC.personGetHouseLayoutSolutions(new GetHouseLayoutSolutionsRequestData(), (o, d) => cb(o, d)));
            Assert.True(list.IsOperationSuccess);
            var deleted = w.Ask<DeleteHouseLayoutSolutionReponseResultData>(cb => w.PC.personDeleteHouseLayoutSolution(ZFTools.GetCustomerID(), gUID, (o, d) => cb(o, d)));
            Assert.True(deleted.IsOperationSuccess);
            Assert.Empty(w.Service.Solutions);
        }
    }
}
