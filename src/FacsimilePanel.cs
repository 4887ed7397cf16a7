using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Tracing (临摹) panel: shows the picture's real scale sent by the engine; confirming brings the
/// main UI back.
/// </summary>
public class FacsimilePanel : UIBase
{
    public Text scaleText;
    public Button sureBtn;

    public override void Init()
    {
        sureBtn.onClick.AddListener(() =>
        {
            Close();
            UIBaseManger.Instance.Open();
        });
    }

    /// <summary> 接收unity返回的临摹相关数据: keeps and shows the picture and its scale. </summary>
    public IEnumerator UploadImage(string json)
    {
        JsonValue = json;
        scaleText.text = json;
        yield break;
    }
}
