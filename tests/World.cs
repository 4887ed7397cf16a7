using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// One run of the program as the start joins it: the service stand-in on a free local port, the scenes built through
/// Player's code, scene 0 loaded. Dispose ends the run.
/// </summary>
public sealed class World : IDisposable
{
    public readonly Backend.Service Service = new Backend.Service();
    public readonly string PersistentPath = Path.Combine(Path.GetTempPath(), "idtest-" + Guid.NewGuid().ToString("N"));

    public World()
    {
        PlayerHost.Reset();
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        int port = ((IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        Service.Start(port);
        LantaviaService.UnityToService.serviceUrl = Service.BaseUrl;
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

    /// <summary> Logs the seeded account in with the code the service sent, as the login screen does. </summary>
    public void Login(string phone = "13800000001")
    {
        bool sent = false, done = false;
        PC.personLoginVerifyCode(phone, (ok, data) => sent = true);
        Until(() => sent);
        PC.personMultiDeviceAutoLogin(0, phone, Service.GetVerifyCode(phone), AppIDType.YZAapp, "", (ok, data) =>
        {
            PCController.SetCurrentRangeType(data.Result);
            done = true;
        });
        Until(() => done);
    }

    public void Dispose()
    {
        PlayerHost.Reset();
        Service.Stop();
    }
}
