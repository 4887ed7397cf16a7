using UnityEngine.UI;

/// <summary>
/// Hand-drawn ceiling (吊顶): open while the ceiling is drawn; confirming brings the main bars back.
/// </summary>
public class ClickDrawCeilPanel : UIBase
{
    public Button sureBtn;

    /// <summary> True while drawing; confirming is possible once it is finished. </summary>
    public bool DrawState
    {
        set { sureBtn.interactable = !value; }
    }

    public override void Init()
    {
        sureBtn.onClick.AddListener(() =>
        {
            Close();
            UIBaseManger.Instance.Open();
        });
    }

    public override void Open(string str)
    {
        base.Open(str);
        DrawState = true;
    }
}
