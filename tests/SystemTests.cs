/*
 * Drives the whole program through PlayerHost and checks start-up and failure behaviour end to
 * end: the quality tier from graphics memory, CPU speed and free memory, the log-enabled request,
 * sending save logs, crash reports and the updater launch. Boot and World both reset PlayerHost,
 * set up scenes under a fresh temp folder, load scene 0 and run two frames before any assertion.
 * Seconds advances play time in one-second frames, so polling intervals are tested by counting
 * frames. Report takes the single crash diagnosis the service received and opens its zip so entry
 * names and text can be checked.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using LantaviaService;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class SystemTests
{
    // A script that throws in every frame.
    class Faulty : MonoBehaviour
    {
        void Update()
        {
            throw new InvalidOperationException("broken component");
        }
    }

    // Starts the program as the start does, on a device with these values (World loads scene 0 before they can be set).
    static void Boot(int graphicsMemory, int cores, int mhz)
    {
        PlayerHost.Reset();
        // The device values go in after Reset and before LoadFirstScene, so the start code in
        // scene 0 reads them.
        PlayerHost.graphicsMemorySize = graphicsMemory;
        PlayerHost.processorCount = cores;
        PlayerHost.processorFrequency = mhz;
        // A new folder for each boot keeps files from earlier runs out of this one.
        Scenes.Setup(Path.Combine(Path.GetTempPath(), "idtest-" + Guid.NewGuid().ToString("N")));
        PlayerHost.LoadFirstScene();
        // Two frames let the start code run before any test looks at the settings.
        Program.Frames(2);
    }

    static string Level()
    {
        // Turns the current quality index into its name, so tests can compare with "Fastest".
        return QualitySettings.names[QualitySettings.GetQualityLevel()];
    }

    // The host's device value of free memory, read by the kernel32 stand-in (0: this machine's).
    [System.Runtime.InteropServices.DllImport("kernel32")]
    static extern void SetAvailableMemory(ulong mb);

    static void Seconds(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each frame carries one second of delta time, so Seconds(10) is ten seconds of play.
            PlayerHost.Frame(1f);
        }
    }

    // The zip the service received, entry name -> text.
    static ILookup<string, string> Report(World w)
    {
        // Assert.Single fails on zero or several diagnoses, so the crash must be reported exactly
        // once.
        JObject diagnosis = Assert.Single(w.Service.Diagnoses);
        Assert.True((bool)diagnosis["Request"]["IsCrashDiagnosis"]);
        var zip = new ZipArchive(new MemoryStream(w.Service.GetFile((string)diagnosis["FileUrl"])));
        return zip.Entries.ToLookup(e => e.FullName, e => new StreamReader(e.Open()).ReadToEnd());
    }

    /// <summary>
    /// 2048 MB gives tier 0 with 8x anti-aliasing, 384 gives tier 1 with 2x, and 256 gives tier 2
    /// with none; the tier is also the texture limit. Eight cores at 3000 MHz is not slow, so the
    /// level is never Fastest.
    /// </summary>
    [Theory]
    [InlineData(2048, 0, 8)]
    [InlineData(384, 1, 2)]
    [InlineData(256, 2, 0)]
    public void StartPicksTheTierFromGraphicsMemory(int graphicsMemory, int tier, int antiAliasing)
    {
        Boot(graphicsMemory, 8, 3000);
        Assert.Equal(tier, PCController.GraphyMemorize);
        Assert.Equal(tier, QualitySettings.masterTextureLimit);
        Assert.Equal(antiAliasing, QualitySettings.antiAliasing);
        Assert.NotEqual("Fastest", Level());
    }

    [Fact]
    public void SlowMachineTakesFastestWithoutAntiAliasingAndStopsMemoryPolling()
    {
        Boot(2048, 2, 1800);
        Assert.Equal("Fastest", Level());
        Assert.Equal(0, QualitySettings.antiAliasing);
        // A limit no band would set; it is unchanged twelve seconds later, past the ten-second
        // poll, so polling has stopped.
        QualitySettings.masterTextureLimit = 3;
        Seconds(12);
        Assert.Equal(3, QualitySettings.masterTextureLimit);

        // Both conditions must hold: four cores under 2000 MHz is not slow.
        Boot(2048, 4, 1800);
        Assert.NotEqual("Fastest", Level());
        Assert.Equal(8, QualitySettings.antiAliasing);
    }

    /// <summary>
    /// Free memory picks a band: 3000 MB gives 0, 1800 and 800 give 1, 500 gives 2, 100 gives 3.
    /// With 256 MB of graphics memory, tier 2 is the floor, so 3000 MB free still gives 2.
    /// </summary>
    [Theory]
    [InlineData(2048, 3000, 0)]
    [InlineData(2048, 1800, 1)]
    [InlineData(2048, 800, 1)]
    [InlineData(2048, 500, 2)]
    [InlineData(2048, 100, 3)]
    [InlineData(256, 3000, 2)]
    public void MemoryPollingEveryTenSecondsSetsTheFreeMemoryBandNeverUnderTheTier(int graphicsMemory, ulong freeMb, int limit)
    {
        SetAvailableMemory(freeMb);
        try
        {
            Boot(graphicsMemory, 8, 3000);
            // After nine seconds the marker 9 is untouched; only the tenth second's poll
            // overwrites it.
            QualitySettings.masterTextureLimit = 9;
            Seconds(9);
            Assert.Equal(9, QualitySettings.masterTextureLimit);
            Seconds(1);
            Assert.Equal(limit, QualitySettings.masterTextureLimit);
        }
        finally
        {
            // Cleared in finally so later tests read this machine's memory even when an assertion
            // fails.
            SetAvailableMemory(0);
        }
    }

    [Fact]
    public void GetIsLogEnabledSetsTheFlagBehindTheLoadingPanelAndAlwaysContinues()
    {
        using (var w = new World())
        {
            int continued = 0;
            Action ask = () =>
            {
                w.PC.callAPIGetIsLogEnabled(() => continued++);
                Assert.True(LoadingPanel.loadingPanel.gameObject.activeSelf);
                Assert.Equal("获取账号配置,请稍候", LoadingPanel.loadingPanel.loadingText.text);
                int before = continued;
                // Waits for one more run of the continuation; the panel must be hidden once it has
                // run.
                Assert.True(w.Until(() => continued == before + 1));
                Assert.False(LoadingPanel.loadingPanel.gameObject.activeSelf);
            };
            // Starts true so the first answer shows the service's reply turning the flag off.
            UnityToService.callAPISendLog = true;
            ask();
            Assert.False(UnityToService.callAPISendLog);
            w.Service.SetLogEnabled(true);
            ask();
            Assert.True(UnityToService.callAPISendLog);

            // The service cannot be reached: the flag stays, the continuation still runs.
            w.Service.Stop();
            ask();
            Assert.True(UnityToService.callAPISendLog);
        }
    }

    [Fact]
    public void SaveLogIsSentOnlyWhenLoggingIsOn()
    {
        using (var w = new World())
        {
            // Logs in and selects a client first, because the save call takes the current design
            // and the selected client.
            w.Login();
            var client = new ClientsResponseData { Name = "李女士", GUID = Guid.NewGuid().ToString() };
            ZFTools.SetCurSelectClientDataJsonStr(client);
            w.BeginDesign();
            // Saves once with logging off and once with it on, waiting each time for the save to
            // finish.
            foreach (bool on in new[] { false, true })
            {
                UnityToService.callAPISendLog = on;
                w.PC.saveHouseLayoutSolution(ShareMethods.currentProgramData, ZFTools.GetCurSelectClientDataJsonStr());
                Assert.True(w.Until(() => AutoSave.beginAutoSaveTime));
            }
            Assert.True(w.Until(() => w.Service.Logs.Count > 0));
            // Ten more frames give a late second log time to arrive, so Single shows only the save
            // with logging on was sent.
            w.Run("frames 10");
            Assert.Equal("SaveHouseLayoutSolution", (string)Assert.Single(w.Service.Logs)["MethodName"]);
        }
    }

    [Fact]
    public void FirstExceptionOfARunSendsOneCrashReportWithTheLogAndDatabaseThenQuits()
    {
        using (var w = new World())
        {
            string person = w.PersistentPath + "/APP/Person/";
            w.Run("send UnityToPC _UserCreateEffectPictureEndAddDB {}");
            // A line logged in scene 0 that must turn up in the crash text.
            w.PC.addLogMessage("scene 0 line");
            // Faulty throws on its first Update, during the next frame.
            new GameObject("Faulty").AddComponent<Faulty>();
            w.Run("frames 1");
            Assert.True(AlertGlobalTipPanel.Instance.gameObject.activeSelf);
            Assert.True(w.Until(() => PlayerHost.QuitRequested));
            // Faulty keeps throwing in these frames; Report's Single shows they send no second
            // report.
            for (int i = 0; i < 100; i++)
            {
                PlayerHost.Frame();
            }

            ILookup<string, string> zip = Report(w);
            Assert.Equal(new[] { "app.sqlite3", "pcCrash.txt" }, zip.Select(g => g.Key).OrderBy(n => n));
            Assert.Contains("InvalidOperationException: broken component", zip["pcCrash.txt"].Single());
            Assert.Contains("scene 0 line", zip["pcCrash.txt"].Single());
            // The crash text and zip under the Person folder are gone once the report has been
            // sent.
            Assert.False(File.Exists(person + "pcCrash.txt"));
            Assert.False(File.Exists(person + "pcCrash.zip"));
        }
    }

    [Fact]
    public void ErrorInTheDesignSavesItAndZipsTheDesignLogAndCopy()
    {
        using (var w = new World())
        {
            w.BeginDesign();
            // An unsaved change; finding it in the zipped copy shows the design was saved when the
            // error came.
            ShareMethods.currentProgramData.name = "unsaved change";
            w.PC.addLogMessage("scene 1 line");
            // A message with no receiver is the error, as the "has no receiver" check confirms.
            w.Run("send PCController noSuchMessage");
            Assert.True(w.Until(() => PlayerHost.QuitRequested));
            Assert.True(UIBaseManger.Instance.ExitSystem);

            ILookup<string, string> zip = Report(w);
            Assert.Contains("HouseGUID = " + ShareMethods.currentProgramData.gUID, zip["pcCrash.txt"].Single());
            Assert.Contains("has no receiver", zip["pcCrash.txt"].Single());
            Assert.Contains("scene 1 line", zip["u3dDesignLog.txt"].Single());
            Assert.Contains("unsaved change", zip[Path.GetFileName(w.PC.pcTemporaryPath)].Single());
        }
    }

    [Fact]
    public void UpdaterStartsTheDownloaderBesideTheProgramAndQuits()
    {
        using (var w = new World())
        {
            string record = Path.Combine(Path.GetTempPath(), "RawDownload.log");
            string rar = w.PersistentPath + "/update.rar", zip = w.PersistentPath + "/update.zip";
            // The rar path goes through a typed command, which must quit; the zip path is then
            // called directly.
            w.Run("send PCController runCMD " + rar);
            Assert.True(PlayerHost.QuitRequested);
            w.PC.runCMD(zip);
            string self = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
            // Waits up to ten seconds for the downloader's record: the rar line also carries this
            // program's file name, while the zip line has only the path.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(record) && File.ReadAllText(record).Contains("[" + rar + "][" + self + "]\n")
                && File.ReadAllText(record).Contains("[" + zip + "]\n"), 10000));

            // Only the file name of the given path is kept; it is placed under the streaming
            // assets folder as a file URL.
            Assert.Equal("file://" + Application.streamingAssetsPath + "/ServiceConfig.json", w.PC.ReturnStreamingAssetsPath("C:/old/ServiceConfig.json"));
        }
    }
}
