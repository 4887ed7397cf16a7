using UnityEngine.UI;

/// <summary>
/// Top bar of the design: save, undo/redo, group, 2D/3D and the draw tool.
/// </summary>
public class TopOpratePanel : UIBase
{
    public Button saveBtn;
    public Button undoBtn;
    public Button redoBtn;
    public Button combineBtn;
    public Button go3DBtn;
    public Toggle drawTog;
    public Text viewText;

    /// <summary> Tracing (临摹) mode. </summary>
    public bool fascimlie;

    public bool CanUnDo
    {
        set { undoBtn.interactable = value; }
    }

    public bool CanReDo
    {
        set { redoBtn.interactable = value; }
    }

    /// <summary> Shows or hides the group (组合) button. </summary>
    public bool CombineState
    {
        set { combineBtn.gameObject.SetActive(value); }
    }

    /// <summary> The plan has walls, so it can go to 3D. </summary>
    public bool isCanGoTo3D
    {
        set { go3DBtn.interactable = value; }
    }

    /// <summary> True once the view went to 3D; false when the switch is cancelled. </summary>
    public bool GoandReturnState
    {
        set
        {
            ShareMethods.is3D = value;
            viewText.text = value ? "3D" : "2D";
        }
    }

    public override void Init()
    {
        saveBtn.onClick.AddListener(() =>
        {
            // Manual save; the engine answers with _UserHouseSaveToDataBase.
            PCController.saveStatus = 1;
            CUserInterface.userInterface.fnModifySaveDataBase(new SaveDataBaseDto(1, 1).toJsonStr());
        });
    }

    /// <summary> A drawing step ended: the draw tool is released. </summary>
    public void DrawSpriteChange()
    {
        drawTog.isOn = false;
    }

    /// <summary> 跳转到3d </summary>
    public void goto3DReloadView()
    {
        GoandReturnState = true;
    }

    public void setSaveBtnStatus(bool enabled)
    {
        saveBtn.interactable = enabled;
    }
}
