/*
 * Exercises PCController's catalogue, favourite, quotation-order and assorted account requests
 * against World's test service. Each test checks the parsed results and the records the service
 * keeps. Most calls go through Ok, which fails the test on a transport failure or a refusal. The
 * last test covers failures: a refusal before login, then requests after the service stops. Their
 * error messages start with the request's name and " :", a per-row tag is still handed back, and a
 * failed menu fetch shows a tip and leaves the existing menu file untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LantaviaClient;
using LitJson;
using Xunit;

public class CatalogueTests
{
    // A request that must reach the service and come back with its success flag.
    static T Ok<T>(World w, Action<Action<bool, T>> send) where T : defaultData
    {
        // w.Ask sends the request and returns what its callback received, while w.LastOk holds
        // that callback's bool.
        T answer = w.Ask(send);
        Assert.True(w.LastOk);
        // The service's ErrorMessage is the assertion's user message, so a refusal shows the
        // service's reason in the test failure.
        Assert.True(answer.IsOperationSuccess, answer.ErrorMessage);
        return answer;
    }

    [Fact]
    public void CatalogueRequestsComeBackParsedAndTheMenuIsWrittenToItsFile()
    {
        using (var w = new World())
        {
            w.Login();
            PCController pc = w.PC;
            GetProductDetailsResponseData details = null;
            // The call returns a non-null value at once, and its result comes later through the
            // callback. details is set only on success, so the wait ends only when the products
            // actually arrived.
            Assert.NotNull(pc.GetProductDetailController(new List<string> { "101", "104" }, (ok, d) => details = ok ? d : null));
            Assert.True(w.Until(() => details != null));
            // Products come back in the order they were requested.
            Assert.Equal(new[] { 101, 104 }, details.Result.Products.Select(p => p.ID));
            Assert.Equal(6, Ok<GetProductDetailsResponseData>(w, cb => pc.personGetProducts(new GetProductsRequestData(), (o, d) => cb(o, d))).Result.Products.Count);
            // The extra argument is a tag returned unchanged as userInfoStr, letting a caller
            // match an answer to the row that asked. The last test shows it is returned on failure
            // too.
            ProductSummariesReponseData summaries = Ok<ProductSummariesReponseData>(w, cb => pc.personGetProductSummaries(new GetProductsRequestData(), (o, d) => cb(o, d), "row-3"));
            Assert.Equal("row-3", summaries.userInfoStr);
            Assert.Equal(6, summaries.Result.RecordCount);
            // The first summary's DefaultFinallyPrice comes from the service's product data,
            // 3999.0.
            Assert.Equal(3999.0, summaries.Result.Products[0].DefaultFinallyPrice);
            Ok<GetRecommedProductResulstData>(w, cb => pc.GetRecommedProducts(1001, 101, 1, (o, d) => cb(o, d)));
            Ok<GetClientMeunMateResponseData>(w, cb => pc.personGetClientMenuMataData(1001, (o, d) => cb(o, d)));
            Ok<GetFilterDataResponseData>(w, cb => pc.getFilterData(2, (o, d) => cb(o, d)));
            Ok<CategoryConfigResponseData>(w, cb => pc.personGetCategory((o, d) => cb(o, d)));
            Ok<ProductCategoryABCsReposneData>(w, cb => pc.personProductCategoryABCs(1001, 0, "false", (o, d) => cb(o, d)));
            Ok<CategoryMetaReponseData>(w, cb => pc.personCategoryMeta(0, 2, (o, d) => cb(o, d)));
            Ok<GetRoomTypesResponseData>(w, cb => pc.personProductGetRoomTypes(1001, 1, (o, d) => cb(o, d)));
            Ok<GetAIRoomsReponseResultData>(w, cb => pc.personGetAIRooms(1001, null, 1, 1, (o, d) => cb(o, d)));
            Ok<AIRoomTypeReponseResultData>(w, cb => pc.personGetAIRoomTypes((o, d) => cb(o, d)));
            Assert.Equal(3, Ok<MaterialCategoryReponseResultData>(w, cb => pc.personGetMaterialCategories(null, (o, d) => cb(o, d))).Result.Count);
            Assert.Equal(3, Ok<MaterialsReponseResultData>(w, cb => pc.personGetMaterials(0, 1, 10, 0, "", (o, d) => cb(o, d))).Result.Materials.Count);
            // The answer for price entries 5101 and 5103 lists products 101 and 103, and the
            // second entry's CanSellStockCount is false.
            var prices = Ok<GetProductSalePriceDetailsResponseData>(w, cb => pc.GetProductSalePriceDetails(new List<int> { 5101, 5103 }, (o, d) => cb(o, d))).Result;
            Assert.Equal(new[] { 101, 103 }, prices.Select(p => p.ProductID));
            Assert.False(prices[1].CanSellStockCount);
            Ok<ProductModelQCTestSuccessResponseData>(w, cb => pc.personProductModelQCTestSuccess(101, (o, d) => cb(o, d)));
            Ok<ProductModelQCTestFailedResponseData>(w, cb => pc.personProductModelQCTestFailed(102, "no texture", (o, d) => cb(o, d)));
            // Each QC record is printed as product, pass flag and note. A passing test stores an
            // empty note, hence the trailing space in "101 True ".
            Assert.Equal(new[] { "101 True ", "102 False no texture" }, w.Service.QCResults.Select(q => q["ProductID"] + " " + q["Passed"] + " " + q["Note"]));

            // GetClientMenuData returns nothing; its result shows only as the file at
            // clientMenuPath. The file is parsed back into the response type: three top-level
            // entries, the second with two children.
            pc.GetClientMenuData();
            Assert.True(w.Until(() => File.Exists(PCController.clientMenuPath)));
            var menu = JsonMapper.ToObject<GetClientMeunMateResponseData>(File.ReadAllText(PCController.clientMenuPath)).Result;
            Assert.Equal(new[] { "户型", "产品", "材料" }, menu.Select(m => m.Name));
            Assert.Equal(2, menu[1].Children.Count);
        }
    }

    [Fact]
    public void FavouritesAddedAreListedAndRemovedAreGone()
    {
        using (var w = new World())
        {
            w.Login();
            PCController pc = w.PC;
            // mine re-queries the service on every call, so each assertion sees the favourites as
            // they are then.
            Func<IEnumerable<int>> mine = () => Ok<GetProductDetailsResponseData>(w, cb => pc.personGetCustomerMiniProducts(new GetCustomerMiniProductsRequestData(), (o, d) => cb(o, d))).Result.Products.Select(p => p.ID);
            Ok<defaultData>(w, cb => pc.personAddFavorite(1001, 1, 101, (o, d) => cb(o, d)));
            Ok<defaultData>(w, cb => pc.personAddFavorite(1001, 1, 103, (o, d) => cb(o, d)));
            Assert.Equal(new[] { 101, 103 }, mine());
            Ok<DelFavoriteResponeData>(w, cb => pc.personDelFavorite(1001, 1, 101, (o, d) => cb(o, d)));
            Assert.Equal(new[] { 103 }, mine());

            var groups = new List<string>();
            // Creates two groups, one per style GUID, each holding products 101 and 102 and sent
            // with its own key list.
            foreach (string style in new[] { "style-a", "style-b" })
            {
                var request = new RequestFavoriteGroupsData
                {
                    CustomerID = 1001,
                    groupList = new List<RequestGroupsData> { new RequestGroupsData { GUID = style } },
                    groupProList = new List<RequestGroupsProductsData> { new RequestGroupsProductsData { productID = 101 }, new RequestGroupsProductsData { productID = 102 } }
                };
                var added = Ok<FavoriteGroupsReponseResultData>(w, cb => pc.personFavrioutGroups(request, new List<string> { "key-" + style }, (o, d) => cb(o, d)));
                // GroupGUID echoes the style GUID from the request. RelationGUID names the new
                // relation, and the later detail and remove calls use it.
                Assert.Equal(style, added.GroupRelation.GroupGUID);
                groups.Add(added.GroupRelation.RelationGUID);
            }
            Func<IEnumerable<string>> listed = () => Ok<GetFavoriteGroupsReponseResultData>(w, cb => pc.personFavriouAllGroups(1, (o, d) => cb(o, d))).FavoriteGroupRelation.Select(g => g.GUID);
            // The listing returns the relations in the order they were created.
            Assert.Equal(groups, listed());
            var detail = Ok<FavrioutGroupsDetailReponseData>(w, cb => pc.personGroupsDetail(groups[0], (o, d) => cb(o, d))).Result;
            Assert.Equal(new[] { 101, 102 }, detail.CoreProducts.Select(p => p.ID));
            Assert.Equal("style-a", detail.FavoriteGroups[0].GUID);
            Assert.Equal(2, Ok<FavrioutGroupsDetailReponseData>(w, cb => pc.personGroupsDetailOnline(groups[1], (o, d) => cb(o, d))).Result.FavoriteGroupProducts.Count);
            // Removing the first relation leaves only the second in the listing.
            Ok<RemoveFavoriteReponseResulteData>(w, cb => pc.personRemoveFavrioutGroups(groups[0], (o, d) => cb(o, d)));
            Assert.Equal(new[] { groups[1] }, listed());

            var solution = new Backend.Solution { ID = 7, CustomerID = 1001, GUID = "solution-7" };
            // The solution is put straight into the service's list, so only the favourite toggle
            // by GUID is tested.
            w.Service.Solutions.Add(solution);
            Ok<defaultAddData>(w, cb => pc.personFavrioutRoomSolution("solution-7", true, (o, d) => cb(o, d)));
            Assert.True(solution.Favourite);
            Ok<defaultAddData>(w, cb => pc.personFavrioutRoomSolution("solution-7", false, (o, d) => cb(o, d)));
            Assert.False(solution.Favourite);
        }
    }

    [Fact]
    public void QuotationOrdersSavedAreListedExportedAndDeletedAreGone()
    {
        using (var w = new World())
        {
            w.Login();
            PCController pc = w.PC;
            Ok<defaultAddData>(w, cb => pc.personSaveQuotationOrder2V(new SaveQuotationOrder2VReqeustData(), new List<string> { "sofa" }, (o, d) => cb(o, d)));
            Ok<defaultAddData>(w, cb => pc.personSaveQuotationOrder2V(new SaveQuotationOrder2VReqeustData(), new List<string> { "bed" }, (o, d) => cb(o, d)));
            // Each saved order keeps its key list as sent, and the orders are kept in save order.
            Assert.Equal(new[] { "sofa", "bed" }, w.Service.Orders.Select(o => (string)o["Keys"][0]));
            Ok<GetQuotationOrderReponseData>(w, cb => pc.personGetQuotationOrder("", "", 1, 10, (o, d) => cb(o, d)));
            // The first order's GUID is used to export and then delete it, leaving one order.
            string guid = (string)w.Service.Orders[0]["GUID"];

            Ok<defaultAddData>(w, cb => pc.personExportOrder(guid, "client@example.com", (o, d) => cb(o, d)));
            Assert.Equal("client@example.com", (string)w.Service.Exports.Single()["Email"]);
            Ok<defaultAddData>(w, cb => pc.personDeleteOrder(guid, (o, d) => cb(o, d)));
            Assert.Single(w.Service.Orders);
        }
    }

    [Fact]
    public void OtherRequestsReachTheServiceAndAnUploadedFileIsServed()
    {
        using (var w = new World())
        {
            w.Login();
            PCController pc = w.PC;
            Ok<CheckVersionReposneData>(w, cb => pc.checkVersion((o, d) => cb(o, d)));
            Ok<GetIntroductionReponseData>(w, cb => pc.personGetIntroduction((o, d) => cb(o, d)));
            Ok<GetReminderReponseResultData>(w, cb => pc.personGetReminder(new GetReminderRequestData(), 1, (o, d) => cb(o, d)));
            Ok<defaultData>(w, cb => pc.personReadReminder(2, (o, d) => cb(o, d)));
            // Marking reminder 2 as read is recorded on the service.
            Assert.Equal(new[] { 2 }, w.Service.ReadReminders);
            Ok<GetCoinCostHistoryReponseResultData>(w, cb => pc.personGetCoinHistory(new GetCustomerCoinHistoryRequestData(), (o, d) => cb(o, d)));
            Ok<GetUpgradeFeeConfsReponseResultData>(w, cb => pc.personGetFeeConfs(1001, (o, d) => cb(o, d)));
            Ok<MemberShipGetQCUrlReponseResultData>(w, cb => pc.personMemberShipQCUrl(1001, "", 3, (o, d) => cb(o, d)));
            Assert.Equal(2, Ok<GetCommunityReponseResultData>(w, cb => pc.personalCommunityNames("西", "杭州", (o, d) => cb(o, d))).Result.Count);
            Assert.Equal(2, Ok<SolutionJsonsReponseResultData>(w, cb => pc.personalSolutionJson("西湖花园", "", 1, 20, (o, d) => cb(o, d))).Result.SolutionJsons.Count);
            Assert.Equal(2, Ok<CompanyMiniLogosReponseResultData>(w, cb => pc.personCompanyLogos((o, d) => cb(o, d))).Result.Count);
            Ok<defaultAddData>(w, cb => pc.personIdentityType(2, (o, d) => cb(o, d)));
            Ok<defaultAddData>(w, cb => pc.personIdentityAddress("西湖区 1 号", (o, d) => cb(o, d)));
            Ok<defaultAddData>(w, cb => pc.personIdentityName("Li Wei", (o, d) => cb(o, d)));
            // Each identity request changes one field of the current account, so the three are
            // joined and compared at once.
            Assert.Equal("2 西湖区 1 号 Li Wei", w.Service.Current.IdentityType + " " + w.Service.Current.Address + " " + w.Service.Current.Name);
            Ok<ExecutionLogStartResponseResultData>(w, cb => pc.personExecutionLogStart((o, d) => cb(o, d)));
            // Starting a log creates the single record. Ending it with that record's ID sets
            // EndedOn on the same record.
            int log = (int)w.Service.ExecutionLogs.Single()["ID"];
            Ok<ExecutionLogEndResponseResultData>(w, cb => pc.personExecutionLogEnd(log, (o, d) => cb(o, d)));
            Assert.NotNull((string)w.Service.ExecutionLogs.Single()["EndedOn"]);

            // A small file is written under the persistent path. The scan and the upload both read
            // it from there.
            string plan = Path.Combine(w.PersistentPath, "plan.png");
            byte[] bytes = { 137, 80, 78, 71, 1, 2, 3 };
            File.WriteAllBytes(plan, bytes);
            var scan = Ok<ScanCoreHouseLayoutDiagramReponseData>(w, cb => pc.personScanHouseLayoutDiagram(plan, 2, (o, d) => cb(o, d))).Result;
            Assert.Equal(2, scan.AppliedScanType);
            // The scan's JSON carries a SourceImageUrl field, and the scan type sent (2) comes
            // back as AppliedScanType.
            Assert.Contains("SourceImageUrl", scan.Json);
            var uploaded = Ok<UploadFilesReponseData>(w, cb => pc.personUploadFiles(plan, "plan.png", (o, d) => cb(o, d))).Result.Single();
            Assert.Equal("plan.png", uploaded.ClientFileName);
            // The service returns the exact uploaded bytes at the URL it gave back.
            Assert.Equal(bytes, w.Service.GetFile(uploaded.FileUrl));
        }
    }

    [Fact]
    public void FailedRequestsGiveFalseWithThePrefixedEnvelopeAndHandBackTheTag()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            // Before any login the request reaches the service (LastOk true) and is refused. The
            // message prefix names GetCustomerMiniProductsOnline, not the method called.
            var refused = w.Ask<GetProductDetailsResponseData>(cb => pc.personGetCustomerMiniProducts(new GetCustomerMiniProductsRequestData(), (o, d) => cb(o, d)));
            Assert.True(w.LastOk);
            Assert.Equal("GetCustomerMiniProductsOnline :Not logged in", refused.ErrorMessage);
            string menu = PCController.clientMenuPath;
            Directory.CreateDirectory(Path.GetDirectoryName(menu));
            // A known menu file is written first, so the failed menu fetch later can be shown to
            // leave it untouched.
            File.WriteAllText(menu, "old menu");

            w.Service.Stop();
            var products = w.Ask<GetProductDetailsResponseData>(cb => pc.personGetProducts(new GetProductsRequestData(), (o, d) => cb(o, d)));
            Assert.False(w.LastOk);
            Assert.False(products.IsOperationSuccess);
            Assert.StartsWith("GetProducts :", products.ErrorMessage);
            // After the prefix there must be some error text, not just the request name.
            Assert.True(products.ErrorMessage.Length > "GetProducts :".Length);
            var summaries = w.Ask<ProductSummariesReponseData>(cb => pc.personGetProductSummaries(new GetProductsRequestData(), (o, d) => cb(o, d), "row-9"));
            Assert.False(w.LastOk);
            Assert.Equal("row-9", summaries.userInfoStr);
            Assert.StartsWith("GetProductSummaries :", summaries.ErrorMessage);
            GetProductDetailsResponseData details = null;
            // This time details is set only on failure, so the wait ends when the error arrives.
            pc.GetProductDetailController(new List<string> { "101" }, (ok, d) => details = ok ? null : d);
            Assert.True(w.Until(() => details != null));
            Assert.StartsWith("GetProductDetails :", details.ErrorMessage);
            var filter = w.Ask<GetFilterDataResponseData>(cb => pc.getFilterData(2, (o, d) => cb(o, d)));
            Assert.False(w.LastOk);
            Assert.False(filter.IsOperationSuccess);

            pc.GetClientMenuData();
            // The failed menu fetch is reported as a tip containing the connection error, and the
            // old file keeps its content.
            Assert.True(w.Until(() => w.Tip() != null));
            Assert.Contains("Connection refused", w.Tip());
            Assert.Equal("old menu", File.ReadAllText(menu));
        }
    }
}
