using System;
using UnityEngine.UI;

/// <summary>
/// Delete confirmation: the callback gets true on confirm, false on cancel.
/// </summary>
public class ClickToDeletePanel : PopupPanel
{
    public Text titleText;
    public Button sureBtn;
    private Action<bool> callback;

    public override void Init()
    {
        base.Init();
        closeBtn.onClick.AddListener(() => callback(false));
        sureBtn.onClick.AddListener(() =>
        {
            Close();
            callback(true);
        });
    }

    public void SetContent(string title, Action<bool> callback)
    {
        this.callback = callback;
        Open(title);
        titleText.text = title;
    }
}
