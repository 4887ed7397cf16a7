// Stand-in of the cloud service: a small HTTP server on 127.0.0.1 that answers the program's 87 requests
// (POST api/{Method}) from what it keeps in memory and from data.json, and serves stored files (GET files/{name}).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public class Account
    {
        public int ID;
        public string Phone;
        public string Name;
        public string Address;
        public int IdentityType;
        public int RangeType;
        public int[] RangeTypes;
        public bool GiftPackRead;
    }

    public class Client
    {
        public int ID;
        public int CustomerID;
        public string GUID;
        public string Name;
        public string Phone;
        public string Address;
        public string CreatedOn;
        public List<string> FileUrls = new List<string>();
    }

    public class Solution
    {
        public int ID;
        public int CustomerID;
        public string GUID;
        public string Name;
        public string ClientGUID;
        public string JsonUrl;
        public int Status;
        public bool Favourite;
        public string UpdatedOn;
        public List<JObject> Images = new List<JObject>();
        public List<int> ProductIDs = new List<int>();
        public JObject Request;
    }

    public class RenderTask
    {
        public int ID;
        public int CustomerID;
        public int ImageType;
        public double Price;
        public string SolutionGUID;
        public string RoomGUID;
        public string InputJson;
        public int Status;
        public bool Fail;
        public string ImageUrl;
        public string SmallImageUrl;
        public string CreatedOn;
    }

    public class Service
    {
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
        static readonly JsonSerializerSettings ReadSettings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
        const string LicenceRefusal = "This device has no licence: licence binding is not available";

        readonly Dictionary<string, Func<JObject, object>> handlers = new Dictionary<string, Func<JObject, object>>();
        readonly object gate = new object();
        readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        TcpListener listener;
        JObject data;
        int nextID = 2001;
        DateTime vipUntil = DateTime.Now.AddDays(-1);

        public string BaseUrl { get; private set; }
        public double RenderCoins { get; private set; }
        public bool LogEnabled { get; private set; }
        public Account Current { get; private set; }
        public readonly List<Account> Accounts = new List<Account>();
        public readonly List<Client> Clients = new List<Client>();
        public readonly List<Solution> Solutions = new List<Solution>();
        public readonly List<RenderTask> Renders = new List<RenderTask>();
        public readonly List<JObject> Favourites = new List<JObject>();
        public readonly List<JObject> Groups = new List<JObject>();
        public readonly List<JObject> Orders = new List<JObject>();
        public readonly List<JObject> Exports = new List<JObject>();
        public readonly List<JObject> CoinHistory = new List<JObject>();
        public readonly List<JObject> QCResults = new List<JObject>();
        public readonly List<JObject> Logs = new List<JObject>();
        public readonly List<JObject> ExecutionLogs = new List<JObject>();
        public readonly List<JObject> Diagnoses = new List<JObject>();
        public readonly HashSet<int> ReadReminders = new HashSet<int>();

        // ---- test control (in-process only, not reachable over HTTP) ----
        public void SetVip(bool vip)
        {
            lock (gate)
            {
                vipUntil = vip ? DateTime.Now.AddYears(1) : DateTime.Now.AddDays(-1);
            }
        }

        public void SetRenderCoins(int coins)
        {
            lock (gate)
            {
                RenderCoins = coins;
            }
        }

        public void SetLogEnabled(bool enabled)
        {
            lock (gate)
            {
                LogEnabled = enabled;
            }
        }

        public string GetVerifyCode(string phone)
        {
            lock (gate)
            {
                string code;
                return phone != null && codes.TryGetValue(phone, out code) ? code : null;
            }
        }

        // The latest render task answers status 4 (failed) from its next poll on.
        public void FailRender()
        {
            lock (gate)
            {
                Renders.Last().Fail = true;
            }
        }

        // Bytes of a stored file, by its URL.
        public byte[] GetFile(string url)
        {
            lock (gate)
            {
                return files[url.Substring(BaseUrl.Length + 6)];
            }
        }

        // ---- server ----
        public void Start(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")).Replace("{base}", BaseUrl);
            data = JsonConvert.DeserializeObject<JObject>(text, ReadSettings);
            Accounts.AddRange(Arr("accounts").Select(a => a.ToObject<Account>()));
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            listener = l;
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = await l.AcceptTcpClientAsync();
                    }
                    catch (Exception)
                    {
                        break;
                    }
                    _ = Task.Run(() => Handle(client, l));
                }
            });
        }

        public void Stop()
        {
            lock (gate)
            {
                if (listener != null)
                {
                    listener.Stop();
                    listener = null;
                }
            }
        }

        // One request a connection: "METHOD /path HTTP/1.1", headers, a Content-Length body; the answer closes it.
        // A request read after Stop gets no answer, only the closed connection.
        void Handle(TcpClient client, TcpListener from)
        {
            using (client)
            {
                Stream stream = new BufferedStream(client.GetStream());
                string head = "";
                byte[] input;
                try
                {
                    while (!head.EndsWith("\r\n\r\n"))
                    {
                        int c = stream.ReadByte();
                        head += c < 0 ? throw new EndOfStreamException() : (char)c;
                    }
                    string length = head.Split("\r\n").FirstOrDefault(h => h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase));
                    input = new byte[length == null ? 0 : int.Parse(length.Substring(15))];
                    stream.ReadExactly(input);
                }
                catch (Exception)
                {
                    return;
                }
                string path = head.Split(' ')[1].TrimStart('/');
                bool get = head.StartsWith("GET ");
                int status = 200;
                string type = "application/json; charset=utf-8";
                byte[] body;
                Func<JObject, object> handler;
                lock (gate)
                {
                    if (listener != from)
                    {
                        return;
                    }
                    try
                    {
                        if (get && path.StartsWith("files/") && files.TryGetValue(path.Substring(6), out body))
                        {
                            type = path.EndsWith(".html") ? "text/html; charset=utf-8" : path.EndsWith(".png") ? "image/png" : "application/octet-stream";
                        }
                        else if (get && path.StartsWith("static/"))
                        {
                            body = Png;
                            type = "image/png";
                        }
                        else if (!get && path.StartsWith("api/") && handlers.TryGetValue(path.Substring(4), out handler))
                        {
                            string text = Encoding.UTF8.GetString(input);
                            JObject request = text.Trim().Length == 0 ? new JObject() : JsonConvert.DeserializeObject<JObject>(text, ReadSettings);
                            body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(handler(request)));
                        }
                        else
                        {
                            status = 404;
                            body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Fail("Not found: " + path)));
                        }
                    }
                    catch (Exception e)
                    {
                        status = 500;
                        body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Fail(e.GetType().Name + ": " + e.Message)));
                    }
                    try
                    {
                        stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " " + (HttpStatusCode)status + "\r\nContent-Type: " + type
                            + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                        stream.Write(body);
                        stream.Flush();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        // ---- helpers ----
        static object Ok(object result = null)
        {
            return result == null ? (object)new { IsOperationSuccess = true, ErrorMessage = (string)null } : new { IsOperationSuccess = true, ErrorMessage = (string)null, Result = result };
        }

        static object Fail(string message)
        {
            return new { IsOperationSuccess = false, ErrorMessage = message };
        }

        static int I(JObject o, string key)
        {
            JToken t = o[key];
            return t == null || t.Type == JTokenType.Null ? 0 : (int)t;
        }

        static int? N(JObject o, string key)
        {
            JToken t = o[key];
            return t == null || t.Type == JTokenType.Null ? (int?)null : (int)t;
        }

        static string S(JObject o, string key)
        {
            JToken t = o[key];
            return t == null || t.Type == JTokenType.Null ? null : (string)t;
        }

        static JObject D(JObject o, string key)
        {
            return o[key] as JObject ?? new JObject();
        }

        static List<T> Page<T>(IEnumerable<T> all, int index, int size)
        {
            size = size > 0 ? size : 10;
            return all.Skip((Math.Max(index, 1) - 1) * size).Take(size).ToList();
        }

        static bool Has(string text, string part)
        {
            return string.IsNullOrEmpty(part) || (text ?? "").IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        static string NewGuid()
        {
            return Guid.NewGuid().ToString();
        }

        IEnumerable<JObject> Arr(string key)
        {
            return ((JArray)data[key]).Cast<JObject>();
        }

        JObject Product(int id)
        {
            return Arr("products").FirstOrDefault(p => (int)p["ID"] == id);
        }

        string SaveFile(string name, byte[] bytes)
        {
            name = (nextID++) + "_" + Regex.Replace(name ?? "file", "[^A-Za-z0-9._-]", "_");
            files[name] = bytes;
            return BaseUrl + "files/" + name;
        }

        // Stores an uploaded file object {FileName, Data} and gives its URL; a remote {FileName, Url} keeps its URL.
        string Store(JToken file)
        {
            JObject f = file as JObject;
            if (f == null)
            {
                return null;
            }
            return f["Data"] == null ? S(f, "Url") : SaveFile(S(f, "FileName"), Convert.FromBase64String(S(f, "Data")));
        }

        Account ByPhone(string phone)
        {
            return Accounts.Find(a => a.Phone == phone);
        }

        object SendCode(string phone, bool? mustBeRegistered)
        {
            if (string.IsNullOrEmpty(phone) || !phone.All(char.IsDigit))
            {
                return Fail("Invalid phone number");
            }
            if (mustBeRegistered != null && (ByPhone(phone) != null) != mustBeRegistered)
            {
                return Fail(mustBeRegistered.Value ? "This phone number is not registered" : "This phone number is already registered");
            }
            codes[phone] = Random.Shared.Next(100000, 1000000).ToString();
            Console.WriteLine("SMS to " + phone + ": " + codes[phone]);
            return Ok(new { Phone = phone });
        }

        object LoginResult(Account a)
        {
            return new
            {
                CustomerID = a.ID,
                Phone = a.Phone,
                Name = a.Name,
                CustomerCurrentRangeType = a.RangeType,
                CustomerSupportRangeTypes = a.RangeTypes,
                YZAppMemberShipExpiredOn = vipUntil.ToString("yyyy-MM-dd HH:mm:ss"),
                IsYZAppMemberShipExpired = vipUntil <= DateTime.Now
            };
        }

        object Login(string phone, string code, bool register, bool create)
        {
            if (code == null || GetVerifyCode(phone) != code)
            {
                return Fail("Wrong verification code");
            }
            Account a = ByPhone(phone);
            if (register && a != null)
            {
                return Fail("This phone number is already registered");
            }
            if (a == null && !register && !create)
            {
                return Fail("This phone number is not registered");
            }
            if (a == null)
            {
                a = new Account { ID = nextID++, Phone = phone, Name = phone, RangeType = 1, RangeTypes = new[] { 0, 1 } };
                Accounts.Add(a);
            }
            Current = a;
            return Ok(LoginResult(a));
        }

        // The action for the account the request's key names, or for the logged-in one when the key is missing or 0.
        object Session(Func<Account, object> action, JObject o = null, string key = null)
        {
            int id = key == null ? 0 : I(o, key);
            Account a = id > 0 ? Accounts.Find(x => x.ID == id) : Current;
            return a == null ? Fail("Not logged in") : action(a);
        }

        object ClientItem(Client c)
        {
            return new { c.ID, c.GUID, c.Name, c.Phone, c.Address, c.CreatedOn, c.FileUrls };
        }

        object SolutionItem(Solution s)
        {
            JObject main = s.Images.FirstOrDefault(i => (bool)i["IsMainImage"]) ?? s.Images.FirstOrDefault();
            return new
            {
                s.ID, s.GUID, s.Name, s.ClientGUID, s.Status, IsFavorite = s.Favourite, s.UpdatedOn,
                ImageURL = main == null ? null : S(main, "ImageURL"),
                SmallImageURL = main == null ? null : S(main, "SmallImageURL")
            };
        }

        List<JObject> FindProducts(JObject q)
        {
            string key = S(q, "SearchKey");
            int category = I(q, "CategoryID");
            return Arr("products").Where(p => (Has(S(p, "Name"), key) || Has(S(p, "Title"), key)) && (category == 0 || (int)p["CategoryID"] == category)).ToList();
        }

        void Coins(int customerID, double amount, string what)
        {
            RenderCoins += amount;
            if (amount != 0)
            {
                CoinHistory.Add(JObject.FromObject(new { ID = nextID++, CustomerID = customerID, Amount = amount, Balance = RenderCoins, Description = what, CreatedOn = Now() }));
            }
        }

        object NewRender(Account a, int imageType, string solutionGUID, string roomGUID, string inputJson)
        {
            JObject fee = Arr("renderFees").FirstOrDefault(f => (int)f["ImageType"] == imageType);
            if (fee == null)
            {
                return Fail("Unknown image type " + imageType);
            }
            if (string.IsNullOrEmpty(inputJson))
            {
                return Fail("The render request has no render data");
            }
            double price = (double)fee["Price"];
            if (price > RenderCoins)
            {
                return Fail("Not enough render coins: render " + S(fee, "SizeLabel") + " costs " + price + ", balance " + RenderCoins);
            }
            Coins(a.ID, -price, "render " + S(fee, "SizeLabel"));
            RenderTask task = new RenderTask { ID = nextID++, CustomerID = a.ID, ImageType = imageType, Price = price, SolutionGUID = solutionGUID, RoomGUID = roomGUID, InputJson = inputJson, CreatedOn = Now() };
            Renders.Add(task);
            return Ok(new { RenderTaskID = task.ID });
        }

        JObject Group(string guid)
        {
            return Groups.Find(g => S(g, "GUID") == guid || S(g, "RelationGUID") == guid);
        }

        object GroupItem(JObject g)
        {
            return new { ID = (int)g["ID"], GUID = S(g, "RelationGUID"), ImageURL = S(g, "ImageURL"), LoginCustomID = (int)g["CustomerID"], isDownloaded = 1, allProIsDownloaded = 1, GroupName = S(g, "GroupName") };
        }

        object Html(string name, string title, IEnumerable<string> images)
        {
            string html = "<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(title) + "</title></head><body>"
                + string.Concat(images.Select(u => "<img src=\"" + WebUtility.HtmlEncode(u) + "\">")) + "</body></html>";
            return Ok(SaveFile(name, Encoding.UTF8.GetBytes(html)));
        }

        // ---- the 87 requests ----
        public Service()
        {
            Dictionary<string, Func<JObject, object>> h = handlers;

            // A. account & login
            h["personalLoginToService"] = h["PersonMulitDeviceLoginService"] = b => Login(S(b, "phoneNum"), S(b, "verifyCode"), false, false);
            h["personalregistToService"] = h["PersonDeviceRegisterService"] = b => Login(S(b, "phoneNum"), S(b, "verifyCode"), true, true);
            h["personRegisterVerifyCodeToService"] = b => SendCode(S(b, "phoneNum"), false);
            h["personLoginVerifyCodeToService"] = b => SendCode(S(b, "phoneNum"), true);
            h["personDeviceSendVerifyCodeService"] = b => SendCode(S(b, "phoneNum"), null);
            h["PersonDeviceLoginAndRegisterService"] = b => Login(S(b, "phoneNum"), S(b, "verifyCode"), false, true);
            h["PerosnNewDeviceAutoLogService"] = b => Session(a => Ok(LoginResult(a)));
            h["PersonDeviceLogoffNewService"] = h["persontDeviceLogoffService"] = b => Session(a => { Current = null; return Ok(); });
            h["persontDeviceAutoLoginService"] = b => Session(a => Ok(new { CustomerID = a.ID, CustomerCurrentRangeType = a.RangeType, CustomerSupportRangeTypes = a.RangeTypes }));
            h["personBindLoginService"] = b => Fail(LicenceRefusal);
            h["SendPhoneVerifyCodeForPadBind"] = b => Fail(LicenceRefusal);
            h["personResetAndAgainBindLicenseService"] = b => Fail(LicenceRefusal);
            h["personSetIsReadRegisterCylelixGiftPackServeice"] = b => Session(a =>
            {
                a.GiftPackRead = true;
                return Ok(new { IsRead = true });
            }, b, "CustomerID");
            h["personGetRegisterCylelixGiftPackServeice"] = b => Session(a =>
            {
                JObject pack = (JObject)data["giftPack"].DeepClone();
                pack["IsRead"] = a.GiftPackRead;
                return Ok(pack);
            }, b, "CustomerID");
            h["UpdateCustomerIdentity"] = b => Session(a => { a.IdentityType = I(b, "type"); return Ok(new { IdentityType = a.IdentityType }); });
            h["UpdateIndentityAddressDetail"] = b => Session(a => { a.Address = S(b, "address"); return Ok(new { CustomerAddressDetail = a.Address }); });
            h["UpdateIndentityName"] = b => Session(a =>
            {
                if (string.IsNullOrWhiteSpace(S(b, "name")))
                {
                    return Fail("The name is empty");
                }
                a.Name = S(b, "name");
                return Ok(new { CustomerBasicInfoName = a.Name });
            });
            h["UpdateRangeTypeSerivece"] = b => Session(a =>
            {
                int range = I(b, "rangeType");
                if (!a.RangeTypes.Contains(range))
                {
                    return Fail("Business range " + range + " is not open to this account");
                }
                a.RangeType = range;
                return Ok(new { CustomerCurrentRangeType = range });
            });
            h["personGetFeeConfsService"] = b => Ok(data["feeConfs"]);
            h["personMemberShipGetQCUrlService"] = b => Session(a =>
            {
                JObject fee = Arr("feeConfs").FirstOrDefault(f => (int)f["PeriodType"] == I(b, "periodType"));
                if (fee == null)
                {
                    return Fail("Unknown membership period " + I(b, "periodType"));
                }
                return Ok(new { QCUrl = SaveFile("qr_" + a.ID + "_" + fee["PeriodType"] + ".png", Png), PeriodType = (int)fee["PeriodType"], Price = (double)fee["Price"] });
            }, b, "customerID");
            h["personGetCoinHistroyService"] = b => Session(a =>
            {
                List<JObject> items = CoinHistory.Where(c => (int)c["CustomerID"] == a.ID).Reverse().ToList();
                return Ok(new { RecordCount = items.Count, Balance = RenderCoins, Items = Page(items, I(D(b, "data"), "PageIndex"), I(D(b, "data"), "PageSize")) });
            }, D(b, "data"), "CustomerID");

            // B. clients
            h["personGetCustomerClientsService"] = b => Session(a =>
            {
                List<Client> found = Clients.Where(c => c.CustomerID == a.ID && Has(c.Name, S(b, "key"))).OrderByDescending(c => c.ID).ToList();
                return Ok(new { RecordCount = found.Count, Items = Page(found, I(b, "pageIndex"), I(b, "pageSize")).Select(ClientItem) });
            }, b, "customerID");
            h["personCreateCustomerService"] = b => Session(a =>
            {
                JObject d = D(b, "data");
                Client c = new Client { ID = nextID++, CustomerID = a.ID, GUID = S(d, "GUID") ?? NewGuid(), Phone = S(d, "Phone"), Address = S(d, "Address"), CreatedOn = Now() };
                c.Name = string.IsNullOrWhiteSpace(S(d, "Name")) ? "Client " + c.ID : S(d, "Name");
                Clients.Add(c);
                return Ok(ClientItem(c));
            }, b, "customerID");
            h["personGetCutomerInfoService"] = b =>
            {
                Client c = Clients.Find(x => x.ID == I(b, "customerId"));
                return c == null ? Fail("Unknown client " + I(b, "customerId")) : Ok(ClientItem(c));
            };
            h["UpdateCustomerInfoService"] = b =>
            {
                JObject d = D(b, "data");
                Client c = Clients.Find(x => x.ID == I(d, "ID") || (x.GUID == S(d, "GUID") && x.GUID != null));
                if (c == null)
                {
                    return Fail("The request names no known client (ID or GUID)");
                }
                c.Name = S(d, "Name") ?? c.Name;
                c.Phone = S(d, "Phone") ?? c.Phone;
                c.Address = S(d, "Address") ?? c.Address;
                c.FileUrls.AddRange(((b["paths"] as JArray) ?? new JArray()).Select(Store).Where(u => u != null));
                return Ok(ClientItem(c));
            };

            // C. solutions
            h["personGetHouseLayoutSolutionService"] = b => Session(a =>
            {
                JObject q = D(b, "data");
                List<Solution> found = Solutions.Where(s => s.CustomerID == a.ID && Has(s.Name, S(q, "Key")) && (S(q, "ClientGUID") == null || s.ClientGUID == S(q, "ClientGUID"))).OrderByDescending(s => s.ID).ToList();
                return Ok(new { RecordCount = found.Count, Items = Page(found, I(q, "PageIndex"), I(q, "PageSize")).Select(SolutionItem) });
            }, D(b, "data"), "CustomerID");
            h["personGetHouseLayoutSolutionDetailOnlineService"] = b =>
            {
                Solution s = Solutions.Find(x => x.GUID == S(b, "guiID"));
                if (s == null)
                {
                    return Fail("Unknown solution " + S(b, "guiID"));
                }
                return Ok(new
                {
                    s.ID, s.GUID, s.JsonUrl, s.Name, s.ClientGUID, Images = s.Images,
                    SummaryItem = new { Status = s.Status, s.UpdatedOn, IsFavorite = s.Favourite },
                    Products = s.ProductIDs.Select(p => new { ProductID = p })
                });
            };
            h["personDeleteHouseLayoutSolutionService"] = b => Session(a =>
            {
                Solution s = Solutions.Find(x => x.GUID == S(b, "guiId") && x.CustomerID == a.ID);
                if (s == null)
                {
                    return Fail("Unknown solution " + S(b, "guiId"));
                }
                Solutions.Remove(s);
                return Ok(new { s.GUID });
            }, b, "customerId");
            h["SaveHouseToServer"] = b => Session(a =>
            {
                JObject q = D(b, "data");
                Dictionary<string, string> urls = new Dictionary<string, string>();
                foreach (JToken f in (b["imagePaths"] as JArray) ?? new JArray())
                {
                    string url = Store(f);
                    if (url != null)
                    {
                        urls[Path.GetFileNameWithoutExtension(S((JObject)f, "FileName") ?? url)] = url;
                    }
                }
                string jsonUrl = null;
                Solution s = Solutions.Find(x => x.GUID == S(q, "GUID") && x.CustomerID == a.ID);
                if (string.IsNullOrEmpty(S(q, "GUID")) || (!urls.TryGetValue(S(q, "JsonFileKey") ?? "", out jsonUrl) && s == null))
                {
                    return Fail("The design file was not uploaded");
                }
                JObject user = q["SolutionUser"] as JObject;
                Client c = Clients.Find(x => x.CustomerID == a.ID && x.GUID == (S(q, "SolutionUserGUID") ?? S(user ?? new JObject(), "GUID")));
                if (c == null && user != null)
                {
                    c = new Client { ID = nextID++, CustomerID = a.ID, GUID = S(user, "GUID") ?? NewGuid(), Name = S(user, "Name"), CreatedOn = Now() };
                    Clients.Add(c);
                }
                if (s == null)
                {
                    s = new Solution { ID = nextID++, CustomerID = a.ID, GUID = S(q, "GUID") };
                    Solutions.Add(s);
                }
                s.Name = S(q, "Name");
                s.ClientGUID = c == null ? S(q, "SolutionUserGUID") : c.GUID;
                s.JsonUrl = jsonUrl ?? s.JsonUrl;
                s.Status = I(q, "IntentStatus");
                s.UpdatedOn = Now();
                s.Request = q;
                JArray rooms = (q["Rooms"] as JArray) ?? new JArray();
                IEnumerable<JToken> images = ((q["Images"] as JArray) ?? new JArray()).Concat(rooms.SelectMany(r => (r["Images"] as JArray) ?? new JArray()));
                Func<JObject, string, string, string> pick = (i, key, url) => !string.IsNullOrEmpty(S(i, key)) && urls.ContainsKey(S(i, key)) ? urls[S(i, key)] : S(i, url);
                s.Images = images.Cast<JObject>().Select(i => JObject.FromObject(new
                {
                    GUID = S(i, "GUID"), IsMainImage = (bool?)i["IsMainImage"] ?? false, Type = I(i, "Type"), CloudRenderID = I(i, "CloudRenderID"),
                    ImageURL = pick(i, "ImageFileKey", "ImageUrl"), SmallImageURL = pick(i, "SmallImageFileKey", "SmallImageUrl")
                })).ToList();
                s.ProductIDs = rooms.SelectMany(r => ((r["ProductIDs"] as JArray) ?? new JArray()).Select(p => (int)p)
                    .Concat(((r["Products"] as JArray) ?? new JArray()).Select(p => { int id; return int.TryParse(S((JObject)p, "ProductID"), out id) ? id : 0; })))
                    .Where(p => p != 0).Distinct().ToList();
                return Ok(new
                {
                    s.ID, s.GUID, s.JsonUrl,
                    SolutionUser = c == null ? null : new { GUID = c.GUID, SolutionUserID = c.ID },
                    UploadedFileUrls = urls.Select(u => new { Key = u.Key, Url = u.Value })
                });
            }, D(b, "data"), "CutomerID");
            h["personGetAIRoomsService"] = b =>
            {
                int? style = N(b, "styleID");
                List<JObject> found = Arr("aiRooms").Where(r => (style == null || (int)r["StyleID"] == style) && (I(b, "roomType") == 0 || (int)r["RoomType"] == I(b, "roomType"))).ToList();
                return Ok(new { RecordCount = found.Count, Items = Page(found, I(b, "pageIndex"), 10) });
            };
            h["GetAIRoomTypeService"] = b => Ok(data["aiRoomTypes"]);
            h["GetHLLCommunityNames"] = b => Ok(Arr("communities").Where(c => Has(S(c, "CommunityName"), S(b, "names"))
                && (Has(S(c, "ProvienceName"), S(b, "country")) || Has(S(c, "CityName"), S(b, "country")))));
            h["GetHLLSolutionJsonData"] = b =>
            {
                List<JObject> found = Arr("solutionJsons").Where(s => Has(S(s, "CommunityName"), S(b, "names")) && Has(S(s, "Position"), S(b, "commitePos"))).ToList();
                return Ok(new { RecordCount = found.Count, SolutionJsons = Page(found, I(b, "index"), I(b, "pagesize")) });
            };
            h["ScanHouseLayoutDiagramService"] = b =>
            {
                JObject f = b["path"] as JObject;
                if (f == null || f["Data"] == null)
                {
                    return Fail("No picture to scan");
                }
                string url = Store(f);
                string json = JsonConvert.SerializeObject(new { SourceImageUrl = url, ScanType = I(b, "scanType"), Walls = new object[0], Rooms = new object[0] });
                return Ok(new { Json = json, AppliedScanType = I(b, "scanType") });
            };

            // D. products & categories
            h["GetProductDetailsService"] = b =>
            {
                HashSet<string> ids = new HashSet<string>(((b["productIDs"] as JArray) ?? new JArray()).Select(t => (string)t));
                return Ok(new { Products = Arr("products").Where(p => ids.Contains((string)p["ID"])) });
            };
            h["personGetProductsOnlineService"] = b =>
            {
                List<JObject> found = FindProducts(D(b, "data"));
                return Ok(new { RecordCount = found.Count, Products = Page(found, I(D(b, "data"), "PageIndex"), I(D(b, "data"), "PageSize")) });
            };
            h["personGetCustomerMiniProductsOnlineService"] = b => Session(a =>
            {
                HashSet<int> mine = new HashSet<int>(Favourites.Where(f => (int)f["CustomerID"] == a.ID && (int)f["Type"] == 1).Select(f => (int)f["ObjectID"]));
                List<JObject> found = FindProducts(D(b, "data")).Where(p => mine.Contains((int)p["ID"])).ToList();
                return Ok(new { RecordCount = found.Count, Products = found });
            }, D(b, "data"), "CustomerID");
            h["GetProductSummaries"] = b =>
            {
                List<JObject> found = FindProducts(D(b, "data"));
                return Ok(new { RecordCount = found.Count, Products = Page(found, I(D(b, "data"), "PageIndex"), I(D(b, "data"), "PageSize")).Select(p => new
                {
                    DraftID = 0, ID = (int)p["ID"], CategoryID = (int)p["CategoryID"], CanUseIn3D = (bool)p["CanUseIn3D"],
                    Name = S(p, "Name"), Title = S(p, "Title"), BrandName = S(p, "BrandName"), BrandID = (int)p["BrandID"],
                    SeriesName = S(p, "SeriesName"), Style = S(p, "Style"), Meterial = S(p, "Meterial"), MiddleImageURL = S(p, "ImageUrl"),
                    ProductCompanyID = (int)p["BrandID"], UpdatedOn = S(p, "UpdatedOn"), IsMaterial = (bool)p["IsMaterial"],
                    AreaSizeSquareMeters = (double)p["AreaSizeSquareMeters"], ProductCompanyIsPublicSelling = true,
                    CanSell = (int)p["StockCount"] != 0, CanSellTootips = (int)p["StockCount"] == 0 ? "Out of stock" : "",
                    DefaultFinallyPrice = (double)p["Price"], DefaultCrossedPrice = (double)p["CrossedPrice"], DefaultPriceID = (int)p["PriceID"],
                    PublishDate = S(p, "UpdatedOn").Substring(0, 10) + "~" + S(p, "UpdatedOn").Substring(0, 10),
                    ProductDetailURL = BaseUrl + "static/product_" + p["ID"] + ".html"
                }) });
            };
            h["personGetRecommedingProductsServie"] = b =>
            {
                JObject p = Product(I(b, "prouductid"));
                if (p == null)
                {
                    return Fail("Unknown product " + I(b, "prouductid"));
                }
                List<JObject> found = Arr("products").Where(x => x != p && ((int)x["CategoryID"] == (int)p["CategoryID"] || S(x, "Style") == S(p, "Style"))).ToList();
                return Ok(new { RecordCount = found.Count, Products = Page(found, I(b, "pageIndex"), 10) });
            };
            h["personGetRoomTypes"] = b => Ok(Arr("roomTypes").Where(r => I(b, "type") == 2 || (int)r["RangeType"] == I(b, "type")).Select(r => new { ID = (int)r["ID"], Name = S(r, "Name") }));
            h["persontProductCategoryABCsService"] = b =>
            {
                string flag = (S(b, "ismaterial") ?? "").ToLowerInvariant();
                bool? material = flag == "true" || flag == "1" ? true : flag == "false" || flag == "0" ? false : (bool?)null;
                return Ok(Arr("categories").Where(c => (material == null || (bool)c["IsMaterial"] == material) && (I(b, "purpose") == 0 || (int)c["Purpose"] == I(b, "purpose")))
                    .OrderBy(c => S(c, "Name"), StringComparer.Ordinal));
            };
            h["personGetCategoryConfigServie"] = b => Ok(new { ConfigUrl = SaveFile("CategoryConfig.json", Encoding.UTF8.GetBytes(data["categories"].ToString())) });
            h["CategoryMetaService"] = b =>
            {
                int? menu = N(b, "clientMenuData");
                return Ok(Arr("categoryMeta").Where(m => (int)m["Purpose"] == I(b, "purpose") && (menu == null || (int)m["ClientMenuID"] == menu)));
            };
            h["GetMaterialCategory"] = b =>
            {
                JToken id = b["ProductID"];
                bool all = id == null || id.Type == JTokenType.Null;
                return Ok(Arr("materialCategories").Where(c => all || ((c["ProductIDs"] as JArray) ?? new JArray()).Any(p => (long)p == (long)id)));
            };
            h["GetMaterialByCategoryID"] = b =>
            {
                List<JObject> found = Arr("materials").Where(m => (I(b, "categoryID") == 0 || (int)m["CategoryID"] == I(b, "categoryID")) && (int)m["Type"] == I(b, "type") && Has(S(m, "Name"), S(b, "searchchar"))).ToList();
                return Ok(new { RecordCount = found.Count, Materials = Page(found, I(b, "pageIndex"), I(b, "pageSize")) });
            };
            Func<JObject, bool, object> qc = (b, passed) =>
            {
                if (Product(I(b, "productID")) == null)
                {
                    return Fail("Unknown product " + I(b, "productID"));
                }
                QCResults.Add(JObject.FromObject(new { ProductID = I(b, "productID"), Passed = passed, Note = S(b, "note") }));
                return Ok(new { ProductID = I(b, "productID"), Passed = passed });
            };
            h["personProductModelQCTestSuccessService"] = b => qc(b, true);
            h["personProductModelQCTestFailedService"] = b => qc(b, false);
            h["GetProductSalePriceDetailsToService"] = b =>
            {
                HashSet<int> ids = new HashSet<int>(((D(b, "data")["ProductPriceIDs"] as JArray) ?? new JArray()).Select(t => (int)t));
                return Ok(Arr("products").Where(p => ids.Contains((int)p["PriceID"])).Select(p => new
                {
                    ProductName = S(p, "Name"), Unit = S(p, "Unit"), MaterialDescription = S(p, "Meterial"), PriceID = (int)p["PriceID"], ProductID = (int)p["ID"],
                    FinallyPrice = (double)p["Price"], StockCount = (int)p["StockCount"], CanSellStockCount = (int)p["StockCount"] != 0,
                    CanSellTootip = (int)p["StockCount"] == 0 ? "Out of stock" : "", CanModifyPrice = false
                }));
            };
            h["GetIntroducitonService"] = b => Ok(data["introductions"]);

            // E. favourites
            h["personAddFavoriteSerivice"] = b => Session(a =>
            {
                if (!Favourites.Any(f => (int)f["CustomerID"] == a.ID && (int)f["Type"] == I(b, "type") && (int)f["ObjectID"] == I(b, "objectID")))
                {
                    Favourites.Add(JObject.FromObject(new { CustomerID = a.ID, Type = I(b, "type"), ObjectID = I(b, "objectID") }));
                }
                return Ok(new { Count = Favourites.Count(f => (int)f["CustomerID"] == a.ID) });
            }, b, "customerID");
            h["personDelFavoriteSerivice"] = b => Session(a =>
            {
                JObject fav = Favourites.Find(f => (int)f["CustomerID"] == a.ID && (int)f["Type"] == I(b, "type") && (int)f["ObjectID"] == I(b, "objectID"));
                if (fav == null)
                {
                    return Fail("Not a favourite");
                }
                Favourites.Remove(fav);
                return Ok(new { Count = Favourites.Count(f => (int)f["CustomerID"] == a.ID) });
            }, b, "customerID");
            h["AddCustomerFavoriteGroup_iPad"] = b => Session(a =>
            {
                JObject d = D(b, "data");
                JArray groups = (d["groupList"] as JArray) ?? new JArray();
                if (groups.Count == 0)
                {
                    return Fail("The group has no style");
                }
                JArray keys = (b["keys"] as JArray) ?? new JArray();
                int id = nextID++;
                JObject g = JObject.FromObject(new
                {
                    ID = id, GUID = NewGuid(), GroupGUID = S((JObject)groups[0], "GUID"), RelationGUID = NewGuid(), CustomerID = a.ID, GroupName = "Group " + id,
                    ImageURL = keys.Count > 0 ? (string)keys[0] : null, Groups = groups, Products = (d["groupProList"] as JArray) ?? new JArray()
                });
                Groups.Add(g);
                return new
                {
                    IsOperationSuccess = true, ErrorMessage = (string)null,
                    ActionResult = new { Result = "Success", Message = "" },
                    GroupRelation = new { GUID = S(g, "GUID"), GroupGUID = S(g, "GroupGUID"), RelationGUID = S(g, "RelationGUID"), RelationImageUrl = S(g, "ImageURL") }
                };
            }, D(b, "data"), "CustomerID");
            h["RemoveFavrioutGroups"] = b =>
            {
                JObject g = Group(S(b, "guid"));
                if (g == null)
                {
                    return new { IsOperationSuccess = false, ErrorMessage = "Unknown group " + S(b, "guid"), ActionResult = new { Result = "Fail", Message = "Unknown group" } };
                }
                Groups.Remove(g);
                return new { IsOperationSuccess = true, ErrorMessage = (string)null, ActionResult = new { Result = "Success", Message = "" } };
            };
            h["GetMyFavoriteList"] = b => Session(a =>
            {
                List<JObject> mine = Groups.Where(g => (int)g["CustomerID"] == a.ID).ToList();
                return new { IsOperationSuccess = true, ErrorMessage = (string)null, RecordCount = mine.Count, FavoriteGroupRelation = Page(mine, I(b, "index"), 10).Select(GroupItem), ActionResult = new { Result = "Success", Message = "" } };
            });
            h["RoomSolutionFavriout"] = b => Session(a =>
            {
                Solution s = Solutions.Find(x => x.GUID == S(b, "guid"));
                if (s == null)
                {
                    return Fail("Unknown solution " + S(b, "guid"));
                }
                s.Favourite = (bool?)b["favrioutState"] ?? false;
                Favourites.RemoveAll(f => (int)f["CustomerID"] == a.ID && (int)f["Type"] == 2 && (int)f["ObjectID"] == s.ID);
                if (s.Favourite)
                {
                    Favourites.Add(JObject.FromObject(new { CustomerID = a.ID, Type = 2, ObjectID = s.ID }));
                }
                return Ok(new { s.GUID, IsFavorite = s.Favourite });
            });
            h["GroupDetailService"] = h["GroupDetailOnlineService"] = b =>
            {
                JObject g = Group(S(b, "guid"));
                if (g == null)
                {
                    return Fail("Unknown group " + S(b, "guid"));
                }
                HashSet<int> ids = new HashSet<int>(((JArray)g["Products"]).Select(p => I((JObject)p, "productID")));
                return Ok(new { FavoriteGroups = g["Groups"], FavoriteGroupRelations = new[] { GroupItem(g) }, FavoriteGroupProducts = g["Products"], CoreProducts = Arr("products").Where(p => ids.Contains((int)p["ID"])) });
            };

            // F. render
            h["personGetRenderFeesService"] = b => Ok(data["renderFees"]);
            h["personGetCoinCountService"] = b => Session(a => Ok(RenderCoins), b, "customerID");
            h["SubmitRenderService"] = b =>
            {
                JObject d = D(b, "data");
                return Session(a => NewRender(a, I(d, "ExportImageType"), S(d, "SolutionGUID"), S(d, "RoomGUID"), S(d, "InputJson")), d, "CustomerID");
            };
            h["RenderStatusService"] = b =>
            {
                RenderTask t = Renders.Find(r => r.ID == I(b, "renderID"));
                if (t == null)
                {
                    return Fail("Unknown render task " + I(b, "renderID"));
                }
                if (t.Fail && t.Status != 4)
                {
                    t.Status = 4;
                    Coins(t.CustomerID, t.Price, "refund of failed render " + t.ID);
                }
                else if (!t.Fail && t.Status < 3)
                {
                    t.Status++;
                    if (t.Status == 3)
                    {
                        t.ImageUrl = SaveFile("render_" + t.ID + ".png", Png);
                        t.SmallImageUrl = SaveFile("render_" + t.ID + "_s.png", Png);
                    }
                }
                return Ok(new { Status = t.Status, Progress = t.Status == 4 ? 0 : t.Status * 100 / 3, ExportImageUrl = t.ImageUrl, ExportSmallImageUrl = t.SmallImageUrl });
            };
            h["personGetRenderConfigService"] = b => Ok(new { SpotLights = data["lights"]["SpotLights"], AreaLights = data["lights"]["AreaLights"], ImageTypes = data["renderFees"], RenderCoins = RenderCoins });
            h["personGetValidResolutionForRenderIDService"] = b =>
            {
                HashSet<int> ids = new HashSet<int>(((b["renderIDs"] as JArray) ?? new JArray()).Select(t => (int)t));
                return Ok(Renders.Where(r => ids.Contains(r.ID) && r.Status == 3).Select(r => new
                {
                    RenderID = r.ID,
                    Resolutions = Arr("renderFees").Where(f => (int)f["ImageType"] != r.ImageType).Select(f => new { ResolutionID = (int)f["ImageType"], SizeLabel = S(f, "SizeLabel"), Price = (double)f["Price"] })
                }));
            };
            h["personRenderWithNewResolutionService"] = b => Session(a =>
            {
                RenderTask t = Renders.Find(r => r.ID == I(b, "renderID") && r.Status == 3);
                if (t == null)
                {
                    return Fail("No finished render " + I(b, "renderID"));
                }
                return NewRender(a, I(b, "resolutionID"), t.SolutionGUID, t.RoomGUID, t.InputJson);
            }, b, "customerID");
            h["personGetRenderImageService"] = b => Session(a =>
            {
                Client c = Clients.Find(x => x.ID == I(b, "clientId"));
                List<RenderTask> found = Renders.Where(r => r.CustomerID == a.ID && r.Status == 3
                    && (I(b, "clientId") == 0 || Solutions.Any(s => s.GUID == r.SolutionGUID && c != null && s.ClientGUID == c.GUID))).Reverse().ToList();
                return Ok(new { RecordCount = found.Count, Items = Page(found, I(b, "pageIndex"), I(b, "pageSize")).Select(t => new { RenderID = t.ID, t.ImageType, t.Status, t.ImageUrl, t.SmallImageUrl, t.SolutionGUID, t.RoomGUID, t.CreatedOn }) });
            }, b, "customId");
            h["personUpdateImageWithFilterService"] = b =>
            {
                Solution s = Solutions.Find(x => x.GUID == S(b, "guid"));
                List<JObject> sent = ((b["url"] as JArray) ?? new JArray()).OfType<JObject>().ToList();
                if (s == null || sent.Count == 0)
                {
                    return Fail(s == null ? "Unknown solution " + S(b, "guid") : "No image uploaded");
                }
                JObject big = sent.Find(f => S(f, "FileName") == S(b, "ImageStreamName")) ?? sent[0];
                JObject small = sent.Find(f => S(f, "FileName") == S(b, "SmallImageStreamName")) ?? sent.Find(f => f != big) ?? big;
                JObject image = s.Images.Find(i => S(i, "GUID") == S(b, "imageGUID"));
                if (image == null)
                {
                    image = JObject.FromObject(new { GUID = S(b, "imageGUID"), IsMainImage = s.Images.Count == 0, Type = 0, CloudRenderID = 0 });
                    s.Images.Add(image);
                }
                image["ImageURL"] = Store(big);
                image["SmallImageURL"] = small == big ? image["ImageURL"] : Store(small);
                return Ok(image);
            };
            h["RenderHousePanoramaService"] = b =>
            {
                JObject d = D(b, "data");
                return string.IsNullOrEmpty(S(d, "ImageURL")) ? Fail("No panorama image") : Html("pano_" + S(d, "ImageGUID") + ".html", S(d, "RoomGUID"), new[] { S(d, "ImageURL") });
            };
            h["GenerateKrPanoNavUrlService"] = b =>
            {
                JObject d = D(b, "data");
                JArray images = (d["PanoImages"] as JArray) ?? new JArray();
                return images.Count == 0 ? Fail("No panorama images") : Html("krpano_" + S(d, "SolutionGUID") + ".html", S(d, "PanoNavName"), images.Select(i => S((JObject)i, "SmallImageUrl")));
            };

            // G. quotation orders
            h["GetSaveQuotation"] = b => Session(a =>
            {
                JObject d = D(b, "data");
                JObject order = JObject.FromObject(new { GUID = S(d, "GUID") ?? NewGuid(), SolutionGUID = S(d, "SolutionGUID"), CustomerID = a.ID, Keys = (b["keys"] as JArray) ?? new JArray(), CreatedOn = Now() });
                order["Data"] = d;
                Orders.RemoveAll(o => S(o, "GUID") == S(order, "GUID"));
                Orders.Add(order);
                return Ok(new { GUID = S(order, "GUID") });
            });
            h["GetQuotationOrder"] = b => Session(a =>
            {
                string guid = S(b, "guid");
                List<JObject> found = Orders.Where(o => (int)o["CustomerID"] == a.ID && (string.IsNullOrEmpty(guid) || S(o, "GUID") == guid || S(o, "SolutionGUID") == guid)).Reverse().ToList();
                return Ok(new { RecordCount = found.Count, Items = Page(found, I(b, "pageindex"), I(b, "pageCount")) });
            });
            h["ExportOrder"] = b =>
            {
                JObject order = Orders.Find(o => S(o, "GUID") == S(b, "guid"));
                string email = S(b, "email");
                if (order == null || email == null || !Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                {
                    return Fail(order == null ? "Unknown quotation " + S(b, "guid") : "Invalid e-mail address");
                }
                string url = SaveFile("quotation_" + S(order, "GUID") + ".json", Encoding.UTF8.GetBytes(order.ToString()));
                Exports.Add(JObject.FromObject(new { OrderGUID = S(order, "GUID"), Email = email, FileUrl = url }));
                return Ok(new { GUID = S(order, "GUID"), Email = email, FileUrl = url });
            };
            h["DeleteOrder"] = b => Orders.RemoveAll(o => S(o, "GUID") == S(b, "guid")) == 0 ? Fail("Unknown quotation " + S(b, "guid")) : Ok(new { GUID = S(b, "guid") });

            // H. uploads & logs
            h["UploadFiles"] = b =>
            {
                JObject f = b["url"] as JObject;
                if (f == null || f["Data"] == null)
                {
                    return Fail("No file uploaded");
                }
                string url = Store(f);
                return Ok(new[] { new { ClientFileName = S(b, "name") ?? S(f, "FileName"), ServerPathInfo = url.Substring(BaseUrl.Length), FileUrl = url } });
            };
            h["uploadAppDiagnosisToService"] = b =>
            {
                JObject f = b["zipFilePath"] as JObject;
                if (f == null || f["Data"] == null)
                {
                    return Fail("No diagnosis file uploaded");
                }
                string url = Store(f);
                Diagnoses.Add(JObject.FromObject(new { Request = D(b, "data"), FileName = S(f, "FileName"), FileUrl = url }));
                return Ok();
            };
            h["GetIsLogEnabled"] = b => Ok(LogEnabled);
            h["SendLogToServer"] = b =>
            {
                Logs.Add(D(b, "request"));
                return Ok(true);
            };
            h["ExecutionLogStartService"] = b =>
            {
                int id = nextID++;
                ExecutionLogs.Add(JObject.FromObject(new { ID = id, EndedOn = (string)null }));
                return Ok(new { ID = id });
            };
            h["ExecutionLogEndService"] = b =>
            {
                JObject log = ExecutionLogs.Find(l => (int)l["ID"] == I(b, "ID"));
                if (log == null || log["EndedOn"].Type != JTokenType.Null)
                {
                    return Fail(log == null ? "Unknown execution log " + I(b, "ID") : "Execution log already ended");
                }
                log["EndedOn"] = Now();
                return Ok(new { ID = I(b, "ID") });
            };

            // I. misc
            h["checkVersionService"] = b => Ok(data["version"]);
            h["personGetClientMenuMataDataToService"] = b => Ok(data["menu"]);
            h["GetFilterDataToService"] = b => Ok(Arr("filters").Where(f => (int)f["ClientMenuID"] == I(b, "ClientMenuID")));
            h["personGetRemindersService"] = b =>
            {
                List<JObject> all = Arr("reminders").Select(r => { JObject c = (JObject)r.DeepClone(); c["IsRead"] = ReadReminders.Contains((int)r["ID"]); return c; }).Reverse().ToList();
                return Ok(new { RecordCount = all.Count, UnreadCount = all.Count(r => !(bool)r["IsRead"]), Items = Page(all, I(b, "pageindex"), I(D(b, "data"), "PageSize")) });
            };
            h["ReadReminderService"] = b =>
            {
                if (!Arr("reminders").Any(r => (int)r["ID"] == I(b, "remindID")))
                {
                    return Fail("Unknown reminder " + I(b, "remindID"));
                }
                ReadReminders.Add(I(b, "remindID"));
                return Ok(new { ID = I(b, "remindID"), IsRead = true });
            };
            h["CompanyLogosService"] = b => Ok(data["logos"]);
        }
    }
}
