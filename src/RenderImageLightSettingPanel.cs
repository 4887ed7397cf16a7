/// <summary>
/// Settings of one light of the render view; JsonValue is the light's GUID.
/// </summary>
public class RenderImageLightSettingPanel : PopupPanel
{
    /// <summary> 渲染——单击灯光: opens the settings of the clicked light. </summary>
    public void OpenLightSetting(string guid)
    {
        Open(guid);
    }
}
