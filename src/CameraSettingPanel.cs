/// <summary>
/// 摄像机 frame of the render view, opened and closed by StartRenderPanel.CameraState.
/// </summary>
public class CameraSettingPanel : UIBase
{
}
