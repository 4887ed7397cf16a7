using UnityEngine.UI;

/// <summary>
/// 报价单: preview of the quotation details (JsonValue) to print.
/// </summary>
public class QuotationOrderPanel : UIBase
{
    public static QuotationOrderPanel Instance;
    public Text orderText;
    public Button closeBtn;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public override void Init()
    {
        closeBtn.onClick.AddListener(Close);
    }

    public override void Open(string str)
    {
        base.Open(str);
        orderText.text = str;
    }
}
