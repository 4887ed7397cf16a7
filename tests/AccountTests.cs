/*
 * Drives the client's account requests through PCController against World's test service, and
 * checks both what each request returns and the static state the client keeps afterwards: range
 * type, customer ID and membership flags. Each test builds its own World in a using block, so it
 * is disposed when the test ends. w.Ask wraps a callback request and returns the data the callback
 * received, and w.LastOk is read as that callback's bool. This separates a refusal by the service
 * (true, with IsOperationSuccess false) from a request that never got through (false). The picker
 * tests log in, create thirteen clients and drive SelectCutomerPanel with scripted clicks and
 * typing, comparing its rows with the service's client list.
 */
using System;
using System.Linq;
using LantaviaClient;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AccountTests
{
    /// <summary>
    /// Phone of an account the service already holds. Tests request codes and log in with it
    /// without registering it first, and that login yields customer 1001.
    /// </summary>
    const string Seeded = "13800000001";

    [Fact]
    public void Account_LoginWithTheSentCodeSetsRangeCustomerAndMembership()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            string phone = "13900000002";
            // The verification code is read from the service right after each send instead of
            // being reused, because registration and login each send their own code.
            Assert.True(w.Ask<PersonVerifyCodeResponseData>(cb => pc.personRegisterVerifyCode(phone, (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(w.Ask<PersonalRegisterResponseData>(cb => pc.personalRegister(phone, w.Service.GetVerifyCode(phone), "", (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(w.Ask<PersonVerifyCodeResponseData>(cb => pc.personLoginVerifyCode(phone, (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(w.Ask<PersonalLoginResponseData>(cb => pc.personalLogin(phone, w.Service.GetVerifyCode(phone), (o, d) => cb(o, d))).IsOperationSuccess);

            // The assertions that follow are about the seeded account, not the phone just
            // registered. Logging in with Seeded makes customer 1001 current, with range type 1
            // out of {0, 1}, ranging allowed, an expired membership and no VIP.
            w.Login(Seeded);
            Assert.Equal(1, PCController.CurrentRangeType);
            Assert.Equal(new[] { 0, 1 }, PCController.CurrentRangeTypes);
            Assert.Equal("民用", PCController.getCurrentRangeTypeString());
            Assert.True(PCController.IsCanRange);
            Assert.Equal(1001, ZFTools.GetCustomerID());
            Assert.True(ZFTools.IsYZAppMemberShipExpired);
            Assert.False(ZFTools.IsVip);

            Assert.True(w.Ask<GetRegisterCylelixGiftPackResultData>(cb => pc.personGetRegisterCylelixGiftPack(ZFTools.GetCustomerID(), (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(w.Ask<SetIsReadRegisterCylelixGiftPackResultData>(cb => pc.personSetIsReadRegisterCylelixGiftPack(ZFTools.GetCustomerID(), (o, d) => cb(o, d))).IsOperationSuccess);
            // The read flag is checked on the service's own account record, so the request must
            // have changed stored state, not only returned success.
            Assert.True(w.Service.Accounts.Single(a => a.ID == 1001).GiftPackRead);

            // A new-device auto-login returns the same customer. After the YZAapp logoff, the same
            // auto-login is refused.
            var again = w.Ask<MutilDeviceLoginReponseData>(cb => pc.personNewDeviceAutoLogin((o, d) => cb(o, d)));
            Assert.Equal(1001, again.Result.CustomerID);
            Assert.True(w.Ask<defaultAddData>(cb => pc.PersonNewDeviceLogoff(AppIDType.YZAapp, (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.False(w.Ask<MutilDeviceLoginReponseData>(cb => pc.personNewDeviceAutoLogin((o, d) => cb(o, d))).IsOperationSuccess);
        }
    }

    [Fact]
    public void DeviceFlow_SendCodeThenLoginAndRegisterCreatesTheAccount()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            string phone = "13900000003";
            // default(SendCodeType) sends the enum's zero value.
            Assert.True(w.Ask<DeviceSendPhoneVerifyCodeReposneData>(cb => pc.personDeviceSendVerifyCode(phone, default(SendCodeType), AppIDType.YZAapp, (o, d) => cb(o, d))).IsOperationSuccess);
            var login = w.Ask<MutilDeviceLoginReponseData>(cb => pc.PersonDeviceLoginAndRegister(phone, w.Service.GetVerifyCode(phone), (o, d) => cb(o, d)));
            Assert.True(login.IsOperationSuccess);
            // The range type is set by hand from the login result, and that is what makes the new
            // phone's account the current customer compared on the next line.
            PCController.SetCurrentRangeType(login.Result);
            Assert.Equal(w.Service.Accounts.Single(a => a.Phone == phone).ID, ZFTools.GetCustomerID());

            Assert.True(w.Ask<DeviceAutoLoginResponseData>(cb => pc.DeviceAutoLogin((o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(w.Ask<DeviceLogoffResponseData>(cb => pc.DeviceLogoff((o, d) => cb(o, d))).IsOperationSuccess);
            // After the device logoff the service holds no current account.
            Assert.Null(w.Service.Current);
        }
    }

    [Fact]
    public void WrongCode_IsRefusedWithTheServiceMessage()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            w.Ask<PersonVerifyCodeResponseData>(cb => pc.personLoginVerifyCode(Seeded, (o, d) => cb(o, d)));
            // Picks a code that cannot match the one just sent: if the sent code is 111111 the
            // wrong one is 222222, otherwise it is 111111.
            string wrong = w.Service.GetVerifyCode(Seeded) == "111111" ? "222222" : "111111";

            var login = w.Ask<PersonalLoginResponseData>(cb => pc.personalLogin(Seeded, wrong, (o, d) => cb(o, d)));
            // The request got through (LastOk true) but the service refused it, and its message
            // reaches ErrorMessage unchanged.
            Assert.True(w.LastOk);
            Assert.False(login.IsOperationSuccess);
            Assert.Equal("Wrong verification code", login.ErrorMessage);

            // The multi-device auto-login with the same wrong code is refused with the same
            // message.
            var device = w.Ask<MutilDeviceLoginReponseData>(cb => pc.personMultiDeviceAutoLogin(0, Seeded, wrong, AppIDType.YZAapp, "", (o, d) => cb(o, d)));
            Assert.False(device.IsOperationSuccess);
            Assert.Equal("Wrong verification code", device.ErrorMessage);
        }
    }

    [Fact]
    public void ServiceStopped_FailCallbackGetsFalseAndAnErrorEnvelope()
    {
        using (var w = new World())
        {
            w.Service.Stop();
            // With the service stopped, the callback still gets a data object, so the test can
            // read its ErrorMessage without a null check.
            var code = w.Ask<PersonVerifyCodeResponseData>(cb => w.PC.personLoginVerifyCode(Seeded, (o, d) => cb(o, d)));
            Assert.False(w.LastOk);
            Assert.False(code.IsOperationSuccess);
            Assert.False(string.IsNullOrEmpty(code.ErrorMessage));
        }
    }

    [Fact]
    public void MemberSetByTheTest_IsVipButLicenceBindingStaysRefused()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            // The VIP flag set on the service shows in ZFTools after the next login. The
            // send-code, bind and rebind licence requests are still refused.
            w.Service.SetVip(true);
            w.Login();
            Assert.True(ZFTools.IsVip);
            Assert.False(w.Ask<SendPhoneReponseResultData>(cb => pc.personSendCode(Seeded, (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.False(w.Ask<BindLicenseReponseReultData>(cb => pc.personBindLogin(Seeded, "LIC-1", "123456", (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.False(w.Ask<ResetAndAgainBindLicenseReponseData>(cb => pc.personResetAndAgainBindLicense("LIC-1", "LIC-2", ZFTools.GetCustomerID(), (o, d) => cb(o, d))).IsOperationSuccess);
        }
    }

    [Fact]
    public void RangeType_SwitchFollowsTheServiceAndNeedsTwoRanges()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            w.Login();
            // Switching to range type 0 succeeds on the service. The client's static range changes
            // only when SetCurrentRangeType is given a fresh auto-login result.
            Assert.True(w.Ask<defaultData>(cb => pc.personUpdateRangeType(0, (o, d) => cb(o, d))).IsOperationSuccess);
            PCController.SetCurrentRangeType(w.Ask<MutilDeviceLoginReponseData>(cb => pc.personNewDeviceAutoLogin((o, d) => cb(o, d))).Result);
            Assert.Equal("办公", PCController.getCurrentRangeTypeString());
            // Type 2 is not among the account's range types and is refused.
            Assert.False(w.Ask<defaultData>(cb => pc.personUpdateRangeType(2, (o, d) => cb(o, d))).IsOperationSuccess);

            // With a single range type, the next login makes 0 current and turns IsCanRange off,
            // because switching needs at least two ranges.
            w.Service.Accounts.Single(a => a.ID == 1001).RangeTypes = new[] { 0 };
            w.Login();
            Assert.Equal(0, PCController.CurrentRangeType);
            Assert.False(PCController.IsCanRange);
        }
    }

    // ---- clients ----

    // Logs in, makes 13 clients through the program and opens the picker; picked gets what the callback receives.
    static SelectCutomerPanel OpenPicker(World w, Action<ClientsResponseData> picked)
    {
        w.Login();
        // Thirteen clients at six per page give three pages (6, 6 and 1), so the picker is ready
        // once its counter reads "/3页".
        for (int i = 0; i < 13; i++)
        {
            Assert.True(w.Ask<CreateCustomResponseData>(cb => w.PC.personCreateCustomer(ZFTools.GetCustomerID(), new ClientData(), (o, d) => cb(o, d))).IsOperationSuccess);
        }
        SelectCutomerPanel panel = UIBaseManger.GetWindow<SelectCutomerPanel>();
        panel.OpenPanel(picked);
        // The page count arrives after a request, so it is waited for instead of read at once.
        Assert.True(w.Until(() => panel.PageCountText.text == "/3页"));
        return panel;
    }

    static GameObject[] Rows(SelectCutomerPanel panel)
    {
        // Only active children of viewParent count, so rows the panel has hidden are not taken for
        // shown clients.
        return Enumerable.Range(0, panel.viewParent.childCount).Select(i => panel.viewParent.GetChild(i).gameObject).Where(g => g.activeSelf).ToArray();
    }

    static string RowName(GameObject row)
    {
        return row.transform.Find("Name").GetComponent<Text>().text;
    }

    // The service's clients, newest first, as the picker pages them.
    static string[] Names(World w, string key = "")
    {
        // An empty key matches every name. Ordering by descending ID lets Take(6) stand for page 1
        // and Skip(6).Take(6) for page 2.
        return w.Service.Clients.Where(c => c.Name.Contains(key)).OrderByDescending(c => c.ID).Select(c => c.Name).ToArray();
    }

    [Fact]
    public void Clients_PickerShowsPageOneAndHandsTheClickedClientOn()
    {
        using (var w = new World())
        {
            ClientsResponseData picked = null;
            SelectCutomerPanel panel = OpenPicker(w, c => picked = c);
            var info = w.Ask<GetCustomerInfoReponseData>(cb => w.PC.personGetCustomerInfo(w.Service.Clients[0].ID, (o, d) => cb(o, d)));
            Assert.True(info.IsOperationSuccess);

            GameObject[] rows = Rows(panel);
            Assert.Equal(Names(w).Take(6), rows.Select(RowName));
            // Each row's Time text must equal the CreatedOn stored for the client with that row's
            // name.
            Assert.All(rows, r => Assert.Equal(w.Service.Clients.Single(c => c.Name == RowName(r)).CreatedOn, r.transform.Find("Time").GetComponent<Text>().text));
            Assert.Equal("1", panel.inputIndex.text);
            Assert.True(panel.nextPage.activeSelf);
            Assert.False(panel.previousPage.activeSelf);

            // Clicking the second row hands on the second-newest client. The panel is still open
            // right after the click and closes only later, hence the wait.
            w.Run("click Canvas/SelectCutomerPanel/viewParent/1");
            Assert.Equal(Names(w)[1], picked.Name);
            Assert.True(panel.gameObject.activeSelf);
            Assert.True(w.Until(() => !panel.gameObject.activeSelf));

            panel.OpenPanel(c => picked = c);
            // The add button opens CreateDesignCustomerPanel and then closes the picker.
            w.Run("click Canvas/SelectCutomerPanel/addBtn");
            Assert.True(UIBaseManger.GetWindow<CreateDesignCustomerPanel>().gameObject.activeSelf);
            Assert.True(w.Until(() => !panel.gameObject.activeSelf));
        }
    }

    [Fact]
    public void Picker_NextAndPreviousPagesShowTheButtonsAsThePageAllows()
    {
        using (var w = new World())
        {
            SelectCutomerPanel panel = OpenPicker(w, c => { });
            w.Run("click Canvas/SelectCutomerPanel/nextPage");
            Assert.True(w.Until(() => panel.inputIndex.text == "2"));
            // Page 2 shows the 7th to 12th newest clients, with both paging buttons visible.
            Assert.Equal(Names(w).Skip(6).Take(6), Rows(panel).Select(RowName));
            Assert.True(panel.nextPage.activeSelf && panel.previousPage.activeSelf);

            w.Run("click Canvas/SelectCutomerPanel/nextPage");
            Assert.True(w.Until(() => panel.inputIndex.text == "3"));
            // Page 3 holds only the 13th client, and the next button is hidden.
            Assert.Equal(Names(w).Skip(12), Rows(panel).Select(RowName));
            Assert.False(panel.nextPage.activeSelf);
            Assert.True(panel.previousPage.activeSelf);

            w.Run("click Canvas/SelectCutomerPanel/previousPage");
            Assert.True(w.Until(() => panel.inputIndex.text == "2"));
            Assert.True(panel.nextPage.activeSelf && panel.previousPage.activeSelf);
        }
    }

    [Fact]
    public void Picker_PageFieldKeepsWithinThePagesAndSearchFilters()
    {
        using (var w = new World())
        {
            SelectCutomerPanel panel = OpenPicker(w, c => { });
            // A page number past the end is pulled back to the last page, 3, which shows one row.
            // Typing 0 is pulled up to page 1 with six rows.
            w.Run("type Canvas/SelectCutomerPanel/inputIndex 99");
            Assert.True(w.Until(() => panel.inputIndex.text == "3"));
            Assert.Single(Rows(panel));
            w.Run("type Canvas/SelectCutomerPanel/inputIndex 0");
            Assert.True(w.Until(() => panel.inputIndex.text == "1"));
            Assert.Equal(6, Rows(panel).Length);

            // A search typed on a later page starts at page 1, and paging keeps it.
            w.Run("click Canvas/SelectCutomerPanel/nextPage");
            Assert.True(w.Until(() => panel.inputIndex.text == "2"));
            w.Run("type Canvas/SelectCutomerPanel/searchInput Client 200");
            // The filtered list spans two pages, and the page field drops back to 1 even though
            // page 2 was showing.
            Assert.True(w.Until(() => panel.PageCountText.text == "/2页"));
            Assert.Equal("1", panel.inputIndex.text);
            w.Run("click Canvas/SelectCutomerPanel/nextPage");
            Assert.True(w.Until(() => panel.inputIndex.text == "2"));
            Assert.Equal(Names(w, "Client 200").Skip(6), Rows(panel).Select(RowName));

            // The key is the newest name without its last character, so it matches that name and
            // any name sharing the prefix. Waiting for the row count to equal the match count
            // assumes every match fits on one page.
            string key = Names(w)[0].Substring(0, Names(w)[0].Length - 1);
            w.Run("type Canvas/SelectCutomerPanel/searchInput " + key);
            Assert.True(w.Until(() => Rows(panel).Length == Names(w, key).Length));
            Assert.Equal(Names(w, key), Rows(panel).Select(RowName));
            // Previous, still shown from page 2, keeps page 1.
            w.Run("click Canvas/SelectCutomerPanel/previousPage");
            // Runs the player for 0.3 under a condition that never holds, giving any page request
            // time to land before the field is checked.
            PlayerHost.RunUntil(() => false, 0.3f);
            Assert.Equal("1", panel.inputIndex.text);

            // Text that is not a number requests nothing, and the program goes on.
            w.Run("type Canvas/SelectCutomerPanel/inputIndex two");
            PlayerHost.RunUntil(() => false, 0.3f);
            Assert.Equal("two", panel.inputIndex.text);
            Assert.Equal(Names(w, key), Rows(panel).Select(RowName));
            // The program has not asked to quit after the non-numeric page text.
            Assert.False(PlayerHost.QuitRequested);

            // A search that finds nobody shows no rows.
            w.Run("type Canvas/SelectCutomerPanel/searchInput nobody");
            // An empty search result leaves no active rows.
            Assert.True(w.Until(() => Rows(panel).Length == 0));
        }
    }
}
