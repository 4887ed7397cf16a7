using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LantaviaClient;
using LantaviaService;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one world per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the program as the start joins it: the program's statics as a new run has them, the service stand-in
/// on a free local port, the scenes built through Player's code, scene 0 loaded. Dispose ends the run.
/// </summary>
public sealed class World : IDisposable
{
    public readonly Backend.Service Service = new Backend.Service();
    public readonly string PersistentPath = Path.Combine(Path.GetTempPath(), "idtest-" + Guid.NewGuid().ToString("N"));
    /// <summary> The bool of the last answer Ask waited for. </summary>
    public bool LastOk;

    public World()
    {
        PlayerHost.Reset();
        ShareMethods.currentProgramData = null;
        ZFTools.CustomerID = 0;
        ZFTools.SetYZAppMemberShipState(null, true);
        ZFTools.SetCurSelectClientDataJsonStr(null);
        PCController.CurrentRangeType = -1;
        PCController.CurrentRangeTypes = new int[0];
        PCController.saveStatus = 0;
        PCController.backExitDesign = false;
        AutoSave.autoSaving = false;
        UnityToService.callAPISendLog = false;
        CHouse3D.all3DWallParent.Clear();
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        int port = ((IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        Service.Start(port);
        UnityToService.serviceUrl = Service.BaseUrl;
        Scenes.Setup(PersistentPath);
        PlayerHost.LoadFirstScene();
        Program.Frames(2);
    }

    public PCController PC
    {
        get { return PCController.pcController; }
    }

    /// <summary> A typed line, as a user of the start types it. </summary>
    public void Run(string line)
    {
        Program.Run(line);
    }

    public bool Until(Func<bool> done)
    {
        return PlayerHost.RunUntil(done);
    }

    /// <summary> Sends one request and waits for its callback's data; LastOk keeps the callback's bool. </summary>
    public T Ask<T>(Action<Action<bool, T>> send) where T : class
    {
        T got = null;
        send((ok, d) =>
        {
            LastOk = ok;
            got = d;
        });
        Assert.True(Until(() => got != null), "no answer");
        return got;
    }

    /// <summary> Logs the seeded account in with the code the service sent, as the login screen does. </summary>
    public void Login(string phone = "13800000001")
    {
        Ask<PersonVerifyCodeResponseData>(cb => PC.personLoginVerifyCode(phone, (o, d) => cb(o, d)));
        PCController.SetCurrentRangeType(Ask<MutilDeviceLoginReponseData>(cb => PC.personMultiDeviceAutoLogin(0, phone, Service.GetVerifyCode(phone), AppIDType.YZAapp, "", (o, d) => cb(o, d))).Result);
    }

    /// <summary> Begins a new design and waits until scene 1 holds it. </summary>
    public void BeginDesign()
    {
        PC.BeginNewDesign();
        Assert.True(Until(() => ShareMethods.currentProgramData != null));
    }

    /// <summary> The tip's text while it shows, else null. </summary>
    public string Tip()
    {
        return AlertGlobalTipPanel.Instance.gameObject.activeSelf ? AlertGlobalTipPanel.Instance.tipText.text : null;
    }

    public void Dispose()
    {
        PlayerHost.Reset();
        Service.Stop();
    }
}
