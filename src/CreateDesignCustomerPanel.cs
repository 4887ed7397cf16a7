using System;
using UnityEngine.UI;

/// <summary>
/// New client (业主) form: the client is selected for the design and saved with it, the server
/// then gives it its ID.
/// </summary>
public class CreateDesignCustomerPanel : PopupPanel
{
    public InputField nameInput;
    public Button sureBtn;

    public override void Init()
    {
        base.Init();
        sureBtn.onClick.AddListener(() =>
        {
            if (string.IsNullOrEmpty(nameInput.text))
            {
                ZFTools.AlertTips("请输入客户名称", 2f);
                return;
            }
            // ID 0: not on the server yet, so the save sends the client in full.
            ZFTools.SetCurSelectClientDataJsonStr(new ClientsResponseData { Name = nameInput.text, GUID = Guid.NewGuid().ToString() });
            Close();
            if (UIBaseManger.GetWindow<SaveWithEditPanel>() != null)
            {
                UIBaseManger.GetWindow<SaveWithEditPanel>().ShowClient();
            }
        });
    }
}
