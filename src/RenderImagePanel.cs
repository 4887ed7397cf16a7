using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Cloud-render panel: the lighting packages of the whole plan ("BirdView") or of the clicked
/// room, and the buttons that create a lighting mode and pick the render type.
/// </summary>
public class RenderImagePanel : PopupPanel
{
    public Button renderBtn;
    public Button createLightBtn;
    public Dropdown lightDrop;

    /// <summary> True while the cameras are switching. </summary>
    public bool SwitchCamera { get; set; }

    /// <summary> False when the engine disables cloud rendering. </summary>
    public bool RenderState
    {
        set { renderBtn.interactable = value; }
    }

    /// <summary> The clicked room of the open plan, the one rendered. </summary>
    public RoomDto _room
    {
        get { return ShareMethods.currentProgramData.RoomList.Find(r => r.gUID == ShareMethods.currentClickRoomGUID); }
    }

    public override void Init()
    {
        base.Init();
        createLightBtn.onClick.AddListener(() => UIBaseManger.GetWindow<RenderCreateLightPanel>().Open(JsonValue));
        renderBtn.onClick.AddListener(() => UIBaseManger.GetWindow<RenderImageTypePanel>().Open(JsonValue));
    }

    public override void Open(string str)
    {
        base.Open(str);
        CreateLighPackage(false);
    }

    /// <summary>
    /// Rebuilds the package list: the three presets, then the custom modes; custom selects the
    /// newest custom mode.
    /// </summary>
    public void CreateLighPackage(bool custom)
    {
        List<string> names = new List<string>();
        names.Add(PCController.CurrentRangeType == 0 ? "办公胶板灯光" : "浅色");
        names.Add(PCController.CurrentRangeType == 0 ? "办公油漆灯光" : "深色");
        names.Add("空白模板");
        RoomDto room = JsonValue == "BirdView" ? null : _room;
        List<CustomerLightModeData> modes = JsonValue == "BirdView" ? ShareMethods.currentProgramData.homeModeCustomerLightModeList
            : room != null ? room.customerLightModeList : new List<CustomerLightModeData>();
        foreach (CustomerLightModeData mode in modes)
        {
            names.Add(mode.name);
        }
        lightDrop.ClearOptions();
        lightDrop.AddOptions(names);
        lightDrop.value = custom ? names.Count - 1 : 0;
    }

    /// <summary> Leaves render mode: the render polling stops and the panel closes. </summary>
    public void CloseRender()
    {
        if (UIBaseManger.GetWindow<StartRenderPanel>() != null)
        {
            UIBaseManger.GetWindow<StartRenderPanel>().CloseRender();
        }
        Close();
    }
}
