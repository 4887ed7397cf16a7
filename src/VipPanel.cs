using System;
using UnityEngine.UI;

/// <summary>
/// VIP purchase panel; the callback runs when it is closed.
/// </summary>
public class VipPanel : UIBase
{
    public static VipPanel Instance;
    public Button closeBtn;
    private Action callback;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public override void Init()
    {
        closeBtn.onClick.AddListener(() =>
        {
            Close();
            callback();
        });
    }

    public void Open(Action callback)
    {
        this.callback = callback;
        Open(string.Empty);
    }
}
