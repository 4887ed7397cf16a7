using System;
using System.Linq;
using LantaviaClient;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Player")]
public class AccountTests
{
    const string Seeded = "13800000001";
    static bool lastOk;

    // Sends one request and waits for its answer; lastOk keeps the callback's bool.
    static T Ask<T>(World w, Action<Action<bool, T>> send) where T : defaultData
    {
        T got = null;
        send((ok, d) => { lastOk = ok; got = d; });
        Assert.True(w.Until(() => got != null));
        return got;
    }

    [Fact]
    public void AccountJob_LoginWithTheSentCodeSetsRangeCustomerAndMembership()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            string phone = "13900000002";
            Assert.True(Ask<PersonVerifyCodeResponseData>(w, cb => pc.personRegisterVerifyCode(phone, (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(Ask<PersonalRegisterResponseData>(w, cb => pc.personalRegister(phone, w.Service.GetVerifyCode(phone), "", (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(Ask<PersonVerifyCodeResponseData>(w, cb => pc.personLoginVerifyCode(phone, (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(Ask<PersonalLoginResponseData>(w, cb => pc.personalLogin(phone, w.Service.GetVerifyCode(phone), (o, d) => cb(o, d))).IsOperationSuccess);

            w.Login(Seeded);
            Assert.Equal(1, PCController.CurrentRangeType);
            Assert.Equal(new[] { 0, 1 }, PCController.CurrentRangeTypes);
            Assert.Equal("民用", PCController.getCurrentRangeTypeString());
            Assert.True(PCController.IsCanRange);
            Assert.Equal(1001, ZFTools.GetCustomerID());
            Assert.True(ZFTools.IsYZAppMemberShipExpired);
            Assert.False(ZFTools.IsVip);

            Assert.True(Ask<GetRegisterCylelixGiftPackResultData>(w, cb => pc.personGetRegisterCylelixGiftPack(ZFTools.GetCustomerID(), (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(Ask<SetIsReadRegisterCylelixGiftPackResultData>(w, cb => pc.personSetIsReadRegisterCylelixGiftPack(ZFTools.GetCustomerID(), (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(w.Service.Accounts.Single(a => a.ID == 1001).GiftPackRead);

            var again = Ask<MutilDeviceLoginReponseData>(w, cb => pc.personNewDeviceAutoLogin((o, d) => cb(o, d)));
            Assert.Equal(1001, again.Result.CustomerID);
            Assert.True(Ask<defaultAddData>(w, cb => pc.PersonNewDeviceLogoff(AppIDType.YZAapp, (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.False(Ask<MutilDeviceLoginReponseData>(w, cb => pc.personNewDeviceAutoLogin((o, d) => cb(o, d))).IsOperationSuccess);
        }
    }

    [Fact]
    public void DeviceFlow_SendCodeThenLoginAndRegisterCreatesTheAccount()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            string phone = "13900000003";
            Assert.True(Ask<DeviceSendPhoneVerifyCodeReposneData>(w, cb => pc.personDeviceSendVerifyCode(phone, default(SendCodeType), AppIDType.YZAapp, (o, d) => cb(o, d))).IsOperationSuccess);
            var login = Ask<MutilDeviceLoginReponseData>(w, cb => pc.PersonDeviceLoginAndRegister(phone, w.Service.GetVerifyCode(phone), (o, d) => cb(o, d)));
            Assert.True(login.IsOperationSuccess);
            PCController.SetCurrentRangeType(login.Result);
            Assert.Equal(w.Service.Accounts.Single(a => a.Phone == phone).ID, ZFTools.GetCustomerID());

            Assert.True(Ask<DeviceAutoLoginResponseData>(w, cb => pc.DeviceAutoLogin((o, d) => cb(o, d))).IsOperationSuccess);
            Assert.True(Ask<DeviceLogoffResponseData>(w, cb => pc.DeviceLogoff((o, d) => cb(o, d))).IsOperationSuccess);
            Assert.Null(w.Service.Current);
        }
    }

    [Fact]
    public void WrongCode_IsRefusedWithTheServiceMessage()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            Ask<PersonVerifyCodeResponseData>(w, cb => pc.personLoginVerifyCode(Seeded, (o, d) => cb(o, d)));
            string wrong = w.Service.GetVerifyCode(Seeded) == "111111" ? "222222" : "111111";

            var login = Ask<PersonalLoginResponseData>(w, cb => pc.personalLogin(Seeded, wrong, (o, d) => cb(o, d)));
            Assert.True(lastOk);
            Assert.False(login.IsOperationSuccess);
            Assert.Equal("Wrong verification code", login.ErrorMessage);

            var device = Ask<MutilDeviceLoginReponseData>(w, cb => pc.personMultiDeviceAutoLogin(0, Seeded, wrong, AppIDType.YZAapp, "", (o, d) => cb(o, d)));
            Assert.False(device.IsOperationSuccess);
            Assert.Equal("Wrong verification code", device.ErrorMessage);
            Assert.Null(w.Service.Current);
        }
    }

    [Fact]
    public void ServiceStopped_FailCallbackGetsFalseAndAnErrorEnvelope()
    {
        using (var w = new World())
        {
            w.Service.Stop();
            var code = Ask<PersonVerifyCodeResponseData>(w, cb => w.PC.personLoginVerifyCode(Seeded, (o, d) => cb(o, d)));
            Assert.False(lastOk);
            Assert.False(code.IsOperationSuccess);
            Assert.False(string.IsNullOrEmpty(code.ErrorMessage));
        }
    }

    [Fact]
    public void LicenceBinding_IsRefusedAndStaysRefusedForAMember()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            w.Service.SetVip(true);
            w.Login();
            Assert.False(Ask<SendPhoneReponseResultData>(w, cb => pc.personSendCode(Seeded, (o, d) => cb(o, d))).IsOperationSuccess);
            Assert.False(Ask<BindLicenseReponseReultData>(w, cb => pc.personBindLogin(Seeded, "LIC-1", "123456", (o, d) => cb(o, d))).IsOperationSuccess);
            var reset = Ask<ResetAndAgainBindLicenseReponseData>(w, cb => pc.personResetAndAgainBindLicense("LIC-1", "LIC-2", ZFTools.GetCustomerID(), (o, d) => cb(o, d)));
            Assert.False(reset.IsOperationSuccess);
            Assert.Contains("licence", reset.ErrorMessage);
        }
    }

    [Fact]
    public void Membership_IsExpiredUntilTheTestSetsIt()
    {
        using (var w = new World())
        {
            w.Login();
            Assert.False(ZFTools.IsVip);
            w.Service.SetVip(true);
            w.Login();
            Assert.True(ZFTools.IsVip);
            Assert.False(ZFTools.IsYZAppMemberShipExpired);
        }
    }

    [Fact]
    public void RangeType_SwitchFollowsTheServiceAndNeedsTwoRanges()
    {
        using (var w = new World())
        {
            PCController pc = w.PC;
            w.Login();
            Assert.True(Ask<defaultData>(w, cb => pc.personUpdateRangeType(0, (o, d) => cb(o, d))).IsOperationSuccess);
            PCController.SetCurrentRangeType(Ask<MutilDeviceLoginReponseData>(w, cb => pc.personNewDeviceAutoLogin((o, d) => cb(o, d))).Result);
            Assert.Equal("办公", PCController.getCurrentRangeTypeString());
            Assert.False(Ask<defaultData>(w, cb => pc.personUpdateRangeType(2, (o, d) => cb(o, d))).IsOperationSuccess);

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
        for (int i = 0; i < 13; i++)
        {
            Assert.True(Ask<CreateCustomResponseData>(w, cb => w.PC.personCreateCustomer(ZFTools.GetCustomerID(), new ClientData(), (o, d) => cb(o, d))).IsOperationSuccess);
        }
        SelectCutomerPanel panel = UIBaseManger.GetWindow<SelectCutomerPanel>();
        panel.OpenPanel(picked);
        Assert.True(w.Until(() => panel.PageCountText.text == "/3页"));
        return panel;
    }

    static GameObject[] Rows(SelectCutomerPanel panel)
    {
        return Enumerable.Range(0, panel.viewParent.childCount).Select(i => panel.viewParent.GetChild(i).gameObject).Where(g => g.activeSelf).ToArray();
    }

    static string RowName(GameObject row)
    {
        return row.transform.Find("Name").GetComponent<Text>().text;
    }

    // The service's clients, newest first, as the picker pages them.
    static string[] Names(World w, string key = "")
    {
        return w.Service.Clients.Where(c => c.Name.Contains(key)).OrderByDescending(c => c.ID).Select(c => c.Name).ToArray();
    }

    [Fact]
    public void ClientsJob_PickerShowsPageOneAndHandsTheClickedClientOn()
    {
        using (var w = new World())
        {
            ClientsResponseData picked = null;
            SelectCutomerPanel panel = OpenPicker(w, c => picked = c);
            var info = Ask<GetCustomerInfoReponseData>(w, cb => w.PC.personGetCustomerInfo(w.Service.Clients[0].ID, (o, d) => cb(o, d)));
            Assert.True(info.IsOperationSuccess);

            GameObject[] rows = Rows(panel);
            Assert.Equal(Names(w).Take(6), rows.Select(RowName));
            Assert.All(rows, r => Assert.Equal(w.Service.Clients.Single(c => c.Name == RowName(r)).CreatedOn, r.transform.Find("Time").GetComponent<Text>().text));
            Assert.Equal("1", panel.inputIndex.text);
            Assert.True(panel.nextPage.activeSelf);
            Assert.False(panel.previousPage.activeSelf);

            w.Run("click Canvas/SelectCutomerPanel/viewParent/1");
            Assert.Equal(Names(w)[1], picked.Name);
            Assert.True(panel.gameObject.activeSelf);
            Assert.True(w.Until(() => !panel.gameObject.activeSelf));

            panel.OpenPanel(c => picked = c);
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
            Assert.Equal(Names(w).Skip(6).Take(6), Rows(panel).Select(RowName));
            Assert.True(panel.nextPage.activeSelf && panel.previousPage.activeSelf);

            w.Run("click Canvas/SelectCutomerPanel/nextPage");
            Assert.True(w.Until(() => panel.inputIndex.text == "3"));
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
            w.Run("type Canvas/SelectCutomerPanel/inputIndex 99");
            Assert.True(w.Until(() => panel.inputIndex.text == "3"));
            Assert.Single(Rows(panel));
            w.Run("type Canvas/SelectCutomerPanel/inputIndex 0");
            Assert.True(w.Until(() => panel.inputIndex.text == "1"));
            Assert.Equal(6, Rows(panel).Length);

            string key = Names(w)[0].Substring(0, Names(w)[0].Length - 1);
            w.Run("type Canvas/SelectCutomerPanel/searchInput " + key);
            Assert.True(w.Until(() => Rows(panel).Length == Names(w, key).Length));
            Assert.Equal(Names(w, key), Rows(panel).Select(RowName));

            // Text that is not a number requests nothing, and the program goes on.
            w.Run("type Canvas/SelectCutomerPanel/inputIndex two");
            PlayerHost.RunUntil(() => false, 0.3f);
            Assert.Equal("two", panel.inputIndex.text);
            Assert.Equal(Names(w, key), Rows(panel).Select(RowName));
            Assert.False(PlayerHost.QuitRequested);
        }
    }
}
