/*
 * Sends each cloud-service call as a JSON POST and returns the answer through callbacks. Each
 * public method packs its arguments into an anonymous object and hands it to Run. Run reads
 * serviceUrl from ServiceConfig.json once, builds the address from the calling method's own name,
 * and starts Post as a coroutine on this component. Post sends the body, then calls ok with the
 * raw response text or fail with a small error envelope, passing userInfoStr through untouched.
 * Parameters that name files go through Upload first, which inlines a local file as base64. The
 * coroutines belong to this component, so disabling or destroying its GameObject stops pending
 * requests, and their callbacks never run.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LantaviaService
{
    /// <summary>
    /// str is the answer's JSON (on failure an envelope {"IsOperationSuccess":false,"ErrorMessage":...});
    /// userInfoStr is the caller's tag handed back unchanged.
    /// </summary>
    public delegate void ServiceCallback(string str, string userInfoStr = "");

    /// <summary>
    /// Client of the cloud service: each method posts its named parameters as JSON to {serviceUrl}api/{MethodName}
    /// and calls back on the main loop.
    /// </summary>
    public class UnityToService : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, and callers reach the instance methods through it. It is null until this
        /// component has woken, and a later instance replaces an earlier one.
        /// </summary>
        public static UnityToService unityToService;
        public static bool callAPISendLog;
        /// <summary>
        /// Shared by all requests and left null until the first Run loads it, so a value set
        /// beforehand skips the config file. It is joined directly with "api/", so it needs its own
        /// trailing slash: "…/svc" would give "…/svcapi/Name".
        /// </summary>
        public static string serviceUrl;

        void Awake()
        {
            unityToService = this;
        }

        /// <summary>
        /// CallerMemberName fills method with the name of the public method that called Run, so the
        /// endpoint is that C# method's name: SaveHouseToServer posts to
        /// {serviceUrl}api/SaveHouseToServer. Renaming a public method changes the endpoint it
        /// calls. Run must be called directly from the public method, or the caller's name becomes
        /// the endpoint. The returned Coroutine lets a caller yield until the callback has run.
        /// </summary>
        private Coroutine Run(object body, ServiceCallback ok, ServiceCallback fail, string userInfoStr = "", [CallerMemberName] string method = "")
        {
            if (serviceUrl == null)
            {
                // Read synchronously from StreamingAssets on the first call. A missing file or bad
                // JSON throws here, before any request starts, and serviceUrl stays null, so the
                // next call tries again.
                string config = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "ServiceConfig.json"));
                serviceUrl = (string)JObject.Parse(config)["ServiceUrl"];
            }
            // Anonymous-object property names come from the argument names, so the JSON keys match
            // the parameter names exactly: new { phoneNum, verifyCode } becomes
            // {"phoneNum":"…","verifyCode":"…"}. With these default serializer settings, null
            // values are written as JSON null rather than left out.
            return StartCoroutine(Post(serviceUrl + "api/" + method, JsonConvert.SerializeObject(body), ok, fail, userInfoStr));
        }

        /// <summary>
        /// Started only from Run. Once the request completes, exactly one of ok or fail is called,
        /// and each gets the caller's userInfoStr.
        /// </summary>
        private IEnumerator Post(string url, string body, ServiceCallback ok, ServiceCallback fail, string userInfoStr)
        {
            // The using block disposes the request only after ok or fail has returned, so the
            // callbacks read the response text while the download buffer is still alive.
            using (UnityWebRequest request = new UnityWebRequest(url, "POST"))
            {
                // The body goes out as raw UTF-8 bytes with the JSON content type, not as form
                // fields.
                request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(body));
                request.downloadHandler = new DownloadHandlerBuffer();
                request.SetRequestHeader("Content-Type", "application/json");
                yield return request.SendWebRequest();
                // A transport error or a status of 400 or above takes the fail path. Any other
                // answer goes to ok as it is, whatever its content reports.
                if (request.isNetworkError || request.isHttpError)
                {
                    // The status-code fallback applies only when request.error is null; for a 404
                    // it gives the message "HTTP 404".
                    string error = request.error ?? "HTTP " + request.responseCode;
                    // In the example above this serializes to
                    // {"IsOperationSuccess":false,"ErrorMessage":"HTTP 404"}.
                    fail(JsonConvert.SerializeObject(new { IsOperationSuccess = false, ErrorMessage = error }), userInfoStr);
                }
                else
                {
                    // The text is passed unparsed, and decoding it into a response type is left to
                    // the callback.
                    ok(request.downloadHandler.text, userInfoStr);
                }
            }
        }

        // A file named by a path: a local file travels as its bytes, anything else (a remote URL) as its address.
        private static object Upload(string path)
        {
            // A null path stays null, so the key is still written but holds JSON null.
            if (path == null)
            {
                return null;
            }
            // Only an existing local file is inlined, and a relative path resolves against the
            // process's working directory. A local path whose file is missing falls through and is
            // sent as an address.
            if (File.Exists(path))
            {
                // The whole file is read into memory, and base64 grows it by a third: 3 bytes
                // become 4 characters, so a 3 MB image travels as about 4 MB of text.
                return new { FileName = Path.GetFileName(path), Data = Convert.ToBase64String(File.ReadAllBytes(path)) };
            }
            // Path.GetFileName keeps the text after the last slash, so an address ending in
            // /img/a.jpg gets FileName "a.jpg". An address ending in a slash gets an empty name.
            return new { FileName = Path.GetFileName(path), Url = path };
        }

        /// <summary>
        /// Converts a list of paths entry by entry with the single-path overload.
        /// </summary>
        private static List<object> Upload(List<string> paths)
        {
            // A null list stays null; otherwise the order and length are kept. Each entry is
            // converted on its own, so one list may mix inlined files, addresses and nulls.
            return paths == null ? null : paths.ConvertAll<object>(Upload);
        }

        // Account & login
        public void personalLoginToService(string phoneNum, string verifyCode, ServiceCallback ok, ServiceCallback fail) => Run(new { phoneNum, verifyCode }, ok, fail);
        /// <summary>
        /// Every key is spelled exactly as its parameter, so renaming a parameter changes what the
        /// service receives.
        /// </summary>
        public void personalregistToService(string phoneNum, string verifyCode, string inventationCodev, ServiceCallback ok, ServiceCallback fail) => Run(new { phoneNum, verifyCode, inventationCodev }, ok, fail);
        public void personRegisterVerifyCodeToService(string phoneNum, ServiceCallback ok, ServiceCallback fail) => Run(new { phoneNum }, ok, fail);
        public void personLoginVerifyCodeToService(string phoneNum, ServiceCallback ok, ServiceCallback fail) => Run(new { phoneNum }, ok, fail);
        /// <summary>
        /// With default settings, codeType and idType are written as their numeric values unless
        /// the enum types carry a converter of their own.
        /// </summary>
        public void personDeviceSendVerifyCodeService(string phoneNum, SendCodeType codeType, AppIDType idType, ServiceCallback ok, ServiceCallback fail) => Run(new { phoneNum, codeType, idType }, ok, fail);
        public void PersonDeviceRegisterService(AppIDType idType, string phoneNum, string verifyCode, string invetCode, ServiceCallback ok, ServiceCallback fail) => Run(new { idType, phoneNum, verifyCode, invetCode }, ok, fail);
        public void PersonMulitDeviceLoginService(int loginType, string phoneNum, string verifyCode, AppIDType idType, string licecode, ServiceCallback ok, ServiceCallback fail) => Run(new { loginType, phoneNum, verifyCode, idType, licecode }, ok, fail);
        public void PersonDeviceLoginAndRegisterService(string phoneNum, string verifyCode, ServiceCallback ok, ServiceCallback fail) => Run(new { phoneNum, verifyCode }, ok, fail);
        /// <summary>
        /// An empty anonymous object still posts the body {}.
        /// </summary>
        public void PerosnNewDeviceAutoLogService(ServiceCallback ok, ServiceCallback fail) => Run(new { }, ok, fail);
        public void PersonDeviceLogoffNewService(AppIDType idType, ServiceCallback ok, ServiceCallback fail) => Run(new { idType }, ok, fail);
        public void persontDeviceLogoffService(AppIDType idType, ServiceCallback ok, ServiceCallback fail) => Run(new { idType }, ok, fail);
        public void persontDeviceAutoLoginService(AppIDType idType, ServiceCallback ok, ServiceCallback fail) => Run(new { idType }, ok, fail);
        public void personBindLoginService(string phoneNum, string code, string verify, ServiceCallback ok, ServiceCallback fail) => Run(new { phoneNum, code, verify }, ok, fail);
        public void SendPhoneVerifyCodeForPadBind(string phoneNum, ServiceCallback ok, ServiceCallback fail) => Run(new { phoneNum }, ok, fail);
        public void personResetAndAgainBindLicenseService(string oldLicense, string licenseCode, int customerID, ServiceCallback ok, ServiceCallback fail) => Run(new { oldLicense, licenseCode, customerID }, ok, fail);
        public void personSetIsReadRegisterCylelixGiftPackServeice(int CustomerID, ServiceCallback ok, ServiceCallback fail) => Run(new { CustomerID }, ok, fail);
        public void personGetRegisterCylelixGiftPackServeice(int CustomerID, ServiceCallback ok, ServiceCallback fail) => Run(new { CustomerID }, ok, fail);
        public void UpdateCustomerIdentity(int type, ServiceCallback ok, ServiceCallback fail) => Run(new { type }, ok, fail);
        public void UpdateIndentityAddressDetail(string address, ServiceCallback ok, ServiceCallback fail) => Run(new { address }, ok, fail);
        public void UpdateIndentityName(string name, ServiceCallback ok, ServiceCallback fail) => Run(new { name }, ok, fail);
        public void UpdateRangeTypeSerivece(int rangeType, ServiceCallback ok, ServiceCallback fail) => Run(new { rangeType }, ok, fail);
        public void personGetFeeConfsService(int customerID, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID }, ok, fail);
        public void personMemberShipGetQCUrlService(int customerID, string licenseCode, int periodType, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, licenseCode, periodType }, ok, fail);
        /// <summary>
        /// A request object passed as data is nested under the key "data", not spread into the top
        /// level: {"data":{...}}.
        /// </summary>
        public void personGetCoinHistroyService(GetCustomerCoinHistoryRequestData data, ServiceCallback ok, ServiceCallback fail) => Run(new { data }, ok, fail);

        // Clients
        public void personGetCustomerClientsService(int customerID, string key, int pageSize, int pageIndex, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, key, pageSize, pageIndex }, ok, fail);
        public void personCreateCustomerService(int customerID, ClientData data, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, data }, ok, fail);
        public void personGetCutomerInfoService(int customerId, ServiceCallback ok, ServiceCallback fail) => Run(new { customerId }, ok, fail);
        /// <summary>
        /// paths goes through Upload, so the service receives file objects under "paths", not the
        /// path strings.
        /// </summary>
        public void UpdateCustomerInfoService(UpdateCustomerInfoRequestData data, List<string> paths, ServiceCallback ok, ServiceCallback fail) => Run(new { data, paths = Upload(paths) }, ok, fail);

        // Solutions
        public void personGetHouseLayoutSolutionService(GetHouseLayoutSolutionsRequestData data, ServiceCallback ok, ServiceCallback fail) => Run(new { data }, ok, fail);
        public void personGetHouseLayoutSolutionDetailOnlineService(int customerID, string guiID, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, guiID }, ok, fail);
        public void personDeleteHouseLayoutSolutionService(int customerId, string guiId, ServiceCallback ok, ServiceCallback fail) => Run(new { customerId, guiId }, ok, fail);
        /// <summary>
        /// Every image is base64 text inside one JSON body, so several large local images make a
        /// single large request.
        /// </summary>
        public void SaveHouseToServer(SaveHouseSolutionRequestData data, List<string> imagePaths, ServiceCallback ok, ServiceCallback fail) => Run(new { data, imagePaths = Upload(imagePaths) }, ok, fail);
        /// <summary>
        /// A null styleID is sent as "styleID":null rather than omitted.
        /// </summary>
        public void personGetAIRoomsService(int customerID, int? styleID, int roomType, int pageIndex, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, styleID, roomType, pageIndex }, ok, fail);
        public void GetAIRoomTypeService(ServiceCallback ok, ServiceCallback fail) => Run(new { }, ok, fail);
        public void GetHLLCommunityNames(string names, string country, ServiceCallback ok, ServiceCallback fail) => Run(new { names, country }, ok, fail);
        public void GetHLLSolutionJsonData(string names, string commitePos, int index, int pagesize, ServiceCallback ok, ServiceCallback fail) => Run(new { names, commitePos, index, pagesize }, ok, fail);
        /// <summary>
        /// Here path becomes a single file object, not a list.
        /// </summary>
        public void ScanHouseLayoutDiagramService(string path, int scanType, ServiceCallback ok, ServiceCallback fail) => Run(new { path = Upload(path), scanType }, ok, fail);

        // Products & categories
        public Coroutine GetProductDetailsService(List<string> productIDs, int customerID, ServiceCallback ok, ServiceCallback fail, string userInfoStr) => Run(new { productIDs, customerID }, ok, fail, userInfoStr);
        public void personGetProductsOnlineService(GetProductsRequestData data, ServiceCallback ok, ServiceCallback fail) => Run(new { data }, ok, fail);
        public void personGetCustomerMiniProductsOnlineService(GetCustomerMiniProductsRequestData data, ServiceCallback ok, ServiceCallback fail) => Run(new { data }, ok, fail);
        /// <summary>
        /// userInfoStr comes back as the callback's second argument. Separate requests run as
        /// separate coroutines and may answer in any order, so one shared callback uses it to tell
        /// them apart.
        /// </summary>
        public void GetProductSummaries(GetProductsRequestData data, ServiceCallback ok, ServiceCallback fail, string userInfoStr) => Run(new { data }, ok, fail, userInfoStr);
        public void personGetRecommedingProductsServie(int customerId, int prouductid, int pageIndex, ServiceCallback ok, ServiceCallback fail) => Run(new { customerId, prouductid, pageIndex }, ok, fail);
        public void personGetRoomTypes(int id, int type, ServiceCallback ok, ServiceCallback fail) => Run(new { id, type }, ok, fail);
        public void persontProductCategoryABCsService(int customerID, int purpose, string ismaterial, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, purpose, ismaterial }, ok, fail);
        public void personGetCategoryConfigServie(ServiceCallback ok, ServiceCallback fail) => Run(new { }, ok, fail);
        public void CategoryMetaService(int purpose, int? clientMenuData, ServiceCallback ok, ServiceCallback fail) => Run(new { purpose, clientMenuData }, ok, fail);
        public void GetMaterialCategory(long? ProductID, ServiceCallback ok, ServiceCallback fail) => Run(new { ProductID }, ok, fail);
        public void GetMaterialByCategoryID(int categoryID, int pageIndex, int pageSize, int type, string searchchar, ServiceCallback ok, ServiceCallback fail) => Run(new { categoryID, pageIndex, pageSize, type, searchchar }, ok, fail);
        public void personProductModelQCTestSuccessService(int productID, ServiceCallback ok, ServiceCallback fail) => Run(new { productID }, ok, fail);
        public void personProductModelQCTestFailedService(int productID, string note, ServiceCallback ok, ServiceCallback fail) => Run(new { productID, note }, ok, fail);
        public void GetProductSalePriceDetailsToService(GetProductSalePriceDetailsRequestData data, ServiceCallback ok, ServiceCallback fail) => Run(new { data }, ok, fail);
        public void GetIntroducitonService(ServiceCallback ok, ServiceCallback fail) => Run(new { }, ok, fail);

        // Favourites
        public void personAddFavoriteSerivice(int customerID, int type, int objectID, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, type, objectID }, ok, fail);
        public void personDelFavoriteSerivice(int customerID, int type, int objectID, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, type, objectID }, ok, fail);
        /// <summary>
        /// keys is sent as a plain string list and does not pass through Upload.
        /// </summary>
        public void AddCustomerFavoriteGroup_iPad(RequestFavoriteGroupsData data, List<string> keys, ServiceCallback ok, ServiceCallback fail) => Run(new { data, keys }, ok, fail);
        public void RemoveFavrioutGroups(string guid, ServiceCallback ok, ServiceCallback fail) => Run(new { guid }, ok, fail);
        public void GetMyFavoriteList(int index, ServiceCallback ok, ServiceCallback fail) => Run(new { index }, ok, fail);
        public void RoomSolutionFavriout(string guid, bool favrioutState, ServiceCallback ok, ServiceCallback fail) => Run(new { guid, favrioutState }, ok, fail);
        public void GroupDetailService(string guid, ServiceCallback ok, ServiceCallback fail) => Run(new { guid }, ok, fail);
        public void GroupDetailOnlineService(string guid, ServiceCallback ok, ServiceCallback fail) => Run(new { guid }, ok, fail);

        // Render
        public void personGetRenderFeesService(int customerID, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID }, ok, fail);
        public void personGetCoinCountService(int customerID, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID }, ok, fail);
        public void SubmitRenderService(SubmitRenderRequestData data, ServiceCallback ok, ServiceCallback fail) => Run(new { data }, ok, fail);
        public void RenderStatusService(int customerID, int renderID, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, renderID }, ok, fail);
        public void personGetRenderConfigService(int customerID, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID }, ok, fail);
        public void personGetValidResolutionForRenderIDService(int customerID, List<int> renderIDs, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, renderIDs }, ok, fail);
        public void personRenderWithNewResolutionService(int customerID, int renderID, int resolutionID, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID, renderID, resolutionID }, ok, fail);
        public void personGetRenderImageService(int customId, int clientId, int pageIndex, int pageSize, ServiceCallback ok, ServiceCallback fail) => Run(new { customId, clientId, pageIndex, pageSize }, ok, fail);
        /// <summary>
        /// url is a list sent through Upload, so each entry becomes a file object, and
        /// ImageStreamName is written with its capital letters as the key.
        /// </summary>
        public void personUpdateImageWithFilterService(string guid, string imageGUID, string ImageStreamName, string SmallImageStreamName, List<string> url, ServiceCallback ok, ServiceCallback fail) => Run(new { guid, imageGUID, ImageStreamName, SmallImageStreamName, url = Upload(url) }, ok, fail);
        public void RenderHousePanoramaService(RenderHousePanoramaRequestData data, ServiceCallback ok, ServiceCallback fail) => Run(new { data }, ok, fail);
        public void GenerateKrPanoNavUrlService(GenerateKrPanoNavUrlRequestData data, ServiceCallback ok, ServiceCallback fail) => Run(new { data }, ok, fail);

        // Quotation orders
        public void GetSaveQuotation(SaveQuotationOrder2VReqeustData data, List<string> keys, ServiceCallback ok, ServiceCallback fail) => Run(new { data, keys }, ok, fail);
        public void GetQuotationOrder(string guid, string flag, int pageindex, int pageCount, ServiceCallback ok, ServiceCallback fail) => Run(new { guid, flag, pageindex, pageCount }, ok, fail);
        public void ExportOrder(string guid, string email, ServiceCallback ok, ServiceCallback fail) => Run(new { guid, email }, ok, fail);
        public void DeleteOrder(string guid, ServiceCallback ok, ServiceCallback fail) => Run(new { guid }, ok, fail);

        // Uploads & logs
        public void UploadFiles(string url, string name, ServiceCallback ok, ServiceCallback fail) => Run(new { url = Upload(url), name }, ok, fail);
        /// <summary>
        /// The zip is read and base64-encoded when this call is made, so the file must already be
        /// complete then.
        /// </summary>
        public void uploadAppDiagnosisToService(UploadAppDiagnosisRequest data, string zipFilePath, ServiceCallback ok, ServiceCallback fail) => Run(new { data, zipFilePath = Upload(zipFilePath) }, ok, fail);
        public void GetIsLogEnabled(ServiceCallback ok, ServiceCallback fail) => Run(new { }, ok, fail);
        /// <summary>
        /// The argument is nested under the key "request", following the parameter name, where most
        /// other methods use "data".
        /// </summary>
        public void SendLogToServer(SendLogToServerRequest request, ServiceCallback ok, ServiceCallback fail, string userInfoStr) => Run(new { request }, ok, fail, userInfoStr);
        public void ExecutionLogStartService(ServiceCallback ok, ServiceCallback fail) => Run(new { }, ok, fail);
        /// <summary>
        /// The key is "ID" in upper case, as the parameter is named.
        /// </summary>
        public void ExecutionLogEndService(int ID, ServiceCallback ok, ServiceCallback fail) => Run(new { ID }, ok, fail);

        // Misc
        public void checkVersionService(ServiceCallback ok, ServiceCallback fail) => Run(new { }, ok, fail);
        public void personGetClientMenuMataDataToService(int customerID, ServiceCallback ok, ServiceCallback fail) => Run(new { customerID }, ok, fail);
        public void GetFilterDataToService(int ClientMenuID, ServiceCallback ok, ServiceCallback fail) => Run(new { ClientMenuID }, ok, fail);
        public void personGetRemindersService(GetReminderRequestData data, int pageindex, ServiceCallback ok, ServiceCallback fail) => Run(new { data, pageindex }, ok, fail);
        public void ReadReminderService(int remindID, ServiceCallback ok, ServiceCallback fail) => Run(new { remindID }, ok, fail);
        /// <summary>
        /// Like every method here, this posts to api/ followed by its own name, here
        /// CompanyLogosService, with the empty body {}.
        /// </summary>
        public void CompanyLogosService(ServiceCallback ok, ServiceCallback fail) => Run(new { }, ok, fail);
    }
}
