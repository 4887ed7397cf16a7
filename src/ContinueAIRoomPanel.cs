using UnityEngine.UI;

/// <summary>
/// Continue/cancel dialog of the AI placement when the room already has furniture.
/// </summary>
public class ContinueAIRoomPanel : PopupPanel
{
    public Text contentText;
    public Button sureBtn;

    public override void Init()
    {
        base.Init();
        sureBtn.onClick.AddListener(Close);
    }

    public void SetContent(string message)
    {
        Open(message);
        contentText.text = message;
    }
}
