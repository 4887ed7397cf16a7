/// <summary>
/// 3d双击吊顶灯弹出信息: 3D double-click on a ceiling light.
/// </summary>
public class ClickCeilLightPanel : PopupPanel
{
}
