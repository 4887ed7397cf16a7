/// <summary>
/// Settings of one light of the render view.
/// </summary>
public class RenderImageLightSettingPanel : PopupPanel
{
    /// <summary> GUID of the light being set. </summary>
    public string LightGUID { get; private set; }

    /// <summary> 渲染——单击灯光: opens the settings of the clicked light. </summary>
    public void OpenLightSetting(string guid)
    {
        LightGUID = guid;
        Open(guid);
    }
}
