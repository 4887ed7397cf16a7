using LitJson;
using UnityEngine.UI;

/// <summary>
/// Save dialog of the plan (the engine's HouseLayoutSolutionDto JSON): name and client, then the
/// cloud save. The save callback closes it.
/// </summary>
public class SaveWithEditPanel : PopupPanel
{
    public InputField nameInput;
    public Text clientText;
    public Button clientBtn;
    public Button sureBtn;

    public override void Init()
    {
        base.Init();
        clientBtn.onClick.AddListener(() => UIBaseManger.GetWindow<SelectCutomerPanel>().OpenPanel(client =>
        {
            ZFTools.SetCurSelectClientDataJsonStr(client);
            ShowClient();
        }));
        sureBtn.onClick.AddListener(Save);
    }

    public override void Open(string str)
    {
        base.Open(str);
        ShowClient();
    }

    /// <summary> Shows the client the plan is saved for. </summary>
    public void ShowClient()
    {
        ClientsResponseData client = ZFTools.GetCurSelectClientDataJsonStr();
        clientText.text = client == null ? "请选择客户" : client.Name;
    }

    void Save()
    {
        ClientsResponseData client = ZFTools.GetCurSelectClientDataJsonStr();
        if (client == null)
        {
            ZFTools.AlertTips("请选择客户", 2f);
            return;
        }
        HouseLayoutSolutionDto dto = JsonMapper.ToObject<HouseLayoutSolutionDto>(JsonValue);
        if (!string.IsNullOrEmpty(nameInput.text))
        {
            dto.name = nameInput.text;
            // The open design keeps the name, so the autosave and the cache save it too.
            if (ShareMethods.currentProgramData != null)
            {
                ShareMethods.currentProgramData.name = dto.name;
            }
        }
        // Re-enabled by the save callback.
        if (UIBaseManger.GetWindow<TopOpratePanel>() != null)
        {
            UIBaseManger.GetWindow<TopOpratePanel>().setSaveBtnStatus(false);
        }
        PCController.pcController.saveHouseLayoutSolution(dto, client);
    }
}
