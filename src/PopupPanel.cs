using UnityEngine.UI;

/// <summary>
/// Popup window with a close button; registered when opened, so UIBaseManger.ClosePopPanel
/// closes it.
/// </summary>
public class PopupPanel : UIBase
{
    public Button closeBtn;

    public override void Init()
    {
        IsPopup = true;
        closeBtn.onClick.AddListener(Close);
    }

    public override void Open(string str)
    {
        base.Open(str);
        UIBaseManger.AddPop(this);
    }
}
