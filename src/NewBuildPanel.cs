using LantaviaService;
using UnityEngine.UI;

/// <summary>
/// Confirm dialog of the back message (撤回): leave the design, or save the show flat and quit
/// the software.
/// </summary>
public class NewBuildPanel : PopupPanel
{
    public Text contentText;
    public Button sureBtn;

    /// <summary> The save started here quits the software when it ends. </summary>
    public bool IsExitPCApp { get; private set; }

    public override void Init()
    {
        base.Init();
        sureBtn.onClick.AddListener(() =>
        {
            Close();
            if (JsonValue == "是否保存样板间？")
            {
                // Saved for the selected client (or through the save dialog), then quit.
                IsExitPCApp = true;
                PCController.saveStatus = 0;
                CUserInterface.userInterface.fnModifySaveDataBase(new SaveDataBaseDto(1, 1).toJsonStr());
            }
            else
            {
                // The exit path of the back message: clear the plan and reload the start scene.
                PCController.saveStatus = 0;
                AutoSave.beginAutoSaveTime = false;
                PCController.backExitDesign = true;
                UnityToPC.unityToPC._ModifyRecordMessageIOS("0");
            }
        });
    }

    public void SetContent(string message)
    {
        Open(message);
        contentText.text = message;
    }
}
