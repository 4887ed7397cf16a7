/*
 * Turns the first Unity error or exception of a run into a crash report and then quits the
 * application. HandleLog filters the log messages and picks one of two coroutines depending on
 * whether scene 1 is loaded. The scene 1 path also saves the current house layout and sets the
 * exit flag. Both paths end in UploadAppDiagnosis, which writes the message to a text file, zips
 * it with other logs and passes the zip to PCController for upload. The upload callback then
 * deletes the files and quits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class PCExampleClass : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static PCExampleClass current = null;
    void Awake()
    {
        current = this;
    }

    private void Start()
    {
        // Keeps this object and its log subscription alive across scene loads, so errors in any
        // scene are caught.
        GameObject.DontDestroyOnLoad(gameObject);
    }


    /// <summary>
    /// Set true on the first handled error and never reset in this class, so each run reports at
    /// most one error.
    /// </summary>
    bool Uploading = false;

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable attaches the handler only while the
        // component is enabled.
        Application.logMessageReceived += HandleLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;
    }

    public string output = string.Empty;
    public string stack = string.Empty;
    private string zipName = "pcCrash.zip";
    private string crashTxtName = "pcCrash.txt";
    /// <summary>
    /// Extra text that goes into the report. HandleLog clears it once it has been copied.
    /// </summary>
    public string pcLogStr = string.Empty;

    void HandleLog(string logString, string stackTrace, LogType type)
    {
        // Log, Warning and Assert messages are ignored.
        if (type != LogType.Exception && type != LogType.Error)
        {
            return;
        }

        if (!Uploading)
        {
            Uploading = true;
            string exceptionStr = "logString = " + logString + " stackTrace = " + stackTrace + " type = "
                + type + " version = " + ZFTools.Verison + " \r\n pcLogStr = " + pcLogStr;
            pcLogStr = string.Empty;
            // Scene 1 takes the path that also saves the house data before quitting.
            if (ZFTools.IsCurrentScene(1))
            {
                StartCoroutine(exitLevel1(exceptionStr));
            }
            else
            {
                StartCoroutine(exitLevel0(exceptionStr));
            }
        }
    }

    IEnumerator exitLevel0(string str)
    {
        AlertGlobalTipPanel.Instance.ShowTipsMessgae("啊欧抱歉~程序出了点小意外，即将重启修复", 2.5f);
        // The one-second wait leaves the 2.5 second tip on screen before the upload and quit
        // begin.
        yield return new WaitForSeconds(1.0f);

        UploadAppDiagnosis(str);
    }

    IEnumerator exitLevel1(string str)
    {
        if (ShareMethods.currentProgramData != null)
        {
            str = "HouseGUID = " + ShareMethods.currentProgramData.gUID + " " + str;
        }
        CUserInterface.fnSetLoading("1");

        AlertGlobalTipPanel.Instance.ShowTipsMessgae("啊欧抱歉~程序出了点小意外，即将重启修复", 2.5f);
        // Waits for the layout write to finish before uploading, so the quit in the callback
        // cannot cut the save short.
        yield return StartCoroutine(ShareMethods.shareMethods.writeCurHouseLayoutDataJsonStr());
        yield return new WaitForSeconds(1.0f);
        
        UIBaseManger.Instance.ExitSystem = true;
        UploadAppDiagnosis(str);
        
    }

    private void UploadAppDiagnosis(string str)
    {
        // Clearing old files first means the text file is created fresh and the zip holds only
        // this report.
        delLogAndZip();
        string logFilePath = getErrorLogPath();
        // For a path ending in /APP/Person/pcCrash.txt, logFileName is pcCrash.txt and
        // crashFolderPath is that folder, including its trailing slash.
        string[] pathParts = logFilePath.Split('/');
        string logFileName = pathParts[pathParts.Length - 1];
        string crashFolderPath = logFilePath.Replace(logFileName, string.Empty);
        if (!Directory.Exists(crashFolderPath))
        {
            Directory.CreateDirectory(crashFolderPath);
        }
        StreamWriter stream;
        FileInfo fileInfo = new FileInfo(logFilePath);
        if (!fileInfo.Exists)
        {
            stream = fileInfo.CreateText();
        }
        else
        {
            stream = fileInfo.AppendText();
        }
        stream.WriteLine(str);
        stream.Close();
        stream.Dispose();

        UploadAppDiagnosisRequest request = new UploadAppDiagnosisRequest();
        request.AppID = 2;
        request.CustomerID = ZFTools.GetCustomerID();
        request.EndTime = DateTime.Now;
        request.StartTime = DateTime.Now;
        request.IsCrashDiagnosis = true;
        request.IsManualDiagnosis = false;
        request.Version = "PC : " + ZFTools.Verison;
        request.ZipFileName = zipName;

        string path = getZipPath();

        using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(path))
        {
            if (File.Exists(logFilePath))
            {
                // An empty directory argument places each entry at the root of the archive.
                zip.AddFile(logFilePath, string.Empty);
            }
            // The database file is looked for in the same folder as the crash text by swapping the
            // file name.
            if (File.Exists(logFilePath.Replace(crashTxtName, "app.sqlite3")))
            {
                zip.AddFile(logFilePath.Replace(crashTxtName, "app.sqlite3"), string.Empty);
            }
            if (ZFTools.IsCurrentScene(1))
            {
                if (ShareMethods.shareMethods != null)
                {
                    string ShareLogFilePaths = ShareMethods.shareMethods.getWriteLogFilePath();
                    if (!string.IsNullOrEmpty(ShareLogFilePaths) && File.Exists(ShareLogFilePaths))
                    {
                        zip.AddFile(ShareLogFilePaths, string.Empty);
                    }
                }
                if (PCController.pcController != null)
                {
                    string pcTemporaryPaths = PCController.pcController.pcTemporaryPath;
                    if (!string.IsNullOrEmpty(pcTemporaryPaths) && File.Exists(pcTemporaryPaths))
                    {
                        zip.AddFile(pcTemporaryPaths, string.Empty);
                    }
                }
            }
            //最后一步一定要保存
            zip.Save();
        }
        PCController.pcController.uploadAppDiagnosis(request, path, uploadAppDiagnosisCallback);
    }

    /// <summary>
    /// Runs whatever the upload outcome: both arguments are ignored, the files are removed and the
    /// app quits.
    /// </summary>
    void uploadAppDiagnosisCallback(bool isSuccess, defaultData resultData)
    {
        delLogAndZip();
        Application.Quit();
    }

    private void delLogAndZip()
    {
        // Any file error is swallowed, so cleanup never stops the report or the quit.
        try
        {
            string path = getZipPath();
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            string logFilePath = getErrorLogPath();
            if (File.Exists(logFilePath))
            {
                File.Delete(logFilePath);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// The zip and the crash text share the APP/Person folder under persistentDataPath, and the
    /// folder logic in UploadAppDiagnosis depends on that.
    /// </summary>
    private string getZipPath()
    {
        return Application.persistentDataPath + "/APP/Person/" + zipName;
    }

    private string getErrorLogPath()
    {
        return Application.persistentDataPath + "/APP/Person/" + crashTxtName;
    }

    private void deleteBat()
    {
        string cmdPath = Application.dataPath + "/../restart.bat";
        if (File.Exists(cmdPath))
        {
            File.Delete(cmdPath);
        }
    }

    private void ReStart()
    {
        string[] batLines = new string[]
    {
            "@echo off",
            "echo wscript.sleep 500 > sleep.vbs",
            "start /wait /M sleep.vbs",
            "start /d \"{0}\" {1}",//双引号必须！！！ 前面一定要是EXE文件的路径
            "del /f /s /q sleep.vbs",
            "exit"
    };
        string resPath = Application.dataPath + "/../";
        List<String> exeFiles = new List<string>(System.IO.Directory.GetFiles(Application.dataPath + "/../", "*.exe", SearchOption.TopDirectoryOnly));
        foreach (var item in exeFiles)
        {
            string exeFolder = Application.dataPath;
            exeFolder = exeFolder.Remove(exeFolder.LastIndexOf("/")) + "/";

            string fileName = System.IO.Path.GetFileName(item);
            batLines[3] = string.Format(batLines[3], exeFolder, fileName);

            Application.OpenURL(resPath);
        }


        //写入 bat 
        string cmdPath = Application.dataPath + "/../restart.bat";
        if (File.Exists(cmdPath))
        {
            File.Delete(cmdPath);
        }
        using (FileStream fout = File.OpenWrite(cmdPath))
        {
            using (StreamWriter sw = new StreamWriter(fout, new System.Text.UTF8Encoding(false)))
            {
                foreach (string line in batLines)
                    sw.WriteLine(line);
                sw.Close();
            }
        }
        Application.Quit();
        Application.OpenURL(cmdPath);
    }
}
